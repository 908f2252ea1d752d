/*
 * Customizes Caliburn.Micro's window creation so each window from EnsureWindow gets the shared
 * gray styles, its view model's window settings and a native message hook. It also makes the main
 * window ask before closing and end the process afterwards. EnsureWindow styles and configures the
 * window, then subscribes handlers whose work happens later. window_IsVisibleChanged and
 * window_ClosedGeneral share the _AppliedWindows list of windows that already carry the hook: a
 * window enters it on first becoming visible and leaves it on close. Only a window whose model is
 * a MainWindowViewModel gets the confirmation and shutdown handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Caliburn.Micro;
using BelleLor;

namespace BelviRo
{
    public class CustomWindowManager : WindowManager
    {
        public CustomWindowManager() 
        { 
        }

        /// <summary>
        /// Passes every argument straight to the base implementation; the customization happens in
        /// EnsureWindow.
        /// </summary>
        protected override Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            return base.CreateWindow(rootModel, isDialog, context, settings);
        }

        private Window _StarterWindow;
        /// <summary>
        /// Windows that already have WELVOLORWindow.WindowProc attached, so a window that is shown,
        /// hidden and shown again is hooked once. Entries are removed in window_ClosedGeneral.
        /// </summary>
        private List<Window> _AppliedWindows = new List<Window>();
        
        protected override Window EnsureWindow(object model, object view, bool isDialog)
        {
            var window = base.EnsureWindow(model, view, isDialog);
            
            // Both dictionaries must be merged before the style lookup below, otherwise
            // FindResource cannot find MainGrayWindowStyle.
            window.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri("/BelleLor;component/MainGrayStyles.xaml", UriKind.Relative)
            });
            window.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri("/BelleLor;component/MainGrayWindowStyle.xaml", UriKind.Relative)
            });
            window.Style = window.FindResource("MainGrayWindowStyle") as Style;
            
            // Settings are applied after the style, so each one set here is a local value and wins
            // over any setter the style has for the same property. Each nullable setting is copied
            // only when it has a value; otherwise the window keeps what the style or the base
            // class gave it.
            var vm = model as IHaveWindowSettings;
            if (vm != null)
            {
                var ws = vm.WindowSettings;
                if (ws != null)
                {
                    // IconPath is read relative to the BelviRo assembly resources through a pack
                    // URI.
                    if (!string.IsNullOrWhiteSpace(ws.IconPath))
                        window.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(
                            new Uri(string.Format("pack://application:,,,/BelviRo;component/{0}", ws.IconPath), 
                                UriKind.Absolute));

                    if (ws.SizeToContent.HasValue)  window.SizeToContent    = ws.SizeToContent.Value;
                    if (ws.Width.HasValue)          window.Width            = ws.Width.Value;
                    if (ws.Height.HasValue)         window.Height           = ws.Height.Value;
                    if (ws.WindowState.HasValue)    window.WindowState      = ws.WindowState.Value;
                    if (ws.MinWidth.HasValue)       window.MinWidth         = ws.MinWidth.Value;
                    if (ws.MaxWidth.HasValue)       window.MaxWidth         = ws.MaxWidth.Value;
                    if (ws.MinHeight.HasValue)      window.MinHeight        = ws.MinHeight.Value;
                    if (ws.MaxHeight.HasValue)      window.MaxHeight        = ws.MaxHeight.Value;
                    if (ws.ShowInTaskBar.HasValue)  window.ShowInTaskbar    = ws.ShowInTaskBar.Value;
                    if (ws.WindowStyle.HasValue)    window.WindowStyle      = ws.WindowStyle.Value;
                }
            }

            // These two handlers are attached for every window; the blocks below add more only for
            // particular view models.
            window.IsVisibleChanged += window_IsVisibleChanged;
            window.Closed += window_ClosedGeneral;

            if (model is ViewModels.MainWindowViewModel)
            {
                // The Closing handler added here can cancel the close, and the Closed handler
                // schedules the end of the process.
                Application.Current.MainWindow = window;
                window.Closing += window_Closing;
                window.Closed += window_Closed;
            }

            if (model is ViewModels.StarterViewModel)
            {
                _StarterWindow = window;
            }

            return window;
        }

        void window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                var win = sender as Window;
                if (win == null) return;

                // The native handle is read only once the window is visible. The Contains check
                // keeps a later showing from adding the same hook a second time.
                if (win.IsVisible
                    && !_AppliedWindows.Contains(win))
                {
                    var h = new System.Windows.Interop.WindowInteropHelper(win).Handle;
                    System.Windows.Interop.HwndSource.FromHwnd(h).AddHook(WELVOLORWindow.WindowProc);
                    _AppliedWindows.Add(win);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user instead of being propagated out of the
                // event handler.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void window_ClosedGeneral(object sender, EventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                var win = sender as Window;
                if (win != null)
                {   
                    // Dropping the window and unsubscribing both handlers keeps closed windows out
                    // of the list and detaches this manager from them.
                    _AppliedWindows.Remove(win);
                    win.Closed -= window_ClosedGeneral;
                    win.IsVisibleChanged -= window_IsVisibleChanged;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void window_Closed(object sender, EventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Schedules, through Deferred.Execute with 5000, a kill of the current process. It
                // is queued before the handlers are detached, so it is already set up even if that
                // later step throws.
                Deferred.Execute(() =>
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }, 5000);
                
                var win = sender as Window;
                if (win != null)
                {
                    win.Closed -= window_Closed;
                    win.Closing -= window_Closing;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any answer other than Yes cancels the close and leaves the main window open. On Yes
            // the close proceeds and window_Closed runs afterwards.
            if (WELVOLORMessageBox.Show("Вы действительно хотите закрыть программу?", "Завершение работы", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                e.Cancel = true;            
            }
            else
            {
                try
                {
                    var win = sender as Window;
                    
                    // List view settings are saved only in the Maximal edition, and demo mode
                    // shows PricesWindow. An exception in either step is logged but does not
                    // cancel the close.
                    if (ProductEditions.IsCurrentEditionSatisfy(ProductEditions.ProductEdition.Maximal))
                    {
                        ListViewExt.SaveSettings();
                    }

                    if (BelleLor.WELVOLORSettings.Default.DemoMode)
                    {
                        PricesWindow.Show(sender);
                    }
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                }
            }
        }
    }
}

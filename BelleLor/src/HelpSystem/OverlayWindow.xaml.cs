/*
 * A window laid over a target window that draws one PlaceHolder on its canvas for each configured
 * element that has a description and is found in that window. SetWindow subscribes to the target's
 * location, visibility, size and state events, and each of these schedules UpdateSizeAndLocation,
 * which copies the target's size and position, makes the target its owner and re-places every
 * placeholder. ApplyConfiguration stores the configuration and rebuilds the canvas; called before
 * SetWindow it only stores it, and SetWindow replays it. Each placeholder's DataContext is the
 * element it covers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelleLor.HelpSystem
{
    /// <summary>
    /// Логика взаимодействия для OverlayWindow.xaml
    /// </summary>
    public partial class OverlayWindow : Window
    {
        /// <summary>
        /// The target window whose events drive this overlay; null until SetWindow runs.
        /// </summary>
        private Window m_Window = null;
        /// <summary>
        /// Last configuration given to ApplyConfiguration, kept so SetWindow can draw it later.
        /// </summary>
        private HelpProcessorConfiguration m_Configuration = null;

        public OverlayWindow()
        {
            InitializeComponent();            
        }

        internal void SetWindow(Window window)
        {
            L.Debug();
            L.Debug("Enter method: window={0}", window);
            try
            {
                if (window == null)
                {
                    L.Error("window is null");
                    throw new ArgumentNullException("window");
                }

                // On rebinding, the old window's handlers are removed first so its moves and
                // resizes no longer move this overlay.
                if (m_Window != null)
                {
                    m_Window.LocationChanged -= window_LocationChanged;
                    m_Window.IsVisibleChanged -= window_IsVisibleChanged;
                    m_Window.SizeChanged -= window_SizeChanged;
                    m_Window.StateChanged -= window_StateChanged;
                }
                m_Window = window;
                
                window.LocationChanged += window_LocationChanged;
                window.IsVisibleChanged += window_IsVisibleChanged;                
                window.SizeChanged += window_SizeChanged;
                window.StateChanged += window_StateChanged;

                // This only queues the resize on the dispatcher, so the overlay's geometry changes
                // after SetWindow returns.
                UpdateSizeAndLocation();

                if (m_Configuration != null)
                {
                    ApplyConfiguration(m_Configuration);
                }
            }
            catch (Exception ex)
            {                
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// State changes such as maximize move the window without LocationChanged reporting the
        /// final place, so the layout is refreshed here too; hidden targets are ignored.
        /// </summary>
        private void window_StateChanged(object sender, EventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                if (m_Window == null) return;
                if (!m_Window.IsVisible) return;

                UpdateSizeAndLocation();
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

        /// <summary>
        /// Rebuilds from scratch on each call: the canvas is cleared and placeholders are re-added,
        /// so repeated calls do not stack copies.
        /// </summary>
        internal void ApplyConfiguration(HelpProcessorConfiguration configuration)
        {
            L.Debug();
            L.Debug("Enter method: configuration={0}", configuration);
            try
            {
                if (configuration == null)
                {
                    L.Error("configuration is null");
                    throw new ArgumentNullException("configuration");
                }

                m_Configuration = configuration;
                if (m_Window == null) return;

                canvas.Children.Clear();

                foreach (string key in m_Configuration.FrameworkElementsConfigurations.Keys)
                {
                    var fec = m_Configuration.FrameworkElementsConfigurations[key];
                    if (fec == null) continue;
                    // Entries with null or blank text get no placeholder, matching how
                    // SaveConfiguration treats blank text as removal.
                    if (string.IsNullOrWhiteSpace(fec.Description)) continue;

                    // The same configuration is passed to every overlay, so ids whose element is
                    // not in this window are skipped here.
                    var fe = m_Window.GetFrameworkElement(key);
                    if (fe == null)
                    {
                        continue;
                    }

                    var ph = new PlaceHolder();
                    canvas.Children.Add(ph);
                    // DataContext is set before positioning because UpdatePlaceholderPosition
                    // reads the target element from it.
                    ph.DataContext = fe;
                    UpdatePlaceholderPosition(ph);
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }


        /// <summary>
        /// Places the placeholder at the element's top-left in window coordinates, which match
        /// canvas coordinates because the overlay takes the window's position and size.
        /// </summary>
        private void UpdatePlaceholderPosition(PlaceHolder ph)
        {
            L.Debug();
            L.Debug("Enter method: ph={0}", ph);
            try
            {
                if (ph == null)
                {
                    L.Error("ph is null");
                    throw new ArgumentNullException("ph");
                }

                var fe = ph.DataContext as FrameworkElement;
                if (fe == null)
                {
                    L.Warn("fe == null");
                    return;
                }

                FrameworkElement fei = fe;

                // TransformToAncestor throws when the element is not a visual descendant of the
                // window, for example when it is detached; the placeholder is then hidden instead
                // of failing.
                try
                {
                    System.Windows.Point relativePoint = fe.TransformToAncestor(m_Window)
                       .Transform(new System.Windows.Point(0, 0));
                    Canvas.SetTop(ph, relativePoint.Y);
                    Canvas.SetLeft(ph, relativePoint.X);

                }
                catch (Exception ex)
                {
                    ph.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }
                ph.Visibility = System.Windows.Visibility.Visible;

                // When the element reports a NaN size, its parent, or templated parent when there
                // is no FrameworkElement parent, supplies the size.
                while (double.IsNaN(fei.ActualWidth) || double.IsNaN(fei.ActualHeight))
                {
                    fei = fe.Parent as FrameworkElement;
                    if (fei == null)
                    {
                        fei = fe.TemplatedParent as FrameworkElement;
                    }
                }
                
                ph.Width = fei.ActualWidth;
                ph.Height = fei.ActualHeight;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Keeps the overlay the same size as the target; ignored while the target is hidden.
        /// </summary>
        private void window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                if (m_Window == null) return;
                if (!m_Window.IsVisible) return;

                UpdateSizeAndLocation();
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

        /// <summary>
        /// Copies the target's Visibility onto the overlay first, so hiding the target also hides
        /// the overlay; the layout is redone only when the target is visible.
        /// </summary>
        private void window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                if (m_Window == null) return;
                                
                this.Visibility = m_Window.Visibility;

                if (!m_Window.IsVisible) return;
                if (m_Window.Visibility != System.Windows.Visibility.Visible) return;

                UpdateSizeAndLocation();

            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Moves the overlay with the target; ignored while the target is hidden.
        /// </summary>
        private void window_LocationChanged(object sender, EventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                if (m_Window == null) return;
                if (!m_Window.IsVisible) return;

                UpdateSizeAndLocation();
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

        /// <summary>
        /// The body runs later through BeginInvoke on the overlay's dispatcher, after the
        /// triggering event returns; exceptions thrown inside the queued action are not caught by
        /// this try block.
        /// </summary>
        private void UpdateSizeAndLocation()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    var width = m_Window.ActualWidth;
                    var height = m_Window.ActualHeight;

                    var t = m_Window.Top;
                    var l = m_Window.Left;

                    // When maximized, Top and Left give the restored position, so the top-left of
                    // the screen's working area is used instead, turned from device pixels into
                    // WPF units; at 150% scaling a working-area left of 1920 pixels becomes 1280.
                    if (m_Window.WindowState == System.Windows.WindowState.Maximized)
                    {
                        var s = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(m_Window).Handle);
                        var p = PresentationSource.FromVisual(m_Window).CompositionTarget.TransformFromDevice
                            .Transform(new System.Windows.Point(s.WorkingArea.Left, s.WorkingArea.Top));
                        t = p.Y;
                        l = p.X;
                    }

                    this.Width = width;
                    this.Height = height;
                    this.Left = l;
                    this.Top = t;
                    // Owner keeps the overlay above the target and tied to it; Topmost is copied
                    // so a topmost target does not cover it.
                    this.Topmost = m_Window.Topmost;
                    this.Owner = m_Window;

                    // Element positions inside the window can shift on resize or state change, so
                    // every placeholder is placed again.
                    foreach (PlaceHolder ph in this.canvas.Children)
                    {
                        UpdatePlaceholderPosition(ph);
                    }
                }

                ));
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}

// Stand-in for Caliburn.Micro 3.x: only the members this program calls. Shows a view model in a window of its view.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class WindowManager : IWindowManager
    {
        private static readonly DependencyProperty IsDialogProperty =
            DependencyProperty.RegisterAttached("IsDialog", typeof(bool), typeof(WindowManager), new PropertyMetadata(false));

        internal static bool IsDialog(Window window)
        {
            return (bool)window.GetValue(IsDialogProperty);
        }

        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            return CreateWindow(rootModel, true, context, settings).ShowDialog();
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, false, context, settings).Show();
        }

        /// <summary>
        /// Finds and binds the model's view, puts it in a window (EnsureWindow), titles the window
        /// with the model's DisplayName, applies the settings (window property name to value) and
        /// ties the model's life to the window: activated now, asked CanClose when the window
        /// closes, deactivated with close once it has closed.
        /// </summary>
        protected virtual Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            var view = ViewLocator.LocateForModel(rootModel, null, context);
            ViewModelBinder.Bind(rootModel, view, context);
            var window = EnsureWindow(rootModel, view, isDialog);
            window.SetValue(IsDialogProperty, isDialog);
            if (window.DataContext == null)
                window.DataContext = rootModel;
            if (rootModel is IHaveDisplayName && window.ReadLocalValue(Window.TitleProperty) == DependencyProperty.UnsetValue)
                window.SetBinding(Window.TitleProperty, new Binding("DisplayName") { Source = rootModel, Mode = BindingMode.OneWay });
            if (settings != null)
                foreach (var setting in settings)
                    window.GetType().GetProperty(setting.Key)?.SetValue(window, setting.Value, null);

            (rootModel as IActivate)?.Activate();

            var screen = rootModel as Screen;
            var closeAgreed = false;
            window.Closing += (sender, e) =>
            {
                if (e.Cancel || screen == null || closeAgreed) return;
                bool answered = false, answer = false, waiting = false;
                screen.CanClose(canClose =>
                {
                    if (!waiting)
                    {
                        answered = true;
                        answer = canClose;
                    }
                    else if (canClose)
                    {
                        // A late answer closes the window then.
                        closeAgreed = true;
                        UIThread.Run(window.Close);
                    }
                });
                waiting = true;
                if (!answered || !answer)
                    e.Cancel = true;
            };
            window.Closed += (sender, e) => (rootModel as IDeactivate)?.Deactivate(true);
            return window;
        }

        /// <summary>
        /// Returns the view when it is a Window, else a window around it sized to its content.
        /// A dialog is owned by the active window and centred on it.
        /// </summary>
        protected virtual Window EnsureWindow(object model, object view, bool isDialog)
        {
            var window = view as Window;
            if (window == null)
            {
                window = new Window
                {
                    Content = view,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
            }

            if (isDialog && window.Owner == null)
            {
                var owner = Application.Current?.Windows.OfType<Window>()
                    .FirstOrDefault(x => x != window && x.IsActive && x.WindowState != WindowState.Minimized);
                if (owner != null)
                {
                    window.Owner = owner;
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
            return window;
        }
    }
}

/*
 * Shows a busy indicator. A rotation storyboard from the control's resources runs while
 * WaitingProcess is true and stops when it turns false. An optional line of text appears only when
 * it has content. Changes in the control's visibility set WaitingProcess, so the animation runs
 * only while the control is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BelleLor
{
    /// <summary>
    /// Логика взаимодействия для WaitingControl.xaml
    /// </summary>
    public partial class WaitingControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The change callback compares the new value with m_WaitingProcess, so Begin or Stop runs
        /// only on a real change. The storyboard must exist under the key OnStartRotate; otherwise
        /// the lookup gives null and Begin throws.
        /// </summary>
        public static readonly DependencyProperty WaitingProcessProperty =
            DependencyProperty.Register("WaitingProcess", typeof(bool), typeof(WaitingControl),
                                        new UIPropertyMetadata(false,
                                            (obj, e) =>
                                            {
                                                var control = obj as WaitingControl;
                                                var onStartRotate = (Storyboard)control.Resources["OnStartRotate"];
                                                if (control.m_WaitingProcess != (bool)e.NewValue)
                                                {
                                                    control.m_WaitingProcess = (bool)e.NewValue;
                                                    if (control.m_WaitingProcess)
                                                        onStartRotate.Begin();
                                                    else
                                                        onStartRotate.Stop();
                                                }
                                            }));

        /// <summary>
        /// Mirrors the last applied value. It starts as false, like the property default, so the
        /// storyboard state and the property begin in step.
        /// </summary>
        private bool m_WaitingProcess;

        public WaitingControl()
        {             
            InitializeComponent();
        }

        /// <summary>
        /// Setting null, empty or whitespace text collapses the text box so it takes no space; any
        /// other text makes it visible.
        /// </summary>
        public string WaitingText
        {
            get
            { return TextBoxWaiting.Text; }
            set
            {
                TextBoxWaiting.Text = value;
                if (!string.IsNullOrWhiteSpace(value))
                    TextBoxWaiting.Visibility = Visibility.Visible;
                else
                    TextBoxWaiting.Visibility = Visibility.Collapsed;
            }
        }

        public bool WaitingProcess
        {
            get { return (bool)GetValue(WaitingProcessProperty); }
            set { SetValue(WaitingProcessProperty, value); }
        }

        /// <summary>
        /// Starting the animation when the control is shown and stopping it when hidden keeps it
        /// from running while out of view. Errors are logged and shown rather than passed on.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                        WaitingProcess = IsVisible;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
            
        }

        /// <summary>
        /// Passes the size straight through to the canvas element, for both width and height.
        /// </summary>
        public double CanvasWidth
        {
            get
            {
                return canvas.Width;
            }
            set
            {
                canvas.Width = value;
            }
        }

        public double CanvasHeight
        {
            get
            {
                return canvas.Height;
            }
            set
            {
                canvas.Height = value;
            }
        }
    }
}

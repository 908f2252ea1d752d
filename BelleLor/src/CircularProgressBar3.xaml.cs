/*
 * Spinner control whose storyboard, stored under "storyboard" in gridSpinner's resources, runs
 * only while the control is visible. The visibility handler begins it on show and stops it on
 * hide, and hands any failure to L.Exception instead of letting it propagate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BelleLor
{
    public partial class CircularProgressBar3 : UserControl
    {
        static CircularProgressBar3()
        {
            // Overrides the frame-rate default on Timeline itself, so animations across the
            // process default to 30 frames per second, not only this spinner's.
            Timeline.DesiredFrameRateProperty.OverrideMetadata(
                   typeof(Timeline),
                   new FrameworkPropertyMetadata { DefaultValue = 30 }
                   );
        }
        public CircularProgressBar3()
        {
            InitializeComponent();
        }
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                try
                {
                    Storyboard storyboard = (Storyboard)gridSpinner.Resources["storyboard"];
                    // A missing key yields null and ends the handler early; a resource of another
                    // type makes the cast throw, which the catch below handles.
                    if (storyboard == null)
                    {
                        L.Error($"(Storyboard)gridSpinner.Resources[\"storyboard\"] retuned null");
                        return;
                    }
                    if (this.IsVisible)
                    {
                        storyboard.Begin();
                    }
                    else
                    {
                        storyboard.Stop();
                    }
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                }
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}

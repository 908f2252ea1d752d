/*
 * Gives window settings for a zero-size, minimized, borderless window hidden from the taskbar,
 * building a new settings object on every read.
 */
using Caliburn.Micro;
using System.Windows;

namespace BelviRo.ViewModels
{
    public class StarterViewModel : PropertyChangedBase, IHaveWindowSettings
    {
        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings
                {
                    Height = 0,
                    Width = 0,
                    ShowInTaskBar = false,
                    WindowState = WindowState.Minimized,
                    WindowStyle = WindowStyle.None
                };
            }
        }

    }
}

using System.Windows;

namespace BelviRo
{
    /// <summary>
    /// Window properties a view model asks for (IHaveWindowSettings). CustomWindowManager applies
    /// only the ones that have a value; the others keep what the window or its view sets.
    /// </summary>
    public class WindowSettings
    {
        public double? Width { get; set; }
        public double? Height { get; set; }

        public double? MinWidth { get; set; }
        public double? MaxWidth { get; set; }
        public double? MinHeight { get; set; }
        public double? MaxHeight { get; set; }

        public SizeToContent? SizeToContent { get; set; }
        public WindowState? WindowState { get; set; }
        public WindowStyle? WindowStyle { get; set; }
        public bool? ShowInTaskBar { get; set; }

        /// <summary>
        /// Path of the window icon inside this assembly's resources, e.g. "Images/dictionary.png".
        /// </summary>
        public string IconPath { get; set; }
    }

    /// <summary>
    /// Settings of the dialog frame (DialogWindowViewModel) that a dialog's content asks for
    /// (IHaveDialogWindowSettings).
    /// </summary>
    public class DialogWindowSettings
    {
        /// <summary>
        /// Hides the Apply button, leaving OK and Cancel.
        /// </summary>
        public bool HideApplyButton { get; set; }
    }
}

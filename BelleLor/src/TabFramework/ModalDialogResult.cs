namespace BelleLor.TabFramework
{
    /// <summary>
    /// Null is returned instead of this for modeless dialogs.
    /// </summary>
    public class ModalDialogResult
    {
        /// <summary>
        /// True if OK buttons clicked
        /// </summary>
        public bool OkPressed { get; set; }

        /// <summary>
        /// Result after modal dialog closed
        /// </summary>
        public object SelectedValue { get; set; }
    }
}

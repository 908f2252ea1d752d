using System;
using System.Windows;
using BelleLor;
using BelviRo.Validation;
using Caliburn.Micro;

namespace BelviRo.ViewModels
{
    /// <summary>
    /// The frame of a dialog: shows its content (a view model) above OK, Apply and Cancel, titled
    /// with the content's DisplayName and sized by the content's WindowSettings. OK and Apply
    /// validate the content (ISupportValidation) and apply it (IDialogWindowContent.OnApply); OK
    /// then closes the dialog with true. The content may close the dialog itself with TryClose.
    /// </summary>
    public class DialogWindowViewModel : Conductor<object>, IHaveWindowSettings
    {
        public DialogWindowViewModel(object content)
        {
            if (content == null)
                throw new ArgumentNullException("content");
            ActivateItem(content);
        }

        public override string DisplayName
        {
            get
            {
                var content = ActiveItem as IHaveDisplayName;
                return content != null ? content.DisplayName : base.DisplayName;
            }
            set { }
        }

        public WindowSettings WindowSettings
        {
            get
            {
                var content = ActiveItem as IHaveWindowSettings;
                return content != null ? content.WindowSettings : null;
            }
        }

        public Visibility ApplyVisibility
        {
            get
            {
                var content = ActiveItem as IHaveDialogWindowSettings;
                return content != null && content.DialogWindowSettings != null && content.DialogWindowSettings.HideApplyButton
                    ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public void Ok()
        {
            if (ApplyContent())
                TryClose(true);
        }

        public void Apply()
        {
            ApplyContent();
        }

        public void Cancel()
        {
            TryClose(false);
        }

        /// <summary>
        /// Shows the content's errors; true when there are none.
        /// </summary>
        public bool Validate()
        {
            var content = ActiveItem as ISupportValidation;
            var errors = content != null ? content.Validate() : null;
            if (string.IsNullOrEmpty(errors))
                return true;

            WELVOLORMessageBox.Show(errors, DisplayName, MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        /// <summary>
        /// A content that fails to apply keeps the dialog open.
        /// </summary>
        private bool ApplyContent()
        {
            if (!Validate())
                return false;

            var content = ActiveItem as IDialogWindowContent;
            if (content != null)
            {
                try
                {
                    content.OnApply();
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "OnApply failed");
                    WELVOLORMessageBox.ShowException(ex);
                    return false;
                }
            }
            return true;
        }
    }
}

/*
 * Content for a dialog window that exposes a single OnApply action.
 */
namespace BelviRo.ViewModels
{
    public interface IDialogWindowContent 
    {
        void OnApply();
    }
}

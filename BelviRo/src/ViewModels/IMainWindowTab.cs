using Caliburn.Micro;

namespace BelviRo.ViewModels
{
    /// <summary>
    /// A screen shown as a tab of the main window (MainWindowViewModel.Items), headed by its
    /// DisplayName.
    /// </summary>
    public interface IMainWindowTab : IHaveDisplayName
    {
    }
}

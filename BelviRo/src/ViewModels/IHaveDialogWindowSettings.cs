/*
 * Exposes a read-only DialogWindowSettings object that belongs to the implementer.
 */
namespace BelviRo.ViewModels
{
    public interface IHaveDialogWindowSettings
    {
        DialogWindowSettings DialogWindowSettings { get; }
    }
}

/*
 * Exposes a read-only AllowEdit flag that the implementer provides.
 */
namespace BelviRo.ViewModels
{
    public interface ISupportDynamicRights 
    {
        bool AllowEdit { get; }
    }
}

/*
 * Exposes a read-only WindowSettings object that belongs to the implementer.
 */
namespace BelviRo
{
    public interface IHaveWindowSettings
    {
        WindowSettings WindowSettings { get; }
    }
}

/*
 * Exposes a read-only IconUri string for objects that carry an icon.
 */
namespace TelraDor
{
    public interface IHaveIconUri
    {
        string IconUri { get; }
    }
}

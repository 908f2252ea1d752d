/*
 * Declares a window contract with a single parameterless Dispose method.
 */
namespace BelleLor
{
    public interface IPSKDisposableWindow
    {
        void Dispose();
    }
}

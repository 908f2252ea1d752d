/*
 * Holds a single settable flag, OkPressed, which defaults to false.
 */
namespace BelleLor.TabFramework
{
    public class ClosingParams
    {
        public bool OkPressed { get; set; } 
    }
}

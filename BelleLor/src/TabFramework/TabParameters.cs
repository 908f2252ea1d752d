/*
 * Three settable flags, each false by default, naming buttons to hide.
 */
namespace BelleLor.TabFramework
{
    public class TabParameters
    {
        public bool HideCancelButton { get; set; }
        public bool HideApplyButton { get; set; }
        public bool HideCloseButton { get; set; }
    }
}

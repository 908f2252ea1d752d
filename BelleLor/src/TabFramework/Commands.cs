/*
 * Exposes one static routed UI command, with text and name "Ok", registered to TabPadding as its
 * owner type.
 */
using System.Windows.Input;

namespace BelleLor.TabFramework
{
    public static class Commands
    {
        public static readonly RoutedUICommand OkCommand = new RoutedUICommand("Ok", "Ok", typeof(TabPadding));
    }
}

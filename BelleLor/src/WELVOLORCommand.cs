/*
 * Declares one routed UI command, named CloseTab with text "Close tab" and owned by TabControl,
 * for command bindings to handle.
 */
using System.Windows.Input;
using System.Windows.Controls;

namespace BelleLor
{
    public static class WELVOLORCommand
    {
        public static readonly RoutedUICommand CloseTabCommand = new RoutedUICommand
            (
                "Close tab",
                "CloseTab",
                typeof(TabControl)
            );
    }
}

/*
 * Two routed UI commands owned by ColorPicker, which binds them to pick a palette color or restore
 * its default brush.
 */
using System.Windows.Input;

namespace BelleLor
{
    public static class ColorPickerCommands
    {
        public static readonly RoutedUICommand SelectColorCommand = new RoutedUICommand("SelectColor", "SelectColorCommand", typeof(ColorPicker));
        public static readonly RoutedUICommand ResetColorCommand = new RoutedUICommand("ResetColor", "ResetColorCommand", typeof(ColorPicker));
    }
}

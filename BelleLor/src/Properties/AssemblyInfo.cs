using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

[assembly: AssemblyTitle("BelleLor")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("BelleLor")]
[assembly: ComVisible(false)]

// The control templates (ColorPicker, TimePicker, NumericTextBox, CurrencyTextBoxExt and the
// vertical menu items) are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

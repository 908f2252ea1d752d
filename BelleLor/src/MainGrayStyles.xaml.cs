/*
 * Code-behind for a style resource dictionary; both its constructor and its tab selection handler
 * are empty, so it adds no behaviour.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Effects;

namespace BelleLor
{
  /// <summary>
  /// Interaction logic for MainGrayStyles.xaml
  /// </summary>
  public partial class MainGrayStyles : ResourceDictionary
  {
    public MainGrayStyles()
    {
    }

    private void TabItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
    }
  }
}

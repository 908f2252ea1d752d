/*
 * Code-behind for DivisionEditorView; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    public partial class DivisionEditorView : UserControl
    {
        public DivisionEditorView()
        {
            InitializeComponent();
        }
    }
}

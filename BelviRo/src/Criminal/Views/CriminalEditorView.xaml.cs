using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    public partial class CriminalEditorView : UserControl
    {
        public CriminalEditorView()
        {
            // Each tab's content control shows the tab view model of the same name.
            InitializeComponent();
        }
    }
}

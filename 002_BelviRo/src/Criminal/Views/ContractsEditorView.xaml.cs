using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    public partial class ContractsEditorView : UserControl
    {
        public ContractsEditorView()
        {
            // Loads the XAML, which declares only an empty grid.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    public partial class ContractsEditorView : UserControl
    {
        public ContractsEditorView()
        {
            // Loads the XAML; the fields bind by x:Name to the contract's properties.
            InitializeComponent();
        }
    }
}

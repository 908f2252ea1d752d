using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для DocumentEditorView.xaml
    /// </summary>
    public partial class DocumentEditorView : UserControl
    {
        public DocumentEditorView()
        {
            // Caliburn.Micro binds the controls to view-model members of the same x:Name.
            InitializeComponent();
        }
    }
}

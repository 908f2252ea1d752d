using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для DocumentsTabView.xaml
    /// </summary>
    public partial class DocumentsTabView : UserControl
    {
        public DocumentsTabView()
        {
            // The comment, "More" and document list bind by x:Name.
            InitializeComponent();
        }
    }
}

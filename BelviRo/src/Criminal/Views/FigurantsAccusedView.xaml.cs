using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для FigurantsAccusedView.xaml
    /// </summary>
    public partial class FigurantsAccusedView : UserControl
    {
        public FigurantsAccusedView()
        {
            // EditPanel and Items bind by x:Name through Caliburn.Micro conventions.
            InitializeComponent();
        }
    }
}

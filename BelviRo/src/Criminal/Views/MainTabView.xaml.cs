using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    public partial class MainTabView : UserControl
    {
        public MainTabView()
        {
            // The named controls bind by convention to the main tab's members of the same name.
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace BelviRo.Views
{
    /// <summary>
    /// The empty content of the hidden first window (StarterViewModel).
    /// </summary>
    public partial class StarterView : UserControl
    {
        public StarterView()
        {
            InitializeComponent();
        }
    }
}

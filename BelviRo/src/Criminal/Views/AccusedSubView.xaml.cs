/*
 * Code-behind for the AccusedSubView control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    public partial class AccusedSubView : UserControl
    {
        public AccusedSubView()
        {
            InitializeComponent();
        }

    }
}

/*
 * Code-behind that only loads this view's XAML layout on construction.
 */
using System.Windows.Controls;

namespace BelviRo.Views
{
    public partial class DialogWindowView : UserControl
    {
        public DialogWindowView()
        {
            InitializeComponent();
        }
    }
}

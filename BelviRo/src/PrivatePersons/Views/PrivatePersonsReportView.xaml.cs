/*
 * Code-behind for the private persons report view; it only loads the control's XAML-defined
 * content.
 */
using System.Windows.Controls;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo.PrivatePersons.Views
{
    public partial class PrivatePersonsReportView : UserControl
    {
        public PrivatePersonsReportView()
        {
            InitializeComponent();
        }
    }
}

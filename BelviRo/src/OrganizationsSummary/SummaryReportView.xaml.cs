/*
 * Code-behind for the report view; it only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace OrganizationsSummary
{
  public partial class SummaryReportView : UserControl
  {
    public SummaryReportView()
    {
      this.InitializeComponent();
    }
  }
}

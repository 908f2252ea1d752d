/*
 * Shows one of four report views inside m_Border, chosen by whichever radio option's Checked
 * handler ran last. The views are created once with the panel and reused, so switching back shows
 * the same instance with its state intact. m_Border must reference a Border before any handler
 * runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelviRo
{
    /// <summary>
    /// Панель отчетов. Отчеты MS Word, Excel
    /// </summary>
    public partial class ReportPanel : UserControl
    {
        #region Fields
        private WordReport m_WordReport = new WordReport();
        private ActStatistic m_ActStatistic = new ActStatistic();
        private DocumentsTemplateListCtrl m_DocumentsTemplateListCtrl = new DocumentsTemplateListCtrl();
        private TemplatedReports.ReportTemplateListView m_ReportTemplateListView = new TemplatedReports.ReportTemplateListView();
        /// <summary>
        /// Replacing Child detaches the previous view, but its field keeps the view alive for
        /// reuse.
        /// </summary>
        public Border m_Border;
        #endregion
        #region Ctor
        public ReportPanel()
        {
            InitializeComponent();
        }

        #endregion

        private void First_Checked(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_WordReport;
        }

        private void Second_Checked(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_ActStatistic;
        }

        private void radioDocumentsTemplates_Checked(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_DocumentsTemplateListCtrl;
        }

        private void radioReportTemplates_Checked(object sender, RoutedEventArgs e)
        {
            m_Border.Child = m_ReportTemplateListView;
        }
    }
}

using BelleLor;
using BelviRo.TemplatedReports.Models;
using BelviRo.TemplatedReports.Services;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelviRo.TemplatedReports
{
    /// <summary>
    /// The screen of report templates. A host shows it as it is (for example
    /// m_Border.Child = new ReportTemplateListView() in ReportPanel) or in its own window
    /// (ShowDialog); it loads the list each time it becomes visible.
    /// </summary>
    public partial class ReportTemplateListView : UserControl
    {
        private readonly ReportTemplateListViewModel _Model;

        public ReportTemplateListView()
        {
            InitializeComponent();
            _Model = new ReportTemplateListViewModel(ViewManager.Default,
                new ReportTemplateService(ViewManager.Default, new FileViewerService()),
                new ReportTemplateCopyService());
            DataContext = _Model;
        }

        /// <summary>
        /// The list in a window of its own, for a host that opens it from a menu or a button.
        /// </summary>
        public static void ShowDialog()
        {
            try
            {
                WELVOLORWindow window = new WELVOLORWindow();
                window.Title = "Шаблоны отчётов";
                window.MinHeight = 400;
                window.MinWidth = 700;

                window.buttonClose.Visibility = Visibility.Visible;
                window.buttonCancel.Visibility = Visibility.Collapsed;
                window.buttonApply.Visibility = Visibility.Collapsed;
                window.buttonOK.Visibility = Visibility.Collapsed;

                window.ContentGrid.Child = new ReportTemplateListView();
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
                return;
            try
            {
                _Model.Refresh(_Model.SelectedItem == null ? (long?)null : _Model.SelectedItem.Id);
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void listTemplates_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = (e.OriginalSource as FrameworkElement)?.DataContext as ReportTemplateListItemModel;
            if (item != null && _Model.OpenCommand.CanExecute(item))
                _Model.OpenCommand.Execute(item);
        }
    }
}

/*
 * Shows a list of documents with title, document date and comment columns, set up and bound in the
 * constructor. A double-click on the list asks the DocumentsListViewModel in DataContext to edit
 * the current item. When DataContext holds another type, it only logs a warning. Exceptions are
 * logged and shown in a message box rather than rethrown.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

using BelleLor;

using BelviRo.Criminal.ViewModels;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для DocumentsListView.xaml
    /// </summary>
    public partial class DocumentsListView : UserControl
    {
        public DocumentsListView()
        {
            InitializeComponent();

            // Each column maps a DocumentEditorViewModel property to a header, all with width 100.
            listViewExt.SetSourceItemType(typeof(DocumentEditorViewModel), new System.Collections.Generic.List<WELVOLORColumn>()
            {
                new WELVOLORColumn<DocumentEditorViewModel>(x => x.Title, "Наименование", 100),
                new WELVOLORColumn<DocumentEditorViewModel>(x => x.DocumentDate, "Дата документа", 100),
                new WELVOLORColumn<DocumentEditorViewModel>(x => x.Description, "Комментарий", 100)
            });
            listViewExt.BindItems();
        }

        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var vm = this.DataContext as DocumentsListViewModel;
                if (vm == null) { L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", this.GetType()); return; }
                // Editing starts only when the edit panel allows editing the current item, so
                // otherwise the double-click is ignored.
                if (vm.EditPanel.CanEditCurrentItem) vm.EditCurrentItem();
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally { L.Debug("Leave method"); L.Debug(""); }
        }
    }
}

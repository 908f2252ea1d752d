/*
 * Lists the court session result records whose IsRemoved is not true, and lets the user add a
 * record, mark one removed or pick one. The static ShowDialog hosts the control in a window and
 * returns the picked ID. Every reload goes through InitEditor, which builds a new data context.
 * Later SubmitChanges calls therefore use the context that loaded the items now shown. While the
 * control is visible it listens to AccessControl.CacheUpdated, so the add and remove buttons and
 * the list follow the ViewAndModifyCases right.
 */
using TelraDor;
using BelleLor;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BelviRo.Properties;
using System.Data.Linq;

namespace BelviRo
{
    public partial class DictionaryResultList : UserControl, IPSKWindow
    {
        /// <summary>
        /// Replaced on each InitEditor call, so it always belongs to the items currently bound to
        /// lvProducers.
        /// </summary>
        VeltatecDataContext m_DataContext = null;

        public DictionaryResultList()
        {
            InitializeComponent();
            editPanel.ButtonEdit.Visibility = Visibility.Hidden;
        }

        void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                RefreshRights();
                // Unsubscribing later with a separate new Action still works, because delegates
                // compare equal by target and method.
                AccessControl.CacheUpdated += new Action(AccessControl_CacheUpdated);
                // ContentObject returns the selected ID, or 0 when nothing is selected, so the
                // list reloads and keeps its selection.
                InitEditor(ContentObject);
            }
            else
            {
                AccessControl.CacheUpdated -= new Action(AccessControl_CacheUpdated);
            }
        }

        void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

        
        void RefreshRights()
        {
            BelleLor.L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Queued on the dispatcher so the controls are changed on the UI thread, whichever
                // thread raises CacheUpdated; errors inside the delegate happen later and are not
                // caught by this try.
                Dispatcher.BeginInvoke(
                     new Action(
                         delegate
                         {
                             AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, editPanel.ButtonAdd);
                             AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, editPanel.ButtonRemove);
                             AccessControl.ApplyRightOnEnable(AccessControl.Right.ViewAndModifyCases, lvProducers);
                         }));
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                BelleLor.L.Debug("");
            }
        }

        private void lvProducers_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            m_DataContext.SubmitChanges();
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            // The record is submitted at once, and InitEditor then reloads the list and selects
            // the new row by its ID.
            var result = new T_COURT_SESSION_RESULT() { NAME = "<Результат>" };
            m_DataContext.T_COURT_SESSION_RESULTs.InsertOnSubmit(result);
            m_DataContext.SubmitChanges();
            InitEditor(result.ID);
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            var result = lvProducers.SelectedItem as T_COURT_SESSION_RESULT;
            if (result == null) return;

            string caption = Application.Current.MainWindow.Title;
            if (WELVOLORMessageBox.Show(string.Format(Properties.Resources.RemoveQuestion, lvProducers.SelectedItem), caption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;

            // The row is only flagged and stays in the table; the IsRemoved filter in InitEditor
            // hides it, and passing 0 leaves nothing selected.
            result.IsRemoved = true;
            m_DataContext.SubmitChanges();
            InitEditor(0);
        }

        /// <summary>
        /// Earlier items stay attached to the previous context; selected 0 means no selection.
        /// </summary>
        void InitEditor(long selected)
        {
            m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
            lvProducers.ItemsSource = m_DataContext.T_COURT_SESSION_RESULTs.Where(p => p.IsRemoved != true);
            if (selected != 0)
            {
                lvProducers.SelectedItem = m_DataContext.T_COURT_SESSION_RESULTs.Where(p => p.ID == selected).FirstOrDefault();
            }
        }


        public static int ShowDialog(int resultID)
        {
            var window = new WELVOLORWindow() { MinHeight = 200, MinWidth = 300, Height = 300, Width = 360};
            window.buttonApply.Visibility = Visibility.Hidden;
            var ctrl = new DictionaryResultList();
            // Loads the list and preselects resultID before the window opens.
            ctrl.ContentObject = resultID;
            window.ContentGrid.Child = ctrl;
            var res = window.ShowDialog();
            // -1 signals cancel; a confirmed dialog with nothing selected returns 0.
            if (res.Value)
                return (int)(ctrl.ContentObject);
            return -1;
        }

        #region IPSKWindorw

        public void Apply()
        {
        }

        public long ContentObject
        {
            get
            {
                return lvProducers.SelectedItem != null ? (lvProducers.SelectedItem as T_COURT_SESSION_RESULT).ID : 0;
            }
            set
            {
                InitEditor((int)value);

            }
        }

        public bool IsReadySave
        {
            get
            {
                return true;
            }
        }
        #endregion
    }

}

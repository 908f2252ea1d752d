/*
 * Shows the case event types stored in the database in a list, lets the user add and remove them,
 * and saves edits made through the list's bindings straight away. InitEditor is the reload point:
 * it creates a new data context, rebinds the list and can select one row by ID, and adding,
 * removing and becoming visible all end by calling it. While the control is visible it subscribes
 * to AccessControl.CacheUpdated, so the add and remove buttons and the list follow the user's
 * rights. ShowDialog hosts the control in a window and returns the ID of the row selected when the
 * window closes.
 */
using TelraDor;
using BelleLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for Dictionary_CaseEventType.xaml
    /// </summary>
    public partial class Dictionary_CaseEventType : UserControl
    {
        public Dictionary_CaseEventType()
        {
            InitializeComponent();
            // Only add and remove are offered here; changes to rows reach the database through
            // lvProducers_SourceUpdated.
            editPanel.ButtonEdit.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Null until InitEditor first runs. It is replaced on every reload, so rows loaded earlier
        /// no longer belong to the current context.
        /// </summary>
        VeltatecDataContext m_DataContext = null;

        private void lvProducers_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Each binding write back to a row is submitted at once, through the context that
            // loaded the bound rows.
            m_DataContext.SubmitChanges();
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            T_CASE_HISTORY_TYPE obj = new T_CASE_HISTORY_TYPE();
            obj.NAME = "<Название события>";
            m_DataContext.T_CASE_HISTORY_TYPEs.InsertOnSubmit(obj);
            // The row is submitted before reloading so that its ID can be passed to InitEditor,
            // which uses it to select the new row in the fresh list.
            m_DataContext.SubmitChanges();
            InitEditor(obj.ID);
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            T_CASE_HISTORY_TYPE obj = lvProducers.SelectedItem as T_CASE_HISTORY_TYPE;
            if (obj == null)
                return;
            if (obj.T_CASE_HISTORies.Count > 0)
            {
                if (WELVOLORMessageBox.Show("Это значение не может быть удалено, т.к. используется в хронологии дел. Сначала необходимо удалить его из хронологий дел", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                {
                    return;
                }
            }
            m_DataContext.T_CASE_HISTORY_TYPEs.DeleteOnSubmit(obj);
            m_DataContext.SubmitChanges();
            // After a delete the list is rebuilt with nothing selected.
            InitEditor(0);
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                RefreshRights();

                // Обновление прав.
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
                // Each time the control is shown the list is reloaded from a new context, and any
                // earlier selection is dropped.
                InitEditor(0);
            }
            else
            {
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
            }
        }

        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }

        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The rights are applied through the dispatcher queue, so the try block only
                // covers the queuing and not the queued work.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, editPanel.ButtonAdd);
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, editPanel.ButtonRemove);
                    AccessControl.ApplyRightOnEnable(AccessControl.Right.ViewAndModifyCases, lvProducers);
                }));
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void InitEditor(long selected)
        {
            // Every call discards the previous context and its pending changes.
            m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);
            lvProducers.ItemsSource = from p in m_DataContext.T_CASE_HISTORY_TYPEs select p;
            if (selected != 0)
            {
                // The row is looked up again in the new context because the bound items come from
                // it. An ID of 0 means no row is selected.
                lvProducers.SelectedItem = (from p in m_DataContext.T_CASE_HISTORY_TYPEs where p.ID == selected select p).FirstOrDefault();
            }
        }

        /// <summary>
        /// resultID preselects a row. The result is the selected row's ID, or 0 if nothing is
        /// selected, or -1 when the window is closed without confirming.
        /// </summary>
        public static int ShowDialog(int resultID)
        {
            WELVOLORWindow editor = new WELVOLORWindow();
            editor.MinHeight = 200;
            editor.MinWidth = 300;
            editor.Height = 300;
            editor.Width = 360;

            editor.buttonApply.Visibility = Visibility.Hidden;

            Dictionary_CaseEventType control = new Dictionary_CaseEventType();
            control.ContentObject = resultID;
            editor.ContentGrid.Child = control;

            if ((bool)editor.ShowDialog())
                return (int)control.ContentObject;
            else
                return -1;
        }

        public void Apply()
        {
        }

        public long ContentObject
        {
            get
            {
                // Returns 0 when no row is selected.
                return lvProducers.SelectedItem != null ? (lvProducers.SelectedItem as T_CASE_HISTORY_TYPE).ID : 0;
            }
            set
            {
                // The value is narrowed to int and then widened back to long for InitEditor.
                InitEditor((int)value);
            }
        }

        public bool IsReadySave => true;
    }
}

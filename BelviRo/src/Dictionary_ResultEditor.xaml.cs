/*
 * Picks an entry from the T_APPEAL_RESULT dictionary for an appeal or cassation instance, and lets
 * the user add, edit or delete entries. ContentObject is asymmetric: setting it takes an instance
 * ID and preselects that instance's current result, while reading it returns m_ResultID, which
 * only Apply sets. ShowDialog must set m_InstanceType before ContentObject, because the setter's
 * switch uses the type to choose the table to search. One data context lives as long as the
 * control. Draw refreshes it from the database, so entries changed in the Dictionary_ResultAddDel
 * dialog show up.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TelraDor;
using BelleLor;
using BelviRo.Properties;

namespace BelviRo
{
    public partial class Dictionary_ResultEditor : UserControl, IPSKWindow
    {
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        public InstanceType m_InstanceType;
        /// <summary>
        /// Instance whose result is preselected; m_ResultID stays 0 until Apply runs.
        /// </summary>
        long m_InstanceID = 0;
        long m_ResultID = 0;

        public Dictionary_ResultEditor()
        {
            InitializeComponent();
        }

        public static bool? ShowDialog(long instanceID, InstanceType instanceType, out long resultID)
        {
            var ctrl = new Dictionary_ResultEditor();
            var window = new WELVOLORWindow { Height = 300, MinHeight = 300, MaxHeight = 300, Icon = BitmapFrame.Create(new Uri("pack://application:,,,/Images/card_medium.png")), Width = 400, Title = "Редактирование справочника результатов" };
            window.buttonApply.Visibility = Visibility.Hidden;
            window.ContentGrid.Child = ctrl;
            ctrl.m_InstanceType = instanceType;
            ctrl.ContentObject = instanceID;
            // The out value stays 0 when the dialog is not confirmed.
            resultID = 0;
            var res = window.ShowDialog();
            if (res.Value)
            {
                resultID = ctrl.ContentObject;
                
            }
            return res;
        }

        #region IPSKWindow

        public void Apply()
        {
            // Stores the selected entry's ID for ContentObject to return; IsReadySave is false
            // while nothing is selected.
            m_ResultID = (ListBoxResult.SelectedItem as T_APPEAL_RESULT).ID;
        }

        public bool IsReadySave
        {
            get
            {
                return Validator.IsValid(this) && ListBoxResult.SelectedItem != null;
            }
        }

        public long ContentObject
        {
            get
            {
                return m_ResultID;
            }
            set
            {
                m_InstanceID = value;
                // The list is filled first, since a ListBox drops a SelectedItem that is not among
                // its items.
                Draw();
                // Only Appeal and Cassation preselect an entry; every other type leaves the list
                // without a selection.
                switch (m_InstanceType)
                {
                    case InstanceType.Act:
                        break;
                    case InstanceType.FirstInstance:
                        break;
                    case InstanceType.Appeal:
                        // LINQ to SQL identity tracking gives back the same T_APPEAL_RESULT object
                        // that Draw put in the list, so assigning it as SelectedItem finds a
                        // match.
                        var appel = m_DataContext.T_APPEALs.Where(q => q.INSTANCE == m_InstanceID);
                        var firstAppeal = appel.FirstOrDefault();
                        if (firstAppeal != null && firstAppeal.T_APPEAL_RESULT != null)
                        {
                            ListBoxResult.SelectedItem = firstAppeal.T_APPEAL_RESULT;
                        }
                        break;
                    case InstanceType.Cassation:
                        var cassation = m_DataContext.T_CASSATIONs.Where(q => q.INSTANCE == m_InstanceID);
                        var firstCassation = cassation.FirstOrDefault();
                        if (firstCassation != null && firstCassation.T_APPEAL_RESULT != null)
                        {
                            ListBoxResult.SelectedItem = firstCassation.T_APPEAL_RESULT;
                        }
                        break;
                    case InstanceType.WatchSupCourt:
                        break;
                    case InstanceType.Execution:
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        void Draw()
        {
            // OverwriteCurrentValues reloads tracked entries from the database, replacing values
            // cached in this context.
            m_DataContext.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, m_DataContext.T_APPEAL_RESULTs);
            ListBoxResult.ItemsSource = m_DataContext.T_APPEAL_RESULTs.Select(q => q).ToList();
        }

        private void EditPanelResult_AddClick(object sender, RoutedEventArgs e)
        {
            // Passes -1 where the edit button passes the selected entry's ID; the list is redrawn
            // only when that dialog returns true.
            if (Dictionary_ResultAddDel.ShowDialog(-1).Value)
            {
                Draw();
            }
        }

        private void EditPanelResult_EditClick(object sender, RoutedEventArgs e)
        {
            if (ListBoxResult.SelectedItem == null) return;
            if (Dictionary_ResultAddDel.ShowDialog((ListBoxResult.SelectedItem as T_APPEAL_RESULT).ID).Value)
            {
                Draw();
            }
        }

        private void EditPanelResult_RemoveClick(object sender, RoutedEventArgs e)
        {
            var resultRemove = ListBoxResult.SelectedItem as T_APPEAL_RESULT;
            if (resultRemove == null) return;
            // Deletion is refused while any appeal or cassation still points to this entry.
            if (resultRemove.T_APPEALs.Count() != 0 || resultRemove.T_CASSATIONs.Count() != 0)
            {
                WELVOLORMessageBox.Show("Нельзя удалить текст результата, так как он используется в карточках.", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (WELVOLORMessageBox.Show("Вы уверенны, что хотите удалить наименование результата?", "Внимание!", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                m_DataContext.T_APPEAL_RESULTs.DeleteOnSubmit(resultRemove);
                m_DataContext.SubmitChanges();
                Draw();
            }
        }
    }
}

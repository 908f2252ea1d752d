/*
 * Lists the court sessions of one instance that are not marked removed, in a dialog where the user
 * can add, edit or remove them. ShowDialog sets the instance id and type on a new control before
 * the first Refresh, which reloads the rows from the database into listSessions.ElementCollection.
 * Adding, editing and double-clicking open SessionChronologyAddDel and reload the list only when
 * it returns true. Removing sets the row's removed flag, breaks its Google sync and reloads.
 * Errors are logged and shown in a message box, not thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// The court sessions of one instance: each is added, edited and removed through
    /// SessionChronologyAddDel.
    /// </summary>
    public partial class SessionChronologyEditor : UserControl
    {
        /// <summary>
        /// Set by ShowDialog before the first Refresh. Refresh filters the sessions by this id, and
        /// EditSession passes it to SessionChronologyAddDel together with m_InstanceType.
        /// </summary>
        long m_InstanceId;
        InstanceType m_InstanceType;

        public SessionChronologyEditor()
        {
            InitializeComponent();

            // Created once here. Refresh clears and refills this same collection and never
            // replaces it.
            listSessions.ElementCollection = new ObservableCollection<object>();
            // Each column reads a SessionElement property. The date column also shows the time to
            // the minute.
            listSessions.SetSourceItemType(typeof(SessionElement), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<SessionElement>(x => x.Date, "Дата", 130, stringFormat: "dd.MM.yyyy HH:mm"),
                new WELVOLORColumn<SessionElement>(x => x.Result, "Результат", 180),
                new WELVOLORColumn<SessionElement>(x => x.Comment, "Комментарий")
            });

            // -1 makes EditSession add a new session instead of opening a stored one.
            editPanel.ButtonAdd.Click += (s, e) => EditSession(-1);
            editPanel.ButtonEdit.Click += (s, e) => EditSelected();
            editPanel.ButtonRemove.Click += ButtonRemove_Click;
            editPanel.ButtonRefresh.Click += (s, e) => Refresh();
        }

        /// <summary>
        /// Shows the sessions of a stored instance in a window with only a Close button, since
        /// each session is saved by its own editor.
        /// </summary>
        public static bool? ShowDialog(long instanceId, InstanceType instanceType)
        {
            SessionChronologyEditor ctrl = new SessionChronologyEditor();
            // Both fields must be set before ctrl.Refresh below, because the query filters by
            // m_InstanceId.
            ctrl.m_InstanceId = instanceId;
            ctrl.m_InstanceType = instanceType;

            WELVOLORWindow wnd = new WELVOLORWindow(null, false);
            wnd.Title = "Хронология заседаний";
            wnd.Width = 700;
            wnd.Height = 450;
            wnd.MinWidth = 500;
            wnd.MinHeight = 300;
            wnd.ContentGrid.Child = ctrl;

            // The list is filled before the modal window opens. ShowDialog blocks until the window
            // is closed, and its result is returned unchanged.
            ctrl.Refresh();
            return wnd.ShowDialog();
        }

        void Refresh()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // The list is cleared before the query runs. If the query throws, the list
                    // stays empty and the error is shown by the catch below.
                    listSessions.ElementCollection.Clear();
                    // Removed sessions are only marked, so they are left out here as in the
                    // session editor.
                    dc.T_COURT_SESSION_CHRONOLOGies
                        .Where(x => x.INSTANCE == m_InstanceId && !x.IsRemoved)
                        .OrderBy(x => x.DT_DATE)
                        .Select(x => new SessionElement { Id = x.ID, Date = x.DT_DATE, Result = x.T_COURT_SESSION_RESULT.NAME, Comment = x.Comment })
                        .ToList()
                        .ForEach(x => listSessions.ElementCollection.Add(x));
                }
            }
            catch (Exception ex)
            {
                // The error is not rethrown, so the window stays open with whatever the list
                // holds.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        void EditSelected()
        {
            // With no selected row, nothing happens.
            SessionElement session = listSessions.ListView.SelectedItem as SessionElement;
            if (session != null) EditSession(session.Id);
        }

        /// <summary>
        /// -1 adds a session to the instance.
        /// </summary>
        void EditSession(long sessionId)
        {
            try
            {
                // The list is reloaded only when the session editor reports a save with true.
                // Cancelling or closing it leaves the list as it is.
                if (SessionChronologyAddDel.ShowDialog(sessionId, m_InstanceType, m_InstanceId) == true)
                    Refresh();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Edits the list's selected row, not the item argument.
        /// </summary>
        private void listSessions_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            EditSelected();
        }

        /// <summary>
        /// The session is marked removed, not deleted, and its calendar entry is resynchronised.
        /// </summary>
        private void ButtonRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SessionElement session = listSessions.ListView.SelectedItem as SessionElement;
                if (session == null) return;
                // Any answer other than Yes leaves the session untouched.
                if (WELVOLORMessageBox.Show("Вы уверены, что хотите удалить заседание?", "Запрос на удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Single throws if no row has this id. The catch then shows the error and the
                    // list is not refreshed.
                    dc.T_COURT_SESSION_CHRONOLOGies.Single(x => x.ID == session.Id).IsRemoved = true;
                    dc.SubmitChanges();
                }
                // Runs only after SubmitChanges has stored the flag. If this call throws, the
                // removal stays stored but Refresh is skipped.
                Google_sync_panel.GoogleWrapper.BreakGoogleSync(new List<long> { session.Id },
                    Google_sync_panel.GoogleWrapper.SyncBreakObjectType.Session, true);
                Refresh();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// A row of the session list.
        /// </summary>
        public class SessionElement
        {
            /// <summary>
            /// ID of the T_COURT_SESSION_CHRONOLOGY row. It is passed to SessionChronologyAddDel on
            /// edit and used to find the row on removal.
            /// </summary>
            public long Id { get; set; }
            public DateTime? Date { get; set; }
            public string Result { get; set; }
            public string Comment { get; set; }
        }
    }
}

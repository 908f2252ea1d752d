/*
 * Shows a modal list of court cases that are not deleted, newest id first, and returns the one the
 * user picks, or lets the user create a case that is then selected. Show builds the control, puts
 * it into a WELVOLORWindow and loads the list by setting ContentObject. The selection is read only
 * once the window closes with a true result. The ContentObject setter gets its rows from
 * GetCasesList, which takes any case query and an optional view model for progress. Creating a
 * case passes the demo-limit check, opens CaseEditor and then reloads the list with the new id.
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
    /// Picks a case from the cases not deleted, or creates one and picks it.
    /// </summary>
    public partial class CaseListEditor : UserControl, IPSKWindow
    {
        /// <summary>
        /// Passed on to CaseEditor when a case is created here; stays null when the dialog was
        /// opened through the overload without parameters.
        /// </summary>
        NewCasePrametersStruct? m_NewCaseParameters;

        public CaseListEditor()
        {
            InitializeComponent();

            // The collection must exist before the ContentObject setter adds rows; each column
            // reads one ElementAct property, with its header text and width.
            listCases.ElementCollection = new ObservableCollection<object>();
            listCases.SetSourceItemType(typeof(ElementAct), new List<WELVOLORColumn>
            {
                new WELVOLORColumn<ElementAct>(x => x.ActNumber, "Номер дела", 120, numericSort: true),
                new WELVOLORColumn<ElementAct>(x => x.NameHeadPerson, "Истцы", 160),
                new WELVOLORColumn<ElementAct>(x => x.Defendants, "Ответчики", 160),
                new WELVOLORColumn<ElementAct>(x => x.NameDisput, "Вид спора", 150),
                new WELVOLORColumn<ElementAct>(x => x.NameCourt, "Суд", 150),
                new WELVOLORColumn<ElementAct>(x => x.MainExecutor, "Ответственный", 140)
            });
        }

        /// <summary>
        /// The case picked, or null when the dialog was cancelled.
        /// </summary>
        public static ElementAct ShowDialog()
        {
            // Null parameters: a case created from this dialog starts with none preset.
            return Show(null);
        }

        /// <summary>
        /// As ShowDialog(), and a case created here takes over the given parameters.
        /// </summary>
        public static ElementAct ShowDialog(NewCasePrametersStruct newCaseParameters)
        {
            return Show(newCaseParameters);
        }

        static ElementAct Show(NewCasePrametersStruct? newCaseParameters)
        {
            // The parameters are stored before the window shows, because the new-case button reads
            // them later.
            CaseListEditor ctrl = new CaseListEditor();
            ctrl.m_NewCaseParameters = newCaseParameters;

            WELVOLORWindow wnd = new WELVOLORWindow(null, true);
            wnd.Title = "Выбор судебного дела";
            wnd.Width = 900;
            wnd.Height = 550;
            wnd.MinWidth = 600;
            wnd.MinHeight = 400;
            // The Apply button is hidden: picking stores nothing, so only the window's closing
            // result matters.
            wnd.buttonApply.Visibility = Visibility.Collapsed;
            wnd.ContentGrid.Child = ctrl;
            // Loads the list before the window opens, with 0 as the id to select.
            ctrl.ContentObject = 0;

            // Any result but true gives null; otherwise the selected row is returned, which is
            // null when nothing is selected.
            if (wnd.ShowDialog() != true) return null;
            return ctrl.listCases.ListView.SelectedItem as ElementAct;
        }

        /// <summary>
        /// The cases of the query as list rows, keyed by case id in the query's order; at most
        /// maxCount of them when it is given. The main window's view model, when given, shows how
        /// many are loaded of how many the query has.
        /// </summary>
        public static Dictionary<long, ElementAct> GetCasesList(VeltatecDataContext dataContext, IQueryable<T_ACT> actsQuery, ViewModels.MainWindowViewModel mainWindowViewModel, int? maxCount = null)
        {
            var result = new Dictionary<long, ElementAct>();
            if (mainWindowViewModel != null)
            {
                // The total is counted over the whole query before Take, so with 5000 matching
                // cases and maxCount 100 the view model ends at 100 loaded of 5000; the count is a
                // separate round trip to the database.
                mainWindowViewModel.TotalCount = actsQuery.Count();
                mainWindowViewModel.LoadedCount = 0;
            }
            // Take keeps the query's own order, so the first maxCount rows in that order are kept.
            if (maxCount != null)
                actsQuery = actsQuery.Take(maxCount.Value);

            // The projection is part of the query and runs only when rows is enumerated below. A
            // null ActCreated counts as created. The executor name joins surname, name and
            // patronymic and is trimmed, so a missing patronymic leaves no trailing space.
            // PaymentsBalance adds incoming and subtracts outgoing payments not removed: 1000 in
            // and 300 out give 700. The cast to decimal? gives null for a case without payments.
            var rows = actsQuery.Select(x => new ElementAct
            {
                Id = x.ID,
                ClaimNumber = x.T_CLAIM.ClaimNumber,
                ClaimDate = x.T_CLAIM.ClaimDate,
                ActNumber = x.NUMBER,
                NameDisput = x.T_DISPUT.NAME,
                NameState = x.T_ACT_STATE.NAME,
                ActState = (long?)x.ACT_STATE,
                ActStatus = x.T_ACT_STATUS.NAME,
                NameHeadPerson = x.ClaimantPersonNames,
                Defendants = x.DefendantPersonNames,
                SumDispute = x.PRICE,
                ActCreated = x.ActCreated == null || x.ActCreated.Value,
                MainExecutor = x.T_MINISTRY_EMPLOYEE == null ? null : (x.T_MINISTRY_EMPLOYEE.SURNAME + " " + x.T_MINISTRY_EMPLOYEE.NAME + " " + (x.T_MINISTRY_EMPLOYEE.PATRONYMIC ?? "")).Trim(),
                MainExecutorUserId = x.MajorEmloee,
                LastChronology = x.LastChronologyDate,
                NextCourtSession = x.NextCourtSession,
                IsBancruptcy = x.IsBankruptcy,
                BancruptcyCaseStatus = x.T_BANCRUPTCY_CASE_STATE.NAME,
                PaymentsBalance = x.T_PAYMENTs.Where(p => !p.IsRemoved).Sum(p => (decimal?)(p.IsOutgoing ? -p.PaymentSum : p.PaymentSum)),
                Instance = new ElementAct.InstanceSubElement
                {
                    Name = x.CurrentInstanceTypeName,
                    CourtName = x.CurrentCourtName,
                    NextCourtSession = x.NextCourtSession,
                    LastChronology = x.LastChronologyDate
                }
            });

            // Rows arrive one by one, so LoadedCount rises with each row; a second row with the
            // same Id replaces the first and does not raise the count.
            foreach (ElementAct row in rows)
            {
                result[row.Id] = row;
                if (mainWindowViewModel != null) mainWindowViewModel.LoadedCount = result.Count;
            }
            return result;
        }

        #region IPSKWindow Members

        /// <summary>
        /// Nothing to store: the caller reads the selected case after the window closes.
        /// </summary>
        public void Apply()
        {
        }

        public bool IsReadySave
        {
            // The window can only be confirmed with a row selected.
            get { return listCases.ListView.SelectedItem != null; }
        }

        /// <summary>
        /// The setter loads the list and selects the case with the given id; the getter returns
        /// the selected case's id, 0 for none.
        /// </summary>
        public long ContentObject
        {
            get
            {
                ElementAct selected = listCases.ListView.SelectedItem as ElementAct;
                return selected == null ? 0 : selected.Id;
            }
            set
            {
                try
                {
                    // The list is emptied first, so a failed query leaves it empty rather than
                    // showing old rows.
                    listCases.ElementCollection.Clear();
                    // A data context of its own, disposed once the rows are read; GetCasesList has
                    // read all of them before it returns.
                    using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        // Deleted cases are left out and the newest id comes first. No maxCount
                        // and no view model are passed, so every case is loaded.
                        var acts = GetCasesList(dc, dc.T_ACTs.Where(x => x.ACT_STATE != (int)CaseState.Deleted).OrderByDescending(x => x.ID), null);
                        foreach (ElementAct act in acts.Values)
                        {
                            listCases.ElementCollection.Add(act);
                            // The row whose id equals the value becomes the selection; with no
                            // match nothing is selected.
                            if (act.Id == value) listCases.ListView.SelectedItem = act;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown, not passed on to the caller.
                    L.Exception(ex, "General exception");
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
        }

        #endregion

        private void buttonNewCase_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stops here when the demo limit check for cases fails.
                if (!JudBootstrapper.CheckDemoLimits(true, null, PropertyObjectType.Case))
                    return;

                // The new case takes the stored parameters; -1 is the id passed for it. A returned
                // id reloads the list and selects that case, so it can be picked at once; null
                // leaves the list as it is.
                long? caseId = CaseEditor.ShowDialog(-1, true, Window.GetWindow(this), newCaseParameters: m_NewCaseParameters);
                if (caseId != null)
                    ContentObject = caseId.Value;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// A double click picks the case and closes the dialog.
        /// </summary>
        private void listCases_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            // Clicks that do not land on a case row are ignored.
            if (item is ElementAct)
                WELVOLORWindow.ApplyWindow(this);
        }
    }
}

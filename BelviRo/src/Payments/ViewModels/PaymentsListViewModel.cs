/*
 * Defines the payments list shown as a main-window tab, the row type it holds, and an Id-based
 * equality comparer for those rows. PaymentsListViewModel is a Caliburn.Micro conductor whose
 * Items are PaymentListItemViewModel rows loaded from PaymentsRepository.GetAll over a date range,
 * optionally narrowed to one case or claim. Its add, edit and remove actions open modal editor
 * dialogs or ask for confirmation, change data through the repository, and then reload the whole
 * list with RefreshItems. AllowEdit and the rights properties tell the surrounding UI which
 * actions the current user may perform.
 */
using static BelviRo.AccessControl;
using BelviRo.Payments.Services;
using static BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter;
using BelviRo.ViewModels;
using TelraDor;
using WELVOLOR.Core;
using BelleLor;
using static BelleLor.WELVOLORSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BelviRo.Payments.ViewModels
{
    /// <summary>
    /// One row of the payments grid. The name-part setters also raise a change for ActPersonName
    /// because that property is computed from them.
    /// </summary>
    public class PaymentListItemViewModel : Caliburn.Micro.Screen, ISupportRights
    {
        long _Id;
        public long Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        DateTime? _PaymentDate;
        public DateTime? PaymentDate
        {
            get { return _PaymentDate; }
            set
            {
                _PaymentDate = value;
                NotifyOfPropertyChange(() => PaymentDate);
            }
        }

        string _CaseNumber;
        public string CaseNumber
        {
            get { return _CaseNumber; }
            set
            {
                _CaseNumber = value;
                NotifyOfPropertyChange(() => CaseNumber);
            }
        }

        string _ClaimNumber;
        public string ClaimNumber
        {
            get { return _ClaimNumber; }
            set
            {
                _ClaimNumber = value;
                NotifyOfPropertyChange(() => ClaimNumber);
            }
        }

        /// <summary>
        /// Picks the party name to display. A legal entity shows ShortName unless it is blank, and
        /// otherwise LongName. Anyone else shows ShortName if it is not blank, and otherwise the
        /// result of Strings.Agregate with a space separator over Patronymic, Name and Surname in
        /// that order. If that result is still blank, LongName is used. For example, with IsLegal
        /// false, ShortName empty and all three name parts blank, the LongName value is returned.
        /// </summary>
        public string ActPersonName
        {
            get
            {
                string actPersonName = "";

                if (IsLegal)
                {
                    if (!string.IsNullOrWhiteSpace(ShortName))
                    {
                        actPersonName = ShortName;
                    }
                    else
                    {
                        actPersonName = LongName;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(ShortName))
                    {
                        actPersonName = ShortName;
                    }
                    else
                    {
                        actPersonName = Strings.Agregate(" ", Patronymic, Name, Surname);
                    }
                    // This check runs only in the non-legal branch, so a legal entity with a blank
                    // LongName yields that blank value.
                    if (string.IsNullOrWhiteSpace(actPersonName))
                    {
                        actPersonName = LongName;
                    }
                }

                return actPersonName;
            }
        }
        bool _IsLegal;
        public bool IsLegal
        {
            get { return _IsLegal; }
            set
            {
                _IsLegal = value;
                NotifyOfPropertyChange(() => IsLegal);
                NotifyOfPropertyChange(() => ActPersonName);
            }
        }
        string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyOfPropertyChange(() => Name);
                NotifyOfPropertyChange(() => ActPersonName);
            }
        }
        string _Surname;
        public string Surname
        {
            get { return _Surname; }
            set
            {
                _Surname = value;
                NotifyOfPropertyChange(() => Surname);
                NotifyOfPropertyChange(() => ActPersonName);
            }
        }
        string _Patronymic;
        public string Patronymic
        {
            get { return _Patronymic; }
            set
            {
                _Patronymic = value;
                NotifyOfPropertyChange(() => Patronymic);
                NotifyOfPropertyChange(() => ActPersonName);
            }
        }
        string _LongName;
        public string LongName
        {
            get { return _LongName; }
            set
            {
                _LongName = value;
                NotifyOfPropertyChange(() => LongName);
                NotifyOfPropertyChange(() => ActPersonName);
            }
        }
        string _ShortName;
        public string ShortName
        {
            get { return _ShortName; }
            set
            {
                _ShortName = value;
                NotifyOfPropertyChange(() => ShortName);
                NotifyOfPropertyChange(() => ActPersonName);
            }
        }
        string _PaymentDirection;

        public string PaymentDirection
        {
            get { return _PaymentDirection; }
            set
            {
                _PaymentDirection = value;
                NotifyOfPropertyChange(() => PaymentDirection);
            }
        }

        decimal _PaymentSum;
        public decimal PaymentSum
        {
            get { return _PaymentSum; }
            set
            {
                _PaymentSum = value;
                NotifyOfPropertyChange(() => PaymentSum);
            }
        }

        string _PaymentCategory;
        public string PaymentCategory
        {
            get { return _PaymentCategory; }
            set
            {
                _PaymentCategory = value;
                NotifyOfPropertyChange(() => PaymentCategory);
            }
        }

        /// <summary>
        /// The getters in this group build a new list on every read. Add, edit and remove all
        /// accept either the full payments right or the own-payments right.
        /// </summary>
        public IEnumerable<Right> AddAnyRight
        {
            get
            {
                return new List<Right>() {
                    Right.AddRemoveEditPayments,
                    Right.AddRemoveEditOwnPayments
                };
            }
        }

        public IEnumerable<Right> EditAnyRight
        {
            get
            {
                return new List<Right>() {
                    Right.AddRemoveEditPayments,
                    Right.AddRemoveEditOwnPayments
                };
            }
        }

        public IEnumerable<Right> RemoveAnyRight
        {
            get
            {
                return new List<Right>() {
                    Right.AddRemoveEditPayments,
                    Right.AddRemoveEditOwnPayments
                };
            }
        }

        /// <summary>
        /// Viewing also accepts the two view-only rights, so it is wider than the edit rights.
        /// </summary>
        public IEnumerable<Right> ViewAnyRight
        {
            get
            {
                return new List<Right>() {
                    Right.AddRemoveEditPayments,
                    Right.ViewPayments,
                    Right.AddRemoveEditOwnPayments,
                    Right.ViewOwnPayments
                };
            }
        }
    }

    /// <summary>
    /// Takes its case and claim filters once, in the constructor, and uses them for loading,
    /// prefilling new payments and AllowEdit. The selected row is ActiveItem, which the edit and
    /// remove actions require.
    /// </summary>
    public class PaymentsListViewModel : Caliburn.Micro.Conductor<PaymentListItemViewModel>.Collection.OneActive, IMainWindowTab, IEditableListViewModel, ISupportDynamicRights
    {
        Caliburn.Micro.IWindowManager _WindowManager;
        PaymentsRepository _PaymentsRepository;

        /// <summary>
        /// When neither filter is set, the list shows payments of every case and claim in the date
        /// range.
        /// </summary>
        long? _CaseId;
        long? _ClaimId;

        EditPanelViewModel _EditPanel;
        public EditPanelViewModel EditPanel
        {
            get { return _EditPanel; }
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }

        /// <summary>
        /// Starts collapsed. RefreshItems shows it while a reload runs.
        /// </summary>
        Visibility _MaskVisibility = Visibility.Collapsed;
        public Visibility MaskVisibility
        {
            get { return _MaskVisibility; }
            set
            {
                _MaskVisibility = value;
                NotifyOfPropertyChange(() => MaskVisibility);
            }
        }

        public PaymentsListViewModel(Caliburn.Micro.IWindowManager windowManager, PaymentsRepository paymentsRepository, long? caseId = null, long? claimId = null)
        {
            _WindowManager = windowManager;
            _PaymentsRepository = paymentsRepository;
            _CaseId = caseId;
            _ClaimId = claimId;

            EditPanel = new EditPanelViewModel(this);
            // The main window shows the list as a tab headed by this name.
            DisplayName = "Платежи";

            // DateFrom defaults to the first day of the current month. Its setter drops the time
            // part, so a start on the 17th at 14:30 gives the 1st at 00:00. DateTo stays null
            // here.
            DateFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }

        /// <summary>
        /// Returning null means no other row becomes active after the active row is closed.
        /// </summary>
        protected override PaymentListItemViewModel DetermineNextItemToActivate(IList<PaymentListItemViewModel> list, int lastIndex)
        {
            return null;
        }

        /// <summary>
        /// Reloads the data each time the tab is activated, so the list picks up changes made
        /// elsewhere while the tab was hidden.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            RefreshItems();
        }

        /// <summary>
        /// Reloads Items from the repository with the current dates and filters. A failure inside
        /// the inner try is logged and shown to the user, not thrown. Only errors outside it reach
        /// the outer catch, which logs and rethrows them.
        /// </summary>
        public void RefreshItems()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                MaskVisibility = Visibility.Visible;

                try
                {
                    // Deactivates the current selection before the list it belongs to is replaced.
                    DeactivateItem(ActiveItem, false);

                    var payments = _PaymentsRepository.GetAll(DateFrom, DateTo, _CaseId, _ClaimId);
                    // The clear comes after GetAll returns, so if loading throws, the previous
                    // rows stay on screen.
                    Items.Clear();
                    Items.AddRange(payments);
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "Exception in RefreshItems() thread of {0}", "", this);
                    // BeginInvoke queues the message box on the UI dispatcher without waiting, so
                    // the finally block hides the mask before the message appears.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            WELVOLORMessageBox.ShowException(ex);
                        }));
                }
                finally
                {
                    MaskVisibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex1)
            {
                L.Exception(ex1);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Opens a modal editor for a new payment. When the list is tied to a case or a claim, the
        /// editor is prefilled from the database first. The list is reloaded after the dialog
        /// closes, whether or not anything was saved.
        /// </summary>
        public void AddNewItem()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var paymentEditor = new PaymentEditorViewModel(_PaymentsRepository);
                if (_CaseId.HasValue)
                {
                    using (var dataContext = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                    {
                        // Only the act number is read. If no act row matches, FirstOrDefault
                        // leaves ActNumber at its default.
                        paymentEditor.Case = new ElementAct()
                        {
                            Id = _CaseId.Value,
                            ActNumber = (from dAct in dataContext.T_ACTs
                                         where dAct.ID == _CaseId
                                         select dAct.NUMBER).FirstOrDefault()
                        };
                    }
                }
                // This is a separate if, not an else, so with both ids set the editor gets the
                // case, the claim and the payer.
                if (_ClaimId.HasValue)
                {
                    using (var dataContext = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                    {
                        // Reads the claim number and its person in one projection, so only these
                        // columns are queried.
                        var claimInfo =
                            (from dClaim in dataContext.T_CLAIMs
                             where dClaim.ID == _ClaimId
                             select new
                             {
                                 dClaim.ClaimNumber,
                                 PersonId = dClaim.T_ACT_PERSON.ID,
                                 PersonShortName = dClaim.T_ACT_PERSON.SHORT_NAME,
                                 PersonLongName = dClaim.T_ACT_PERSON.LONG_NAME
                             }).FirstOrDefault();
                        paymentEditor.Claim = new ClaimElement(_ClaimId.Value) { ClaimNumber = claimInfo.ClaimNumber };
                        // The payer is the person linked to the claim. Its display name is the
                        // short name unless that is blank, and otherwise the long name.
                        paymentEditor.Payer = new TemplatedReports.Models.ObjectSelectorFilterParameter.ObjectDefinition()
                        {
                            Id = claimInfo.PersonId,
                            DisplayName = !string.IsNullOrWhiteSpace(claimInfo.PersonShortName) ? claimInfo.PersonShortName : claimInfo.PersonLongName
                        };
                    }
                }
                var dialog = new DialogWindowViewModel(paymentEditor);
                // ShowDialog is modal, so RefreshItems runs only after the user closes the editor.
                _WindowManager.ShowDialog(dialog);
                RefreshItems();
            }
            catch (Exception ex1)
            {
                L.Exception(ex1);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Deletes the selected payment after confirmation. Without a selection it throws a
        /// UserVisibleException, which the catch logs and rethrows to the caller.
        /// </summary>
        public void RemoveCurrentItems()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                if (ActiveItem == null)
                    throw new UserVisibleException("Необходимо выбрать платёж");

                // Only an explicit Yes continues. No and Cancel both return without deleting or
                // reloading.
                if (WELVOLORMessageBox.Show("Вы действительно хотите удалить выбранный платёж?", "Удалёние платежа", MessageBoxButton.YesNoCancel, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                // The list is reloaded after the delete, so the removed row disappears from Items.
                _PaymentsRepository.Delete(ActiveItem);
                RefreshItems();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Opens the selected payment in a modal editor. The editor is built by the repository from
        /// the row's Id, not from the row's displayed values. The list is reloaded after the dialog
        /// closes.
        /// </summary>
        public void EditCurrentItem()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                if (ActiveItem == null)
                    throw new UserVisibleException("Необходимо выбрать платёж");

                var paymentEditor = _PaymentsRepository.Get(ActiveItem.Id);
                var dialog = new DialogWindowViewModel(paymentEditor);

                _WindowManager.ShowDialog(dialog);
                RefreshItems();
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Returns a new list holding the full and own-payments edit rights. The add, edit and
        /// remove rights properties below share it.
        /// </summary>
        List<Right> GetEditRights()
        {
            List<Right> rights = new List<Right>();

            rights = new List<Right>() {
                    Right.AddRemoveEditPayments,
                    Right.AddRemoveEditOwnPayments
                };

            return rights;
        }

        /// <summary>
        /// Decides whether editing is allowed for the case or claim this list was opened for. When
        /// the list has no case or claim filter, editing is always allowed here. If a case id is
        /// set, it is checked and the claim id is ignored. The full payments right allows editing
        /// at once. The own-payments right allows it only when the case or claim belongs to the
        /// logged-in employee. Each read may open a database connection.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                var result = false;

                if (_CaseId == null && _ClaimId == null)
                    return true;
                if (_CaseId != null)
                {
                    if (AccessControl.HasAnyRight(Right.AddRemoveEditPayments))
                        return true;
                    else if (AccessControl.HasAnyRight(Right.AddRemoveEditOwnPayments))
                    {
                        using (var dataContext = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                        {
                            // Compares the case's responsible employee with the logged-in user's
                            // employee id. A matching act row grants the edit.
                            var empId = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.ID;
                            var dAct = (from act in dataContext.T_ACTs
                                        where
                                            act.ID == _CaseId &&
                                            act.MajorEmloee == empId
                                        select act)
                                            .FirstOrDefault();
                            if (dAct != null)
                                return true;
                        }
                    }
                }
                else if (_ClaimId != null)
                {
                    if (AccessControl.HasAnyRight(Right.AddRemoveEditPayments))
                        return true;
                    else if (AccessControl.HasAnyRight(Right.AddRemoveEditOwnPayments))
                    {
                        using (var dataContext = new VeltatecDataContext(DataBaseSettings.Default.ConnectionString))
                        {
                            // Same ownership check for a claim, made against its main executor.
                            var empId = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.ID;
                            var dClaim =
                                (from claim in dataContext.T_CLAIMs
                                 where
                                    claim.ID == _ClaimId &&
                                    claim.MajorExecutorId == empId
                                 select claim)
                                    .FirstOrDefault();
                            if (dClaim != null)
                                return true;
                        }
                    }
                }
                // Reached when no rule grants the edit, so the result stays false.
                return result;
            }
        }

        public IEnumerable<Right> AddAnyRight
        {
            get
            {
                return GetEditRights();
            }
        }

        public IEnumerable<Right> EditAnyRight
        {
            get
            {
                return GetEditRights();
            }
        }

        public IEnumerable<Right> RemoveAnyRight
        {
            get
            {
                return GetEditRights();
            }
        }

        /// <summary>
        /// Viewing accepts the view-only rights as well as the edit rights.
        /// </summary>
        public IEnumerable<Right> ViewAnyRight
        {
            get
            {
                return new List<Right>() {
                    Right.AddRemoveEditPayments,
                    Right.ViewPayments,
                    Right.AddRemoveEditOwnPayments,
                    Right.ViewOwnPayments
                };
            }
        }

        /// <summary>
        /// Changing DateFrom or DateTo does not reload the list. The new range is used at the next
        /// RefreshItems.
        /// </summary>
        DateTime? _DateFrom = null;
        public DateTime? DateFrom
        {
            get { return _DateFrom; }
            set
            {
                if (value != null)
                {
                    // Only the date part is kept, so the range starts at midnight of the chosen
                    // day.
                    value = value.Value.Date;
                }
                _DateFrom = value;
                NotifyOfPropertyChange(() => DateFrom);
            }
        }

        DateTime? _DateTo = null;
        public DateTime? DateTo
        {
            get { return _DateTo; }
            set
            {
                if (value != null)
                {
                    // The end date is normalised with GetDayEnd, so the chosen end day counts
                    // toward the range rather than only its midnight.
                    value = value.GetDayEnd();
                }
                _DateTo = value;
                NotifyOfPropertyChange(() => DateTo);
            }
        }
    }

    /// <summary>
    /// Treats two rows as the same payment when their Ids match, whatever their other fields hold.
    /// The hash is taken from Id alone, so it stays consistent with Equals in hashed collections.
    /// </summary>
    public class PaymentListItemViewModelComparer : IEqualityComparer<PaymentListItemViewModel>
    {
        public bool Equals(PaymentListItemViewModel x, PaymentListItemViewModel y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(PaymentListItemViewModel obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}

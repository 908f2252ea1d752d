/*
 * Holds the main details of a criminal case: executor, department, event name and date, sum,
 * category, state, incoming or outgoing kind, members and contracts. Three validation rules
 * require an executor, a department and an event date; the case editor calls Validate on this tab
 * before saving. The executor and the department are kept consistent with each other. Choosing an
 * executor looks up that employee's department in the database, and choosing a department clears
 * an executor who belongs elsewhere. Users can make themselves the executor only when their own
 * department is marked for judicial work. OnApply performs no work.
 */
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.Dictionaries;
using BelviRo.Validation;
using BelviRo.ViewModels;
using TelraDor;
using BelleLor;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace BelviRo.Criminal.ViewModels
{
    public class MainTabViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings
    {
        IWindowManager _WindowManager = null;
        CriminalRepository _CriminalRepository = null;

        EmploeeElement _MajorExecutor;
        DepartmentElement _Department;
        string _ActName;
        DateTime? _ActDate;
        string _InfoLizing;
        string _Problem;
        /// <summary>
        /// The case editor passes this object to the proceeding and law-enforcement tabs, so
        /// changes here appear on those tabs too.
        /// </summary>
        MembersViewModel _Members;
        /// <summary>
        /// The two flags are kept opposite by their setters.
        /// </summary>
        bool _IsOutgoingCriminal;
        bool _IsIngoingCriminal;
        Decimal _CriminalSum;
        EnumeratorElement _CriminalCategory;
        ContractsViewModel _Contracts;
        EnumeratorElement _StateId;

        public MainTabViewModel(CriminalRepository criminalRepository, IWindowManager windowManager)
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;

            DisplayName = "Основные сведения";
           
            Contracts = new ContractsViewModel(windowManager, criminalRepository);
            Members = new MembersViewModel(criminalRepository);

            // Each rule reports its message while its Condition is true.
            AddValidationRule(() => MajorExecutor)
                .Condition(() => MajorExecutor == null)
                .Message("Необходимо назначить ответственного исполнителя");

            AddValidationRule(() => Department)
                .Condition(() => Department == null)
                .Message("Необходимо указать подразделение");

            // default(DateTime?) is null, so this rule fires only while no date is set.
            AddValidationRule(() => ActDate)
                .Condition(() => ActDate == default(DateTime?))
                .Message("Необходимо указать дату события");
        }

        public void RemoveMember()
        {
            Members.RemoveCurrentItems();
        }

        /// <summary>
        /// The picker opens in judicial-employees mode; if it returns without Ok, the current
        /// executor is kept.
        /// </summary>
        public void SelectExecutor()
        {
            long id = 0;
            var result = Dictionary_MinDepartment_List.ShowDialog(ref id, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES);
            if (!result.Ok) return;

            
            SetMajorExecutor(result.SelectedEmployee);
        }

        /// <summary>
        /// Assigns the executor, then reads that employee's department. If the employee is missing
        /// or marked removed, FirstOrDefault makes Department null. A null executor leaves
        /// Department unchanged.
        /// </summary>
        private void SetMajorExecutor(EmploeeElement emploeeElement)
        {
            MajorExecutor = emploeeElement;
            if (emploeeElement != null)
            {
                using (VeltatecDataContext database = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // IsRemoved != true also keeps rows where IsRemoved is null.
                    Department = database.T_MINISTRY_EMPLOYEEs.Where(x => x.IsRemoved != true && x.ID == emploeeElement.Id)
                        .Select(x => new DepartmentElement(x.T_MINISTRY_DEPARTMENT.ID)
                        {
                            Name = x.T_MINISTRY_DEPARTMENT.NAME
                        }).FirstOrDefault();
                }
            }
        }

        public EmploeeElement MajorExecutor
        {
            get
            {
                return _MajorExecutor;
            }
            set
            {
                _MajorExecutor = value;
                NotifyOfPropertyChange(() => MajorExecutor);
            }
        }

        public void SetMeToExecuter()
        {
            using (VeltatecDataContext database = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                // Loads the logged-in user's record by ID to reach the linked employee and
                // department.
                T_USER loggedInUser = database.T_USERs.Where(q => q.ID == LoginCtrl.m_LoggedInUser.ID).FirstOrDefault();

                // Every link in the chain must exist and the department must have IsJudicalWork
                // set; otherwise a warning is shown and nothing changes.
                if (loggedInUser != null && loggedInUser.T_MINISTRY_EMPLOYEE != null && loggedInUser.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT != null && loggedInUser.T_MINISTRY_EMPLOYEE.T_MINISTRY_DEPARTMENT.IsJudicalWork)
                {
                    SetMajorExecutor(new EmploeeElement(loggedInUser.T_MINISTRY_EMPLOYEE.ID)
                    {
                        Name = loggedInUser.T_MINISTRY_EMPLOYEE.NAME,
                        Surname = loggedInUser.T_MINISTRY_EMPLOYEE.SURNAME,
                        Patronymic = loggedInUser.T_MINISTRY_EMPLOYEE.PATRONYMIC
                    });
                }
                else
                {
                    WELVOLORMessageBox.ShowWarning("Нельзя назначить себя ответственным исполнителем т.к. вы не входите в подразделение судебной работы. Обратитесь к администратору системы");
                }
            }
        }

        public DepartmentElement Department
        {
            get
            {
                return _Department;
            }
            set
            {
                _Department = value;
                NotifyOfPropertyChange(() => Department);
            }
        }

        /// <summary>
        /// The picker here shows the whole structure, unlike the executor picker.
        /// </summary>
        public void SelectDepartment()
        {
            long id = 0;
            var result = Dictionary_MinDepartment_List.ShowDialog(ref id, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ALL_STRUCTURE);
            if (!result.Ok) return;

            Department = result.SelectedDepartment;

            // Если ответственный исполнитель из другого подразделения, то убрать его
            if (MajorExecutor != null)
            {
                using (VeltatecDataContext database = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Example: an executor in department 5 and a chosen department 9 clears the
                    // executor. An executor with no department is also cleared. An executor
                    // already in department 9 stays. If the picker returns a null department, the
                    // executor is kept.
                    long? employeeDepartmentId = database.T_MINISTRY_EMPLOYEEs.Where(x => x.ID == MajorExecutor.Id).Select(x => x.MINISTRY_DEPARTMENT).FirstOrDefault();
                    if(Department != null && (!employeeDepartmentId.HasValue || employeeDepartmentId != Department.Id))
                    {
                        MajorExecutor = null;
                    }
                }
            }
        }

        /// <summary>
        /// Always true, so the department picker is never disabled.
        /// </summary>
        public bool CanSelectDepartment
        {
            get { return true; }
        }

        public string ActName
        {
            get
            {
                return _ActName;
            }
            set
            {
                _ActName = value;
                NotifyOfPropertyChange(() => ActName);
            }
        }

        public DateTime? ActDate
        {
            get
            {
                return _ActDate;
            }
            set
            {
                _ActDate = value;
                NotifyOfPropertyChange(() => ActDate);
            }
        }

        public string InfoLizing
        {
            get
            {
                return _InfoLizing;
            }
            set
            {
                _InfoLizing = value;
                NotifyOfPropertyChange(() => InfoLizing);
            }
        }

        public string Problem
        {
            get
            {
                return _Problem;
            }
            set
            {
                _Problem = value;
                NotifyOfPropertyChange(() => Problem);
            }
        }

        public MembersViewModel Members
        {
            get
            {
                return _Members;
            }
            set
            {
                _Members = value;
                NotifyOfPropertyChange(() => Members);
            }
        }

        public Int64 Id { get; set; }

        public bool IsOutgoingCriminal
        {
            get
            {
                return _IsOutgoingCriminal;
            }
            // Setting either flag sets the other to the opposite value and notifies both, so two
            // bound choices never show the same state.
            set
            {
                _IsOutgoingCriminal = value;
                _IsIngoingCriminal = !value;

                NotifyOfPropertyChange(() => IsOutgoingCriminal);
                NotifyOfPropertyChange(() => IsIngoingCriminal);
            }
        }

        public bool IsIngoingCriminal
        {
            get
            {
                return _IsIngoingCriminal;
            }
            set
            {
                _IsIngoingCriminal = value;
                _IsOutgoingCriminal = !value;

                NotifyOfPropertyChange(() => IsIngoingCriminal);
                NotifyOfPropertyChange(() => IsOutgoingCriminal);
            }
        }

        public decimal CriminalSum
        {
            get
            {
                return _CriminalSum;
            }
            set
            {
                _CriminalSum = value;
                NotifyOfPropertyChange(() => CriminalSum);
            }
        }

        public EnumeratorElement CriminalCategory
        {
            get
            {
                return _CriminalCategory;
            }
            set
            {
                _CriminalCategory = value;
                NotifyOfPropertyChange(() => CriminalCategory);
            }
        }

        public ContractsViewModel Contracts
        {
            get
            {
                return _Contracts;

            }
            set
            {
                _Contracts = value;
                NotifyOfPropertyChange(() => Contracts);
            }
        }

        public EnumeratorElement StateId
        {
            get
            {
                return _StateId;
            }
            set
            {
                _StateId = value;
                NotifyOfPropertyChange(() => StateId);
            }
        }

        /// <summary>
        /// Read again on each binding; the getter raises no change notification, so it reflects the
        /// right as checked at read time.
        /// </summary>
        public Visibility ChangeExecutorButtonVisiblility
        {
            get
            {
                if (AccessControl.HasRight(AccessControl.Right.ChangeCriminalMajorExecutor, false))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Picks the category from the criminal case categories dictionary; cancelling keeps the
        /// current category.
        /// </summary>
        public void SelectCriminalCategory()
        {
            // The current category's Id, or 0 when none is set, is passed as the starting
            // selection. A nonzero result is turned into a full element through the repository.
            long id = EnumeratorListCtrl<T_CRIME_CASE_CATEGORY>.ShowDialog<T_CRIME_CASE_CATEGORY>("Категории уголовных дел", CriminalCategory != null ? CriminalCategory.Id : 0);
            if (id == 0) return;

            CriminalCategory = _CriminalRepository.GetEnumeratorElement<T_CRIME_CASE_CATEGORY>(id);
        }

        public void OnApply()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        /// <summary>
        /// Fixed at 820 wide with a 790 minimum; the height follows the content.
        /// </summary>
        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings
                {
                    Width = 820,
                    MinWidth = 790,
                    SizeToContent = SizeToContent.Height
                };
            }
        }
    }
}

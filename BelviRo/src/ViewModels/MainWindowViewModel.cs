/*
 * Serves as the main window's tab conductor: Items holds every tab, and at most one tab is active.
 * The constructor fills Items in a fixed order. Report view models found by reflection come first,
 * then payments, private persons and the active, archived and removed criminal lists, each added
 * by its property setter. Alongside the tabs it exposes computed window text (title, clock and
 * signed-in user), the records-to-load choice, and loaded and total counters. The choice is saved
 * to settings as a position in RecordsToLoadVariants and read back from there. Setting
 * GlobalSearchText shows the spinner and hands a search to Deferred.Execute, whose result fills
 * six found-count properties before the spinner is hidden.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Caliburn.Micro;
using System.Windows;
using System.Diagnostics;
using TelraDor;
using BelviRo.Payments.ViewModels;
using BelviRo.PrivatePersons.ViewModels;
using System.Linq.Expressions;
using BelviRo.Criminal.Services;
using BelviRo.Criminal.ViewModels;
using BelviRo.Services;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo.ViewModels
{
    public class MainWindowViewModel : Conductor<IMainWindowTab>.Collection.OneActive, IHaveWindowSettings, IHaveDisplayName
    {
        /// <summary>
        /// Format used for Date; its finest unit is minutes, so the formatted text can change at
        /// most once a minute.
        /// </summary>
        const string DateFormat = "Время: HH:mm   Дата: dd MMMM yyyy г.";

        /// <summary>
        /// Filled lazily by the AuthUserName getter and reused once it is non-blank.
        /// </summary>
        string _AuthUserName; // Залогиненный в данный момент пользователь

        private GlobalSearchService _GlobalSearchService = GlobalSearchService.Default;

        /// <summary>
        /// Formatted once at construction; only the Date setter refreshes it.
        /// </summary>
        private string m_Date = DateTime.Now.ToString(DateFormat);
        private bool m_IsExistActiveNotice; // Имеются активные напоминания!
        private CriminalListViewModel _ActiveCriminalList, _ArchiveCriminalList, _RemovedCriminalList;
        private PaymentsListViewModel _AllPaymentsList;
        private PrivatePersonsListViewModel _PrivatePersonsListViewModel;
        private EnumItem<RecordsToLoad> _SelectedRecordsToLoad;

        private string _GlobalSearchText;
        private int _CasesFoundCount;
        private int _ExecutoriesFoundCount;
        private int _InspectionsFoundCount;
        private int _ClaimsFoundCount;
        private int _CriminalsFoundCount;
        private int _ActPersonsFoundCount;
        private Visibility _SpinnerVisibility;

        private int _TotalCount = 0;
        private int _LoadedCount = 0;

        public MainWindowViewModel( PaymentsListViewModel paymentsListViewModel, PrivatePersonsListViewModel privatePersonsListViewModel,
            IWindowManager windowManager, CriminalRepository criminalRepository)
        {
            // If the saved index is at or past the end of the variants, First throws and the empty
            // catch leaves the selection null, which RecordsToLoadLimit treats as no limit; a
            // negative index skips nothing and picks the first variant.
            try
            {
                // The stored value is the position of the choice in RecordsToLoadVariants.
                this._SelectedRecordsToLoad = RecordsToLoadVariants.Skip(Properties.Settings.Default.CasesRecordsToLoadIndex).First();
            }
            catch { }
            try
            {
                // Runs before the tab properties are set, so plugin report tabs come first in
                // Items.
                LoadPluginReports();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "LoadPluginReports failed");
            }
            // Each of these setters also appends its view model to Items, so setting one again
            // would add a second tab; the three criminal lists share one window manager and
            // repository and differ only in mode.
            this.AllPaymentsList = paymentsListViewModel;
            this.PrivatePersonsListViewModel = privatePersonsListViewModel;
            this.ActiveCriminalList = new CriminalListViewModel(windowManager, criminalRepository, CriminalListViewModel.CriminalListMode.Active);
            this.ArchiveCriminalList = new CriminalListViewModel(windowManager, criminalRepository, CriminalListViewModel.CriminalListMode.Archived);
            this.RemovedCriminalList = new CriminalListViewModel(windowManager, criminalRepository, CriminalListViewModel.CriminalListMode.Removed);
            // The default Visibility value is Visible, so without this the spinner would show
            // until the first search finishes.
            SpinnerVisibility = Visibility.Collapsed;
        }


        /// <summary>
        /// DisplayName is computed, so raising its change on each activation makes bound views
        /// reread the current title.
        /// </summary>
        protected override void OnActivate()
        {
            base.NotifyOfPropertyChange(() => DisplayName);
        }

        public string DisplayName
        {
            get
            {
                // Rebuilt on every read from the resource title, the product version and settings;
                // in demo mode the demo-mode text replaces the edition name after " - ".
                return Properties.ResourceK.MainWindowTitle + App.ProductVersion + " - " +
                    (BelleLor.WELVOLORSettings.Default.DemoMode ? "Демонстрационный режим" : ProductEditions.CurrentEditionName);
            }
            // Assigned values are discarded, since the title always comes from the getter.
            set
            {
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }

        public WindowSettings WindowSettings
        {
            get
            {
                // A new object is built on each read: 800 by 600 with a 300 by 300 minimum, manual
                // sizing, opening maximized.
                return new WindowSettings
                {
                    Height = 600,
                    Width = 800,
                    MinWidth = 300,
                    MinHeight = 300,
                    IconPath = "Images/dictionary.png",
                    SizeToContent = SizeToContent.Manual,
                    WindowState = WindowState.Maximized
                };
            }
        }

        public string Date
        {
            get
            {
                return m_Date;
            }
            set
            {
                // The assigned value is ignored and the text is rebuilt from the current clock;
                // notification goes out only when the text differs, so several sets within one
                // minute raise at most one change.
                string newDate = DateTime.Now.ToString(DateFormat);
                if (newDate != m_Date)
                {
                    m_Date = newDate;
                    NotifyOfPropertyChange(() => Date);
                }
            }
        }

        public string AuthUserName 
        { 
            get 
            {
                // Built on first read and cached; the private setter stores the text and raises
                // the change.
                if (string.IsNullOrWhiteSpace(_AuthUserName))
                {
                    if (LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE != null)
                    {
                        // Example: with a position the text is "{short name}, {position}
                        // ({login})"; without one it is "{short name} ({login})", the login
                        // trimmed in both cases.
                        AuthUserName = string.Format("{0}{1} ({2})",
                            TelraDor.VeltatecDataContext.GetPersonShortName(LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.SURNAME, LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.NAME, LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.PATRONYMIC),
                            LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.T_POSITION == null ? "" : ", " + LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE.T_POSITION.Name,
                            LoginCtrl.m_LoggedInUser.LOGIN.Trim());
                    }
                    else
                    {
                        // Without an employee record only the trimmed login is shown.
                        AuthUserName = LoginCtrl.m_LoggedInUser.LOGIN.Trim();
                    }
                }

                return _AuthUserName;
            }
            private set 
            {
                this._AuthUserName = value;
                NotifyOfPropertyChange(() => AuthUserName);
            }
        }

        public bool IsExistActiveNotice
        {
            get
            {
                return m_IsExistActiveNotice;
            }
            set
            {
                if (m_IsExistActiveNotice != value)
                {
                    m_IsExistActiveNotice = value;
                    NotifyOfPropertyChange(() => IsExistActiveNotice);
                }
            }
        }

        public CriminalListViewModel ActiveCriminalList
        {
            get
            {
                return _ActiveCriminalList;
            }
            set
            {
                this._ActiveCriminalList = value;
                // Appends rather than replaces: the previous tab stays in Items, as with the other
                // tab properties below.
                this.Items.Add(value);

                NotifyOfPropertyChange(() => ActiveCriminalList);
            }
        }

        public CriminalListViewModel ArchiveCriminalList
        {
            get
            {
                return _ArchiveCriminalList;
            }
            set
            {
                this._ArchiveCriminalList = value;
                this.Items.Add(value);

                NotifyOfPropertyChange(() => ArchiveCriminalList);
            }
        }

        public CriminalListViewModel RemovedCriminalList
        {
            get
            {
                return _RemovedCriminalList;
            }
            set
            {
                this._RemovedCriminalList = value;
                this.Items.Add(value);

                NotifyOfPropertyChange(() => RemovedCriminalList);
            }
        }

        public PaymentsListViewModel AllPaymentsList
        {
            get
            {
                return _AllPaymentsList;
            }
            set
            {
                _AllPaymentsList = value;
                this.Items.Add(value);

                NotifyOfPropertyChange(() => AllPaymentsList);
            }
        }

        public PrivatePersonsListViewModel PrivatePersonsListViewModel
        {
            get
            {
                return _PrivatePersonsListViewModel;
            }
            set
            {
                this._PrivatePersonsListViewModel = value;
                this.Items.Add(value);

                NotifyOfPropertyChange(() => PrivatePersonsListViewModel);
            }
        }

        /// <summary>
        /// Adds one tab for each concrete type assignable to IReportViewModel other than
        /// ReportItemViewModel.
        /// </summary>
        private void LoadPluginReports()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                try
                {
                    TypeFinder tf = new TypeFinder();
                    IEnumerable<Type> reportViewModelTypes = tf.FindTypes<PluginReports.ViewModels.IReportViewModel>(assignableTo: true, includeAbstract: true, hasDefaultConstructor: false)
                        .Where(x => x != typeof(PluginReports.ViewModels.ReportItemViewModel));

                    foreach (Type type in reportViewModelTypes)
                    {
                        // Interfaces count as abstract in reflection, so IReportViewModel and
                        // other interfaces are skipped here along with abstract classes.
                        if(type.IsAbstract) continue;
                        // Activator.CreateInstance(Type) needs a public parameterless constructor;
                        // if one type lacks it or its constructor throws, the exception ends the
                        // loop, so tabs added before it stay and later types are not added.
                        this.Items.Add(Activator.CreateInstance(type) as PluginReports.ViewModels.IReportViewModel);
                    }
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "Plugin reports was not loaded");
                }
            }
            finally
            {
                // These calls sit in finally, so they run whether the search and creation
                // succeeded or not.
                L.Debug("Leave method");
                L.Debug("");
            }
        }


        public override void DeactivateItem(IMainWindowTab item, bool close)
        {
            base.DeactivateItem(item, close);

            // Raised after the base call so bindings reread ActiveItem once deactivation is done.
            NotifyOfPropertyChange(() => this.ActiveItem);
        }

        protected override IMainWindowTab DetermineNextItemToActivate(IList<IMainWindowTab> list, int lastIndex)
        {
            // Returning null means closing the active tab activates no other tab, so the window
            // has no active tab until one is chosen.
            return null;
        }

        public EnumItem<RecordsToLoad> SelectedRecordsToLoad
        {
            get
            {
                return _SelectedRecordsToLoad;
            }
            set
            {
                if (value != null)
                {
                    // The position in the variants list is saved, and the constructor reads it
                    // back as such.
                    Properties.Settings.Default.CasesRecordsToLoadIndex = RecordsToLoadVariants.ToList().IndexOf(value);
                    Properties.Settings.Default.Save();
                }

                _SelectedRecordsToLoad = value;
                NotifyOfPropertyChange(() => SelectedRecordsToLoad);
            }
        }
        /// <summary>
        /// The most cases the main window loads: the number in the chosen member's name
        /// (Number100: 100); null, no limit, for All or no choice.
        /// </summary>
        public int? RecordsToLoadLimit
        {
            get
            {
                // The selection is null when nothing is chosen, for example after the
                // constructor's lookup failed.
                if (_SelectedRecordsToLoad == null || _SelectedRecordsToLoad.Value == RecordsToLoad.All)
                    return null;
                // Every member other than All must be named "Number" followed by digits, or
                // int.Parse throws a FormatException.
                return int.Parse(_SelectedRecordsToLoad.Value.ToString().Substring("Number".Length));
            }
        }

        public IEnumerable<EnumItem<RecordsToLoad>> RecordsToLoadVariants
        {
            get 
            { 
                // Read anew on each access; the constructor and the SelectedRecordsToLoad setter
                // both treat a position in this sequence as the saved setting.
                return EnumItem<RecordsToLoad>.GetAllItems(); 
            }
        }

        public int TotalCount
        {
            get { return _TotalCount; }
            set
            { 
                _TotalCount = value;
                NotifyOfPropertyChange(() => TotalCount);
                // Both counters also raise LoadedCountMessage because that text is built from
                // both.
                NotifyOfPropertyChange(() => LoadedCountMessage);
            }
        }

        public int LoadedCount
        {
            get { return _LoadedCount; }
            set
            { 
                _LoadedCount = value;
                NotifyOfPropertyChange(() => LoadedCount);
                NotifyOfPropertyChange(() => LoadedCountMessage);
            }
        }

        public string LoadedCountMessage
        {
            get
            {
                // Example: 250 loaded of 1000 gives "Загружено 250 из 1000"; once LoadedCount
                // reaches 10000000 the message is empty.
                if (LoadedCount < 10000000)
                    return string.Format("Загружено {0} из {1}", _LoadedCount, _TotalCount);
                else
                    return "";
            }
        }

        /// <summary>
        /// Starts a process for a fixed web address and returns without waiting; the returned
        /// Process is discarded.
        /// </summary>
        public void GoToWebSite()
        {
            Process.Start("http://vendor-site.example/#price");
        }

        #region Global search
        public string GlobalSearchText
        {
            get { return _GlobalSearchText; }
            set
            {
                this._GlobalSearchText = value; 
                NotifyOfPropertyChange(() => GlobalSearchText);
                
                // Every assignment starts a search, even when the text is unchanged.
                PerformGlobalSearch();
            }
        }

        private void PerformGlobalSearch()
        {
            // Shown as soon as the search is requested and hidden in finally, whether Search
            // returns or throws.
            SpinnerVisibility = Visibility.Visible;
            Deferred.Execute(() =>
            {
                try
                {
                    // The callback reads GlobalSearchText when it runs, not when it was scheduled,
                    // so it searches the latest text; all six counts below come from this one
                    // result.
                    var searchResult = _GlobalSearchService.Search(GlobalSearchText);
                    CasesFoundCount = searchResult.CasesCount;
                    ExecutoriesFoundCount = searchResult.ExecutoriesCount;
                    InspectionsFoundCount = searchResult.InspectionsCount;
                    ClaimsFoundCount = searchResult.ClaimsCount;
                    CriminalsFoundCount = searchResult.CriminalsCount;
                    ActPersonsFoundCount = searchResult.ActPersonsCount;
                }
                finally
                {
                    SpinnerVisibility = Visibility.Collapsed;
                }
            }, 700);
        }

        public int CasesFoundCount
        {
            get { return _CasesFoundCount; }
            set 
            { 
                this._CasesFoundCount = value; 
                NotifyOfPropertyChange(() => CasesFoundCount);
            }
        }

        public int ExecutoriesFoundCount
        {
            get { return _ExecutoriesFoundCount; }
            set
            {
                this._ExecutoriesFoundCount = value;
                NotifyOfPropertyChange(() => ExecutoriesFoundCount);
            }
        }

        public int InspectionsFoundCount
        {
            get { return _InspectionsFoundCount; }
            set
            {
                this._InspectionsFoundCount = value;
                NotifyOfPropertyChange(() => InspectionsFoundCount);
            }
        }

        public int ClaimsFoundCount
        {
            get { return _ClaimsFoundCount; }
            set
            {
                this._ClaimsFoundCount = value;
                NotifyOfPropertyChange(() => ClaimsFoundCount);
            }
        }

        public int CriminalsFoundCount
        {
            get { return _CriminalsFoundCount; }
            set
            {
                this._CriminalsFoundCount = value;
                NotifyOfPropertyChange(() => CriminalsFoundCount);
            }
        }

        public int ActPersonsFoundCount
        {
            get { return _ActPersonsFoundCount; }
            set
            {
                this._ActPersonsFoundCount = value;
                NotifyOfPropertyChange(() => ActPersonsFoundCount);
            }
        }

        public Visibility SpinnerVisibility
        {
            get { return _SpinnerVisibility; }
            set
            { 
                // There is no equality check, so every set raises the notification.
                _SpinnerVisibility = value;
                NotifyOfPropertyChange(() => SpinnerVisibility);
            }
        }

        #endregion
    }
}

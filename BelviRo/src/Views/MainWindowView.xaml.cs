using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using BelleLor;
using BelviRo.Google_sync_panel;
using BelviRo.ViewModels;
using Google;
using TelraDor;

namespace BelviRo.Views
{
    /// <summary>
    /// The main window: on the left the sections (cases, calendar, notices, reports, dictionaries,
    /// settings), each showing its content on the right; the cases section shows the cases of the
    /// state chosen in ActPanel and the tabs of MainWindowViewModel. It also runs the clock and
    /// the Google Calendar synchronisation.
    /// </summary>
    public partial class MainWindowView : Window
    {
        public static MainWindowView WindowView { get; private set; }

        public static GoogleSyncController GoogleSyncController { get; private set; }

        private readonly DispatcherTimer _ClockTimer;

        public MainWindowView()
        {
            InitializeComponent();
            WindowView = this;

            noticePanel.m_Border = noticeContent;
            reportPanel.m_Border = reportContent;
            dictionaryPanel.ContentParent = dictionaryContent;
            settingsPanel.m_Border = settingsContent;

            listCases.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<object>();
            listCases.SetSourceItemType(typeof(ElementAct), new List<WELVOLORColumn>()
            {
                new WELVOLORColumn<ElementAct>(x => x.ActNumber, "Номер дела", 100d, numericSort : true),
                new WELVOLORColumn<ElementAct>(x => x.NameHeadPerson, "Истцы", 180d),
                new WELVOLORColumn<ElementAct>(x => x.Defendants, "Ответчики", 180d),
                new WELVOLORColumn<ElementAct>(x => x.NameDisput, "Вид спора", 200d),
                new WELVOLORColumn<ElementAct>(x => x.NameCourt, "Суд", 200d),
                new WELVOLORColumn<ElementAct>(x => x.ActStatus, "Стадия дела", 120d),
                new WELVOLORColumn<ElementAct>(x => x.MainExecutor, "Ответственный", 150d),
                new WELVOLORColumn<ElementAct>(x => x.SumDispute, "Сумма иска", 120d, format : "C", numericSort : true, formatCulture : new System.Globalization.CultureInfo("Ru-ru"))
            });
            listCases.ElementDoubleClick += listCases_ElementDoubleClick;
            actPanel.SelectedCaseStateChanged += RefreshCases;

            GoogleSyncController = new GoogleSyncController(GoogleWrapper.GetGoogleCalendarEntryForSync,
                GoogleWrapper.UpdateCourtSessionsByGoogleEntries, googleSyncPanel.ChangeSyncState);
            googleSyncPanel.DataContext = GoogleSyncController;
            var user = LoginCtrl.m_LoggedInUser;
            googleSyncPanel.Visibility = user.IsSyncGoogleCalendar ? Visibility.Visible : Visibility.Collapsed;
            // The calendar of the user is kept in GooglePassword (GoogleCalendarSettingsCtrl).
            GoogleSyncController.StartWork(user.GoogleLogin, user.IsSyncGoogleCalendar, user.GooglePassword);

            GoToWebSite.Visibility = WELVOLORSettings.Default.DemoMode ? Visibility.Visible : Visibility.Collapsed;

            // Each tick only re-reads the time; Date notifies when the minute changes.
            _ClockTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _ClockTimer.Tick += (sender, e) => { if (ViewModel != null) ViewModel.Date = null; };
            _ClockTimer.Start();

            Loaded += (sender, e) =>
            {
                ProductEditions.ApplyEditionLimits(this);
                settingsPanel.RefreshRights();
                RefreshCases();
                if (ViewModel != null)
                    ViewModel.PropertyChanged += (s, a) =>
                    {
                        if (a.PropertyName == nameof(MainWindowViewModel.SelectedRecordsToLoad))
                            RefreshCases();
                    };
            };
            AccessControl.CacheUpdated += () => Dispatcher.BeginInvoke(new Action(settingsPanel.RefreshRights));
            Closed += (sender, e) => _ClockTimer.Stop();
        }

        public MainWindowViewModel ViewModel
        {
            get { return DataContext as MainWindowViewModel; }
        }

        /// <summary>
        /// The window's size and place are restored here, after the window manager has applied
        /// the view model's settings; the title stays bound to the view model.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            WELVOLORSettings.Initialize(new List<ApplicationSettingsBase> { Properties.Settings.Default }, this);
            SetBinding(TitleProperty, new Binding("DisplayName"));
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel)
                WELVOLORSettings.Uninitialize(this);
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            About.ShowDialog();
        }

        /// <summary>
        /// Shows on the right the content of the chosen section.
        /// </summary>
        private void navigation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The tab control selects its first section while the window is still being built.
            if (e.Source != navigation || settingsContent == null)
                return;

            var contents = new UIElement[] { casesContent, calendarContent, noticeContent, reportContent, dictionaryContent, settingsContent };
            for (int i = 0; i < contents.Length; i++)
                contents[i].Visibility = i == navigation.SelectedIndex ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The number of the latest RefreshCases; only its load fills the list.
        /// </summary>
        private int _CasesLoad;

        /// <summary>
        /// Loads the cases of the state chosen in ActPanel, the newest first, as many as
        /// MainWindowViewModel's records-to-load choice allows. ActPanel raises its change twice
        /// for one switch, so a load that a later one has overtaken leaves the list alone.
        /// </summary>
        private void RefreshCases()
        {
            int state = (int)actPanel.DisplayActsState;
            var viewModel = ViewModel;
            int load = ++_CasesLoad;
            listCases.ElementCollection.Clear();
            Task.Run(() =>
            {
                try
                {
                    using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        // An overtaken load leaves the counts to the latest one.
                        var acts = CaseListEditor.GetCasesList(dc, dc.T_ACTs.Where(x => x.ACT_STATE == state).OrderByDescending(x => x.ID),
                            load == Volatile.Read(ref _CasesLoad) ? viewModel : null, viewModel?.RecordsToLoadLimit).Values.ToList();
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (load == _CasesLoad)
                                acts.ForEach(x => listCases.ElementCollection.Add(x));
                        }));
                    }
                }
                catch (Exception ex)
                {
                    L.Exception(ex, "Cases were not loaded");
                }
            });
        }

        private void listCases_ElementDoubleClick(object sender, MouseButtonEventArgs e, object item)
        {
            try
            {
                var act = listCases.ListView.SelectedItem as ElementAct;
                if (act == null)
                    return;
                CaseEditor.ShowDialog(act.Id, false);
                RefreshCases();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }
    }
}

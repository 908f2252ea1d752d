using System;
using System.Collections.Generic;
using System.Windows;
using Autofac;
using BelleLor;
using BelviRo.Criminal.Services;
using BelviRo.KadStat;
using BelviRo.Payments.Services;
using BelviRo.ViewModels;
using Caliburn.Micro;
using TelraDor;
using WELVOLOR.Interop.Cases.ArbitrParser;

namespace BelviRo
{
    /// <summary>
    /// The start of the program, declared in App.xaml: builds the container of the view models and
    /// services, then on startup applies the licence, checks that the database opens, brings it
    /// up to this version, logs the user in and shows the main window.
    /// </summary>
    public class JudBootstrapper : BootstrapperBase
    {
        public static IContainer Container { get; private set; }

        public JudBootstrapper()
        {
            Initialize();
        }

        protected override void Configure()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<CustomWindowManager>().As<IWindowManager>().SingleInstance();
            builder.RegisterInstance(ViewManager.Default).As<IViewManager>();
            builder.RegisterType<CriminalRepository>().AsSelf();
            builder.RegisterType<PaymentsRepository>().AsSelf();
            builder.RegisterType<KadStatWriterSync>().As<IKadStatWriterSync>();
            builder.RegisterType<KadStatWriter>().As<IKadStatWriterAsync>().SingleInstance();
            builder.Register(c => new KadStatWebTransport(Properties.Settings.Default.KadStatServerUrl)).As<IReportWebTransport>();
            builder.RegisterType<KadStatReportGenerator>().As<IReportSender>();
            builder.RegisterType<KadStatService>().AsSelf().SingleInstance();
            builder.RegisterAssemblyTypes(typeof(JudBootstrapper).Assembly).Where(x => x.Name.EndsWith("ViewModel")).AsSelf();
            Container = builder.Build();
        }

        protected override object GetInstance(Type service, string key)
        {
            return string.IsNullOrEmpty(key) ? Container.Resolve(service) : Container.ResolveNamed(key, service);
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return (IEnumerable<object>)Container.Resolve(typeof(IEnumerable<>).MakeGenericType(service));
        }

        protected override void BuildUp(object instance)
        {
            Container.InjectProperties(instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            // BelleLor's settings, the stored activation among them, are carried over from the
            // previous version before they are read; the main window initializes the rest.
            WELVOLORSettings.Default.UpgradeSettings();
            DemoMode.ApplyLicence();

            // The hidden first window keeps the application running while the dialogs below
            // open and close.
            DisplayRootViewFor<StarterViewModel>();

            // The database must open before the updater runs: the user is told why it can't and
            // may enter the server, database and account; cancelling ends the program.
            if (!DbSettingsCtrl.CheckDataBaseSettings(WELVOLORSettings.Default.DbSettings.DataBaseName))
            {
                Application.Current.Shutdown();
                return;
            }

            DistribUpdater.DatabaseSchemaMigrationAuthorizationCallback = AuthorizeDatabaseSchemaMigration;
            DistribUpdater.DoWork(App.ProductVersion, WELVOLORSettings.Default.DbSettings.ConnectionString, BelviRo.Database.DatabaseMigrations.All);

            ArbitrParser.BaseUrl = Properties.Settings.Default.ArbitrBaseUrl;
            ArbitrParser.Token = Properties.Settings.Default.ArbitrToken;
            ArbitrParser.Proxy = WELVOLORSettings.ProxySettings.CreateWebProxy();

            if (LoginCtrl.ShowDialog() != LoginCtrl.LoginResult.LoggedIn)
            {
                Application.Current.Shutdown();
                return;
            }
            AccessControl.SetLoggedInUser(LoginCtrl.m_LoggedInUser);

            Container.Resolve<IWindowManager>().ShowWindow(Container.Resolve<MainWindowViewModel>());
            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.KadStatServerUrl))
                Container.Resolve<KadStatService>().Start();
        }

        /// <summary>
        /// An existing database is updated only with the user's consent and the administrator's
        /// login.
        /// </summary>
        private static bool AuthorizeDatabaseSchemaMigration()
        {
            var windowManager = Container.Resolve<IWindowManager>();
            var confirm = new ConfirmUpdateViewModel { ProposalVersion = App.ProductVersion };
            if (windowManager.ShowDialog(new DialogWindowViewModel(confirm)) != true || !confirm.Agree)
                return false;

            var login = new LoginViewModel { TopTextMessage = "Для обновления базы данных войдите под учётной записью администратора" };
            return windowManager.ShowDialog(new DialogWindowViewModel(login)) == true && login.Authenticated;
        }

        /// <summary>
        /// In demo mode a new object of a limited kind (DemoMode) may be created only while fewer
        /// than DemoMode.ObjectsLimit exist. dataContext is the caller's open VeltatecDataContext,
        /// or null; with showMessage the user is told when the limit is reached.
        /// </summary>
        public static bool CheckDemoLimits(bool showMessage, object dataContext, PropertyObjectType objectType)
        {
            return DemoMode.CheckLimits(showMessage, dataContext, objectType);
        }
    }
}

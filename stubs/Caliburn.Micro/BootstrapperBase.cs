// Stand-in for Caliburn.Micro 3.x: only the members this program calls. Starts the application: hooks for the container and the first window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Caliburn.Micro
{
    public class BootstrapperBase
    {
        private bool _Initialized;

        protected BootstrapperBase()
        {
        }

        /// <summary>
        /// Called once from the derived constructor: registers the selected assemblies for view
        /// lookup, runs Configure and calls OnStartup when the application starts.
        /// </summary>
        protected void Initialize()
        {
            if (_Initialized) return;
            _Initialized = true;
            ViewLocator.Assemblies.AddRange(SelectAssemblies().Where(x => !ViewLocator.Assemblies.Contains(x)));
            var application = Application.Current;
            if (application != null)
                application.Startup += (sender, e) => { UIThread.Capture(); OnStartup(sender, e); };
            Configure();
        }

        protected virtual void Configure()
        {
        }

        /// <summary>Assemblies whose views ViewLocator finds; by default the application's own.</summary>
        protected virtual IEnumerable<Assembly> SelectAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        /// <summary>The instance of a service; by default a new object of the type (WindowManager for IWindowManager).</summary>
        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service == typeof(IWindowManager) ? typeof(WindowManager) : service);
        }

        /// <summary>Hook for the application's container; the stand-in itself does not call it.</summary>
        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { GetInstance(service, null) };
        }

        /// <summary>Hook for the application's container; the stand-in itself does not call it.</summary>
        protected virtual void BuildUp(object instance)
        {
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        /// <summary>Shows the TViewModel instance (GetInstance) in a window, through the IWindowManager instance.</summary>
        protected void DisplayRootViewFor<TViewModel>(IDictionary<string, object> settings = null)
        {
            var windowManager = (IWindowManager)GetInstance(typeof(IWindowManager), null);
            windowManager.ShowWindow(GetInstance(typeof(TViewModel), null), null, settings);
        }
    }
}

/*
 * Saves a caller's pending data-context changes on a background thread while a modal progress
 * window is shown. DoWork starts the worker thread and then opens the window with ShowDialog. The
 * worker submits and disposes the context, then sets the window's DialogResult through its
 * dispatcher: true on success, false on failure. That closes the dialog and lets DoWork return the
 * window.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using TelraDor;
using BelleLor;

namespace BelviRo.Services
{
    class ActPersonRenameService : ProgressWindow
    {
        private delegate void DelegateVoid();
        private class SyncParam
        {
            public VeltatecDataContext DataContext { get; set; }
            public ProgressWindow Window { get; set; }
        }

        public ActPersonRenameService() : base(null)
        {
        }

        /// <summary>
        /// Takes ownership of dataContext: the worker disposes it, so the caller must not use it
        /// afterwards. The returned window's DialogResult tells whether the save succeeded.
        /// </summary>
        public static ProgressWindow DoWork(string caption, VeltatecDataContext dataContext, Window parentWindow = null)
        {
            var threadAddInDb = new Thread(SynchroniseAct);
            var progressWindow = new ProgressWindow(null);

            var syncParam = new SyncParam
            {
                DataContext = dataContext,
                Window = progressWindow
            };
            // The thread starts before the dialog opens. Its DialogResult call is marshalled to
            // this thread and runs once ShowDialog is pumping messages.
            threadAddInDb.Start(syncParam);

            // ShowDialog blocks until the worker sets DialogResult; on failure it is set to false
            // so the window closes.
            progressWindow.Dispatcher.Invoke(new DelegateVoid(() =>
            {
                progressWindow.Caption = caption;

                if (parentWindow != null)
                {
                    progressWindow.Owner = parentWindow;
                }

                progressWindow.ShowDialog();
            }));

            return progressWindow;
        }

        /// <summary>
        /// Отдельный поток
        /// </summary>
        private static void SynchroniseAct(object param)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var syncParam = (param as SyncParam);
                var dataContext = syncParam.DataContext;
                var window = syncParam.Window;

                // The using block disposes the context after SubmitChanges, whether the submit
                // succeeds or throws.
                using (dataContext)
                {
                    dataContext.SubmitChanges();
                }

                window.Dispatcher.Invoke(new DelegateVoid(() =>
                {
                    window.DialogResult = true;
                }));
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception in SynchroniseAct thread");

                // param is cast again here because syncParam is scoped to the try. If param was
                // not a SyncParam, no dialog result can be set.
                var failedParam = param as SyncParam;
                if (failedParam != null && failedParam.Window != null)
                {
                    var failedWindow = failedParam.Window;
                    failedWindow.Dispatcher.Invoke(new DelegateVoid(() =>
                    {
                        failedWindow.DialogResult = false;
                    }));
                }
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}

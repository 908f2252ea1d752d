/*
 * Runs a Google Calendar sync from a button without blocking the UI. The click starts a
 * BackgroundWorker whose DoWork calls SyncCalendarData on the controller held by MainWindowView.
 * On completion the panel shows either the thrown error or the controller's message, with the icon
 * chosen by the message level. ChangeSyncState switches the button and its image between the
 * syncing and idle looks, and it can be called from any thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Google;
using BelviRo.Views;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для GoogleSyncPanel.xaml
    /// </summary>
    public partial class GoogleSyncPanel : UserControl
    {
        const string TITLE = "Синхронизация с сервисом Google Calendar";

        public GoogleSyncPanel()
        {
            InitializeComponent();
        }

        public void ChangeSyncState(bool state)
        {
            // The work is marshalled to the dispatcher so that callers off the UI thread can use
            // it. The null check covers calls made before the named elements exist.
            Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (buttonSync == null || imageSync == null)
                        return;
                    // While state is true the button is disabled, so no further click can start
                    // another worker.
                    if (state)
                    {
                        buttonSync.IsEnabled = false;
                        imageSync.Source = new BitmapImage(new Uri("pack://application:,,,/Images/refresh.png"));
                    }
                    else
                    {
                        buttonSync.IsEnabled = true;
                        imageSync.Source = new BitmapImage(new Uri("pack://application:,,,/Images/google2.png"));
                    }
                }));
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            // A new worker is created for each click.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs on the UI thread because the worker was started from it. An exception from
            // DoWork arrives here as e.Error.
            if (e.Error != null)
                BelleLor.WELVOLORMessageBox.Show(e.Error.Message, TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                // The message is read from this panel's DataContext, while DoWork used
                // MainWindowView's controller. Message levels outside the three cases below show
                // nothing.
                GoogleSyncController controller = (DataContext as GoogleSyncController);
                switch (controller.SyncMessageLevel)
                {
                    case GoogleSyncController.MessageLevel.Error:
                        BelleLor.WELVOLORMessageBox.Show(controller.SyncMessage, TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                        break;
                    case GoogleSyncController.MessageLevel.Info:
                        BelleLor.WELVOLORMessageBox.Show(controller.SyncMessage, TITLE, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    case GoogleSyncController.MessageLevel.Warning:
                        BelleLor.WELVOLORMessageBox.Show(controller.SyncMessage, TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, apart from the UI.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                (MainWindowView.GoogleSyncController).SyncCalendarData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

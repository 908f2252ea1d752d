/*
 * Shows a log panel only while .log files exist in a per-process folder under the temp directory,
 * and lets the user open those files in a dialog or delete them. The static constructor sets and
 * creates that folder once. Each instance watches it for created and deleted .log files. Those
 * watcher events, the Loaded handler and the remove button all call UpdateVisibility, which checks
 * for files on the UI thread.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BelleLor.TabFramework;

namespace BelleLor
{
  /// <summary>
  /// Interaction logic for LogViewer.xaml
  /// </summary>
  public partial class LogViewer : UserControl
  {
    private FileSystemWatcher m_LogsWatcher = null;

    /// <summary>
    /// Set once by the static constructor; LogViewerCtrl reads it through LogsPath to find the
    /// files it displays.
    /// </summary>
    private static string m_LogsPath = "";
    public static string LogsPath => m_LogsPath;

    static LogViewer()
    {
      // Example: for a process named App and a temp path of C:\Temp\, the folder is
      // C:\Temp\App\logs. CreateDirectory also creates any missing parent folders.
      m_LogsPath = Path.Combine(Path.GetTempPath(), Process.GetCurrentProcess().ProcessName, "logs");
      if (!Directory.Exists(m_LogsPath))
      {
        Directory.CreateDirectory(m_LogsPath);
      }
    }

    public LogViewer()
    {
      this.InitializeComponent();
      // Only Created and Deleted are hooked, so renaming a log or changing its contents does not
      // update the panel.
      m_LogsWatcher = new FileSystemWatcher(m_LogsPath, "*.log");
      m_LogsWatcher.Created += m_LogsWatcher_Created;
      m_LogsWatcher.Deleted += m_LogsWatcher_Deleted;
      m_LogsWatcher.EnableRaisingEvents = true;
    }

    /// <summary>
    /// Without a SynchronizingObject the watcher raises events on a thread-pool thread, so
    /// UpdateVisibility has to move the check to the UI thread.
    /// </summary>
    private void m_LogsWatcher_Deleted(object sender, FileSystemEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        UpdateVisibility();
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

        WELVOLORWindow.ShowException(ex);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    private void m_LogsWatcher_Created(object sender, FileSystemEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        UpdateVisibility();
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

        WELVOLORWindow.ShowException(ex);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    private void buttonViewLog_Click(object sender, RoutedEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        var mainWindow = Window.GetWindow(this);
        // Opens a LogViewerCtrl in a dialog owned by the window that contains this control;
        // GetWindow gives null when the control is in no window.
        DialogWindow.CreateDialogWindow(typeof(LogViewerCtrl), null, mainWindow);
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

        WELVOLORWindow.ShowException(ex);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    /// <summary>
    /// Deleting a file raises the watcher's Deleted event as well; the extra UpdateVisibility here
    /// covers the case where the watcher is not raising events. A file that cannot be deleted, such
    /// as one still held open by the logger, is logged and skipped.
    /// </summary>
    private void buttonRemoveLog_Click(object sender, RoutedEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        var files = Directory.GetFiles(m_LogsPath, "*.log");
        foreach (var fileName in files)
        {
          try
          {
            File.Delete(fileName);
          }
          catch (Exception ex)
          {
            L.Exception(ex, "Could not delete log file");
          }
        }
        UpdateVisibility();
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

        WELVOLORWindow.ShowException(ex);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    private void UpdateVisibility()
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        // Invoke blocks until the lambda has run on the UI thread, so stackLogViewer is only
        // touched from that thread.
        this.Dispatcher.Invoke(new Action(() =>
        {
          // If the folder has been removed since the static constructor ran, GetFiles throws; the
          // exception is logged here and rethrown to the calling handler.
          if (Directory.GetFiles(m_LogsPath, "*.log").Count() > 0)
          {
            stackLogViewer.Visibility = Visibility.Visible;
          }
          else
          {
            stackLogViewer.Visibility = Visibility.Collapsed;
          }
        }));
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

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        // Errors here are only logged, not shown to the user as they are in the button and watcher
        // handlers.
        UpdateVisibility();
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }
  }
}

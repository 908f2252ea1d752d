/*
 * Tab content that shows the combined text of every .log file in LogViewer.LogsPath and can save
 * it to a file. Most ITab members are constant or empty. Each Activated call runs Refresh, which
 * reads the files on the calling thread and then queues the combined text onto the dispatcher as
 * the DataContext.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using BelleLor.Properties;
using BelleLor.TabFramework;

namespace BelleLor
{
  /// <summary>
  /// Interaction logic for LogViewerCtrl.xaml
  /// </summary>
  public partial class LogViewerCtrl : UserControl, ITab
  {
    #region ITab

    public LogViewerCtrl()
    {
      InitializeComponent();
    }

    public void Created(IFilter filter)
    {
    }

    public IFilter Filter => null;

    public bool Closable
    {
      get { return true; }
    }

    public bool Refreshable
    {
      get { return true; }
    }

    public ClosingResult Closing(ClosingParams closingParams)
    {
      return null;
    }

    public void Closed()
    {
    }

    public string DisplayName
    {
      get
      {
        return BelleLor.Properties.Resources.ApplicationLog;
      }
    }

    public void Activated(bool activated)
    {
      // Refreshes on every call, whether the flag says the tab was activated or deactivated.
      Refresh();
    }

    public event DelegateNeedClose NeedClose;

    public event DelegateTab NeedRefresh;
    public event DelegateTab NeedSelect;
    public event DelegateTab NameChanged;

    public void Refresh()
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        // Files are read in the order GetFiles returns them, which is not guaranteed to be sorted;
        // AppendLine puts a line break after each file's text.
        var files = Directory.GetFiles(LogViewer.LogsPath, "*.log");
        StringBuilder sb = new StringBuilder();
        foreach (var fileName in files)
        {
          // A file that cannot be read ends the whole loop, so nothing is posted; the exception is
          // logged and rethrown.
          sb.AppendLine(File.ReadAllText(fileName, Encoding.Default));
        }

        // BeginInvoke queues the update without waiting, so Refresh returns before DataContext
        // changes.
        this.Dispatcher.BeginInvoke(new Action(() =>
        {
          this.DataContext = sb.ToString();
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

    public BitmapFrame Icon => null;

    public event DelegateTab IconChanged;

    public event DelegateCreateTab CreateTab;
    public event DelegateCreateModalWindow CreateModalWindow;

    public void SetupWindow(DialogWindow welvolorWindow, IFilter filter)
    {
    }

    public object Result => null;
    public event Func<bool> IsInWindow;

    private void buttonSave_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method");
      try
      {
        var saveFileDialog = new SaveFileDialog();
        saveFileDialog.Title = BelleLor.Properties.Resources.SaveAs;
        saveFileDialog.DefaultExt = @"log";

        // ShowDialog returns a nullable bool; it is true only when the user confirmed a file name.
        if (saveFileDialog.ShowDialog().Value)
        {
          // Saves what the text box currently shows, not a fresh read of the log files.
          File.WriteAllText(saveFileDialog.FileName, textLog.Text);
        }
      }
      catch (Exception ex)
      {
        WELVOLORWindow.ShowException(ex);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    #endregion ITab
  }
}

/*
 * Shows a modal-free progress window with a caption and a waiting control that is active only
 * while the window is visible. ShowWindow creates the window, sets the caption, optionally assigns
 * an owner and shows it. If a cancel callback is supplied, a stop button appears, and clicking it
 * invokes that callback. Alt+F4 is swallowed so the user cannot close the window from the
 * keyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace BelleLor
{
  /// <summary>
  /// Interaction logic for ProgressWindow.xaml
  /// </summary>
  public partial class ProgressWindow : Window
  {
    /// <summary>
    /// Stays null when no cancel action is given, in which case the stop button is left as the XAML
    /// defines it.
    /// </summary>
    private Action _CancelCallBack = null;
    public ProgressWindow(Action cancelCallBack = null)
    {
      InitializeComponent();
      _CancelCallBack = cancelCallBack;
      if (_CancelCallBack!=null)
      {
        buttonStop.Visibility = Visibility.Visible;
      }
    }
    public String Caption
    {
      // The null-conditional returns null instead of throwing when no title content is set.
      get { return textTitle.Content?.ToString(); }
      set { textTitle.Content = value; }
    }
    private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Starts the waiting control when the window becomes visible and stops it when the window is
      // hidden.
      waitCtrl.WaitingProcess = IsVisible;
    }
    static public ProgressWindow ShowWindow(String caption, Window parentWindow = null, Action cancelCallBack = null)
    {
      ProgressWindow w = new ProgressWindow(cancelCallBack);
      string text = caption;
      // Invoke runs synchronously, so the window is already shown when it is returned.
      w.Dispatcher.Invoke((DelegateVoid)(() =>
      {
        w.Caption = text;
        if (parentWindow == null)
          w.Show();
        else
        {
          // Owner keeps the progress window above the parent window.
          w.Owner = parentWindow;
          w.Show();
        }
      })
      );
      return w;
    }

    private delegate void DelegateVoid();

    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method:");
      try
      {
        // With Alt held, F4 can arrive as Key.System, so both keys are checked alongside either
        // Alt key.
        if (
          (e.Key == Key.System || e.Key == Key.F4) &&
          (System.Windows.Input.Keyboard.IsKeyDown(Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightAlt))
          )
        {
          e.Handled = true;
        }
      }
      catch (Exception lException)
      {
        L.Exception(lException, "General exception");
        WELVOLORMessageBox.ShowException(lException);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method:");
      try
      {
      }
      catch (Exception lException)
      {
        L.Exception(lException, "General exception");
        WELVOLORMessageBox.ShowException(lException);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    private void buttonStop_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // Exceptions thrown by the callback are shown in a message box rather than escaping the
        // click handler.
        _CancelCallBack?.Invoke();
      }
      catch(Exception lException)
      {
        WELVOLORMessageBox.ShowException(lException);
      }
    }
  }
}

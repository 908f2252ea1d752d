/*
 * Event handlers for a window template that draws its own title bar and caption buttons. A press
 * on the title bar drags the window, and a double click toggles maximize. The caption buttons
 * reach their window through TemplatedParent. The help toggle passes its checked state to the
 * default help processor. The state-change handler looks up named template parts and shows only
 * the buttons, resize grip and corner rounding that suit the window's size limits and state.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using BelleLor.HelpSystem;

namespace BelleLor
{
  /// <summary>
  /// Взаимодействие с MainGrayWindowStyle.xaml
  /// </summary>
  public partial class MainGrayWindowStyle : ResourceDictionary
  {
    private void PART_Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Acts only when a Window handles the event and the press started on the title border or its
      // title text, so presses on buttons or other content in the bar do not drag the window.
      if (!(e.OriginalSource is FrameworkElement && sender is Window) || ((FrameworkElement)e.OriginalSource).Name != "PART_Title" && ((FrameworkElement)e.OriginalSource).Name != "_title") return;

      var window = sender as Window;
      // A double click maximizes a resizable window that is not already maximized and restores it
      // otherwise; DragMove still runs for the same press.
      if (e.ClickCount > 1)
      {
        if (window.WindowState != WindowState.Maximized && window.ResizeMode != ResizeMode.NoResize) window.WindowState = WindowState.Maximized;
        else window.WindowState = WindowState.Normal;
      }
      window.DragMove();
    }

    private void Close_Click(object sender, RoutedEventArgs e)
    {
      // Closes only when the sender belongs to a Window's template; otherwise the click does
      // nothing.
      var Window = ((sender as FrameworkElement).TemplatedParent as Window);
      if (Window != null)
      {
        Window.Close();
      }
    }

    private void Max_Click(object sender, RoutedEventArgs e)
    {
      ((sender as FrameworkElement).TemplatedParent as Window).WindowState = WindowState.Maximized;
    }

    private void Restore_Click(object sender, RoutedEventArgs e)
    {
      ((sender as FrameworkElement).TemplatedParent as Window).WindowState = WindowState.Normal;
    }

    private void Min_Click(object sender, RoutedEventArgs e)
    {
      ((sender as FrameworkElement).TemplatedParent as Window).WindowState = WindowState.Minimized;
    }

    private void Help_Click(object sender,RoutedEventArgs e)
    {
      L.Debug("");
      L.Debug("Enter method:");
      try
      {
        var mainWindow = ((sender as FrameworkElement).TemplatedParent as Window);
        var helpButton = sender as ToggleButton;
        if (helpButton != null)
        {
          // IsChecked.Value needs the toggle to be checked or unchecked, not indeterminate.
          HelpProcessor.Default.ApplyConfiguration(mainWindow, helpButton.IsChecked.Value);
        }
        else
        {
          // Reached when the sender is not a ToggleButton; this is only logged, and nothing is
          // shown to the user.
          L.Error("{0}: helpButton == null", this);
        }
      }
      catch (Exception ex)
      {
        L.Exception(ex, "General exception");

        WELVOLORMessageBox.ShowException(ex);
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    private void Window_StateChanged(object sender, EventArgs e)
    {
      Window mainWindow = (Window)sender;
      // FindName searches this window's applied template by name; a missing part gives null, and
      // the casts expect each part to be the stated type.
      Button buttonMax = (Button)mainWindow.Template.FindName("buttonMax", mainWindow);
      Button buttonMin = (Button)mainWindow.Template.FindName("buttonMin", mainWindow);
      Button buttonRestore = (Button)mainWindow.Template.FindName("buttonRestore", mainWindow);
      Border PART_Title = (Border)mainWindow.Template.FindName("PART_Title", mainWindow);
      Border PART_Foot = (Border)mainWindow.Template.FindName("PART_Foot", mainWindow);
      ResizeGrip PART_ResizeGrip = (ResizeGrip)mainWindow.Template.FindName("_resizeGrip", mainWindow);
      TextBlock _title = PART_Title.FindName("_title") as TextBlock;
      TextBlock _titleShadow = PART_Title.FindName("_titleShadow") as TextBlock;

      // Only the maximize and restore buttons are checked for null; the grip, footer and title
      // parts are used below without checks, so the template must define them.
      if (buttonMax == null || buttonRestore == null) return;

      PART_ResizeGrip.Visibility = Visibility.Visible;

      // Example: MinWidth = MaxWidth = 400 takes this branch even when ResizeMode allows resizing.
      if (mainWindow.MaxWidth == mainWindow.MinWidth || mainWindow.MaxHeight == mainWindow.MinHeight)
      {
        //окно запрещено изменять размеры - скрываем максимизацию, возвращение в обычное состояние и ручку изменения размеров
        buttonMax.Visibility = Visibility.Collapsed;
        buttonRestore.Visibility = Visibility.Collapsed;
        buttonMin.Visibility = Visibility.Collapsed;
        PART_ResizeGrip.Visibility = Visibility.Collapsed;
        PART_Foot.Height = 5;
      }
      else
      if (mainWindow.ResizeMode == ResizeMode.NoResize || mainWindow.SizeToContent == SizeToContent.WidthAndHeight)
      {
        //окно фиксированного размера - скрываем максимизацию
        buttonMax.Visibility = Visibility.Collapsed;
        buttonRestore.Visibility = Visibility.Collapsed;
        buttonMin.Visibility = Visibility.Collapsed;
        PART_ResizeGrip.Visibility = Visibility.Collapsed;
        PART_Foot.Height = 5;

        //предупреждаем расширение окна за пределы экрана из-за длинного текста в заголовке
        if (_title != null && _titleShadow != null && mainWindow.Width != Double.NaN)
        {
          // Example: in a 400-wide window, a title wider than 310 is cut to 310, and the shadow
          // copy gets the same width so both stay aligned.
          if (_title.ActualWidth > mainWindow.Width - 90)
          {
            _title.Width = mainWindow.Width - 90;
            _titleShadow.Width = _title.Width;
          }
        }
      }
      else
      {
        //в остальных случаях окно без ограничений по размеру - кнопка максимизации доступна
        buttonMin.Visibility = Visibility.Visible;
        // A minimized window matches neither branch, so the buttons and corners keep whatever they
        // were before it was minimized.
        if (mainWindow.WindowState == WindowState.Maximized)
        {
          buttonMax.Visibility = Visibility.Collapsed;
          buttonRestore.Visibility = Visibility.Visible;
          PART_Title.CornerRadius = new CornerRadius(0);
          PART_Foot.CornerRadius = new CornerRadius(0);
          PART_ResizeGrip.Visibility = Visibility.Collapsed;
          PART_Foot.Height = 5;
        }
        if (mainWindow.WindowState == WindowState.Normal)
        {
          buttonMax.Visibility = Visibility.Visible;
          buttonRestore.Visibility = Visibility.Collapsed;
          // The grip stays visible from the reset above, unlike in the maximized branch.
          PART_Title.CornerRadius = new CornerRadius(5, 5, 0, 0);
          PART_Foot.CornerRadius = new CornerRadius(0, 0, 5, 5);
          PART_Foot.Height = 24;
        }
      }
    }
  }
}

/*
 * Code-behind for a resource dictionary whose control templates draw a custom window frame and a
 * tab control. Each handler finds its Window as the TemplatedParent of the element that raised the
 * event, except ResetCursor and Window_StateChanged, which get the Window as sender. Edge thumbs
 * pass a ResizeDirection to MouseMove: a mouse move only sets the cursor, while a press also sends
 * WM_SYSCOMMAND so the system runs the resize. For side-placed tabs, the fields carry the selected
 * tab item and its storyboards from one SelectionChanged call to the next, so the old tab shrinks
 * as the new one grows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Interop;
using System.Runtime.InteropServices;


namespace BelleLor
{
    public partial class MainWindowStyle : ResourceDictionary
    {
        #region Consts
        /// <summary>
        /// Windows message number for system commands; MouseMove sends it to start a native resize.
        /// </summary>
        const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// Base animation length in seconds for the tab grow and shrink storyboards.
        /// </summary>
        const double DURATION = 0.3;
        #endregion Consts

        #region Members
        /// <summary>
        /// Storyboard growing the currently selected tab; kept so the next selection change can
        /// stop it on that tab.
        /// </summary>
        Storyboard m_sbExtend;
        /// <summary>
        /// Storyboard shrinking the previously selected tab; replaced on every selection change
        /// that animates.
        /// </summary>
        Storyboard m_sbNarrow;
        /// <summary>
        /// Tab item the last selection change expanded, or recorded when its template had no grid1;
        /// it is the one shrunk next time.
        /// </summary>
        TabItem m_tabItem;
        /// <summary>
        /// Full height the last extend animation aimed for; zero until the first extend, which
        /// makes the shrink use the plain DURATION.
        /// </summary>
        double m_NeedHeight;
        #endregion Members

        public MainWindowStyle()
        {
        }
        #region Buttons
        /// <summary>
        /// The caption buttons sit in the window's control template, so their TemplatedParent is
        /// the Window itself.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            (((sender as FrameworkElement).TemplatedParent) as Window).Close();
        }
        private void Max_Click(object sender, RoutedEventArgs e)
        {
            (((sender as FrameworkElement).TemplatedParent) as Window).WindowState = WindowState.Maximized;
        }
        private void Restore_Click(object sender, RoutedEventArgs e)
        {
            (((sender as FrameworkElement).TemplatedParent) as Window).WindowState = WindowState.Normal;
        }
        private void Min_Click(object sender, RoutedEventArgs e)
        {
            (((sender as FrameworkElement).TemplatedParent) as Window).WindowState = WindowState.Minimized;
        }
        #endregion Buttons

        #region Mouse
        private void Window_DragDelta(object sender, DragDeltaEventArgs e)
        {
        }
        /// <summary>
        /// Double-click toggles maximize; a single press drags the window.
        /// </summary>
        private void Window_Drag(object sender, MouseButtonEventArgs e)
        {
            // Presses on caption buttons must not start a drag, or the button click would be
            // swallowed by DragMove.
            if (e.Source is Button)
                return;
            if (e.ClickCount > 1)
            {
                Window_DbClick(sender, e);
            }
            else
            {
                Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
                // DragMove works only while the left mouse button is down, so this branch relies
                // on being raised by a left press.
                window.DragMove();
            }
        }
        private void Window_DbClick(object sender, MouseButtonEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            // Equal min and max in either dimension means the size is fixed, so maximizing is not
            // offered.
            if (window.MaxWidth == window.MinWidth || window.MaxHeight == window.MinHeight)
                return;
            // A minimized window matches neither branch and is left as is.
            if (window.WindowState == WindowState.Maximized)
            {
                window.WindowState = WindowState.Normal;
            }
            else if (window.WindowState == WindowState.Normal)
            {
                window.WindowState = WindowState.Maximized;
            }
        }
        /// <summary>
        /// The eight thumb handlers differ only in the direction; with isMove false they set the
        /// resize cursor and start nothing.
        /// </summary>
        private void TopThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.Top, false, window);
        }
        private void BottomThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.Bottom, false, window);
        }
        private void LeftThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.Left, false, window);
        }
        private void RightThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.Right, false, window);
        }
        private void TopLeftThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.TopLeft, false, window);
        }
        private void TopRightThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.TopRight, false, window);
        }
        private void BottomLeftThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.BottomLeft, false, window);
        }
        private void BottomRightThumb_MouseMove(object sender, MouseEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            MouseMove(ResizeDirection.BottomRight, false, window);
        }
        /// <summary>
        /// Keeps the resize cursor while the left button is held, so it does not flicker back to an
        /// arrow mid-resize.
        /// </summary>
        private void ResetCursor(object sender, MouseEventArgs e)
        {
            Window window = (sender as Window);
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                window.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Values match the Win32 sizing-edge codes (1 left through 8 bottom-right) that MouseMove
        /// adds to the system size command.
        /// </summary>
        private enum ResizeDirection
        {
            Left = 1,
            Right = 2,
            Top = 3,
            TopLeft = 4,
            TopRight = 5,
            Bottom = 6,
            BottomLeft = 7,
            BottomRight = 8,
        }
        /// <summary>
        /// Sets the cursor for the edge and, when isMove is true, asks Windows to start a resize
        /// from that edge. The early returns also block the resize itself, not only the cursor.
        /// </summary>
        private void MouseMove(ResizeDirection direct, bool isMove, Window window)
        {
            // A maximized window and one sized to content in both dimensions cannot be resized by
            // hand.
            if (window.WindowState == WindowState.Maximized)
                return;
            if (window.SizeToContent == SizeToContent.WidthAndHeight)
                return;
            switch (direct)
            {
                case ResizeDirection.Left:
                    // Width sized to content blocks the horizontal edges; height sized to content
                    // blocks the vertical ones; corners need both dimensions free.
                    if (window.SizeToContent == SizeToContent.Width)
                        return;
                    window.Cursor = Cursors.SizeWE;
                    break;
                case ResizeDirection.Right:
                    if (window.SizeToContent == SizeToContent.Width)
                        return;
                    window.Cursor = Cursors.SizeWE;
                    break;
                case ResizeDirection.Top:
                    if (window.SizeToContent == SizeToContent.Height)
                        return;
                    window.Cursor = Cursors.SizeNS;
                    break;
                case ResizeDirection.TopLeft:
                    if (window.SizeToContent == SizeToContent.Height)
                        return;
                    if (window.SizeToContent == SizeToContent.Width)
                        return;
                    window.Cursor = Cursors.SizeNWSE;
                    break;
                case ResizeDirection.TopRight:
                    if (window.SizeToContent == SizeToContent.Height)
                        return;
                    if (window.SizeToContent == SizeToContent.Width)
                        return;
                    window.Cursor = Cursors.SizeNESW;
                    break;
                case ResizeDirection.Bottom:
                    if (window.SizeToContent == SizeToContent.Height)
                        return;
                    window.Cursor = Cursors.SizeNS;
                    break;
                // The bottom-left and top-right corners share the NE-SW diagonal cursor; the other
                // two corners use NW-SE.
                case ResizeDirection.BottomLeft:
                    if (window.SizeToContent == SizeToContent.Height)
                        return;
                    if (window.SizeToContent == SizeToContent.Width)
                        return;
                    window.Cursor = Cursors.SizeNESW;
                    break;
                case ResizeDirection.BottomRight:
                    if (window.SizeToContent == SizeToContent.Height)
                        return;
                    if (window.SizeToContent == SizeToContent.Width)
                        return;
                    window.Cursor = Cursors.SizeNWSE;
                    break;
                default:
                    break;
            }
            if (isMove)
            {
                // The handle exists only once the window has been shown.
                IntPtr windowHandle = (new WindowInteropHelper(window)).Handle;
                // 61440 is the system size command; adding the direction gives the edge, e.g.
                // BottomRight gives 61440 + 8 = 61448, which starts a bottom-right corner resize
                // as if the frame had been grabbed.
                SendMessage(
                    windowHandle,
                    WM_SYSCOMMAND,
                    (IntPtr)(61440 + (int)direct),
                    IntPtr.Zero);
            }
        }
        #region Message
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        #endregion Message
        #endregion Mouse

        #region Тень containera
        /// <summary>
        /// Animates the height of the selected tab item so its content (the item's Tag) unfolds
        /// below its header grid, while the previously selected item folds back.
        /// </summary>
        private void TabItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;
            System.Windows.Controls.TabItem added = e.AddedItems[0] as System.Windows.Controls.TabItem;
            if (added == null)
            {
                return;
            }
            // Only tabs placed on the left or right are animated; top and bottom tab strips keep
            // their normal layout.
            if (added.TabStripPlacement == Dock.Bottom || added.TabStripPlacement == Dock.Top)
                return;

            System.Windows.Controls.TabItem removed = null;
            if (e.RemovedItems.Count > 0)
                removed = (e.RemovedItems[0] as System.Windows.Controls.TabItem);

            // grid1 is the header grid inside the tab item's template; its ActualHeight is the
            // folded height.
            var grid = added.Template.FindName("grid1", added);
            if (grid == null)
            {
                // Without the template part nothing can be measured, so the item is only
                // remembered and becomes the one shrunk on the next change.
                m_tabItem = added;
                return;
            }

            var g1 = grid as Grid;
            FrameworkElement content = added.Tag as FrameworkElement;
            if (content == null)
            {
                return;
            }
            if (m_tabItem != null)
            {
                double tabHeight = 0;
                // An unset Height is NaN, so the rendered height is used as the start of the
                // shrink.
                if (Double.IsNaN(m_tabItem.Height))
                    tabHeight = m_tabItem.ActualHeight;
                else
                    tabHeight = m_tabItem.Height;

                // The shrink time scales with how much of the full height is still shown, e.g.
                // tabHeight 40 and m_NeedHeight 120 give 40 / 120 * 0.3 = 0.1 s; m_NeedHeight 0
                // falls back to 0.3 s to avoid dividing by zero.
                double duration = m_NeedHeight == 0 ? DURATION : (tabHeight / m_NeedHeight) * DURATION;

                m_sbNarrow = new Storyboard();
                var db = new DoubleAnimation()
                {
                    Duration = new Duration(TimeSpan.FromSeconds(duration)),
                    From = tabHeight,
                    To = g1.ActualHeight
                };
                m_sbNarrow.Children.Add(db);
                Storyboard.SetTargetProperty(db, new System.Windows.PropertyPath(Control.HeightProperty));
                // Begun as controllable so it can be stopped later; the previous extend is stopped
                // afterwards so it no longer holds that item's height.
                m_sbNarrow.Begin(m_tabItem, true);
                if (m_sbExtend != null)
                    m_sbExtend.Stop(m_tabItem);
            }

            m_tabItem = added;

            m_sbExtend = null;
            if (content != null)
            {
                m_sbExtend = new Storyboard();
                // Target height is header plus content, e.g. grid 30 and content Height 90 give
                // 120; the value is kept for the next shrink's duration.
                m_NeedHeight = g1.ActualHeight + content.Height;
                var da = new DoubleAnimation()
                {
                    Duration = new Duration(TimeSpan.FromSeconds(DURATION)),
                    From = g1.ActualHeight,
                    To = m_NeedHeight
                };
                m_sbExtend.Children.Add(da);
                Storyboard.SetTargetProperty(da, new System.Windows.PropertyPath(Control.HeightProperty));
                m_sbExtend.Begin(added, true);
            }

            if (removed != null)
            {
                // The deselected item gets a fixed local Height equal to its header grid height.
                var g2 = (Grid)removed.Template.FindName("grid1", removed);
                if (g2 != null)
                    removed.Height = g2.ActualHeight;
            }
        }

        #endregion

        #region Thumb
        /// <summary>
        /// Pressing a thumb starts the native resize; the thumb's Name in the template chooses the
        /// edge, and any other name does nothing.
        /// </summary>
        private void Thumb_Resize(object sender, MouseButtonEventArgs e)
        {
            Window window = (((sender as FrameworkElement).TemplatedParent) as Window);
            ResizeDirection direct;
            switch ((sender as FrameworkElement).Name)
            {
                case "TopThumb":
                    direct = ResizeDirection.Top;
                    break;
                case "BottomThumb":
                    direct = ResizeDirection.Bottom;
                    break;
                case "LeftThumb":
                    direct = ResizeDirection.Left;
                    break;
                case "RightThumb":
                    direct = ResizeDirection.Right;
                    break;
                case "TopLeftThumb":
                    direct = ResizeDirection.TopLeft;
                    break;
                case "TopRightThumb":
                    direct = ResizeDirection.TopRight;
                    break;
                case "BottomLeftThumb":
                    direct = ResizeDirection.BottomLeft;
                    break;
                case "BottomRightThumb":
                    direct = ResizeDirection.BottomRight;
                    break;
                default:
                    return;
            }
            MouseMove(direct, true, window);
        }

        #endregion Thumb

        #region Close button
        /// <summary>
        /// Marks the double-click handled so handlers further along the route do not also react to
        /// it.
        /// </summary>
        private void Button_MouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            Button button = (Button)sender;
            // Expects the button to sit in a Thumb's template and that Thumb in the window's
            // template; the casts throw if the structure differs.
            Thumb thumb = (Thumb)button.TemplatedParent;
            Window window = (Window)thumb.TemplatedParent;
            window.Close();
        }
        #endregion Close button

        #region Buttons Min Max
        /// <summary>
        /// Chooses which caption buttons are visible for the window's resize settings and current
        /// state.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            Window window = (Window)sender;
            Grid grid = (Grid)window.Template.FindName("grid1", window);
            Button buttonMax = (Button)window.Template.FindName("buttonMax", window);
            Button buttonMin = (Button)window.Template.FindName("buttonMin", window);
            Button buttonRestore = (Button)window.Template.FindName("buttonRestore", window);
            if (buttonMax == null || buttonRestore == null)
                return;
            // A window fixed in size in either dimension, or one with NoResize, gets neither
            // maximize, restore nor minimize.
            if (window.MaxWidth == window.MinWidth || window.MaxHeight == window.MinHeight)
            {
                buttonMax.Visibility = Visibility.Collapsed;
                buttonRestore.Visibility = Visibility.Collapsed;
                buttonMin.Visibility = Visibility.Collapsed;
                return;
            }
            if (window.ResizeMode == ResizeMode.NoResize)
            {
                buttonMax.Visibility = Visibility.Collapsed;
                buttonRestore.Visibility = Visibility.Collapsed;
                buttonMin.Visibility = Visibility.Collapsed;
                return;
            }

            buttonMin.Visibility = Visibility.Visible;
            // Maximized shows Restore in place of Maximize, Normal shows Maximize; Minimized
            // leaves both as they were.
            if (window.WindowState == WindowState.Maximized)
            {
                buttonMax.Visibility = Visibility.Collapsed;
                buttonRestore.Visibility = Visibility.Visible;
            }
            if (window.WindowState == WindowState.Normal)
            {
                buttonMax.Visibility = Visibility.Visible;
                buttonRestore.Visibility = Visibility.Collapsed;
            }
        }
        #endregion button Min Max
    }

}

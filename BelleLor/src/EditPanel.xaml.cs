/*
 * A WPF user control offering add, edit, remove and refresh buttons, each surfaced both as a click
 * event and as a command dependency property whose callback copies the command onto the matching
 * button. The add, edit and remove click handlers call the subscribers inside a try block and pass
 * any exception to WELVOLORMessageBox.ShowException, so it does not travel further up; the refresh
 * handler forwards its click with no such wrapping. IsButtonEnabled switches only the edit and
 * remove buttons. Whenever the control's visibility changes, the button row is hidden or shown
 * from AccessControl.UserRights.
 */
using BelleLor;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelleLor
{
    /// <summary>
    /// Interaction logic for EditPanel.xaml
    /// </summary>
    public partial class EditPanel : UserControl
    {
        /// <summary>
        /// Defaults to true, and the callback runs only when the value actually changes, so the
        /// buttons keep their XAML state until the property is first set to false.
        /// </summary>
        public static readonly DependencyProperty IsButtonEnabledProperty =
            DependencyProperty.Register("IsButtonEnabled", 
                                                                                    typeof(bool), 
                                                                                    typeof(EditPanel), 
                                                                        new FrameworkPropertyMetadata(true,new PropertyChangedCallback(IsButtonEnabledChangedCallBack)));

        /// <summary>
        /// Only bEdit and bRemove follow the flag, so add and refresh stay usable while nothing is
        /// selected. A button whose Command reports CanExecute false stays disabled even when this
        /// sets IsEnabled to true.
        /// </summary>
        private static void IsButtonEnabledChangedCallBack(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            ((EditPanel)property).bEdit.IsEnabled = (bool)args.NewValue;
            ((EditPanel)property).bRemove.IsEnabled = (bool)args.NewValue;
        }

        public bool IsButtonEnabled
        {
              get { return (bool)GetValue(IsButtonEnabledProperty); }
              set { SetValue(IsButtonEnabledProperty, value); }
        }

        /// <summary>
        /// Registered with a default of 16 and no change callback, so setting it only stores the
        /// value.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(EditPanel), new UIPropertyMetadata(16d));

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty);  }
            set { SetValue(ImageHeightProperty, value); }
        }


        /// <summary>
        /// Each event is raised with the panel as sender and a fresh RoutedEventArgs, so
        /// subscribers do not see which button or source element started the click.
        /// </summary>
        public event RoutedEventHandler AddClick;
        public event RoutedEventHandler EditClick;
        public event RoutedEventHandler RemoveClick;
        public event RoutedEventHandler RefreshClick;

        /// <summary>
        /// Exposes the named buttons so callers can change them directly, bypassing the dependency
        /// properties above.
        /// </summary>
        public Button ButtonAdd
        {
            get { return bAdd; }
        }

        public Button ButtonEdit
        {
            get { return bEdit; }
        }

        public Button ButtonRemove
        {
            get { return bRemove; }
        }

        public Button ButtonRefresh
        {
            get { return bRefresh; }
        }

        public ICommand AddCommand
        {
            get
            {
                return (ICommand)GetValue(AddCommandProperty);
            }
            set
            {
                // A XAML binding or a direct SetValue on AddCommandProperty skips this wrapper;
                // the property-changed callback then updates bAdd.Command.
                bAdd.Command = value;
                SetValue(AddCommandProperty, value);
            }
        }

        public ICommand EditCommand
        {
            get
            {
                return (ICommand)GetValue(EditCommandProperty);
            }
            set
            {
                // As with AddCommand, a binding on EditCommandProperty reaches
                // bEdit.Command through the property-changed callback.
                bEdit.Command = value;
                SetValue(EditCommandProperty, value);
            }
        }

        public ICommand RemoveCommand
        {
            get
            {
                return (ICommand)GetValue(RemoveCommandProperty);
            }
            set
            {
                // As with AddCommand, a binding on RemoveCommandProperty reaches
                // bRemove.Command through the property-changed callback.
                bRemove.Command = value;
                SetValue(RemoveCommandProperty, value);
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return (ICommand)GetValue(RefreshCommandProperty);
            }
            set
            {
                // As with AddCommand, a binding on RefreshCommandProperty reaches
                // bRefresh.Command through the property-changed callback.
                bRefresh.Command = value;
                SetValue(RefreshCommandProperty, value);
            }
        }


        /// <summary>
        /// Each callback writes the new value onto its button, so a binding keeps the button in
        /// step. The wrapper setters also assign the button first, which means a direct set writes
        /// it twice. The default of null never fires the callback.
        /// </summary>
        public static readonly DependencyProperty AddCommandProperty =
            DependencyProperty.Register("AddCommand", typeof(ICommand), typeof(EditPanel),
                new PropertyMetadata(null, (d, e) => ((EditPanel)d).bAdd.Command = (ICommand)e.NewValue));
        public static readonly DependencyProperty EditCommandProperty =
            DependencyProperty.Register("EditCommand", typeof(ICommand), typeof(EditPanel),
                new PropertyMetadata(null, (d, e) => ((EditPanel)d).bEdit.Command = (ICommand)e.NewValue));
        public static readonly DependencyProperty RemoveCommandProperty =
            DependencyProperty.Register("RemoveCommand", typeof(ICommand), typeof(EditPanel),
                new PropertyMetadata(null, (d, e) => ((EditPanel)d).bRemove.Command = (ICommand)e.NewValue));
        public static readonly DependencyProperty RefreshCommandProperty =
            DependencyProperty.Register("RefreshCommand", typeof(ICommand), typeof(EditPanel),
                new PropertyMetadata(null, (d, e) => ((EditPanel)d).bRefresh.Command = (ICommand)e.NewValue));


        /// <summary>
        /// The buttons and stackPanel exist only after InitializeComponent, and every callback and
        /// setter that touches them depends on that.
        /// </summary>
        public EditPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A button with both a Command and Click subscribers runs both on one press.
        /// </summary>
        private void bAdd_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");

            try
            {
                // With no subscribers, the only work done is the L calls.
                if (AddClick != null)
                    AddClick(this, new RoutedEventArgs());
            }
            catch (Exception ex)
            {
                // Catching here means a failing subscriber shows a message box instead of reaching
                // the dispatcher, and the click is then complete.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                // Runs on both the normal and the exception path, so the enter and leave calls
                // always pair up.
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void bEdit_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");

            try
            {
                if (EditClick != null)
                    EditClick(this, new RoutedEventArgs());
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void bRemove_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");

            try
            {
                if (RemoveClick != null)
                    RemoveClick(this, new RoutedEventArgs());
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Rights are read only when IsVisible flips, whether to true or to false, so a rights
        /// change while the panel stays visible shows only at the next flip. For example, ReadOnly
        /// collapses the row, and any value other than ReadOnly or None shows it.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (AccessControl.UserRights == AccessControl.Right.ReadOnly || AccessControl.UserRights == AccessControl.Right.None)
            {
                // Collapsed rather than Hidden, so the row also gives up its layout space.
                stackPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Unlike the other three handlers, there is no try block or L call here, so an exception
        /// from a RefreshClick subscriber propagates out of the click.
        /// </summary>
        private void bRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (RefreshClick != null)
                RefreshClick(this, new RoutedEventArgs());
        }
    }
}

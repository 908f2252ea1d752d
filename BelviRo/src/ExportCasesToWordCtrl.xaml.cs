/*
 * A WPF control that offers Word export choices through one shared context menu and passes the
 * user's pick to the host by raising an event. Mode decides which of two buttons carries the menu
 * and whether it opens above or below. The menu is attached only while it should open: clicking
 * the large button attaches and opens it, and closing it detaches it again. Each time the menu is
 * shown, the template submenu is reloaded from the database. The menu items then raise one of
 * three events: whole case, whole claim, or by template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for ExportCasesToWordCtrl.xaml
    /// </summary>
    public partial class ExportCasesToWordCtrl : UserControl
    {
        /// <summary>
        /// The flag is true when the user answers Yes to also exporting instance cards, and false
        /// on No.
        /// </summary>
        public delegate void DelegateExportWholeCase(Boolean exportInstances);
        public event DelegateExportWholeCase ExportWholeCase;

        public delegate void DelegateExportWholeClaim();
        public event DelegateExportWholeClaim ExportWholeClaim;

        /// <summary>
        /// Receives the template bound to the clicked entry of the templates submenu.
        /// </summary>
        public delegate void DelegateExportByTemplate(TelraDor.T_DOCUMENT_TEMPLATE template);
        public event DelegateExportByTemplate ExportByTemplate;

        public enum ExportCasesToWordCtrlMode
        {
            Small,
            Large
        }

        /// <summary>
        /// Holds Large until Mode is assigned; only the Mode setter moves the menu and swaps button
        /// visibility.
        /// </summary>
        ExportCasesToWordCtrlMode m_Mode = ExportCasesToWordCtrlMode.Large;

        public ExportCasesToWordCtrl()
        {
            InitializeComponent();

            // Detached until the click handler attaches it, so the large button has no menu of its
            // own before a left click.
            buttonExportToWord.ContextMenu = null;
        }


        public ExportCasesToWordCtrlMode Mode
        {
            get { return m_Mode; }
            set
            {
                L.Debug("");
                L.Debug("Enter method: value={0}", value);
                try
                {
                    m_Mode = value;
                    // In Large mode the menu hangs on the large button and opens above it. In
                    // Small mode it hangs on the small button and opens below it, and each hides
                    // the other button.
                    if( m_Mode == ExportCasesToWordCtrlMode.Large )
                    {
                        {
                            buttonExportToWordSmall.ContextMenu = null;
                            buttonExportToWord.ContextMenu = menuExportToWord;

                            buttonExportToWordSmall.Visibility = Visibility.Hidden;
                            buttonExportToWord.Visibility = Visibility.Visible;

                            menuExportToWord.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                        }
                    }
                    else
                    {
                        {
                            buttonExportToWord.ContextMenu = null;
                            buttonExportToWordSmall.ContextMenu = menuExportToWord;

                            buttonExportToWordSmall.Visibility = Visibility.Visible;
                            buttonExportToWord.Visibility = Visibility.Hidden;

                            menuExportToWord.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                        }
                    }
                }
                catch (Exception e)
                {
                    L.Exception(e, "General exception");
                    // Logged, then rethrown, so the code that assigned Mode sees the failure; the
                    // event handlers below show a message box instead.
                    throw;
                }
                finally
                {
                    L.Debug("Leave method");
                    L.Debug("");
                }
            }
        }

        private void buttonExportToWord_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                {
                    // Reattached here because the closing handler removes it. PlacementTarget and
                    // IsOpen are set by hand because a left click does not open a context menu by
                    // itself.
                    buttonExportToWord.ContextMenu = menuExportToWord;
                    menuExportToWord.Placement = this.Mode == ExportCasesToWordCtrlMode.Large ? System.Windows.Controls.Primitives.PlacementMode.Top : System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    menuExportToWord.PlacementTarget = buttonExportToWord;
                    menuExportToWord.IsOpen = true;
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void menuItemExportToWord_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                {
                    // With no subscriber, the user is not even asked the question.
                    if (ExportWholeCase == null) return;

                    // Cancel aborts the export, Yes passes true and No passes false.
                    MessageBoxResult res = WELVOLORMessageBox.Show("Вывести в MS Word также и карточки инстанций?", "Вывод в MS Word", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (res == MessageBoxResult.Cancel) return;

                    ExportWholeCase(res == MessageBoxResult.Yes);
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void menuExportToWord_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            // Only the large button loses the menu here; in Small mode the small button keeps the
            // one set by Mode.
            buttonExportToWord.ContextMenu = null;
        }

        private void buttonExportToWord_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ignore right mouse buttons
            if ((sender as System.Windows.Controls.Button).ContextMenu != null)
            {
                (sender as System.Windows.Controls.Button).ContextMenu.IsOpen = false;
                (sender as System.Windows.Controls.Button).ContextMenu = null;
            }
            // Handling the preview event keeps the right button from opening the menu; an already
            // attached menu is closed and detached first.
            e.Handled = true;
        }

        private void menuItemTemplates_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                {
                    if (ExportByTemplate == null) return;

                    // OriginalSource is the element clicked inside the generated submenu, and its
                    // DataContext is one item of the ItemsSource list set when the menu was shown;
                    // any other source is ignored.
                    TelraDor.T_DOCUMENT_TEMPLATE doc_templ = (e.OriginalSource as FrameworkElement).DataContext as TelraDor.T_DOCUMENT_TEMPLATE;
                    if (doc_templ == null) return;

                    ExportByTemplate(doc_templ);
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void menuExportToWord_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                {
                    // The handler also fires when the menu hides, and that case is skipped.
                    if (!(bool)e.NewValue) return; // we need only to show, not to hide
                    ProductEditions.ApplyEditionLimits(sender as FrameworkElement);

                    using (VeltatecDataContext db = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                    {
                        // ToList runs the query while the data context is still open. Only
                        // templates not marked removed and with Category 1 are kept.
                        List<TelraDor.T_DOCUMENT_TEMPLATE> categoryTemplates = (from DT in db.T_DOCUMENT_TEMPLATEs where DT.IsRemoved == false && DT.Category.Value == 1L select DT).ToList();
                        // When no templates match, the submenu is disabled, but its ItemsSource
                        // keeps whatever list an earlier showing set.
                        if (categoryTemplates.Count == 0)
                        {
                            menuItemTemplates.IsEnabled = false;
                        }
                        else
                        {
                            menuItemTemplates.IsEnabled = true;
                            menuItemTemplates.ItemsSource = categoryTemplates;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception");
                WELVOLORMessageBox.ShowException(exc);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void menuItemExportClaimToWord_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the whole-case export, this asks no question, and it does nothing when no one
            // has subscribed.
            if (ExportWholeClaim != null) ExportWholeClaim();
        }
    }
}

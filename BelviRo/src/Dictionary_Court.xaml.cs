/*
 * Edits one court record: its title, its court type and its list of judges. The record is bound to
 * the view through DataContext. The ContentObject setter loads the court by ID, or creates a new
 * one when no court has that ID, and presets a locked court type when CourtType is non-zero, so
 * CourtType has to be set before ContentObject. All edits, including judges added or removed
 * through JudgeEditorCtrl, go through one data context that lives as long as the control, and
 * nothing is written until Apply calls SubmitChanges. Before saving, Verify rejects a title that
 * another non-removed court already has, comparing titles after special characters are stripped.
 */
using WELVOLOR.Core;
using BelleLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for Dictionary_Court.xaml
    /// </summary>
    public partial class Dictionary_Court : System.Windows.Controls.UserControl, IPSKWindow, IPSKVerifyWindow
    {
        public Dictionary_Court()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until ContentObject is set. DrawJudge, the judge buttons, Apply and Verify all read
        /// it.
        /// </summary>
        TelraDor.T_COURT m_Object;
        /// <summary>
        /// This one context collects every pending change to the court and its judges until Apply
        /// submits them.
        /// </summary>
        TelraDor.VeltatecDataContext m_DataContext = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);

        /// <summary>
        /// Set by the ContentObject setter. It tells Apply whether the court must be inserted
        /// before submitting.
        /// </summary>
        bool IsNew = false;

        /// <summary>
        /// 0 leaves the type free to choose in the combo box. Any other value presets that type and
        /// disables the combo box. It is read only when ContentObject is set.
        /// </summary>
        public int CourtType { get; set; }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The types are listed once, before the court is bound, so the bound type is among them.
            if (!IsVisible || cbCourtType.ItemsSource != null)
                return;
            cbCourtType.ItemsSource = from ct in m_DataContext.T_COURT_TYPEs select ct;
        }

        public void Apply()
        {
            if (IsNew)
            {
                // An existing court is already tracked by the context, so only a new one needs
                // InsertOnSubmit.
                m_DataContext.T_COURTs.InsertOnSubmit(m_Object);
            }
            m_DataContext.SubmitChanges();
        }

        public bool IsReadySave
        {
            get
            {
                return Validator.IsValid(this);
            }
        }

        public long ContentObject
        {
            get
            {
                return m_Object != null ? m_Object.ID : 0;
            }
            set
            {
                // An ID of 0, or one with no matching row, gives null, and a new court is started.
                var query = from me in m_DataContext.T_COURTs where me.ID == value select me;
                m_Object = query.FirstOrDefault();
                if (m_Object == null)
                {
                    m_Object = new TelraDor.T_COURT();
                    if (CourtType != 0)
                    {
                        TelraDor.T_COURT_TYPE type = null;
                        var quertType = from ct in m_DataContext.T_COURT_TYPEs where ct.ID == CourtType select ct;
                        // If no type has the ID in CourtType, the new court is left without a
                        // type.
                        type = quertType.FirstOrDefault();

                        m_Object.T_COURT_TYPE = type;
                    }
                    IsNew = true;
                }
                else
                {
                    IsNew = false;
                }
                cbCourtType.IsEnabled = CourtType == 0;

                DrawJudge();

                // Whichever runs first, this setter or UserControl_IsVisibleChanged, fills the
                // type list, and the other one skips it.
                if (cbCourtType.ItemsSource == null)
                    cbCourtType.ItemsSource = from ct in m_DataContext.T_COURT_TYPEs select ct;
                // DataContext is assigned last, so the bindings pick up the finished object and
                // the type list is already in place.
                DataContext = m_Object;
            }
        }

        /// <summary>
        /// Отображение списка судей
        /// </summary>
        private void DrawJudge()
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Clearing the source first makes the list rebuild from the new snapshot taken by
                // ToList.
                listJudge.ItemsSource = null;
                listJudge.ItemsSource = m_Object.T_JUDGEs.ToList();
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

        private void listJudge_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The edit handler does not read its event args, so null is passed for them.
            buttonEditJudge_Click(sender, null);
        }

        private void buttonAddJudge_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Null asks for a new judge. The dialog receives the court and the shared context
                // so that its changes join this control's pending changes.
                var result = JudgeEditorCtrl.ShowDialog(null, m_Object, m_DataContext);

                //Refresh data
                if (result != -1)
                {
                    DrawJudge();
                }
                else
                {
                    // When the dialog is cancelled for a court that is already stored, its values
                    // are reloaded from the database. A new court has ID 0, has no row, and is
                    // left as it is.
                    if (m_Object.ID != 0)
                    {
                        m_DataContext.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, m_Object);
                    }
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

        private void buttonEditJudge_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                if (listJudge.SelectedItem != null && listJudge.SelectedItem is TelraDor.T_JUDGE)
                {
                    //Запоминаем имя судьи
                    TelraDor.T_JUDGE temEditObject = (listJudge.SelectedItem as TelraDor.T_JUDGE).Clone() as TelraDor.T_JUDGE;

                    //Редактируем
                    TelraDor.T_JUDGE EditObject = listJudge.SelectedItem as TelraDor.T_JUDGE;
                    var result = JudgeEditorCtrl.ShowDialog(EditObject, m_Object, m_DataContext);
                    if (result != -1)
                    {
                        DrawJudge();
                    }
                    else
                    {
                        // On cancel only the name is put back from the copy.
                        EditObject.Name = temEditObject.Name;
                    }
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

        private void buttonRemoveJudge_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                if (listJudge.SelectedItem != null && listJudge.SelectedItem is TelraDor.T_JUDGE)
                {
                    if (WELVOLORMessageBox.Show("Вы уверенны, что хотите убрать судью из списка суда?", "Внимание!", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // This only removes the judge from the collection in memory. The database
                        // changes when Apply submits.
                        m_Object.T_JUDGEs.Remove(listJudge.SelectedItem as TelraDor.T_JUDGE);
                        DrawJudge();
                    }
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

        bool Compare(string name, long id)
        {
            try
            {
                // Stored titles are normalised inside the query by the chained Replace calls,
                // which delete punctuation and turn runs of 2 to 11 spaces into one space. For
                // example, "City  Court (1)" becomes "City Court 1", which is then compared with
                // the cleaned name.
                name = name.RemoveSpecialChars();

                using (TelraDor.VeltatecDataContext ctx = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // True when no other non-removed court has the same normalised title. Courts
                    // with a null title never match. Excluding id lets a court keep its own title,
                    // and a new court passes 0.
                    return (
                            from x in ctx.T_COURTs
                            where !x.IsRemoved
                            where
                                (
                                    (x.TITLE != null ? x.TITLE.Replace(".", "").Replace(",", "").Replace(";", "").Replace(":", "").Replace("'", "").Replace("!", "").Replace("&", "").Replace("?", "").Replace("#", "").Replace("@", "").Replace("/", "").Replace("\\", "").Replace("\"", "").Replace("|", "").Replace("{", "").Replace("}", "").Replace("(", "").Replace(")", "").Replace("%", "").Replace("^", "").Replace("*", "").Replace("-", "").Replace("_", "").Replace("+", "").Replace("=", "").Replace("[", "").Replace("]", "").Replace("~", "").Replace("$", "").Replace("`", "").Replace("<", "").Replace(">", "").Replace("           ", " ").Replace("          ", " ").Replace("         ", " ").Replace("        ", " ").Replace("       ", " ").Replace("      ", " ").Replace("     ", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " ").Trim().Equals(name) : false)
                                    && !x.ID.Equals(id)
                                )
                            select x).Count() == 0;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw ex;
            }
        }

        /// <summary>
        /// Throws a UserErrorException when the title is already used by another court, and
        /// otherwise returns true. m_Object must already be set.
        /// </summary>
        public bool Verify()
        {
            if (!Compare(m_Object.TITLE, m_Object.ID))
            {
                throw new UserErrorException("Суд с таким наименованием уже есть в базе данных");
            }
            return true;
        }
    }
}

/*
 * Shows one stored notice and opens editors for its case and its stage. Setting ContentObject to a
 * notice ID loads that T_NOTICE from the control's own data context into DataContext, which the
 * getter and both button handlers then read. Apply saves nothing, and IsReadySave is always true.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для ViewNotice.xaml
    /// </summary>
    public partial class ViewNotice : UserControl, BelleLor.IPSKWindow
    {
        /// <summary>
        /// Each ViewNotice opens its own context from the DbSettings connection string.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);
        public ViewNotice()
        {
            InitializeComponent();
        }

        #region IPSKWindow Members

        public void Apply()
        {
            
        }

        public bool IsReadySave
        {
            get { return true; }
        }

        public long ContentObject
        {
            // The getter needs a loaded notice. If no row matched the ID, DataContext is null and
            // reading the ID throws.
            get { return (DataContext as T_NOTICE).ID; }
            set
            {
                DataContext = m_DataContext.T_NOTICEs.Where(n => n.ID == value).FirstOrDefault();
            }
        }

        #endregion

        private void bActEdit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // ACT is nullable, and .Value requires the notice to be tied to an act.
            CaseEditor.ShowDialog((DataContext as T_NOTICE).ACT.Value, false);
        }

        private void bInstEdit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A notice saved without a stage has no stage card to open.
            if ((DataContext as T_NOTICE).INSTANCE == null)
                return;
            long inst = (DataContext as T_NOTICE).INSTANCE.Value;
            // The editor is chosen by the stage type linked to the notice. Each supervisory
            // stage opens its own card, and any other type opens nothing.
            switch ((InstanceType)(DataContext as T_NOTICE).T_INSTANCE_TYPE.ID)
            {
                case InstanceType.FirstInstance:        FirstInstanceEditor.ShowDialog(inst, (DataContext as T_NOTICE).ACT.Value); break;
                case InstanceType.Appeal:       AppealEditor.ShowDialog(inst, (DataContext as T_NOTICE).ACT.Value); break;
                case InstanceType.Cassation:    CassationEditor.ShowDialog(inst, (DataContext as T_NOTICE).ACT.Value); break;
                case InstanceType.WatchSubject: WatchSubjectEditor.ShowDialog(inst, (DataContext as T_NOTICE).ACT.Value); break;
                case InstanceType.WatchSupCourt:        WatchSupCourtEditor.ShowDialog(inst, (DataContext as T_NOTICE).ACT.Value); break;
                case InstanceType.Execution:    ExecutionEditor.ShowDialog(inst, (DataContext as T_NOTICE).ACT.Value); break;
            }
        }
    }
}

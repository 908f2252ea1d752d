/*
 * Edits a judge in a dialog by binding the control to a T_JUDGE. When no judge is passed, a new
 * one is created and Apply adds it to the court's judge collection. The caller supplies the data
 * context and nothing here calls SubmitChanges, so saving is left to the caller.
 */
using TelraDor;
using BelleLor;
using System;
using System.Windows;
using System.Windows.Controls;


namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для JudgeEditorCtrl.xaml
    /// </summary>
    public partial class JudgeEditorCtrl : UserControl, IPSKWindow
    {
        public VeltatecDataContext m_DataContext = null;
        public T_COURT m_T_COURT = null;

        public T_JUDGE m_T_JUDGE = null;

        bool isNew = false;

        public JudgeEditorCtrl()
        {
            InitializeComponent();
        }

        public static long ShowDialog(T_JUDGE judge, T_COURT court, VeltatecDataContext dataContext)
        {
            var ctrl = new JudgeEditorCtrl();
            var window = new WELVOLORWindow { Title = "Судья", SizeToContent = SizeToContent.WidthAndHeight };
            window.buttonApply.Visibility = Visibility.Hidden;
            ctrl.m_DataContext = dataContext;
            ctrl.m_T_JUDGE = judge;
            ctrl.m_T_COURT = court;
            // The value is ignored; the setter only decides whether the judge is new and binds it.
            ctrl.ContentObject = 0;
            window.ContentGrid.Child = ctrl;
            var res = window.ShowDialog();
            // Returns -1 on cancel, otherwise the judge's ID.
            if (!res.Value) return -1; else return ctrl.ContentObject;
        }

        #region IPSKWindow
        public void Apply()
        {
            BelleLor.L.Debug("");
            BelleLor.L.Debug("Enter method");
            try
            {
                // An existing judge already belongs to a court, so only a new one is added.
                if (isNew) m_T_COURT.T_JUDGEs.Add(m_T_JUDGE);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, not rethrown.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                BelleLor.L.Debug("Leave method");
                BelleLor.L.Debug("");
            }
        }

        public long ContentObject
        {
            get
            {
                return m_T_JUDGE.ID;
            }
            set
            {
                if (m_T_JUDGE == null)
                {
                    isNew = true;
                    m_T_JUDGE = new T_JUDGE();
                }
                else
                {
                    isNew = false;
                }
                DataContext = m_T_JUDGE;
            }
        }

        public bool IsReadySave
        {
            get
            {
                return true;
            }
        }
        #endregion
    }


}

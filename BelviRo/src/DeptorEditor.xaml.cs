/*
 * Edits one debtor entry of a first-instance record in a WPF control hosted in a WELVOLORWindow
 * whose Apply button is hidden. ShowDialog sets m_debtorID and then assigns ContentObject. The
 * setter looks up the T_FIRST_INSTANCE_DEPTOR matching both the first-instance id and the debtor
 * id, or starts an empty one. The user picks the debtor person through a dialog. Apply queues a
 * new entry with its first-instance id and submits. Rights follow the same visibility and
 * access-cache pattern as the other card editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Interaction logic for DeptorEditor.xaml
    /// </summary>
    public partial class DeptorEditor : UserControl, IPSKWindow
    {

        // -----------------------------------------------
        //-----------------------------------------------
        #region IPSKWindow Members

        T_FIRST_INSTANCE_DEPTOR m_T_FIRST_INSTANCE_DEPTOR = null;
        /// <summary>
        /// Kept from the ContentObject setter, because a new entry only receives its FIRST_INSTANCE
        /// value in Apply.
        /// </summary>
        long m_firstInstanceID = -1;
        /// <summary>
        /// Part of the lookup key; it must be set before ContentObject, since the setter filters on
        /// it.
        /// </summary>
        public long m_debtorID = -1;

        bool isNew = false;

        public DeptorEditor()
        {
            InitializeComponent();
        }

        //-----------------------------------------------
        public static bool? ShowDialog(long firstInstanceID, long debtorID)
        {
            DeptorEditor ctrl = new DeptorEditor();

            // Assigned before ContentObject below, because the setter's query reads it.
            ctrl.m_debtorID = debtorID;

            WELVOLORWindow frm = new WELVOLORWindow();

            frm.Height = 240;
            frm.Width = 470;
            frm.MinWidth = 470;

            frm.Title = "Редактирование должников";

            frm.buttonApply.Visibility = System.Windows.Visibility.Collapsed;
            frm.ContentGrid.Child = ctrl;


            ctrl.ContentObject = firstInstanceID;

            return frm.ShowDialog();
        }


        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        //-----------------------------------------------
        /// <summary>
        /// function saves changes in data base
        /// </summary>
        public void Apply()
        {
            if (isNew)
            {
                 // The new entry's FIRST_INSTANCE is filled in only here, so before Apply it holds
                 // its default value.
                 m_T_FIRST_INSTANCE_DEPTOR.FIRST_INSTANCE = m_firstInstanceID;
                
              m_DataContext.T_FIRST_INSTANCE_DEPTORs.InsertOnSubmit(m_T_FIRST_INSTANCE_DEPTOR);
            }

            m_DataContext.SubmitChanges();
        }


        //-----------------------------------------------
        /// <summary>
        /// property checks if all mandatory fields are filled in
        /// </summary>
        public bool IsReadySave
        {
            get
            {
                return Validator.IsValid(this);
            }
        }

        //-----------------------------------------------
        public long ContentObject
        {
            get
            {
                // For a new entry this returns the default FIRST_INSTANCE until Apply has run, not
                // the id passed to the setter.
                return m_T_FIRST_INSTANCE_DEPTOR.FIRST_INSTANCE;
            }
            set
            {
                // Loading Instance to be shown (in general, it can be new one)  Filled with default values
                m_firstInstanceID = value;

                var ldept = from i in m_DataContext.T_FIRST_INSTANCE_DEPTORs
                     where m_firstInstanceID == i.FIRST_INSTANCE &&  m_debtorID == i.DEBTOR
                     select i;

                // An entry must match both ids; for example first instance 12 with debtor 5 finds
                // no row stored for debtor 6, so a new entry starts.
                m_T_FIRST_INSTANCE_DEPTOR = ldept.FirstOrDefault();

                if (m_T_FIRST_INSTANCE_DEPTOR == null)
                {
                    isNew = true;
                    // The new entry starts empty; in this control its person is set only by
                    // ButtonSelectDeptor_Click.
                    m_T_FIRST_INSTANCE_DEPTOR = new T_FIRST_INSTANCE_DEPTOR();

                    
                }
                else
                {
                    isNew = false;
                }

                this.DataContext = m_T_FIRST_INSTANCE_DEPTOR;

            }

        }

        private void ButtonSelectDeptor_Click(object sender, RoutedEventArgs e)
        {
            long personId = 0;
            List<CasePersonElement> selectedElements;
            
            // personId goes in by ref, so the dialog returns the chosen person's ID in it.
            if (Dictionary_ActPers_List.ShowDialog(ref personId, out selectedElements,Dictionary_ActPers_List.ActPersonViewMode.Full).Ok)
            {
                var qcs = from q in m_DataContext.T_ACT_PERSONs
                          where personId == q.ID
                          select q;

                // If the chosen ID matches no act person, the current person is kept.
                if (qcs.Count() != 0)
                {
                    m_T_FIRST_INSTANCE_DEPTOR.T_ACT_PERSON = qcs.FirstOrDefault();
                }
            }
        }



        #endregion

        private void RefreshRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The try/catch covers only queuing the work; errors inside the lambda surface
                // later on the dispatcher.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var keepRights = new List<AccessControl.Right>();
                    var hideRights = new List<AccessControl.Right>
                    {
                        AccessControl.Right.ViewCases
                    };

                    // An entry not yet attached to a first instance counts as the user's own, as
                    // does an act led by the logged-in employee or one with ID <= 0, so new
                    // entries stay editable.
                    if (m_T_FIRST_INSTANCE_DEPTOR != null &&
                        (m_T_FIRST_INSTANCE_DEPTOR.T_FIRST_INSTANCE == null ||
                        (m_T_FIRST_INSTANCE_DEPTOR.T_FIRST_INSTANCE.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null &&
                         m_T_FIRST_INSTANCE_DEPTOR.T_FIRST_INSTANCE.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId) ||
                        m_T_FIRST_INSTANCE_DEPTOR.T_FIRST_INSTANCE.T_INSTANCE.T_ACT.ID <= 0))
                    {
                        // если дело создано как "собственное" - роль "ведущий дело" не выдается, 
                        // но должно быть возможно менять карточку для карточки, которая только начала заполнятся
                        keepRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                        keepRights.Add(AccessControl.Right.ViewAndModifyCases);
                    }
                    else
                    {
                        keepRights.Add(AccessControl.Right.ViewAndModifyCases);
                        hideRights.Add(AccessControl.Right.AddRemoveEditOwnCases);
                    }

                    AccessControl.ApplyAnyRightOnVisualTree(this, keepRights.ToArray());
                    // The debtor text box is always read-only; the debtor changes only through the
                    // selection button.
                    textDebtor.IsReadOnly = true;

                    CaseEditor.ApplyCaseRightsOnWelvolorWindow(this, keepRights, hideRights);
                }));

            }
            catch (Exception e)
            {
                L.Exception(e);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// The handler is added while visible and removed when hidden, after rights are refreshed
        /// once on showing.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                RefreshRights();
                AccessControl.CacheUpdated += AccessControl_CacheUpdated;
            }
            else
            {
                AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
            }
        }

        private void AccessControl_CacheUpdated()
        {
            RefreshRights();
        }
    }
}

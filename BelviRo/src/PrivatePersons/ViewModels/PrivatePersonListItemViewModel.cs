/*
 * Holds one editable row of the private-persons list: each property setter stores its value and
 * then raises a change notification, so bound cells show the new value. The rights properties give
 * the rights that allow each action on this row. Edit rights grow when the row's organization is
 * the user's own department or an ancestor of it, up to three levels. SelectOrganization writes
 * the chosen organization and saves the row at once through the owning list's Save.
 * ClearOrganization only empties the field.
 */
#region

using System;
using System.Collections.Generic;
using static BelviRo.AccessControl;
using Caliburn.Micro;
using BelviRo.ViewModels;
using static BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter;

#endregion
 
namespace BelviRo.PrivatePersons.ViewModels
{
    public class PrivatePersonListItemViewModel : Screen, ISupportRights
    {
        /// <summary>
        /// The owning list is kept so that SelectOrganization can save this row through it. The
        /// view manager is used to open the organization dialog.
        /// </summary>
        public PrivatePersonListItemViewModel(IViewManager viewManager, PrivatePersonsListViewModel privatePersonsListViewModel)
        {
            _ViewManager = viewManager;
            _PrivatePersonsListViewModel = privatePersonsListViewModel;
        }
        
        /// <summary> "SURNAME"
        /// </summary>
        private string _Surname;
        /// <summary>
        /// Each setter below follows the same pattern: assign the field first, then notify.
        /// Bindings that re-read the property on notification therefore see the new value.
        /// </summary>
        public string Surname
        {
            get { return _Surname; } 
            set 
            { 
                _Surname = value; 
                NotifyOfPropertyChange(() => Surname);
            } 
        }
        /// <summary> "NAME"
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return _Name; } 
            set 
            { 
                _Name = value; 
                NotifyOfPropertyChange(() => Name);
            } 
        }
        /// <summary> "PATRONYMIC"
        /// </summary>
        private string _Patronymic;
        public string Patronymic
        {
            get { return _Patronymic; } 
            set 
            { 
                _Patronymic = value; 
                NotifyOfPropertyChange(() => Patronymic);
            } 
        }
        /// <summary> "ADDRESS"
        /// </summary>
        private string _Address;
        public string Address
        {
            get { return _Address; } 
            set 
            { 
                _Address = value; 
                NotifyOfPropertyChange(() => Address);
            } 
        }
        /// <summary> "PRIVATE_HOUSEHOLD"
        /// </summary>
        private bool? _PrivateHousehold;
        public bool? PrivateHousehold
        {
            get { return _PrivateHousehold; } 
            set 
            { 
                _PrivateHousehold = value; 
                NotifyOfPropertyChange(() => PrivateHousehold);
            } 
        }
        /// <summary> "DEBT_SUM"
        /// </summary>
        private decimal? _DebtSum;
        public decimal? DebtSum
        {
            get { return _DebtSum; } 
            set 
            { 
                _DebtSum = value; 
                NotifyOfPropertyChange(() => DebtSum);
            } 
        }
        /// <summary> "FEE_SUM"
        /// </summary>
        private decimal? _FeeSum;
        public decimal? FeeSum
        {
            get { return _FeeSum; } 
            set 
            { 
                _FeeSum = value; 
                NotifyOfPropertyChange(() => FeeSum);
            } 
        }
        /// <summary> "PASSED_TO_COLLECTORS_DATE"
        /// </summary>
        private DateTime? _PassedToCollectorsDate;
        public DateTime? PassedToCollectorsDate
        {
            get { return _PassedToCollectorsDate; } 
            set 
            { 
                _PassedToCollectorsDate = value; 
                NotifyOfPropertyChange(() => PassedToCollectorsDate);
            } 
        }
        /// <summary> "PASSED_TO_COURT_DATE"
        /// </summary>
        private DateTime? _PassedToCourtDate;
        public DateTime? PassedToCourtDate
        {
            get { return _PassedToCourtDate; } 
            set 
            { 
                _PassedToCourtDate = value; 
                NotifyOfPropertyChange(() => PassedToCourtDate);
            } 
        }
        /// <summary> "ORGANIZATION"
        /// </summary>
        private ObjectDefinition _Organization;
        public ObjectDefinition Organization
        {
            get { return _Organization; } 
            set 
            { 
                _Organization = value; 
                NotifyOfPropertyChange(() => Organization);
            } 
        }
        /// <summary> "EXECUTIVE_DOCUMENTS_DATE"
        /// </summary>
        private DateTime? _ExecutiveDocumentsDate;
        public DateTime? ExecutiveDocumentsDate
        {
            get { return _ExecutiveDocumentsDate; } 
            set 
            { 
                _ExecutiveDocumentsDate = value; 
                NotifyOfPropertyChange(() => ExecutiveDocumentsDate);
            } 
        }
        /// <summary> "RETURNED_BY_COURT_DATE"
        /// </summary>
        private DateTime? _ReturnedByCourtDate;
        public DateTime? ReturnedByCourtDate
        {
            get { return _ReturnedByCourtDate; } 
            set 
            { 
                _ReturnedByCourtDate = value; 
                NotifyOfPropertyChange(() => ReturnedByCourtDate);
            } 
        }
       
        /// <summary> "REJECTED_DATE"
        /// </summary>
        private DateTime? _RejectedDate;
        public DateTime? RejectedDate
        {
            get { return _RejectedDate; } 
            set 
            { 
                _RejectedDate = value; 
                NotifyOfPropertyChange(() => RejectedDate);
            } 
        }
        #region Rights for list

        /// <summary>
        /// A new list is built on every read, so a caller that changes the returned list cannot
        /// alter later results.
        /// </summary>
        public IEnumerable<Right> AddAnyRight
        {
            get { return new List<Right> { Right.AddRemoveEditAnyPrivatePerson, Right.AddRemoveEditMyOrgPrivatePerson }; }
        }

        /// <summary>
        /// Starts with the global right and adds AddRemoveEditMyOrgPrivatePerson only when the
        /// organization is related to the user's department. For example, a user in department 12
        /// whose ParentDepartment is 5 gets both rights for a row with organization 5, but only the
        /// global right for a row with organization 7.
        /// </summary>
        public IEnumerable<Right> GetRightsForEdit()
        {
            var rights = new List<Right> { Right.AddRemoveEditAnyPrivatePerson };

            // A row with no organization can only be edited with the global right.
            if (Organization != null)
            {
                // Matches if the organization is the user's own department, or the
                // ParentDepartment of that department, of its T_MINISTRY_DEPARTMENT1, or of the
                // next T_MINISTRY_DEPARTMENT1. A missing link along the null-conditional chain
                // compares null with the Id, which is false.
                if (Organization.Id == LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.MINISTRY_DEPARTMENT
                    || LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT?.ParentDepartment == Organization.Id
                    || LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT?.T_MINISTRY_DEPARTMENT1?.ParentDepartment == Organization.Id
                    || LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE?.T_MINISTRY_DEPARTMENT?.T_MINISTRY_DEPARTMENT1?.T_MINISTRY_DEPARTMENT1?.ParentDepartment == Organization.Id)
                {
                    rights.Add(Right.AddRemoveEditMyOrgPrivatePerson);
                }
            }

            return rights;
        }

        /// <summary>
        /// Recomputed on every read, so it follows the current Organization.
        /// </summary>
        public IEnumerable<Right> EditAnyRight
        {
            get { return GetRightsForEdit(); }
        }

        public IEnumerable<Right> RemoveAnyRight
        {
            get { return new List<Right> { Right.AddRemoveEditAnyPrivatePerson, Right.AddRemoveEditMyOrgPrivatePerson }; }
        }

        public IEnumerable<Right> ViewAnyRight
        {
            get { return new List<Right> { Right.AddRemoveEditAnyPrivatePerson, Right.AddRemoveEditMyOrgPrivatePerson, Right.ViewAnyPrivatePerson, Right.ViewMyOrgPrivatePerson }; }
        }
        #endregion
        /// <summary>
        /// The list's EditCurrentItem passes this key to the edit dialog.
        /// </summary>
        private long _Id;
        public long Id
        {
            get { return _Id; } 
            set 
            { 
                _Id = value; 
                NotifyOfPropertyChange(() => Id); 
            }
        }

        /// <summary>
        /// Both fields are set once in the constructor.
        /// </summary>
        IViewManager _ViewManager = null;
        PrivatePersonsListViewModel _PrivatePersonsListViewModel = null;

        /// <summary>
        /// Opens the department dialog in organizations mode and uses the outcome only when at
        /// least one id came back.
        /// </summary>
        public void SelectOrganization()
        {
            var result = _ViewManager.ShowOldDialog(typeof(Dictionary_MinDepartment_List), -1, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS);

            // A cancelled or empty selection leaves the current organization unchanged. A chosen
            // one is saved at once, as a finished cell edit is.
            if (result != null && result.SelectedIds != null && result.SelectedIds.Count > 0)
            {
                // Only the first selection is used, with the display name taken from the same
                // index as the id.
                Organization = new ObjectDefinition { Id = result.SelectedIds[0], DisplayName = result.SelectedDisplayNames[0] };
                _PrivatePersonsListViewModel.Save(this);
            }
            
        }
        /// <summary>
        /// Under the Caliburn.Micro Can-property convention this guards the SelectOrganization
        /// action, which stays always enabled.
        /// </summary>
        public bool CanSelectOrganization
        {
            get { return true; }
        }

        /// <summary>
        /// Unlike SelectOrganization, this does not call Save, so the cleared value is not passed
        /// to the repository here.
        /// </summary>
        public void ClearOrganization()
        {
            Organization = null;
        }
        public bool CanClearOrganization
        {
            get { return true; }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }
 
    }
}

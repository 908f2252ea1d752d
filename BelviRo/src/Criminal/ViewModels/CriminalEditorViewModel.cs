/*
 * Edits one criminal case through six tab view models that share one repository and window
 * manager. The proceeding and law-enforcement tabs receive the main tab's Members, so all three
 * work on the same participants object. BindDocuments ties the incoming and outgoing document
 * lists of those two tabs to the documents tab. Documents added there show up in the combined
 * list, and removing a document from any of the five lists removes it from all of them. OnApply
 * checks the main tab's rules and then hands this whole editor to the repository to create or
 * update the case. The rights properties and AllowEdit decide who may add, edit, remove or view;
 * the narrower own-cases right covers only cases whose major executor is the logged-in employee.
 */
using Caliburn.Micro;
using BelviRo.Validation;
using BelviRo.ViewModels;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

namespace BelviRo.Criminal.ViewModels
{
    public class CriminalEditorViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings, ISupportRights, ISupportDynamicRights
    {
        MainTabViewModel _MainTab;
        ProceedingTabViewModel _ProceedingTab;
        LawEnforcementTabViewModel _LawEnforcementTab;
        HearingTabViewModel _HearingTab;
        HistoryTabViewModel _HistoryTab;
        DocumentsTabViewModel _DocumentsTab;

        /// <summary>
        /// The same repository instance is given to every tab, and OnApply passes this editor to it
        /// for saving.
        /// </summary>
        BelviRo.Criminal.Services.CriminalRepository _CriminalRepository = null;

        public CriminalEditorViewModel(
            BelviRo.Criminal.Services.CriminalRepository criminalRepository,
            IWindowManager windowManager)
        {
            DisplayName = "Уголовное дело";

            _CriminalRepository = criminalRepository;

            // MainTab must be built first because the next two tabs read MainTab.Members; if the
            // order changed, reading Members through a null MainTab would throw.
            MainTab = new MainTabViewModel(criminalRepository, windowManager);
            ProceedingTab = new ProceedingTabViewModel(criminalRepository, windowManager, MainTab.Members);
            LawEnforcementTab = new LawEnforcementTabViewModel(criminalRepository, windowManager, MainTab.Members);
            HearingTab = new HearingTabViewModel(criminalRepository, windowManager);
            HistoryTab = new HistoryTabViewModel(criminalRepository, windowManager);
            DocumentsTab = new DocumentsTabViewModel(criminalRepository, windowManager);

            // Runs last because it subscribes to lists on DocumentsTab, ProceedingTab and
            // LawEnforcementTab, which must already be assigned.
            BindDocuments();
        }

        /// <summary>
        /// AllowEdit treats an Id of zero or less as a case that any holder of the own-cases right
        /// may edit.
        /// </summary>
        public long Id { get; set; }

        public MainTabViewModel MainTab
        {
            get
            {
                return _MainTab;
            }
            set
            {
                _MainTab = value;
                NotifyOfPropertyChange(() => MainTab);
            }
        }

        public ProceedingTabViewModel ProceedingTab
        {
            get
            {
                return _ProceedingTab;
            }
            set
            {
                _ProceedingTab = value;
                NotifyOfPropertyChange(() => ProceedingTab);
            }
        }

        public LawEnforcementTabViewModel LawEnforcementTab
        {
            get
            {
                return _LawEnforcementTab;
            }
            set
            {
                _LawEnforcementTab = value;
                NotifyOfPropertyChange(() => LawEnforcementTab);
            }
        }

        public HearingTabViewModel HearingTab
        {
            get
            {
                return _HearingTab;
            }
            set
            {
                _HearingTab = value;
                NotifyOfPropertyChange(() => HearingTab);
            }
        }

        public HistoryTabViewModel HistoryTab
        {
            get
            {
                return _HistoryTab;
            }
            set
            {
                _HistoryTab = value;
                NotifyOfPropertyChange(() => HistoryTab);
            }
        }

        public DocumentsTabViewModel DocumentsTab
        {
            get
            {
                return _DocumentsTab;
            }
            set
            {
                _DocumentsTab = value;
                NotifyOfPropertyChange(() => DocumentsTab);
            }
        }

        /// <summary>
        /// Validate returns the main tab's error text. Any non-empty text is thrown as a
        /// UserVisibleException before CreateOrUpdateCase runs, so nothing is saved. Exceptions
        /// from saving are rethrown after the catch block, so the caller still receives them.
        /// </summary>
        public void OnApply()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // The main tab's rules (executor, unit, event date) must hold before the case is
                // saved.
                var errors = MainTab.Validate();
                // A null or empty string means every main-tab rule passed.
                if (!String.IsNullOrEmpty(errors))
                    throw new UserVisibleException(errors);

                _CriminalRepository.CreateOrUpdateCase(this);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        /// <summary>
        /// Opens at 1200 by 768, cannot shrink below 790 wide, and keeps its size instead of
        /// fitting content.
        /// </summary>
        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings
                {
                    Width = 1200,
                    MinWidth = 790,
                    Height = 768,
                    SizeToContent = SizeToContent.Manual
                };
            }
        }

        /// <summary>
        /// Add, edit and remove all accept either the full right or the own-cases right, and each
        /// getter builds a fresh list on every read.
        /// </summary>
        public IEnumerable<AccessControl.Right> AddAnyRight
        {
            get
            {
                return new List<AccessControl.Right>
                {
                    AccessControl.Right.AddRemoveEditCriminalCases,
                    AccessControl.Right.AddRemoveEditOwnCriminalCases
                };
            }
        }

        public IEnumerable<AccessControl.Right> EditAnyRight
        {
            get
            {
                return new List<AccessControl.Right>
                {
                    AccessControl.Right.AddRemoveEditCriminalCases,
                    AccessControl.Right.AddRemoveEditOwnCriminalCases
                };
            }
        }

        public IEnumerable<AccessControl.Right> RemoveAnyRight
        {
            get
            {
                return new List<AccessControl.Right>
                {
                    AccessControl.Right.AddRemoveEditCriminalCases,
                    AccessControl.Right.AddRemoveEditOwnCriminalCases
                };
            }
        }

        /// <summary>
        /// Viewing needs only the single view right.
        /// </summary>
        public IEnumerable<AccessControl.Right> ViewAnyRight
        {
            get
            {
                return new List<AccessControl.Right>
                {
                    AccessControl.Right.ViewCriminalCases
                };
            }
        }

        /// <summary>
        /// The full right alone allows editing. Otherwise the own-cases right is required, together
        /// with either a non-positive Id or a MajorExecutor whose Id equals the logged-in user's
        /// EmploeeId. Example: Id 42, executor Id 7, user EmploeeId 7 gives true; with EmploeeId 8
        /// it gives false. A null MainTab or MajorExecutor on a saved case also gives false.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                return AccessControl.HasRight(AccessControl.Right.AddRemoveEditCriminalCases, false) ||
                    (AccessControl.HasRight(AccessControl.Right.AddRemoveEditOwnCriminalCases, false) && (Id <= 0 || (MainTab != null &&
                    MainTab.MajorExecutor != null && MainTab.MajorExecutor.Id == LoginCtrl.m_LoggedInUser.EmploeeId)));
            }
        }

        /// <summary>
        /// Handlers are attached on every call, so calling this again would add each new document
        /// to DocumentsTab twice. DocumentsTab's own list feeds only removals.
        /// </summary>
        internal void BindDocuments()
        {
            DocumentsTab.Documents.Removed += Documents_Removed;
            ProceedingTab.IngoingDocuments.Added += Documents_Added;
            ProceedingTab.OutgoingDocuments.Added += Documents_Added;
            ProceedingTab.IngoingDocuments.Removed += Documents_Removed;
            ProceedingTab.OutgoingDocuments.Removed += Documents_Removed;
            LawEnforcementTab.IngoingDocuments.Added += Documents_Added;
            LawEnforcementTab.OutgoingDocuments.Added += Documents_Added;
            LawEnforcementTab.IngoingDocuments.Removed += Documents_Removed;
            LawEnforcementTab.OutgoingDocuments.Removed += Documents_Removed;
        }

        void Documents_Added(DocumentEditorViewModel document)
        {
            // Adds without a duplicate check, so the same document raised from two lists appears
            // twice.
            DocumentsTab.Documents.Items.Add(document);
        }

        /// <summary>
        /// Removes the document from every list, so deleting it on any tab clears it everywhere.
        /// </summary>
        void Documents_Removed(DocumentEditorViewModel document)
        {

            DocumentsTab.Documents.Items.Remove(document);
            ProceedingTab.IngoingDocuments.Items.Remove(document);
            ProceedingTab.OutgoingDocuments.Items.Remove(document);
            LawEnforcementTab.IngoingDocuments.Items.Remove(document);
            LawEnforcementTab.OutgoingDocuments.Items.Remove(document);
        }
    }
}

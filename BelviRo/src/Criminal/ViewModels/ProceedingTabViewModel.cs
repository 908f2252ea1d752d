/*
 * Backs a tab screen that collects the details of opening a criminal case. It holds text and date
 * fields such as number, date, code, reason and basis, plus child view models for four groups of
 * figurants, the handling division and incoming and outgoing document lists. The constructor
 * builds every child view model from the injected repository, window manager and shared members
 * view model. Each property setter stores the value and raises a change notification so bound
 * views refresh. The shared members view model can later be swapped through SetMembersViewModel,
 * which passes it on to the accused list.
 */
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using System;

namespace BelviRo.Criminal.ViewModels
{
    public class ProceedingTabViewModel: ValidatingScreen
    {
        IWindowManager _WindowManager;
        CriminalRepository _CriminalRepository;
        /// <summary>
        /// Kept so that any accused list assigned later through the FigurantsAccused setter is
        /// linked to the same members view model.
        /// </summary>
        MembersViewModel _MembersViewModel;
        public ProceedingTabViewModel(CriminalRepository criminalRepository, IWindowManager windowManager, MembersViewModel membersViewModel)
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;
            _MembersViewModel = membersViewModel;
            DisplayName = "Возбуждение УД";
            // This assignment goes through the property setter, which reads _MembersViewModel. It
            // must stay after that field is set above, or the accused list would be handed the
            // field's default null.
            FigurantsAccused = new FigurantsAccusedViewModel(membersViewModel);
            // The suspects, victims and witnesses lists receive the members view model only here,
            // through their constructors.
            FigurantsSuspects = new FigurantsSuspectsViewModel(membersViewModel);
            FigurantsVictims = new FigurantsVictimsViewModel(membersViewModel);
            FigurantsWitnesses = new FigurantsWitnessesViewModel(membersViewModel);
            // The division sub view model is the only child given the repository.
            Division = new DivisionSubViewModel(criminalRepository, _WindowManager);
            // Both document lists share the window manager and differ only in the DocumentType
            // they are given, ProceedingOutgoing or ProceedingIngoing.
            OutgoingDocuments = new DocumentsListViewModel(DocumentsListViewModel.DocumentType.ProceedingOutgoing, _WindowManager);
            IngoingDocuments = new DocumentsListViewModel(DocumentsListViewModel.DocumentType.ProceedingIngoing, _WindowManager);
        }

        #region Properties
        /// <summary>
        /// The backing fields and properties below hold the case details as entered. Their setters
        /// accept any value, including null or empty, and only store it and notify.
        /// </summary>
        string _Number;
        public string Number
        {
            get { return _Number; }
            set
            {
                _Number = value; NotifyOfPropertyChange(() => Number);
            }
        }

        DateTime? _Date;
        public DateTime? Date
        {
            get { return _Date; }
            set
            {
                _Date = value; NotifyOfPropertyChange(() => Date);
            }
        }

        string _CrimCode;
        public string CrimCode
        {
            get { return _CrimCode; }
            set
            {
                _CrimCode = value; NotifyOfPropertyChange(() => CrimCode);
            }
        }

        string _Reason;
        public string Reason
        {
            get { return _Reason; }
            set
            {
                _Reason = value; NotifyOfPropertyChange(() => Reason);
            }
        }

        string _Basis;
        public string Basis
        {
            get { return _Basis; }
            set
            {
                _Basis = value; NotifyOfPropertyChange(() => Basis);
            }
        }

        string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set
            {
                _Comment = value; NotifyOfPropertyChange(() => Comment);
            }
        }

        string _More;
        public string More
        {
            get { return _More; }
            set
            {
                _More = value; NotifyOfPropertyChange(() => More);
            }
        }

        /// <summary>
        /// Replaces the stored members view model and re-points the current accused list to it. The
        /// suspects, victims and witnesses lists are not touched and keep the instance they were
        /// built with.
        /// </summary>
        public void SetMembersViewModel(MembersViewModel viewModel)
        {
            _MembersViewModel = viewModel;
            FigurantsAccused.SetMembersViewModel(viewModel);
        }

        FigurantsAccusedViewModel _FigurantsAccused;
        public FigurantsAccusedViewModel FigurantsAccused
        {
            get { return _FigurantsAccused; }
            // Assigning null clears the list without calling into it. A non-null list is first
            // linked to the current _MembersViewModel and only then announced, so bindings that
            // react to the notification see a linked list.
            set
            {
                _FigurantsAccused = value;
                if (value != null)
                {
                    value.SetMembersViewModel(_MembersViewModel);
                }
                NotifyOfPropertyChange(() => FigurantsAccused);
            }
        }

        FigurantsSuspectsViewModel _FigurantsSuspects;
        public FigurantsSuspectsViewModel FigurantsSuspects
        {
            get { return _FigurantsSuspects; }
            set
            {
                _FigurantsSuspects = value;
                NotifyOfPropertyChange(() => FigurantsSuspects);
            }
        }

        FigurantsVictimsViewModel _FigurantsVictims;
        public FigurantsVictimsViewModel FigurantsVictims
        {
            get { return _FigurantsVictims; }
            set
            {
                _FigurantsVictims = value;
                NotifyOfPropertyChange(() => FigurantsVictims);
            }
        }

        FigurantsWitnessesViewModel _FigurantsWitnesses;
        public FigurantsWitnessesViewModel FigurantsWitnesses
        {
            get { return _FigurantsWitnesses; }
            set
            {
                _FigurantsWitnesses = value;
                NotifyOfPropertyChange(() => FigurantsWitnesses);
            }
        }

        DivisionSubViewModel _Division;
        public DivisionSubViewModel Division
        {
            get { return _Division; }
            set
            {
                _Division = value;
                NotifyOfPropertyChange(() => Division);
            }
        }

        DocumentsListViewModel _OutgoingDocuments;
        public DocumentsListViewModel OutgoingDocuments
        {
            get { return _OutgoingDocuments; }
            set
            {
                _OutgoingDocuments = value;
                NotifyOfPropertyChange(() => OutgoingDocuments);
            }
        }

        DocumentsListViewModel _IngoingDocuments;
        public DocumentsListViewModel IngoingDocuments
        {
            get { return _IngoingDocuments; }
            set
            {
                _IngoingDocuments = value;
                NotifyOfPropertyChange(() => IngoingDocuments);
            }
        }
        #endregion
    }
}

/*
 * Holds the law-enforcement investigation tab: case number, nullable date, a code string, comment
 * and extra text. It also holds four child view models built in the constructor, which the view
 * binds through properties. The children are a division picker, an accused sub-view over the
 * shared members list, and separate outgoing and incoming document lists. Every setter stores its
 * value and raises change notification, including the setters that replace a whole child.
 */
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using BelviRo.ViewModels;
using System;
using System.Linq.Expressions;
using System.Windows.Controls;

namespace BelviRo.Criminal.ViewModels
{
    public class LawEnforcementTabViewModel : ValidatingScreen
    {
        private Caliburn.Micro.IWindowManager _WindowManager = null;
        private CriminalRepository _CriminalRepository = null;
        private MembersViewModel _MembersViewModel = null;

        private string _Number;
        private DateTime? _Date;
        private string _CrimCode;
        private string _Comment;
        private string _More;
        private DivisionSubViewModel _Division;
        private AccusedSubViewModel _AccusedLaw;
        private DocumentsListViewModel _OutgoingDocuments;
        private DocumentsListViewModel _IngoingDocuments;

        /// <summary>
        /// membersViewModel is the shared case-members list. Passing it to AccusedSubViewModel lets
        /// that child work on the same member objects as the figurants tabs that are given it.
        /// </summary>
        public LawEnforcementTabViewModel(CriminalRepository criminalRepository, Caliburn.Micro.IWindowManager windowManager, MembersViewModel membersViewModel) : base()
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;
            _MembersViewModel = membersViewModel;

            DisplayName = "Расследование УД";

            // The division picker gets the repository and window manager, so it can open its own
            // dialogs and query data.
            Division = new DivisionSubViewModel(criminalRepository, _WindowManager);
            AccusedLaw = new AccusedSubViewModel(membersViewModel);
            // The two document lists differ only in DocumentType, LawEnforcementOutgoing versus
            // LawEnforcementIngoing. Both share the window manager.
            OutgoingDocuments = new DocumentsListViewModel(DocumentsListViewModel.DocumentType.LawEnforcementOutgoing, _WindowManager);
            IngoingDocuments = new DocumentsListViewModel(DocumentsListViewModel.DocumentType.LawEnforcementIngoing, _WindowManager);
        }

        public string Number { get { return _Number; }
            set
            {
                _Number = value;
                NotifyOfPropertyChange(() => Number);
            }
        }
        public DateTime? Date {
            get { return _Date; }
            set
            {
                _Date = value;
                NotifyOfPropertyChange(() => Date);
            }
        }
        public string CrimCode {
            get { return _CrimCode; }
            set
            {
                _CrimCode = value;
                NotifyOfPropertyChange(() => CrimCode);
            }
        }
        public string Comment {
            get { return _Comment; }
            set
            {
                _Comment = value;
                NotifyOfPropertyChange(() => Comment);
            }
        }
        public string More {
            get { return _More; }
            set
            {
                _More = value;
                NotifyOfPropertyChange(() => More);
            }
        }
        /// <summary>
        /// Null only if a caller assigns null. The constructor always sets all four children.
        /// </summary>
        public DivisionSubViewModel Division {
            get { return _Division; }
            set
            {
                _Division = value;
                NotifyOfPropertyChange(() => Division);
            }
        }

        public AccusedSubViewModel AccusedLaw { get { return _AccusedLaw; }
            set
            {
                _AccusedLaw = value;
                NotifyOfPropertyChange(() => AccusedLaw);
            }
        }
        public DocumentsListViewModel OutgoingDocuments { get { return _OutgoingDocuments; }
            set
            {
                _OutgoingDocuments = value;
                NotifyOfPropertyChange(() => OutgoingDocuments);
            }
        }
        public DocumentsListViewModel IngoingDocuments { get { return _IngoingDocuments; }
            set
            {
                _IngoingDocuments = value;
                NotifyOfPropertyChange(() => IngoingDocuments);
            }
        }
    }
}

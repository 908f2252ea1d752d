/*
 * Plain observable record for one law-enforcement officer as listed against a case. It has the
 * same personal, division and contact fields as the editor, plus CaseBindingId. It derives from
 * Caliburn.Micro's PropertyChangedBase, and every setter stores its value and raises change
 * notification by property expression, so bound list rows update in place. It has no validation
 * and no repository access.
 */
using Caliburn.Micro;
using BelviRo.ViewModels;

namespace BelviRo.Criminal.ViewModels
{
    public class LawOfficerItemViewModel : PropertyChangedBase, IDialogWindowContent
    {
        private long _Id;
        private string _Name;
        private string _Patronymic;
        private string _Surname;
        private DivisionListItemViewModel _Division;
        private string _MobilePhone;
        private string _WorkPhone;
        private string _Email;
        private string _Comment;
        /// <summary>
        /// Has no counterpart in LawOfficerEditorViewModel. It stays 0 until a caller sets it.
        /// </summary>
        private long _CaseBindingId;

        public long Id { get { return _Id; } set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            } }
        public string Name {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        public string Patronymic {
            get { return _Patronymic; }
            set
            {
                _Patronymic = value;
                NotifyOfPropertyChange(() => Patronymic);
            }
        }
        public string Surname {
            get { return _Surname; }
            set
            {
                _Surname = value;
                NotifyOfPropertyChange(() => Surname);
            }
        }
        /// <summary>
        /// Uses the same DivisionListItemViewModel type that the editor assigns from its division
        /// dialog.
        /// </summary>
        public DivisionListItemViewModel Division {
            get { return _Division; }
            set
            {
                _Division = value;
                NotifyOfPropertyChange(() => Division);
            }
        }
        public string MobilePhone {
            get { return _MobilePhone; }
            set
            {
                _MobilePhone = value;
                NotifyOfPropertyChange(() => MobilePhone);
            }
        }
        public string WorkPhone {
            get { return _WorkPhone; }
            set
            {
                _WorkPhone = value;
                NotifyOfPropertyChange(() => WorkPhone);
            }
        }
        public string Email {
            get { return _Email; }
            set
            {
                _Email = value;
                NotifyOfPropertyChange(() => Email);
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

        public long CaseBindingId { get { return _CaseBindingId; }
            set
            {
                _CaseBindingId = value;
                NotifyOfPropertyChange(() => CaseBindingId);
            }
        }
        /// <summary>
        /// Implements IDialogWindowContent with an empty body, so applying this object as dialog
        /// content performs no action here.
        /// </summary>
        public void OnApply()
        {
        }
    }
}

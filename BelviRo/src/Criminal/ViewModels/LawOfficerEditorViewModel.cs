/*
 * Dialog content for editing one law-enforcement officer: name parts, division, phones, email and
 * comment. It carries a validation rule requiring a surname and a fixed 600×500 window size. On
 * apply, it passes itself to CriminalRepository.CreateOrUpdate. SelectDivision opens a
 * DivisionListViewModel in a modal dialog and copies the active division back when the dialog
 * succeeds.
 */
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using BelviRo.ViewModels;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class LawOfficerEditorViewModel : ValidatingScreen, IHaveWindowSettings, IDialogWindowContent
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
        private CriminalRepository _CriminalRepository = null;
        private Caliburn.Micro.IWindowManager _WindowManager = null;

        /// <summary>
        /// The repository is used by OnApply and SelectDivision. The window manager is used only by
        /// SelectDivision.
        /// </summary>
        public LawOfficerEditorViewModel(CriminalRepository criminalRepository, Caliburn.Micro.IWindowManager windowManager) : base()
        {
            _CriminalRepository = criminalRepository;
            _WindowManager = windowManager;

            DisplayName = "Сотрудник правоохранительных органов";

            // Surname is the only field with a rule. Its condition is null, empty or
            // whitespace-only text.
            AddValidationRule(() => Surname)
                .Condition(() =>string.IsNullOrWhiteSpace(Surname))
                .Message("Необходимо заполнить фамилию сотрудника");
        }

        public WindowSettings WindowSettings
        {
            get
            {
                // A new settings object is built on every read, so changing the returned instance
                // does not affect later reads.
                return new WindowSettings()
                {
                    Width = 600,
                    Height = 500
                };
            }
        }
        public void OnApply()
        {
            // Hands the whole editor to the repository, which reads the fields from this object.
            _CriminalRepository.CreateOrUpdate(this);
        }
        public long Id
        {
            get { return _Id; }
            set
            {
                _Id = value;

                NotifyOfPropertyChange(() => Id);
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;

                NotifyOfPropertyChange(() => Name);
            }
        }

        public string Patronymic
        {
            get { return _Patronymic; }
            set
            {
                _Patronymic = value;

                NotifyOfPropertyChange(() => Patronymic);
            }
        }

        public string Surname
        {
            get { return _Surname; }
            set
            {
                _Surname = value;

                NotifyOfPropertyChange(() => Surname);
            }
        }

        public DivisionListItemViewModel Division
        {
            get { return _Division; }
            set
            {
                _Division = value;

                NotifyOfPropertyChange(() => Division);
            }
        }
        public string MobilePhone
        {
            get { return _MobilePhone; }
            set
            {
                _MobilePhone = value;

                NotifyOfPropertyChange(() => MobilePhone);
            }
        }
        public string WorkPhone
        {
            get { return _WorkPhone; }
            set
            {
                _WorkPhone = value;

                NotifyOfPropertyChange(() => WorkPhone);
            }
        }
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;

                NotifyOfPropertyChange(() => Email);
            }
        }
        public string Comment
        {
            get { return _Comment; }
            set
            {
                _Comment = value;

                NotifyOfPropertyChange(() => Comment);
            }
        }

        public void SelectDivision()
        {
            // A new division list is built on each call, backed by the same repository and window
            // manager.
            DivisionListViewModel dvm = new DivisionListViewModel(_CriminalRepository, _WindowManager);
            DialogWindowViewModel editorVM = new DialogWindowViewModel(dvm);

            var res = _WindowManager.ShowDialog(editorVM);

            // Division changes only when the dialog returns true and the list has an active item.
            // A cancelled dialog, or one closed with nothing selected, keeps the current division.
            if (res == true)
            {
                if (dvm.ActiveItem != null)
                {
                    Division = dvm.ActiveItem;
                }
            }
        }

        /// <summary>
        /// Both Can-prefix guards are read by Caliburn.Micro to enable the matching actions, and
        /// both always return true.
        /// </summary>
        public bool CanSelectDivision
        {
            get
            {
                return true;
            }
        }

        public void ClearDivision()
        {
            Division = null;
        }

        public bool CanClearDivision
        {
            get
            {
                return true;
            }
        }
    }
}

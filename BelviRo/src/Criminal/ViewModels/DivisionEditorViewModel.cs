/*
 * Holds the editable fields of one division for a modal dialog. The constructor stores the
 * repository and registers a rule on Title. The dialog window reads WindowSettings for a 400 by
 * 300 size. OnApply hands the whole view model to the repository's CreateOrUpdateDivision. Each
 * property setter stores its field and then raises a change notification so bindings show the new
 * value.
 */
using System;
using System.Linq.Expressions;
using BelviRo.Criminal.Services;
using BelviRo.ViewModels;
using BelviRo.Validation;

namespace BelviRo.Criminal.ViewModels
{
    public class DivisionEditorViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings
    {
        private long _Id;
        private string _Title;
        private string _Address;
        private string _Description;
        private bool _IsRemoved;

        #region *** Services ***

        private CriminalRepository _CriminalRepository = null;

        #endregion


        public DivisionEditorViewModel(CriminalRepository criminalRepository)
        {
            // The repository is required because OnApply writes through it; checking here stops a
            // null from surfacing only later, when the user applies the dialog.
            if (criminalRepository == null) throw new ArgumentNullException(nameof(criminalRepository));
            _CriminalRepository = criminalRepository;

            // The condition matches a null, empty or whitespace-only Title, so a title of only
            // spaces is caught as well as a missing one; the message is attached to the Title
            // property.
            this.AddValidationRule(() => Title)
                .Condition(() => String.IsNullOrWhiteSpace(Title)).Message("Необходимо заполнить наименование");

            DisplayName = "Подразделение правоохранительных органов";
        }

        #region *** IDialogWindowContent ***

        public void OnApply()
        {
            // Passes the view model itself rather than a copy of its values, so whatever the
            // fields hold when the dialog applies is what the repository receives.
            _CriminalRepository.CreateOrUpdateDivision(this);
        }

        public WindowSettings WindowSettings
        {
            get
            {
                // A new settings object is built on every read, so a caller that changes the
                // returned size does not affect later reads.
                return new WindowSettings()
                {
                    Width = 400,
                    Height = 300
                };
            }
        }

        #endregion

        #region *** WindowData ***

        /// <summary>
        /// Stays 0 until assigned; unlike the list item's Id, it is a plain long and cannot be
        /// null.
        /// </summary>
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
        /// Наименование подразделения
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }

        /// <summary>
        /// Адрес подразделения
        /// </summary>
        public string Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                NotifyOfPropertyChange(() => Address);
            }
        }

        /// <summary>
        /// Комментарий к подразделению
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }

        /// <summary>
        /// Nothing in this class sets or validates IsRemoved; it reaches CreateOrUpdateDivision
        /// along with the other fields.
        /// </summary>
        public bool IsRemoved
        {
            get { return _IsRemoved; }
            set
            {
                _IsRemoved = value;
                NotifyOfPropertyChange(() => IsRemoved);
            }
        }

        #endregion
    }
}

/*
 * Represents one division row in lists and pickers. It has four notifying properties, and its Id
 * is nullable so a row can exist without a stored key. ToString returns Title, so any control that
 * displays an object through its string shows the division name.
 */
using Caliburn.Micro;
using System;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class DivisionListItemViewModel : PropertyChangedBase
    {
        private Nullable<long> _Id;
        private string _Title;
        private string _Address;
        private string _Description;

        /// <summary>
        /// DivisionListViewModel.RefreshItems compares this Id with a long; a null Id never
        /// matches, so such a row is never reselected after a reload.
        /// </summary>
        public Nullable<long> Id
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

        public override string ToString()
        {
            // Returns null while Title is unset, so a bound text shows nothing for that row.
            return Title;
        }
    }
}

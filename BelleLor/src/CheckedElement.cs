/*
 * A checkable item with a fixed numeric Id and a mutable Name. It raises PropertyChanged for Name
 * and IsChecked only when the new value differs from the stored one.
 */
using System.ComponentModel;

namespace BelleLor
{
    public class CheckedElement : INotifyPropertyChanged
    {
        private string _Name;
        private bool _IsChecked;

        /// <summary>
        /// Id is set once here; its setter is private, so it cannot change afterwards.
        /// </summary>
        public CheckedElement(long id)
        {
            Id = id;
        }

        /// <summary>
        /// Идентификатор элемента
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// Имя элемента
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Флаг выбранного элемента
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}

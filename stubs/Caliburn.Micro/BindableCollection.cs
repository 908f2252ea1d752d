// Stand-in for Caliburn.Micro 3.x: only the members this program calls. An observable collection changed on the UI thread.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Caliburn.Micro
{
    public class BindableCollection<T> : ObservableCollection<T>
    {
        protected override void InsertItem(int index, T item) => UIThread.Run(() => base.InsertItem(index, item));

        protected override void SetItem(int index, T item) => UIThread.Run(() => base.SetItem(index, item));

        protected override void RemoveItem(int index) => UIThread.Run(() => base.RemoveItem(index));

        protected override void MoveItem(int oldIndex, int newIndex) => UIThread.Run(() => base.MoveItem(oldIndex, newIndex));

        protected override void ClearItems() => UIThread.Run(() => base.ClearItems());

        /// <summary>
        /// Adds all items with one Reset notification. The sequence is read on the calling thread,
        /// so a query is not run on the UI thread.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            var list = items.ToList();
            UIThread.Run(() =>
            {
                CheckReentrancy();
                foreach (var item in list)
                    Items.Add(item);
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }
    }
}

/*
 * A Caliburn.Micro conductor over a list that can refresh its items, add an item, remove the
 * current items and edit the current item.
 */
using Caliburn.Micro;
using System.ComponentModel;

namespace BelviRo.ViewModels
{
    public interface IEditableListViewModel : IConductActiveItem, IConductor, IParent, INotifyPropertyChanged
    {
        void RefreshItems();
        void AddNewItem();
        void RemoveCurrentItems();
        void EditCurrentItem();
    }
}

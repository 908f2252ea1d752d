/*
 * Shows the part of a shared case-members list whose ActPersonRole equals one role, and edits that
 * shared list. The constructor subscribes to MembersViewModel.Items. A reset of that list, or an
 * add or remove that involves this role, makes RefreshItems clear this conductor's Items and copy
 * back every shared item with the matching role. Adding and removing write to the shared list as
 * well, so every tab built on the same MembersViewModel works with the same item objects.
 */
using Caliburn.Micro;
using BelviRo.Validation;
using BelviRo.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Criminal.ViewModels
{
    public abstract class FigurantsViewModelBase : ValidatingConductor<MembersItemViewModel>.Collection.OneActive, IEditableListViewModel
    {
        /// <summary>
        /// Set once in the constructor. The change filter, RefreshItems and every new item created
        /// by AddNewItem all use it.
        /// </summary>
        private CrimeMemberRole _Role;
        private EditPanelViewModel _EditPanel;
        private MembersViewModel _MembersViewModel = null;

        public FigurantsViewModelBase(CrimeMemberRole role, MembersViewModel membersViewModel)
        {
            // Subscribing before _Role is assigned causes no problem: the handler runs only on
            // later changes to the shared list. Items is not filled here, so it stays empty until
            // the shared list changes or RefreshItems is called.
            SetMembersViewModel(membersViewModel);
            // Passes this instance to the edit panel as its list and hides the refresh button.
            EditPanel = new EditPanelViewModel(this) { RefreshButtonVisibility = Visibility.Collapsed, Orientation = Orientation.Vertical };
            _Role = role;
        }

        /// <summary>
        /// Removals and additions that touch this tab's role, and clearing the shared list, trigger
        /// a rebuild, so the members of a loaded case show up here.
        /// </summary>
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // При удалении и добавлении формируем новый список
            if (e.Action == NotifyCollectionChangedAction.Reset
                || ((e.OldItems != null) && ((from x in e.OldItems.Cast<MembersItemViewModel>() where x.ActPersonRole.HasValue && x.ActPersonRole.Value == _Role select x).Count()) > 0)
                || ((e.NewItems != null) && ((from x in e.NewItems.Cast<MembersItemViewModel>() where x.ActPersonRole.HasValue && x.ActPersonRole.Value == _Role select x).Count()) > 0))
            {
                RefreshItems();
            }
        }

        public EditPanelViewModel EditPanel
        {
            get { return _EditPanel; }
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }

        /// <summary>
        /// Detaches the handler from the previous list before attaching to the new one, so a
        /// replaced list no longer triggers rebuilds. Passing null leaves the tab with no source
        /// list.
        /// </summary>
        public void SetMembersViewModel(MembersViewModel viewModel)
        {
            if (_MembersViewModel != null)
            {
                (_MembersViewModel.Items as INotifyCollectionChanged).CollectionChanged -= Items_CollectionChanged;
            }
            _MembersViewModel = viewModel;
            if (_MembersViewModel != null)
            {
                (_MembersViewModel.Items as INotifyCollectionChanged).CollectionChanged += Items_CollectionChanged;
            }
        }

        public void AddNewItem()
        {
            long personId = default(long);
            List<CasePersonElement> personList = new List<CasePersonElement>();
            // personId is passed by ref; the duplicate check below compares against the ids in
            // SelectedPersons.
            var res = Dictionary_ActPers_List.ShowDialog(ref personId, out personList, Dictionary_ActPers_List.ActPersonViewMode.Full);

            if ((res != null) && (res.Ok))
            {
                // A cancelled dialog, an empty person list or an empty selection changes nothing.
                if ((personList != null) && (personList.Count() != 0) && (res.SelectedPersons != null) && (res.SelectedPersons.Count != 0))
                {
                    // A selected person that already exists with this role is not added again.
                    res.SelectedPersons.ForEach(x =>
                    {
                        // The duplicate check matches on both PersonId and role. For example,
                        // person 7 already listed as a witness can still be added to the suspects
                        // tab.
                        bool dub = false;
                        foreach (var item in _MembersViewModel.Items)
                        {
                            if (item.PersonId == x.Id && item.ActPersonRole == _Role)
                            {
                                dub = true;
                            }
                        }
                        if (!dub)
                        {
                            // When the shared collection raises Add for this item, the handler
                            // above also rebuilds this tab, since the new item carries this role.
                            _MembersViewModel.Items.Add(new MembersItemViewModel() { PersonId = x.Id, FullName = x.ToString(), ActPersonRole = _Role });
                        }
                    });

                    RefreshItems();
                }
            }
        }

        public void RefreshItems()
        {
            (this.Items as BindableCollection<MembersItemViewModel>).Clear();

            // Lifted nullable comparison: items whose role is null never match.
            foreach (var item in _MembersViewModel.Items)
            {
                if (item.ActPersonRole == _Role)
                {
                    (this.Items as BindableCollection<MembersItemViewModel>).Add(item);
                }
            }
        }

        public void RemoveCurrentItems()
        {
            if (this.ActiveItem == null) return;

            // Removes the object from the shared list, which RefreshItems rebuilds from, and then
            // from this tab's own Items.
            _MembersViewModel.Items.Remove(this.ActiveItem);
            (this.Items as BindableCollection<MembersItemViewModel>).Remove(this.ActiveItem);
        }

        public void EditCurrentItem()
        {
            if (this.ActiveItem == null) return;

            long personId = this.ActiveItem.PersonId;
            // The list is rebuilt only when the dialog returns true.
            if (Dictionary_ActPers.ShowDialog(ref personId))
            {
                RefreshItems();
            }
        }

        public void ActivateItem(object item)
        {
        }
    }
}

/*
 * Keeps the list of persons linked to a criminal case as editable rows, held in memory in the
 * conductor's Items. AddNewItem opens the person picker and appends only the persons not yet in
 * the list, matched by PersonId. RemoveCurrentItems drops the selected row from Items without
 * calling the repository. The edit panel is laid out vertically and its refresh button is hidden.
 */
using BelleLor;
using TelraDor;
using System.Collections.Generic;
using System.Linq;
using BelviRo.Validation;
using BelviRo.ViewModels;
using BelviRo.Criminal.Services;

namespace BelviRo.Criminal.ViewModels
{
    /// <summary>
    /// One person row. ToString returns FullName, so any list that shows the object itself shows
    /// the name. Rows added by AddNewItem get only PersonId and FullName, so their Id stays 0.
    /// </summary>
    public class MembersItemViewModel : Caliburn.Micro.PropertyChangedBase
    {
        private long _Id;
        private long _PersonId;
        private string _FullName;
        private string _NameWithRole;
        private CrimeMemberRole? _ActPersonRole;

        public long Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }
        public long PersonId
        {
            get { return _PersonId; }
            set
            {
                _PersonId = value;
                NotifyOfPropertyChange(() => PersonId);
            }
        }
        public string FullName
        {
            get { return _FullName; }
            set
            {
                _FullName = value;
                NotifyOfPropertyChange(() => FullName);
            }
        }
        public string NameWithRole
        {
            get { return _NameWithRole; }
            set
            {
                _NameWithRole = value;
                NotifyOfPropertyChange(() => NameWithRole);
            }
        }
        public CrimeMemberRole? ActPersonRole
        {
            get { return _ActPersonRole; }
            set
            {
                _ActPersonRole = value;
                NotifyOfPropertyChange(() => ActPersonRole);
            }
        }
        public override string ToString()
        {
            return FullName;
        }

        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    public class MembersViewModel : ValidatingConductor<MembersItemViewModel>.Collection.OneActive, IEditableListViewModel
    {
        private EditPanelViewModel _EditPanel;
        public EditPanelViewModel EditPanel
        {
            get => _EditPanel;
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }
        CriminalRepository _CriminalRepository = null;
        /// <summary>
        /// Opens its own data context from the connection string in the application settings when
        /// an instance is created.
        /// </summary>
        VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

        public MembersViewModel(CriminalRepository criminalRepository)
        {
            _CriminalRepository = criminalRepository;

            EditPanel = new EditPanelViewModel(this)
            {
                RefreshButtonVisibility = System.Windows.Visibility.Collapsed,
                Orientation = System.Windows.Controls.Orientation.Vertical,
            };
        }

        public void AddNewItem()
        {
            long person1 = 0;
            List<CasePersonElement> person2 = new List<CasePersonElement>();

            // Continues only when the dialog returns a result whose Ok is true; a null result
            // leaves the list unchanged.
            var result = Dictionary_ActPers_List.ShowDialog(ref person1, out person2, Dictionary_ActPers_List.ActPersonViewMode.Full,
                                                             false, null);
            if (result == null || !result.Ok)
                return;

            // Rows are added only when both the out list and SelectedPersons are non-empty. For
            // example, if Items hold persons 5 and 7 and persons 5 and 9 are selected, only person
            // 9 is added.
            if (person2 != null && person2.Count != 0 && result.SelectedPersons != null && 
                result.SelectedPersons.Count != 0)
            {
                var p2 = result.SelectedPersons.Where(x => Items.All(c => c.PersonId != x.Id)).ToList();

                p2.ForEach(x => Items.Add(new MembersItemViewModel()
                {
                    PersonId = x.Id,
                    FullName = x.ToString(),
                }));
            }
        }

        public void RefreshItems()
        {
        }

        public void RemoveCurrentItems()
        {
            if (ActiveItem == null)
                return;

            // Only the in-memory row is removed; this method makes no repository call.
            Items.Remove(ActiveItem);
        }

        public void EditCurrentItem()
        {
            // docPersonId is a local copy of the selected row's PersonId. Even if the dialog
            // changes it, the row's PersonId is not reassigned here, and a true result only calls
            // RefreshItems, which is empty.
            long docPersonId = ActiveItem.PersonId;

            if (Dictionary_ActPers.ShowDialog(ref docPersonId))
            {
                RefreshItems();
            }
        }

        public void ActivateItem(object item)
        {
        }
    }
}

/*
 * Holds a list of named properties for an access view, each with an id and name fixed at
 * construction and two changeable flags, InList and InEditor, plus one LimitVisibility flag for
 * the whole view.
 */
using System.Collections.ObjectModel;
using Caliburn.Micro;

namespace BelviRo.ViewModels
{
    public class PropertyAccessViewModel : ModelBase<PropertyAccessViewModel>
    {
        public ObservableCollection<Property> Properties
        {
            get { return GetProperty(x => x.Properties); }
            set { SetProperty(x => x.Properties, value); }
        }

        public PropertyAccessViewModel()
        {
            // Starts with an empty collection so the list is non-null before any property is
            // added.
            Properties = new ObservableCollection<Property>();
        }

        public bool LimitVisibility 
        {
            get { return GetProperty(x => x.LimitVisibility); }
            set { SetProperty(x => x.LimitVisibility, value); }
        }

        public class Property : ModelBase<Property>
        {
            public Property(long id, string name)
            {
                Id = id;
                Name = name;
            }

            /// <summary>
            /// Id and Name have private setters, so only the constructor assigns them.
            /// </summary>
            public long Id { get; private set; }
            public string Name { get; private set; }

            public bool InList
            {
                get { return GetProperty(x => x.InList); }
                set { SetProperty(x => x.InList, value); }
            }

            public bool InEditor
            {
                get { return GetProperty(x => x.InEditor); }
                set { SetProperty(x => x.InEditor, value); }
            }
        }
    }
}

/*
 * Models one node of a person-group tree for WPF binding, with parent links, a child collection,
 * and selection, expansion and search-highlight state. Properties are stored through the inherited
 * GetProperty/SetProperty helpers. Selecting a node, expanding it or marking it as a search hit
 * expands its ancestors. RecursiveLoadGroups builds the tree from a flat list by matching parent
 * Ids. SearchGroup walks that tree and selects the first node whose name matches.
 */
using BelleLor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media.Imaging;

namespace BelviRo
{
    public class PersonGroupElement : ModelBase<PersonGroupElement>
    {
        const string ALL = "[Все]";
        const string NO_GROUP = "[Без группы]";

        public PersonGroupElement ( long? id )
        {
            Id = id;
            // The child collection is created here so that RecursiveLoadGroups can add children to
            // x.Groups right after building a node.
            Groups = new System.Collections.ObjectModel.ObservableCollection<PersonGroupElement>();
            IsEnabled = true;
            ElementType = ElementTypeEnum.Group;
        }

        public enum ElementTypeEnum
        {
            Group,
            All,
            WithoutGroup
        }

        public ElementTypeEnum ElementType { get; set; }

        public long? Id
        {
            get { return GetProperty(x => x.Id); }
            set { SetProperty(x => x.Id, value); }
        }

        public string Name
        {
            get { return GetProperty(x => x.Name); }
            set { SetProperty(x => x.Name, value); }
        }

        public string Description
        {
            get { return GetProperty(x => x.Description); }
            set { SetProperty(x => x.Description, value); }
        }

        public PersonGroupElement Parent
        {
            get { return GetProperty(x => x.Parent); }
            set { SetProperty(x => x.Parent, value); }
        }

        public System.Collections.ObjectModel.ObservableCollection<PersonGroupElement> Groups
        {
            get { return GetProperty(x => x.Groups); }
            set { SetProperty(x => x.Groups, value); }
        }

        public bool IsSelected
        {
            get { return GetProperty(x => x.IsSelected); }
            set
            {
                // Only a change to true expands the parent. The parent's IsExpanded setter then
                // expands its own parent, so the whole ancestor chain opens.
                if (SetProperty(x => x.IsSelected, value) && value && Parent != null)
                {
                    Parent.IsExpanded = true;
                }
            }
        }

        void SetParentExpanded()
        {
            if (Parent != null)
            {
                Parent.IsExpanded = true;
                Parent.SetParentExpanded();
            }
        }

        public bool IsExpanded
        {
            get { return GetProperty(x => x.IsExpanded); }
            set
            {
                // Expansion goes up through parents, and each level stops once SetProperty returns
                // false for an ancestor.
                if (SetProperty(x => x.IsExpanded, value) && value && Parent != null)
                {
                    Parent.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Each read builds a new instance, so two reads never give the same reference.
        /// </summary>
        public static PersonGroupElement EmptyGroup { get { return new PersonGroupElement ( null ) { Name = NO_GROUP, ElementType = ElementTypeEnum.WithoutGroup }; } }
        public static PersonGroupElement AllGroup { get { return new PersonGroupElement ( null ) { Name = ALL, ElementType = ElementTypeEnum.All }; } }

        /// <summary>
        /// A new BitmapImage is made on every get from the application's resource pack.
        /// </summary>
        public BitmapImage Image { get { return new BitmapImage ( new Uri ( @"pack://application:,,,/Images/folder.png" ) ); } }

        public bool IsChecked
        {
            get { return GetProperty(x => x.IsChecked); }
            set { SetProperty(x => x.IsChecked, value); }
        }

        public bool IsEnabled
        {
            get { return GetProperty(x => x.IsEnabled); }
            set { SetProperty(x => x.IsEnabled, value); }
        }
        public bool? IsSearchSucceed
        {
            get { return GetProperty(x => x.IsSearchSucceed); }
            set
            {
                if (SetProperty(x => x.IsSearchSucceed, value))
                {
                    // Opacity and FontWeight are computed from this value, so they are refreshed
                    // here.
                    NotifyPropertyChanged(x => x.Opacity);
                    NotifyPropertyChanged(x => x.FontWeight);
                    // A hit (true) expands this node and sets true on the parent, so every
                    // ancestor up to the root is expanded and drawn bold.
                    if (value.HasValue && value.Value)
                    {
                        IsExpanded = true;
                        if (Parent != null)
                        {
                            Parent.IsSearchSucceed = value;
                        }
                    }
                    else if (value.HasValue && !value.Value)
                    {
                        // A miss (false) expands only this node. It does not go up the tree, and
                        // it dims the node through Opacity.
                        IsExpanded = true;
                    }
                }
            }
        }

        public double Opacity
        {
            // True gives 1.0, null (no search) gives 1.0, and false gives 0.2.
            get { return IsSearchSucceed.HasValue && IsSearchSucceed.Value || !IsSearchSucceed.HasValue ? 1.0 : 0.2; }
        }

        public FontWeight FontWeight
        {
            get { return IsSearchSucceed.HasValue && IsSearchSucceed.Value ? FontWeights.Bold : FontWeights.Normal; }
        }

        /// <summary>
        /// Top-level nodes are those with a null Parent. Deeper nodes are matched by parent Id, and
        /// each one is then reattached to the given parent instance. A node whose Id equals
        /// hideChildDepartmentsId is left out together with its whole subtree. When that argument
        /// is null, nodes with a null Id are also left out, because null != null is false.
        /// </summary>
        internal static void RecursiveLoadGroups(List<PersonGroupElement> list, PersonGroupElement parent, System.Collections.ObjectModel.ObservableCollection<PersonGroupElement> collectionToAdd, long? hideChildDepartmentsId = null, long? selectedId = null)
        {
            if (parent == null)
            {
                // ToList takes a snapshot before ForEach, so adding to collectionToAdd during the
                // walk does not change the sequence being iterated.
                list.Where(x => x.Parent == null).ToList().ForEach(x =>
                             {
                                 if (x.Id != hideChildDepartmentsId)
                                 {
                                     collectionToAdd.Add(x);
                                     if (x.Id == selectedId)
                                     {
                                         // Selection happens while the tree is being built, so
                                         // expanding the parents reaches only the ancestors
                                         // already linked.
                                         x.IsSelected = true;
                                     }

                                     PersonGroupElement.RecursiveLoadGroups(list, x, x.Groups, hideChildDepartmentsId, selectedId);
                                 }
                             });
            }
            else
            {
                list.Where(x => x.Parent != null && x.Parent.Id == parent.Id).ToList().ForEach(x =>
                {
                    if (x.Id != hideChildDepartmentsId)
                    {
                        collectionToAdd.Add(x);
                        x.Parent = parent;
                        if (x.Id == selectedId)
                        {
                            x.IsSelected = true;
                        }

                        PersonGroupElement.RecursiveLoadGroups(list, x, x.Groups, hideChildDepartmentsId, selectedId);
                    }
                });
            }
        }

        /// <summary>
        /// Does a depth-first preorder search and stops at the first match, which becomes selected.
        /// For example, with searchText " Sales " and a child named "Sales East", the parent is
        /// checked first and the child is then found. The search text is lowercased and trimmed,
        /// but names are only lowercased. If the search text is empty after trimming, it matches
        /// the first non-empty name.
        /// </summary>
        internal static bool SearchGroup(System.Collections.ObjectModel.ObservableCollection<PersonGroupElement> groups, string searchText)
        {
            try
            {
                var item = searchText.ToLower().Trim();
                foreach (var group in groups)
                {
                    if (!string.IsNullOrEmpty(group.Name) && group.Name.ToLower().Contains(item))
                    {
                        group.IsSelected = true;
                        return true;
                    }
                    else
                    {
                        if (SearchGroup(group.Groups, searchText))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // A null searchText throws when ToLower is called. The exception is passed to
                // L.Exception and then thrown again.
                L.Exception(ex, "General exception", "");
                throw ex;
            }
        }
    }
}

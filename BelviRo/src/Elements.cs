/*
 * Wraps departments and employees as change-notifying models for a WPF tree, built on ModelBase's
 * GetProperty/SetProperty storage. Departments arrive as a flat list whose ParentDepartment links
 * RecursiveLoadDepartments turns into nested Departments collections. It can drop a hidden subtree
 * or cut the tree down to one department's ancestor chain. Selecting or expanding a node
 * propagates expansion upward, so search and filtering helpers can select a node and have its
 * branch open. CheckIsChildDepartment and FindNode walk the finished tree depth-first to answer
 * ancestry questions by Id.
 */
namespace BelviRo
 {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using TelraDor;
    using BelleLor;

    /// <summary>
    /// Tree node for one department; a null Id marks the placeholder from EmptyDepartment rather
    /// than a stored department.
    /// </summary>
    public class DepartmentElement : ModelBase<DepartmentElement>
    {
        private const string NO_DEPARTMENT = "[Без подразделения]";

        /// <summary>
        /// Departments starts as an empty collection so RecursiveLoadDepartments can add children
        /// straight into it, and nodes start enabled until EnableOnlyJudicalWork disables them.
        /// </summary>
        public DepartmentElement(long? id)
        {
            Id = id;
            Departments = new ObservableCollection<DepartmentElement>();
            IsEnabled = true;
        }

        public long? Id
        {
            get => GetProperty(x => x.Id);
            set => SetProperty(x => x.Id, value);
        }

        public string Name
        {
            get => GetProperty(x => x.Name);
            set => SetProperty(x => x.Name, value);
        }

        public string ShortName
        {
            get => GetProperty(x => x.ShortName);
            set => SetProperty(x => x.ShortName, value);
        }

        public DepartmentElement ParentDepartment
        {
            get => GetProperty(x => x.ParentDepartment);
            set => SetProperty(x => x.ParentDepartment, value);
        }

        public ObservableCollection<DepartmentElement> Departments
        {
            get => GetProperty(x => x.Departments);
            set => SetProperty(x => x.Departments, value);
        }

        public bool IsJudicalWork
        {
            get => GetProperty(x => x.IsJudicalWork);
            set => SetProperty(x => x.IsJudicalWork, value);
        }

        /// <summary>
        /// Falls back to Name when ShortName is null or empty.
        /// </summary>
        public string DisplayName => string.IsNullOrEmpty(ShortName) ? Name : ShortName;

        public bool IsSelected
        {
            get => GetProperty(x => x.IsSelected);
            set
            {
                // Only a change to true opens the parent; the parent's IsExpanded setter then
                // opens its own parent, so the selected node becomes visible.
                if (SetProperty(x => x.IsSelected, value))
                    if (value)
                        if (ParentDepartment != null)
                            ParentDepartment.IsExpanded = true;
            }
        }

        public bool IsOrganization
        {
            get => GetProperty(x => x.IsOrganization);
            set => SetProperty(x => x.IsOrganization, value);
        }

        /// <summary>
        /// Walks the whole ancestor chain, setting IsExpanded on each ancestor in turn up to the
        /// root.
        /// </summary>
        private void SetParentExpanded()
        {
            if (ParentDepartment != null)
            {
                ParentDepartment.IsExpanded = true;
                ParentDepartment.SetParentExpanded();
            }
        }

        public bool IsExpanded
        {
            get => GetProperty(x => x.IsExpanded);
            set
            {
                // Expansion goes up the ancestor chain only while SetProperty returns true for
                // each ancestor; collapsing never touches the parent.
                if (SetProperty(x => x.IsExpanded, value))
                    if (value)
                        if (ParentDepartment != null)
                            ParentDepartment.IsExpanded = true;
            }
        }

        /// <summary>
        /// Builds a new instance on every access, with a null Id so Image returns null for it.
        /// </summary>
        public static DepartmentElement EmptyDepartment => new DepartmentElement(null) {Name = NO_DEPARTMENT};

        public string ToolTip
        {
            get
            {
                // Organization is tested first, so a node flagged both as organization and as
                // judicial work gets the organization text.
                if (IsOrganization)
                    return string.Format("{0}: {1}", Properties.ResourceK.IsOrganization, Name);

                if (IsJudicalWork)
                    return string.Format("{0} ({1})", Name, Properties.ResourceK.IsJudicalWork);

                return Name;
            }
        }

        public BitmapImage Image
        {
            get
            {
                // A null Id yields no image; otherwise the organization, non-judicial and court
                // icons are chosen in that order, each as a new BitmapImage per read.
                if (Id == null)
                    return null;

                if (IsOrganization)
                    return new BitmapImage(new Uri("pack://application:,,,/Images/office16.png"));

                if (!IsJudicalWork)
                    return new BitmapImage(new Uri("pack://application:,,,/Images/peoples1.png"));

                return new BitmapImage(new Uri("pack://application:,,,/Images/court.png"));
            }
        }

        public bool IsChecked
        {
            get => GetProperty(x => x.IsChecked);
            set => SetProperty(x => x.IsChecked, value);
        }

        public bool IsEnabled
        {
            get => GetProperty(x => x.IsEnabled);
            set => SetProperty(x => x.IsEnabled, value);
        }

        /// <summary>
        /// Builds the tree from a flat list: roots are items with no ParentDepartment, and children
        /// are matched by their parent's Id, not by reference. Any item whose Id equals
        /// hideChildDepartmentsId is skipped together with its whole subtree; with that argument
        /// null, items with a null Id are skipped instead. The recursive calls never pass
        /// authPersonDepartmentId, so trimming happens only in the outermost call.
        /// </summary>
        internal static void RecursiveLoadDepartments(List<DepartmentElement> list, DepartmentElement parent,
                                                      ObservableCollection<DepartmentElement> collectionToAdd,
                                                      long? hideChildDepartmentsId = null, long? authPersonDepartmentId = null)
        {
            if (parent == null)
            {
                list.Where(x => x.ParentDepartment == null).ToList()
                    .ForEach(x =>
                             {
                                 if (x.Id != hideChildDepartmentsId)
                                 {
                                     collectionToAdd.Add(x);
                                     RecursiveLoadDepartments(list, x, x.Departments, hideChildDepartmentsId);
                                 }
                             });
            }
            else
            {
                list.Where(x => x.ParentDepartment != null && x.ParentDepartment.Id == parent.Id).ToList()
                    .ForEach(x =>
                             {
                                 if (x.Id != hideChildDepartmentsId)
                                 {
                                     collectionToAdd.Add(x);
                                     // Replaces the child's parent link with the node actually
                                     // placed in the tree, so later upward walks follow tree
                                     // nodes.
                                     x.ParentDepartment = parent;
                                     RecursiveLoadDepartments(list, x, x.Departments, hideChildDepartmentsId);
                                 }
                             });
            }

            // Trims the built tree to the path from the root down to the given department, keeping
            // that department's own children. Example: root R with A and B, and A with A1 and A2;
            // for A1, A keeps only A1, R keeps only A, and collectionToAdd ends up holding just R.
            if (authPersonDepartmentId != null)
            {
                var dept = list.Where(x => x.Id == authPersonDepartmentId.Value).FirstOrDefault();
                if (dept != null)
                {
                    // Roots added above are dropped; the root of the department's chain is added
                    // back once the walk reaches it.
                    collectionToAdd.Clear();

                    var parentElement = dept;
                    while (true)
                    {
                        if (parentElement.ParentDepartment == null)
                        {
                            collectionToAdd.Add(parentElement);
                            break;
                        }
                        else
                        {
                            // Removes every sibling of the current node from its parent's
                            // children; the list is copied first because the collection is changed
                            // inside the loop.
                            parentElement.ParentDepartment.Departments
                                .Where(x => x != parentElement)
                                .ToList()
                                .ForEach(x => parentElement.ParentDepartment.Departments.Remove(x));
                        }

                        parentElement = parentElement.ParentDepartment;
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at the given level, not at nested children: non-judicial nodes are disabled,
        /// judicial ones are expanded, and only the first judicial one is selected, which also
        /// opens its ancestors.
        /// </summary>
        internal static void EnableOnlyJudicalWork(IEnumerable<DepartmentElement> collection)
        {
            bool isSelect = false;
            foreach(var x in collection)
            {
                x.IsEnabled = x.IsJudicalWork;
                if (x.IsJudicalWork)
                {
                    x.IsExpanded = true;
                    if (!isSelect)
                    {
                        x.IsSelected = true;
                        isSelect = true;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first, parent before children: the first node whose Name or ShortName contains the
        /// trimmed text, ignoring case, is selected and the search stops. Text that is only
        /// whitespace becomes empty, which matches the first node with any non-empty name.
        /// </summary>
        internal static bool SearchDepartment(ObservableCollection<DepartmentElement> departments, string searchText)
        {
            try
            {
                string _s = searchText.ToLower().Trim();
                foreach (var x in departments)
                {
                    if ((!string.IsNullOrEmpty(x.Name) && x.Name.ToLower().Contains(_s))
                        || (!string.IsNullOrEmpty(x.ShortName) && x.ShortName.ToLower().Contains(_s)))
                    {
                        x.IsSelected = true;
                        return true;
                    }

                    // Passes the raw text down, so it is lower-cased and trimmed again at each
                    // level.
                    if (SearchDepartment(x.Departments, searchText))
                        return true;
                    
                }
                return false;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when the Ids are equal or when parentId belongs to any ancestor of the
        /// first node found with childId. Example: tree 1, then 2, then 3; parentId 1 with childId
        /// 3 finds node 3, sees parent 2, then parent 1, and returns true. An Id missing from the
        /// tree returns false.
        /// </summary>
        internal static bool CheckIsChildDepartment(long parentId, long childId, IEnumerable<DepartmentElement> departments)
        {
            L.Debug("");
            L.Debug("Enter method: deparments={0}", departments);
            try
            {
                if (departments == null)
                {
                    L.Error("deparments is null");
                    throw new ArgumentNullException("deparments");
                }

                if (childId == parentId)
                    return true;

                var node = FindNode(childId, departments);

                if (node != null)
                {
                    while (node != null)
                    {
                        if (node.ParentDepartment != null && node.ParentDepartment.Id == parentId)
                            return true;

                        node = node.ParentDepartment;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Depth-first, parent before children, returning the first node with the Id or null. A
        /// node whose Departments is null makes the recursive call throw ArgumentNullException.
        /// </summary>
        private static DepartmentElement FindNode(long childId, IEnumerable<DepartmentElement> departments)
        {
            L.Debug("");
            L.Debug("Enter method: departments={0}", departments);
            try
            {
                if (departments == null)
                {
                    L.Error("departments is null");
                    throw new ArgumentNullException(nameof(departments));
                }

                foreach (var node in departments)
                {
                    if (node.Id == childId)
                        return node;

                    var retNode = FindNode(childId, node.Departments);
                    if (retNode != null)
                        return retNode;
                }
                return null;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
    /// <summary>
    /// Employee row with contact details and a check state, showing the same full name built by
    /// VeltatecDataContext in DisplayName and FullName.
    /// </summary>
    public class EmploeeElement : ModelBase<EmploeeElement>
    {
        public EmploeeElement(long id)
        {
            Id = id;
        }

        public long Id
        {
            get => GetProperty(x => x.Id);
            set => SetProperty(x => x.Id, value);
        }

        public string Name
        {
            get => GetProperty(x => x.Name);
            set => SetProperty(x => x.Name, value);
        }

        public string Surname
        {
            get => GetProperty(x => x.Surname);
            set => SetProperty(x => x.Surname, value);
        }

        public string Patronymic
        {
            get => GetProperty(x => x.Patronymic);
            set => SetProperty(x => x.Patronymic, value);
        }

        public DateTime? BirthDate
        {
            get => GetProperty(x => x.BirthDate);
            set => SetProperty(x => x.BirthDate, value);
        }

        public string Phone
        {
            get => GetProperty(x => x.Phone);
            set => SetProperty(x => x.Phone, value);
        }

        public string MobilPhone
        {
            get => GetProperty(x => x.MobilPhone);
            set => SetProperty(x => x.MobilPhone, value);
        }

        public string Email
        {
            get => GetProperty(x => x.Email);
            set => SetProperty(x => x.Email, value);
        }

        public string Position
        {
            get => GetProperty(x => x.Position);
            set => SetProperty(x => x.Position, value);
        }

        public bool IsChecked
        {
            get => GetProperty(x => x.IsChecked);
            set => SetProperty(x => x.IsChecked, value);
        }

        public string DisplayName => VeltatecDataContext.GetPersonFullName(Surname, Name, Patronymic);

        public string Department
        {
            get => GetProperty(x => x.Department);
            set => SetProperty(x => x.Department, value);
        }

        /// <summary>
        /// Same name as DisplayName followed by the department in parentheses.
        /// </summary>
        public string FullName => string.Format("{0} ({1})", VeltatecDataContext.GetPersonFullName(Surname, Name, Patronymic), Department);

        public override string ToString()
        {
            // Joins surname, name and patronymic with single spaces; a null part leaves an empty
            // slot between the spaces.
            return string.Format("{0} {1} {2}", Surname, Name, Patronymic);
        }
    }
}

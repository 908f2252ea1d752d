using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BelleLor;
using BelviRo.ViewModels;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Rights of the logged-in user: the T_R_RIGHT rights bound to the user (T_R_BIND_USER_RIGHT)
    /// and to the user's department and the departments above it (T_R_BIND_DEPARTMENT_RIGHT). The
    /// administrator (user 1, whose rights the user editor does not offer) holds every right. They
    /// are read at login and again every minute; CacheUpdated is raised, off the UI thread when
    /// re-read, whenever they change.
    /// </summary>
    public static class AccessControl
    {
        /// <summary>
        /// The values are the T_R_RIGHT.ID of each right.
        /// </summary>
        public enum Right : long
        {
            ViewCases = 1,
            ViewAndModifyCases = 2,
            AddRemoveEditOwnCases = 3,
            ViewCriminalCases = 4,
            AddRemoveEditCriminalCases = 5,
            AddRemoveEditOwnCriminalCases = 6,
            ChangeCriminalMajorExecutor = 7,
            ViewPayments = 8,
            ViewOwnPayments = 9,
            AddRemoveEditPayments = 10,
            AddRemoveEditOwnPayments = 11,
            ViewAnyPrivatePerson = 12,
            ViewMyOrgPrivatePerson = 13,
            AddRemoveEditAnyPrivatePerson = 14,
            AddRemoveEditMyOrgPrivatePerson = 15,
            ViewSummaryReportOfOwnOrganization = 16,
            ViewSummaryReportOfAnyOrganization = 17,
            AddViewRemoveOwnReportsTemplates = 18,
            AddViewRemoveAnyReportTemplate = 19,
            ConfigureDocumentsTemplates = 20,
            TasksCreateOutgoingTask = 21,
            ConfigureAccessControl = 22,
            ConfigureOrganzationalStructure = 23,
            AddRemoveEditPaymentCategories = 24,
            AddRemoveEditDictionaryDisputTypes = 25,
            AddRemoveEditDictionaryJurisdiction = 26,
            AddRemoveEditDictionaryCaseIssues = 27,
            AddRemoveEditDictionaryCaseStages = 28,
            AddRemoveEditDictionaryInspectionStages = 29,
            AddRemoveEditDictionaryClaimsStages = 30,
            AddRemoveEditDictionaryAgencies = 31,
            AddRemoveEditDictionaryStatuses = 32,
            AddRemoveEditDictionaryChronologyType = 33,
            AddRemoveEditDictionaryFirstInstanceAndCassationResults = 34,
            AddRemoveEditDictionaryAppealResults = 35,
            AddRemoveEditDictionaryWatchResults = 36,
            AddRemoveEditDictionaryExecutoryResults = 37,
        }

        private const long AdministratorId = 1;
        private static readonly TimeSpan RefreshPeriod = TimeSpan.FromMinutes(1);

        private static readonly object _Lock = new object();
        private static HashSet<Right> _Rights = new HashSet<Right>();
        private static Timer _RefreshTimer;

        /// <summary>
        /// Raised when the rights of the logged-in user change.
        /// </summary>
        public static event Action CacheUpdated;

        public static long LoggedInUserId
        {
            get { return BelleLor.AccessControl.LoggedInUserId; }
            set { BelleLor.AccessControl.LoggedInUserId = value; }
        }

        /// <summary>
        /// Which custom properties the logged-in employee sees (T_MINISTRY_EMPLOYEE.LimitProperties
        /// and T_MINEMPLOYEE_PROPERTY).
        /// </summary>
        public static PropertyAccessViewModel DefaultPropertyAccess { get; private set; } = new PropertyAccessViewModel();

        /// <summary>
        /// With showMessage the user is told when the right is missing.
        /// </summary>
        public static bool HasRight(Right right, bool showMessage = false)
        {
            bool has;
            lock (_Lock)
                has = _Rights.Contains(right);
            if (!has && showMessage)
                ShowNoRightMessage();
            return has;
        }

        public static bool HasAnyRight(params Right[] rights)
        {
            lock (_Lock)
                return rights != null && rights.Any(_Rights.Contains);
        }

        public static void ApplyRightOnVisibility(Right right, UIElement element)
        {
            if (element != null)
                element.Visibility = HasRight(right) ? Visibility.Visible : Visibility.Collapsed;
        }

        public static void ApplyRightOnEnable(Right right, UIElement element)
        {
            if (element != null)
                element.IsEnabled = HasRight(right);
        }

        public static void ApplyAnyRightOnEnable(UIElement element, params Right[] rights)
        {
            if (element != null)
                element.IsEnabled = HasAnyRight(rights);
        }

        public static void ApplyRightOnVisualTree(DependencyObject root, Right right)
        {
            ApplyAnyRightOnVisualTree(root, right);
        }

        public static void ApplyAnyRightOnVisualTree(DependencyObject root, IEnumerable<Right> rights)
        {
            ApplyAnyRightOnVisualTree(root, rights.ToArray());
        }

        /// <summary>
        /// Without any of the rights the inputs under root become read-only (text boxes) or
        /// disabled (buttons, check boxes, combo boxes, date pickers); with one they are editable
        /// again. Callers re-enable afterwards what stays usable to readers.
        /// </summary>
        public static void ApplyAnyRightOnVisualTree(DependencyObject root, params Right[] rights)
        {
            if (root != null)
                SetEditable(root, HasAnyRight(rights));
        }

        private static void SetEditable(DependencyObject parent, bool editable)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                if (child is TextBoxBase)
                    ((TextBoxBase)child).IsReadOnly = !editable;
                else if (child is ButtonBase || child is ComboBox || child is DatePicker)
                    ((UIElement)child).IsEnabled = editable;
                else
                    SetEditable(child, editable);
            }
        }

        private static void ShowNoRightMessage()
        {
            WELVOLORMessageBox.Show("Недостаточно прав для выполнения операции", "Права доступа", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Hands the user who has logged in to BelleLor (its windows read the old T_USER.RIGHTS
        /// level) and reads the user's rights, then re-reads them every minute.
        /// </summary>
        public static void SetLoggedInUser(T_USER user)
        {
            BelleLor.LoginCtrl.m_LoggedInUser = user;
            LoggedInUserId = user.ID;
            BelleLor.AccessControl.UserRights = user.RIGHTS == (long)UsersCtrl.UserRight.ReadWrite ? BelleLor.AccessControl.Right.ReadWrite
                : user.RIGHTS == (long)UsersCtrl.UserRight.Read ? BelleLor.AccessControl.Right.ReadOnly : BelleLor.AccessControl.Right.None;

            RefreshCache();
            if (_RefreshTimer == null)
                _RefreshTimer = new Timer(x =>
                {
                    try
                    {
                        RefreshCache();
                    }
                    catch (Exception ex)
                    {
                        L.Exception(ex, "Rights were not re-read");
                    }
                }, null, RefreshPeriod, RefreshPeriod);
        }

        public static void RefreshCache()
        {
            long userId = LoggedInUserId;
            using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var employee = dc.T_USERs.Where(x => x.ID == userId).Select(x => x.T_MINISTRY_EMPLOYEE).FirstOrDefault();
                var rightIds = dc.T_R_BIND_USER_RIGHTs.Where(x => x.UserId == userId).Select(x => x.RightId).ToList();

                var departmentIds = new List<long>();
                for (long? id = employee == null ? null : employee.MINISTRY_DEPARTMENT; id.HasValue && !departmentIds.Contains(id.Value);)
                {
                    long departmentId = id.Value;
                    departmentIds.Add(departmentId);
                    id = dc.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == departmentId).Select(x => x.ParentDepartment).FirstOrDefault();
                }
                rightIds.AddRange(dc.T_R_BIND_DEPARTMENT_RIGHTs.Where(x => departmentIds.Contains(x.DepartmentId)).Select(x => x.RightId));

                var propertyAccess = new PropertyAccessViewModel();
                if (employee != null)
                {
                    propertyAccess.LimitVisibility = employee.LimitProperties;
                    foreach (var p in dc.T_MINEMPLOYEE_PROPERTies.Where(x => x.MINISTRY_EMPLOYEE == employee.ID && x.PROPERTY != null)
                        .Select(x => new { Id = x.PROPERTY.Value, x.T_PROPERTY.Name, x.InList, x.InEditor }))
                        propertyAccess.Properties.Add(new PropertyAccessViewModel.Property(p.Id, p.Name) { InList = p.InList, InEditor = p.InEditor });
                }

                UpdateCache(rightIds, userId == AdministratorId, propertyAccess);
            }
        }

        /// <summary>
        /// Takes the rights read (ids of T_R_RIGHT; ids of no known right are left out) and raises
        /// CacheUpdated when they differ from the ones held.
        /// </summary>
        internal static void UpdateCache(IEnumerable<long> rightIds, bool allRights, PropertyAccessViewModel propertyAccess)
        {
            var rights = new HashSet<Right>(allRights ? Enum.GetValues(typeof(Right)).Cast<Right>()
                : rightIds.Select(x => (Right)x).Where(x => Enum.IsDefined(typeof(Right), x)));
            bool changed;
            lock (_Lock)
            {
                changed = !rights.SetEquals(_Rights);
                _Rights = rights;
            }
            DefaultPropertyAccess = propertyAccess;
            if (changed)
                CacheUpdated?.Invoke();
        }
    }
}

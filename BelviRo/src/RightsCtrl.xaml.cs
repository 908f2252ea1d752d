using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// The rights (T_R_RIGHT) bound to one user (T_R_BIND_USER_RIGHT), on the rights tab of the
    /// user editor: rights are added through RightsListCtrl and removed from the list, and Apply
    /// stores the list for UserId. The rights a user holds through the department
    /// (T_R_BIND_DEPARTMENT_RIGHT) belong to the department and are not listed here.
    /// </summary>
    public partial class RightsCtrl : UserControl
    {
        /// <summary>
        /// Set once the list has been read; until then nothing was shown or changed, so Apply
        /// leaves the stored rights alone.
        /// </summary>
        private bool m_Loaded = false;

        /// <summary>
        /// The user whose rights are shown and stored; a new user gets its ID only when saved,
        /// so the editor sets it again before Apply (the list shown is kept).
        /// </summary>
        public long UserId { get; set; }

        public RightsCtrl()
        {
            InitializeComponent();

            listRights.ListView.SelectionMode = SelectionMode.Extended;
            listRights.ElementCollection = new ObservableCollection<object>();
            listRights.SetSourceItemType(typeof(RightsListCtrl.RightItem), new List<WELVOLORColumn>() {
                new WELVOLORColumn("Name", BelviRo.Properties.Resources.Name, 350),
                new WELVOLORColumn("GroupName", BelviRo.Properties.Resources.GroupName, 200),
            });
        }

        private IEnumerable<RightsListCtrl.RightItem> Items
        {
            get { return listRights.ElementCollection.Cast<RightsListCtrl.RightItem>(); }
        }

        /// <summary>
        /// The tab's content is loaded again whenever the tab is shown; the list is read only the
        /// first time, so the changes made are kept while the editor is open.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_Loaded) return;

            using (VeltatecDataContext dataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var rights = from x in dataContext.T_R_BIND_USER_RIGHTs
                             where x.UserId == UserId
                             orderby x.T_R_RIGHT.GroupName, x.T_R_RIGHT.Name
                             select new RightsListCtrl.RightItem
                             {
                                 Id = x.T_R_RIGHT.ID,
                                 Name = x.T_R_RIGHT.Name,
                                 GroupName = x.T_R_RIGHT.GroupName,
                             };
                foreach (var item in rights)
                    listRights.ElementCollection.Add(item);
            }
            m_Loaded = true;
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The rights already in the list are not offered again.
                foreach (var item in RightsListCtrl.ShowDialog(Items.Select(x => x.Id).ToList()))
                    listRights.ElementCollection.Add(item);
            }
            catch (System.Exception ex)
            {
                L.Exception(ex, "General exception", "");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in listRights.ListView.SelectedItems.Cast<object>().ToList())
                listRights.ElementCollection.Remove(item);
        }

        /// <summary>
        /// Binds to UserId exactly the rights in the list: the bindings of rights taken out are
        /// deleted and the rights added are bound.
        /// </summary>
        public void Apply()
        {
            if (!m_Loaded) return;

            var rightIds = Items.Select(x => x.Id).ToList();
            using (VeltatecDataContext dataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var binds = dataContext.T_R_BIND_USER_RIGHTs.Where(x => x.UserId == UserId).ToList();
                dataContext.T_R_BIND_USER_RIGHTs.DeleteAllOnSubmit(binds.Where(x => !rightIds.Contains(x.RightId)));
                dataContext.T_R_BIND_USER_RIGHTs.InsertAllOnSubmit(rightIds
                    .Where(id => !binds.Any(x => x.RightId == id))
                    .Select(id => new T_R_BIND_USER_RIGHT() { UserId = UserId, RightId = id }));
                dataContext.SubmitChanges();
            }
        }
    }
}

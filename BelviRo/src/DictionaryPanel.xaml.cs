/*
 * Runs a dictionary navigation panel in which each hyperlink or radio button places a different
 * list control into the Border given by ContentParent. The host must set ContentParent before any
 * handler runs, because every handler writes ContentParent.Child. Hyperlink handlers build a new
 * control each time; the five court variants share Dictionary_Court_List and differ only in title
 * and CourtType. Three radio views are created lazily once and then reattached, so they keep their
 * state between switches, while the other two are rebuilt on every check. Visibility changes drive
 * the initial load and the clearing of the hosted view.
 */
using System.Windows;
using System.Windows.Controls;
using BelviRo.Dictionaries;

namespace BelviRo
{
    public partial class DictionaryPanel : UserControl
    {
        /// <summary>
        /// Lazily created views that are reused across radio switches. Each stays null until its
        /// radio button is first checked.
        /// </summary>
        EnumeratorTab m_EnumeratorTabDictionary = null;
        EnumeratorTab m_EnumeratorTabResult = null;
        PropertyListCtrl m_PropertyListCtrl = null;

        public DictionaryPanel()
        {
            InitializeComponent();
        }

        #region DependencyProperty ContentParentProperty
        /// <summary>
        /// Registered without metadata, so the value is null until the host sets it. A handler that
        /// runs before then fails on ContentParent.Child.
        /// </summary>
        public static readonly DependencyProperty ContentParentProperty =
            DependencyProperty.Register("ContentParent", typeof(Border), typeof(DictionaryPanel));
        public Border ContentParent
        {
            get { return (Border)GetValue(ContentParentProperty); }
            set { SetValue(ContentParentProperty, value); }
        }
        #endregion

        private void hlMinDep_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_MinDepartment_List mdList = new Dictionary_MinDepartment_List();
            ContentParent.Child = mdList;
        }

        private void hlActPers_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_ActPers_List mdList = new Dictionary_ActPers_List();
            ContentParent.Child = mdList;
        }

        private void hlCourt_Click(object sender, RoutedEventArgs e)
        {
            // No CourtType is set here, so the control keeps its own default, unlike the filtered
            // variants below that pass 1 to 5.
            Dictionary_Court_List mdList = new Dictionary_Court_List();
            mdList.Title = "Список всех судов";
            ContentParent.Child = mdList;
        }

        private void hlCourtFirst_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_Court_List mdList = new Dictionary_Court_List();
            mdList.Title = "Список судов первой инстанции";
            mdList.CourtType = 1;
            ContentParent.Child = mdList;
        }

        private void hlCourtApel_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_Court_List mdList = new Dictionary_Court_List();
            mdList.Title = "Список апелляционных судов";
            mdList.CourtType = 2;
            ContentParent.Child = mdList;
        }

        private void hlCourtCass_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_Court_List mdList = new Dictionary_Court_List();
            mdList.Title = "Список кассационных судов";
            mdList.CourtType = 3;
            ContentParent.Child = mdList;
        }

        private void hlCourtSub_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_Court_List mdList = new Dictionary_Court_List();
            mdList.Title = "Список судов надзора (Субъект)";
            mdList.CourtType = 4;
            ContentParent.Child = mdList;
        }

        private void hlCourtRF_Click(object sender, RoutedEventArgs e)
        {
            Dictionary_Court_List mdList = new Dictionary_Court_List();
            mdList.Title = "Список судов надзора (Верховный суд РФ)";
            mdList.CourtType = 5;
            ContentParent.Child = mdList;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Showing the panel checks the first radio button, which loads its list; hiding it
            // clears the hosted view. The button is reset first so that Checked fires even if it
            // was already checked.
            if ((bool)e.NewValue)
            {
                radioButtonFirst.IsChecked = false;
                radioButtonFirst.IsChecked = true;
            }
            else
                ContentParent.Child = null;
        }

        private void Result_Checked(object sender, RoutedEventArgs e)
        {
            // Created in Dictionary mode on the first check; later checks reattach the same
            // instance with whatever state it had.
            if (m_EnumeratorTabDictionary == null)
            {
                m_EnumeratorTabDictionary = new EnumeratorTab();
                m_EnumeratorTabDictionary.Mode = EnumeratorTab.ViewMode.Dictionary;
            }
            ContentParent.Child = m_EnumeratorTabDictionary;
        }

        private void radioCaseEventsTypes_Checked(object sender, RoutedEventArgs e)
        {
            if (m_EnumeratorTabResult == null)
            {
                m_EnumeratorTabResult = new EnumeratorTab();
                m_EnumeratorTabResult.Mode = EnumeratorTab.ViewMode.Results;
            }
            ContentParent.Child = m_EnumeratorTabResult;
        }

        private void radioProperty_Checked(object sender, RoutedEventArgs e)
        {
            if (m_PropertyListCtrl == null)
            {
                m_PropertyListCtrl = new PropertyListCtrl();
            }
            ContentParent.Child = m_PropertyListCtrl;
        }

        /// <summary>
        /// Unlike the cached views above, a new DictionaryResultList is built on every check, so
        /// nothing carries over from an earlier showing.
        /// </summary>
        private void radioSessionResults_Checked(object sender, RoutedEventArgs e)
        {
            ContentParent.Child = new DictionaryResultList();
        }

        private void radioCaseHistoryTypes_Checked(object sender, RoutedEventArgs e)
        {
            ContentParent.Child = new Dictionary_CaseEventType();
        }
    }
}

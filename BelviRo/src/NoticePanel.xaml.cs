/*
 * Switches a shared host Border between active and archived notice lists. It reuses one
 * ViewNoticeList, which each link click re-initializes for its mode.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для NoticePanel.xaml
    /// </summary>
    public partial class NoticePanel : UserControl
    {
        /// <summary>
        /// Set by the owner. While it is null, both link clicks do nothing.
        /// </summary>
        public Border m_Border = null;
        ViewNoticeList ctrl = null;
        public NoticePanel()
        {
            InitializeComponent();
            ctrl = new ViewNoticeList();
        }

        private void HyperlinkActive_Click(object sender, RoutedEventArgs e)
        {
            if (m_Border != null)
            {
                ctrl.Init(ViewNoticeType.ActiveNotice);
                m_Border.Child = ctrl;
            }
        }

        private void HyperlinkArhiv_Click(object sender, RoutedEventArgs e)
        {
            if (m_Border != null)
            {
                ctrl.Init(ViewNoticeType.ArhiveNotice);
                m_Border.Child = ctrl;
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
                return;
            // Clearing rbActive and then setting it again makes its checked state change each time
            // the panel becomes visible, even when it was already checked.
            rbActive.IsChecked = false;
            rbActive.IsChecked = true;
        }
    }
}

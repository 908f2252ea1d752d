namespace BelleLor
{
    /// <summary>
    /// Interaction logic for AppearanceCtrl.xaml
    /// </summary>
    public partial class AppearanceCtrl : System.Windows.Controls.UserControl
    {
        public AppearanceCtrl()
        {
            InitializeComponent();
            this.DataContext = Properties.Settings.Default;
            // Both controls are set before m_Created becomes true, so any change events these
            // assignments raise return early instead of saving the values they just loaded.
            checkUseSoftwareRendering.IsChecked = Properties.Settings.Default.UseSoftwareRendering;
            comboScale.Text = Properties.Settings.Default.UIScale.ToString();
            m_Created = true;
        }        

        private void checkUseSoftwareRendering_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!m_Created) return;
            // Saving right away persists the choice across runs, not just for this session.
            Properties.Settings.Default.UseSoftwareRendering = checkUseSoftwareRendering.IsChecked.Value;
            Properties.Settings.Default.Save();
            // ProcessRenderMode applies to the whole process, so SoftwareOnly turns off hardware
            // rendering for every window.
            System.Windows.Media.RenderOptions.ProcessRenderMode = Properties.Settings.Default.UseSoftwareRendering ? System.Windows.Interop.RenderMode.SoftwareOnly : System.Windows.Interop.RenderMode.Default;
        }

        /// <summary>
        /// Does the same save and render-mode switch as the checkbox handler for code outside the
        /// control, but leaves the checkbox unchanged.
        /// </summary>
        public static bool UseSoftwareRendering
        {
            get { return Properties.Settings.Default.UseSoftwareRendering; }
            set
            { 
                Properties.Settings.Default.UseSoftwareRendering = value;
                Properties.Settings.Default.Save();
                System.Windows.Media.RenderOptions.ProcessRenderMode = Properties.Settings.Default.UseSoftwareRendering ? System.Windows.Interop.RenderMode.SoftwareOnly : System.Windows.Interop.RenderMode.Default;
            }
        }

        private bool m_Created = false;
        private void comboScale_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!m_Created) return;
            // The scale is read from the selected item's text, so an item "1.5" gives 1.5, parsed
            // with the current culture.
            double scale = double.Parse((e.AddedItems[0] as System.Windows.Controls.ComboBoxItem).Content.ToString());

            // The value is only stored and saved here; this handler does not rescale anything
            // itself.
            Properties.Settings.Default.UIScale = scale;
            Properties.Settings.Default.Save();
        }
    }
}

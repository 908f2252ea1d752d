/*
 * Code-behind for the KAD import settings control; it only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace BelviRo.KadImportSettings.Views
{
    /// <summary>
    /// Логика взаимодействия для KadImportSettingsView.xaml
    /// </summary>
    public partial class KadImportSettingsView : UserControl
    {
        public KadImportSettingsView()
        {
            InitializeComponent();
        }
    }
}

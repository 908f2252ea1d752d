/*
 * WPF code-behind whose only work is building the control's XAML-declared content.
 */
using BelviRo.Criminal.ViewModels;
using BelleLor;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для HearingTabView.xaml
    /// </summary>
    public partial class HearingTabView : UserControl
    {
        public HearingTabView()
        {
            // Builds the element tree from the matching XAML before other code uses it.
            InitializeComponent();
        }
    }
}

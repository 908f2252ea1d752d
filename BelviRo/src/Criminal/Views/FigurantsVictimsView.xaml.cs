/*
 * WPF code-behind whose only work is building the control's XAML-declared content.
 */
using BelviRo.Criminal.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для FigurantsVictimsView.xaml
    /// </summary>
    public partial class FigurantsVictimsView : UserControl
    {
        public FigurantsVictimsView()
        {
            // Builds the element tree from the matching XAML before anything else touches it.
            InitializeComponent();
        }
    }
}

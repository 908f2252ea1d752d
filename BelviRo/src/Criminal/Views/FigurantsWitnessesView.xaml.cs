/*
 * WPF code-behind whose only work is building the control's XAML-declared content.
 */
using BelviRo.Criminal.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для FigurantsWitnessesView.xaml
    /// </summary>
    public partial class FigurantsWitnessesView : UserControl
    {
        public FigurantsWitnessesView()
        {
            // Builds the element tree from the matching XAML before anything else touches it.
            InitializeComponent();
        }
    }
}

/*
 * WPF code-behind whose only work is building the control's XAML-declared content.
 */
using BelviRo.Criminal.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// Логика взаимодействия для HistoryEditorView.xaml
    /// </summary>
    public partial class HistoryEditorView : UserControl
    {
        public HistoryEditorView()
        {
            // Builds the element tree from the matching XAML before other code uses it.
            InitializeComponent();
        }
    }
}

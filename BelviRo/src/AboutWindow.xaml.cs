/*
 * A window that, besides loading its XAML, closes itself on any mouse button press or any key
 * press inside it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            Close();
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using BelviRo.ViewModels;

namespace BelviRo.Views
{
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A password box has no bindable text, so the view model is handed the box.
        /// </summary>
        private void password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as LoginViewModel;
            if (viewModel != null)
                viewModel.PasswordChanged(password);
        }
    }
}

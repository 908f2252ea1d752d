/*
 * Code-behind for the payment editor view; it only loads the XAML layout.
 */
namespace BelviRo.Payments.Views
{
    using Caliburn.Micro;
    using System.Windows.Controls;

    public partial class PaymentEditorView : UserControl
    {
        public PaymentEditorView()
        {
            InitializeComponent();
        }
    }
}

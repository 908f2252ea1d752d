namespace BelviRo.Payments.Views
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using BelviRo.Payments.ViewModels;
    using WELVOLOR.Core;
    using BelleLor;

    /// <summary>
    /// Логика взаимодействия для PaymentsListView.xaml
    /// </summary>
    public partial class PaymentsListView : UserControl
    {
        public PaymentsListView()
        {
            InitializeComponent();

            // Columns are shown in the order listed here, each bound to a property of
            // PaymentListItemViewModel.
            this.listViewExt.SetSourceItemType(typeof(PaymentListItemViewModel), new System.Collections.Generic.List<BelleLor.WELVOLORColumn>
            {
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.PaymentDate, "Дата платежа", 100, new BelleLor.DateToLongDate(), false, false, null, null, null, null, true),
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.CaseNumber, "Номер дела", 100, null, false, false, null, null, null, null, true),
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.ClaimNumber, "Номер претензии", 100, null, false, false, null, null, null, null, true),
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.ActPersonName, "Контрагент", 100, null, false, false, null, null, null, null, true),
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.PaymentDirection, "Направление платежа", 100, null, false, false, null, null, null, null, true),
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.PaymentSum, "Сумма платежа", 100, null, false, false, null, null, null, null, true),
                                new BelleLor.WELVOLORColumn<PaymentListItemViewModel>(x => x.PaymentCategory, "Категория платежа", 100, null, false, false, null, null, null, null, true),
                            });
        }

        /// <summary>
        /// Double-clicking a row opens the current item for editing, but only when the edit panel
        /// allows it. This is an event handler, so exceptions are logged and shown in a message box
        /// instead of being rethrown.
        /// </summary>
        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            BelleLor.L.Debug("");
            BelleLor.L.Debug("Enter method:");
            try
            {
                // DataContext is expected to be the PaymentsListViewModel that owns EditPanel and
                // EditCurrentItem.
                var vm = this.DataContext as PaymentsListViewModel;
                if (vm == null)
                {
                    BelleLor.L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", this.GetType());
                }
                if (vm.EditPanel.CanEditCurrentItem)
                    vm.EditCurrentItem();
            }
            catch (System.Exception E)
            {
                BelleLor.L.Exception(E, "General exception");
                BelleLor.WELVOLORMessageBox.ShowException(E);
            }
            finally
            {
                BelleLor.L.Debug("Leave method");
                BelleLor.L.Debug("");
            }

        }
    }
}

/*
 * Code-behind of the payments list. It sets up seven columns over PaymentListItemViewModel and
 * binds the rows and the selection to the view model. A double click edits the selected payment
 * when the view model allows it. Errors in that handler are logged and shown to the user rather
 * than rethrown.
 */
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

            // Each column binds one item property with a caption and a width of 100; only the date
            // column gets a converter, DateToLongDate, for its display.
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

            // The rows are the view model's Items and the selected row its ActiveItem, which the
            // edit panel and the edit/remove commands act on.
            this.listViewExt.ListView.SetBinding(ItemsControl.ItemsSourceProperty, new System.Windows.Data.Binding("Items"));
            // The selection binding is two-way, so a click changes ActiveItem, and a change of
            // ActiveItem in code moves the highlight.
            this.listViewExt.ListView.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new System.Windows.Data.Binding("ActiveItem") { Mode = System.Windows.Data.BindingMode.TwoWay });
        }

        private void listViewExt_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            BelleLor.L.Debug("");
            BelleLor.L.Debug("Enter method:");
            try
            {
                // Any DataContext other than a PaymentsListViewModel, including null, is logged as
                // a warning and ignored.
                var vm = this.DataContext as PaymentsListViewModel;
                if (vm == null)
                {
                    BelleLor.L.Warn("vm == null in listViewExt_MouseDoubleClick, type={0}", this.GetType());
                    return;
                }
                // A double click edits only when CanEditCurrentItem is true; otherwise it does
                // nothing.
                if (vm.EditPanel.CanEditCurrentItem)
                    vm.EditCurrentItem();
            }
            catch (System.Exception E)
            {
                // As an event handler, it shows the exception in a message box and swallows it,
                // instead of rethrowing like the editor's methods.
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

/*
 * Backs the payment editor dialog: it holds one payment's date, direction, counterparty, sum,
 * category, case and claim, validates them, and hands itself to PaymentsRepository.CreateOrUpdate
 * when applied. Each Select method opens a picker dialog and writes its result into the matching
 * property. That property's setter raises change notification, so the bound view and the
 * validation rules refresh. The two direction flags start false and become mutually exclusive once
 * either is set. The interface members at the end supply the window size and the access rights
 * checked for the dialog.
 */
namespace BelviRo.Payments.ViewModels
{
    using BelleLor;
    using static BelviRo.AccessControl;
    using AccessControl = BelviRo.AccessControl;
    using Caliburn.Micro;
    using BelviRo.Payments.Services;
    using BelviRo.Validation;
    using BelviRo.ViewModels;
    using TelraDor;
    using WELVOLOR.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class PaymentEditorViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings, ISupportRights
    {
        private PaymentsRepository _PaymentsRepository;
        private DateTime? _PaymentDate;
        private string _PayerLabel;
        private bool _IsOutgoingPayment;
        private bool _IsIngoingPayment;
        private BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter.ObjectDefinition _Payer;
        private decimal _PaymentSum;
        private Dictionaries.EnumeratorElement _PaymentCategory;
        private ElementAct _Case;
        private ClaimElement _Claim;

        /// <summary>
        /// Stores the repository, sets the dialog title, fills in a default date and registers the
        /// four validation rules.
        /// </summary>
        public PaymentEditorViewModel(PaymentsRepository paymentsRepository)
        {
            _PaymentsRepository = paymentsRepository;
            DisplayName = "Платёж";
            // A data context is opened only to fetch the default date from GetSystemDate, and it
            // is disposed right after.
            using (var dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
            {
                PaymentDate = dc.GetSystemDate();
            }
            // The rule fails for any sum that is zero or negative, e.g. 0 or -100, so a fresh
            // editor, whose sum starts at 0, shows this error until a positive amount is entered.
            this.AddValidationRule(() => PaymentSum)
                .Condition(() => PaymentSum <= 0).Message("Введите сумму платежа");
            // The same condition is attached to both direction properties, so the error shows on
            // whichever control the view binds; since both flags start false, it holds until the
            // user picks a direction.
            this.AddValidationRule(() => IsOutgoingPayment)
                .Condition(() => !IsOutgoingPayment && !IsIngoingPayment)
                .Message("Необходимо указать направление платежа");
            this.AddValidationRule(() => IsIngoingPayment)
                .Condition(() => !IsOutgoingPayment && !IsIngoingPayment)
                .Message("Необходимо указать направление платежа");
            // Payer stays null until SelectPayer accepts a pick, so this rule fails on a new
            // editor.
            this.AddValidationRule(() => Payer)
                .Condition(() => Payer == null)
                .Message((IsOutgoingPayment ? "Необходимо указать получателя платежа" : "Необходимо указать плательщика"));
        }

        public long Id { get; set; }

        public DateTime? PaymentDate
        {
            get { return _PaymentDate; }
            set { _PaymentDate = value; NotifyOfPropertyChange(() => PaymentDate); }
        }

        public string PayerLabel
        {
            get
            {
                // Any state other than incoming, including the initial one where both flags are
                // false, gets the recipient caption.
                return IsIngoingPayment ? "Плательщик:" : "Получатель платежа:";
            }
        }

        public bool IsOutgoingPayment
        {
            get { return _IsOutgoingPayment; }
            // Setting either flag forces the other to its opposite, so after the first choice
            // exactly one is true; both flags and PayerLabel are notified because all three change
            // at once.
            set { _IsOutgoingPayment = value;
                _IsIngoingPayment = !value;
                NotifyOfPropertyChange(() => IsOutgoingPayment);
                NotifyOfPropertyChange(() => IsIngoingPayment);
                NotifyOfPropertyChange(() => PayerLabel);
            }
        }

        public bool IsIngoingPayment
        {
            get { return _IsIngoingPayment; }
            // Mirrors IsOutgoingPayment: the three notifications keep both bound controls and the
            // caption in step.
            set { _IsIngoingPayment = value;
                _IsOutgoingPayment = !value;
                NotifyOfPropertyChange(() => IsIngoingPayment);
                NotifyOfPropertyChange(() => IsOutgoingPayment);
                NotifyOfPropertyChange(() => PayerLabel);
            }
        }

        public BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter.ObjectDefinition Payer
        {
            get { return _Payer; }
            set { _Payer = value; NotifyOfPropertyChange(() => Payer); }
        }

        public void SelectPayer()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // -1 is passed to the picker when no payer is set yet; otherwise the current
                // payer's Id is passed.
                long payerId = -1;
                if (Payer != null)
                    payerId = Payer.Id;
                var result = ViewManager.Default.ShowOldDialog(typeof(Dictionary_ActPers_List), payerId);
                // Payer is replaced only when the picker returns a positive Id and at least one
                // selected name and one selected id; on cancel or an empty selection the old payer
                // is kept. The new payer takes the result's Id and its first display name.
                if (
                    result != null && result.Id > 0 &&
                    result.SelectedDisplayNames.Count > 0 && result.SelectedIds.Count > 0)
                {
                    Payer = new BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter.ObjectDefinition
                    {
                        Id = result.Id,
                        DisplayName = result.SelectedDisplayNames.FirstOrDefault()
                    };
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown so the caller still sees them; the finally block
                // logs the exit on every path, including normal return.
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public decimal PaymentSum
        {
            get { return _PaymentSum; }
            set { _PaymentSum = value; NotifyOfPropertyChange(() => PaymentSum); }
        }

        public Dictionaries.EnumeratorElement PaymentCategory
        {
            get { return _PaymentCategory; }
            set { _PaymentCategory = value; NotifyOfPropertyChange(() => PaymentCategory); }
        }

        public void SelectPaymentCategory()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The payment categories dictionary opens as a picker; 0 means it was cancelled,
                // and the current category is then kept.
                long categoryId = Dictionaries.EnumeratorListCtrl<T_PAYMENT_CATEGORY>.ShowDialog<T_PAYMENT_CATEGORY>("Категории платежей", PaymentCategory == null ? 0 : PaymentCategory.Id);
                if (categoryId <= 0)
                    return;

                using (var dc = new VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    // The chosen row is reloaded to build the element with its name and removed
                    // flag; if no row has that id, FirstOrDefault yields null and the category is
                    // cleared.
                    PaymentCategory = dc.T_PAYMENT_CATEGORies.Where(x => x.ID == categoryId)
                        .Select(x => new Dictionaries.EnumeratorElement { Id = x.ID, Name = x.NAME, IsRemoved = x.IsRemoved }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public ElementAct Case
        {
            get { return _Case; }
            set { _Case = value; NotifyOfPropertyChange(() => Case); }
        }

        public void SelectCase()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Unlike SelectPayer, whatever the dialog returns is assigned without any check.
                Case = CaseListEditor.ShowDialog();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public ClaimElement Claim
        {
            get { return _Claim; }
            set { _Claim = value; NotifyOfPropertyChange(() => Claim); }
        }

        public void SelectClaim()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Same as SelectCase: the dialog's return value replaces the current claim
                // directly.
                Claim = ClaimListEditor.ShowDialog();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public void OnApply()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // The view model itself is passed to the repository, which creates or updates the
                // payment from it.
                _PaymentsRepository.CreateOrUpdate(this);

            }
            catch (Exception ex)
            {

                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }


        public override void CanClose(Action<bool> callback)
        {
            base.CanClose(callback);
        }

        #region IHaveWindowSettings Members

        public WindowSettings WindowSettings
        {
            get
            {
                // A new settings object is built on every read, with a fixed width of 500 and the
                // height fitted to the content.
                return new WindowSettings()
                {
                    Width = 500,
                    MaxWidth = 500,
                    SizeToContent = System.Windows.SizeToContent.Height
                };
            }
        }
        #endregion

        #region ISupportRights Members

        public IEnumerable<AccessControl.Right> AddAnyRight
        {
            // The add, edit and remove lists are identical: the general payments right and the
            // own-payments right.
            get { return new List<AccessControl.Right>() { Right.AddRemoveEditPayments, Right.AddRemoveEditOwnPayments }; }
        }

        public IEnumerable<AccessControl.Right> EditAnyRight
        {
            get { return new List<AccessControl.Right>() { Right.AddRemoveEditPayments, Right.AddRemoveEditOwnPayments }; }
        }

        public IEnumerable<AccessControl.Right> RemoveAnyRight
        {
            get { return new List<AccessControl.Right>() { Right.AddRemoveEditPayments, Right.AddRemoveEditOwnPayments }; }
        }

        public IEnumerable<AccessControl.Right> ViewAnyRight
        {
            // Viewing also accepts the two view rights, on top of the two edit rights.
            get { return new List<AccessControl.Right>() { Right.AddRemoveEditPayments, Right.ViewPayments, Right.ViewOwnPayments, Right.AddRemoveEditOwnPayments }; }
        }

        #endregion
    }
}

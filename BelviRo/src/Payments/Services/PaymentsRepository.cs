/*
 * Reads and writes payment rows through a fresh data context per call, opened with the configured
 * connection string and disposed before the method returns. GetAll gives a flattened list filtered
 * by date range, case, claim and the current user's rights. Get loads the editor model by id, and
 * CreateOrUpdate saves it back, inserting when the id is not positive. Delete only flags a row as
 * removed, and both GetAll and the demo-mode count skip flagged rows.
 */
using BelviRo.Payments.ViewModels;
using WELVOLOR.Core;
using System;
using ClosedXML.Excel;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using BelviRo.Services;
using TelraDor;
using BelleLor;
using BelviRo.Dictionaries;
using static BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter;
using L = BelleLor.L;

namespace BelviRo.Payments.Services
{
    public class PaymentsRepository : IRepository
    {
        /// <summary>
        /// Date bounds are inclusive, and each filter is added only when its argument has a value,
        /// so passing only caseId returns every non-removed payment of that case.
        /// </summary>
        public IEnumerable<PaymentListItemViewModel> GetAll(DateTime? dateFrom, DateTime? dateTo, long? caseId = null, long? claimId = null)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    // IsRemoved is nullable, so != true keeps both false and null rows.
                    var payments = dc.T_PAYMENTs.Where(x => x.IsRemoved != true);

                    if (dateFrom.HasValue)
                        payments = payments.Where(x => x.PaymentDate >= dateFrom);

                    if (dateTo.HasValue)
                        payments = payments.Where(x => x.PaymentDate <= dateTo);

                    if (caseId.HasValue)
                        payments = payments.Where(x => x.CaseId == caseId);

                    if (claimId.HasValue)
                        payments = payments.Where(x => x.ClaimId == claimId);

                    // Without the ViewPayments right, a user sees only payments whose case names
                    // them as major employee.
                    if (!AccessControl.HasRight(AccessControl.Right.ViewPayments))
                        payments = payments.Where(x => x.T_ACT.MajorEmloee == LoginCtrl.m_LoggedInUser.EmploeeId);

                    // ToList runs the query while the context is still open; returning the
                    // deferred query would enumerate it after the context is disposed.
                    // PaymentDirection becomes the outgoing or incoming label according to
                    // IsOutgoing.
                    return payments.Select(x => new PaymentListItemViewModel
                    {
                        Id = x.Id,
                        PaymentDate = x.PaymentDate,
                        ShortName = x.T_ACT_PERSON.SHORT_NAME,
                        LongName = x.T_ACT_PERSON.LONG_NAME,
                        Name = x.T_ACT_PERSON.Name,
                        Patronymic = x.T_ACT_PERSON.Patronomyc,
                        Surname = x.T_ACT_PERSON.Surname,
                        IsLegal = x.T_ACT_PERSON.PERSON_TYPE,
                        CaseNumber = x.T_ACT.NUMBER,
                        ClaimNumber = x.T_CLAIM.ClaimNumber,
                        PaymentCategory = x.T_PAYMENT_CATEGORY.NAME,
                        PaymentDirection = x.IsOutgoing ? "Исходящий" : "Входящий",
                        PaymentSum = x.PaymentSum,
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                // The bare throw keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        /// <summary>
        /// After SubmitChanges, vm.Id receives p.Id, so after an insert the caller's model refers
        /// to the saved row.
        /// </summary>
        public void CreateOrUpdate(PaymentEditorViewModel vm)
        {
            L.Debug();
            L.Debug("Enter method: vm={0}", vm);
            try
            {
                if (vm == null)
                {
                    L.Error("vm is null");
                    throw new ArgumentNullException("vm");
                }

                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    T_PAYMENT p = null;
                    // An id of zero or below means a new payment.
                    if (vm.Id <= 0)
                    {
                        // In demo mode the count covers only non-removed rows, so with 10 of them
                        // the eleventh insert is refused; updates are not limited.
                        if (WELVOLORSettings.Default.DemoMode)
                            if (dc.T_PAYMENTs.Where(x => x.IsRemoved == null || x.IsRemoved == false).Count() >= 10)
                                throw new UserVisibleException(DemoMode.Message);

                        p = new T_PAYMENT();
                        dc.T_PAYMENTs.InsertOnSubmit(p);
                    }
                    else
                    {
                        // Unlike GetAll, this lookup does not exclude removed rows, so a removed
                        // payment can still be updated.
                        p = dc.T_PAYMENTs.Where(x => x.Id == vm.Id).FirstOrDefault();

                        if (p == null)
                            throw new UserErrorException("Запрошенный платёж в базе данных не найден");
                    }

                    p.PaymentDate = vm.PaymentDate;
                    p.IsOutgoing = vm.IsOutgoingPayment;
                    // Payer must be set, while case, claim and category may be absent and are then
                    // stored as null.
                    p.ActPersonId = vm.Payer.Id;
                    p.CaseId = vm.Case?.Id;
                    p.ClaimId = vm.Claim?.Id;
                    p.PaymentCategoryId = vm.PaymentCategory?.Id;
                    p.PaymentSum = vm.PaymentSum;

                    // The insert or update is written in this single SubmitChanges call.
                    dc.SubmitChanges();
                    vm.Id = p.Id;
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
                L.Debug();
            }
        }

        /// <summary>
        /// Soft delete: the row stays and only IsRemoved becomes true, which hides it from GetAll
        /// and the demo count. Deleting an already removed payment just sets the flag again.
        /// </summary>
        internal void Delete(PaymentListItemViewModel vm)
        {
            L.Debug();
            L.Debug("Enter method: vm={0}", vm);
            try
            {
                if (vm == null)
                {
                    L.Error("ActiveItem is null");
                    throw new ArgumentNullException("ActiveItem");
                }
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    var p = dc.T_PAYMENTs.Where(x => x.Id == vm.Id).FirstOrDefault();
                    if (p == null)
                        throw new UserVisibleException("Платёж не найден в базе данных");

                    p.IsRemoved = true;
                    dc.SubmitChanges();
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
                L.Debug();
            }
        }

        /// <summary>
        /// Loads one payment into the editor model, passing this repository to its constructor.
        /// Removed payments are not filtered out, and an unknown id ends in an exception rather
        /// than a null result.
        /// </summary>
        internal PaymentEditorViewModel Get(long id)
        {
            L.Debug();
            L.Debug("Enter method: id={0}", id);
            try
            {
                using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    var ret = dc.T_PAYMENTs.Where(x => x.Id == id).Select(x => new PaymentEditorViewModel(this)
                    {
                        Id = x.Id,
                        PaymentDate = x.PaymentDate,
                        Case = x.CaseId == null ? null : new ElementAct { Id = x.CaseId.Value, ActNumber = x.T_ACT.NUMBER },
                        Claim = x.ClaimId == null ? null : new ClaimElement(x.ClaimId.Value) { ClaimNumber = x.T_CLAIM.ClaimNumber },
                        IsOutgoingPayment = x.IsOutgoing,
                        Payer = new ObjectDefinition { Id = x.ActPersonId.Value, DisplayName = x.T_ACT_PERSON.SHORT_NAME },
                        PaymentCategory = x.PaymentCategoryId == null ? null : new EnumeratorElement { Id = x.PaymentCategoryId.Value, Name = x.T_PAYMENT_CATEGORY.NAME },
                        PaymentSum = x.PaymentSum,
                    }).FirstOrDefault();

                    if (ret == null)
                        throw new UserVisibleException("Платёж не найден в базе данных");

                    return ret;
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
                L.Debug();
            }
        }
    }
}

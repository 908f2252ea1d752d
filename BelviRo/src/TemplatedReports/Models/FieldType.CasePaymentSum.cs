/*
 * Narrows a query of case records (T_ACT) to those whose signed total of non-removed payments
 * compares to a decimal parameter in the way the chosen ReportFilterComparison asks. Apply casts
 * the incoming query and parameter, picks one branch per comparison, and returns the narrowed
 * query. Each branch builds the same correlated sum over dataContext.T_PAYMENTs, so a change to
 * the sum rule must be made in all six.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using TelraDor;
namespace BelviRo.TemplatedReports.Models
{
	public partial class FieldType
    {
        [Serializable]
        private sealed class PaymentSumFilter
        {
            internal IQueryable Apply(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> b = query as IQueryable<T_ACT>;
                // The parameter must be a boxed decimal; any other value leaves prm null.
                decimal? prm = filterParameter as decimal?;
                switch (comparison)
                {
                    case ReportFilterComparison.Equal:
                        // Outgoing payments count as negative, so an incoming 100 and an outgoing
                        // 30 give 70. The decimal? cast lets a case with no payments yield a null
                        // sum instead of failing.
                        b = b.Where(x => dataContext.T_PAYMENTs
                            .Where(c => c.CaseId == x.ID && c.IsRemoved != true)
                            .Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) == prm);
                        break;
                    case ReportFilterComparison.NotEqual:
                        b = b.Where(x => dataContext.T_PAYMENTs
                            .Where(c => c.CaseId == x.ID && c.IsRemoved != true)
                            .Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) != prm);
                        break;
                    case ReportFilterComparison.LessThan:
                        b = b.Where(x => dataContext.T_PAYMENTs
                            .Where(c => c.CaseId == x.ID && c.IsRemoved != true)
                            .Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) < prm);
                        break;
                    case ReportFilterComparison.GreaterThan:
                        b = b.Where(x => dataContext.T_PAYMENTs
                            .Where(c => c.CaseId == x.ID && c.IsRemoved != true)
                            .Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) > prm);
                        break;
                    case ReportFilterComparison.LessThanOrEqual:
                        b = b.Where(x => dataContext.T_PAYMENTs
                            .Where(c => c.CaseId == x.ID && c.IsRemoved != true)
                            .Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) <= prm);
                        break;
                    case ReportFilterComparison.GreaterThanOrEqual:
                        b = b.Where(x => dataContext.T_PAYMENTs
                            .Where(c => c.CaseId == x.ID && c.IsRemoved != true)
                            .Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) >= prm);
                        break;
                }
                // A comparison value not handled above returns the query unfiltered.
                return b;
            }
        }
    }
}

/*
 * Filters a claim query by each claim's net payment total. The total is built as a subquery over
 * the payments table of the given data context and compared to a decimal parameter with the chosen
 * operator. The delegate only composes the query, which runs when the caller enumerates the
 * result.
 */
using System;
using System.Linq;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType {
        private static Func<IQueryable, ReportFilterComparison, object, VeltatecDataContext, IQueryable> paymentsSumFilteringExpression =
            (query, comparison, filterParameter, dataContext) => {
                // The query must hold T_CLAIM rows, because the cast yields null for any other
                // element type.
                IQueryable<T_CLAIM> results = query as IQueryable<T_CLAIM>;
                // A filter parameter that is not a decimal becomes null here.
                decimal? prm = filterParameter as decimal?;
                switch (comparison) {
                    case ReportFilterComparison.Equal:
                        // Removed payments are skipped, and a null flag counts as not removed,
                        // while outgoing payments subtract: incoming 100, outgoing 30 and a
                        // removed 50 give 70. The nullable cast lets a claim with no counted
                        // payments sum to null.
                        results = results.Where(x => dataContext.T_PAYMENTs.Where(c => c.ClaimId == x.ID && c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) == prm);
                        break;
                    case ReportFilterComparison.NotEqual:
                        results = results.Where(x => dataContext.T_PAYMENTs.Where(c => c.ClaimId == x.ID && c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) != prm);
                        break;
                    case ReportFilterComparison.LessThan:
                        results = results.Where(x => dataContext.T_PAYMENTs.Where(c => c.ClaimId == x.ID && c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) < prm);
                        break;
                    case ReportFilterComparison.GreaterThan:
                        results = results.Where(x => dataContext.T_PAYMENTs.Where(c => c.ClaimId == x.ID && c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) > prm);
                        break;
                    case ReportFilterComparison.LessThanOrEqual:
                        results = results.Where(x => dataContext.T_PAYMENTs.Where(c => c.ClaimId == x.ID && c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) <= prm);
                        break;
                    case ReportFilterComparison.GreaterThanOrEqual:
                        results = results.Where(x => dataContext.T_PAYMENTs.Where(c => c.ClaimId == x.ID && c.IsRemoved != true).Sum(c => (decimal?)((c.IsOutgoing ? -1 : 1) * c.PaymentSum)) >= prm);
                        break;
                }

                // Comparisons not handled above fall through and return the query unfiltered.
                return results;
            };
    }
}

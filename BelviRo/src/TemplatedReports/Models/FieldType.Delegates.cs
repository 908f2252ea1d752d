/*
 * Declares two delegate shapes for FieldType: one narrows an untyped query by a comparison and
 * parameter, the other builds a selector expression from the data context.
 */
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using TelraDor;
using TelraDor.Models;
using JudUtils;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        public delegate IQueryable DelegateFilter(IQueryable query, ReportFilterComparison comparison,
            object filterParameter, TelraDor.VeltatecDataContext dataContext);

        internal delegate Expression DelegateGetSelectorExpression(TelraDor.VeltatecDataContext dataContext);
    }
}

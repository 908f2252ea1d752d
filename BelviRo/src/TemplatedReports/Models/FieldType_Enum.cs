/*
 * Each nested class of the partial FieldType class supplies one static filter that narrows a query
 * of T_ACT rows by a single column for a report. The caller passes an untyped query, a
 * ReportFilterComparison and a filter parameter. Each method casts the query to IQueryable<T_ACT>,
 * adds one Where clause and returns the narrowed query without running it. The first four classes
 * match a nullable id column against ids chosen in an ObjectSelectorFilterParameter; the last
 * three compare a nullable decimal column against one decimal value. The data context argument is
 * not read by any method.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {

        /// <summary>
        /// Filters acts by their MINISTRY_STATUS id, keeping or dropping rows whose status is among
        /// the selected object definitions.
        /// </summary>
        public class FieldStore_CIC_Type
        {
            /// <summary>
            /// Only Equal and NotEqual change the query here; any other comparison returns it
            /// untouched, so an ordering comparison acts as no filter.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter_T_ACT(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                // The incoming query must hold T_ACT elements, because the `as` cast gives null
                // for any other element type and the later Where call needs a real source.
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                ObjectSelectorFilterParameter parameter = filterParameter as ObjectSelectorFilterParameter;
                // The selected ids are copied into a list of longs so that the Contains call
                // inside the expression can be checked against them. With an empty selection,
                // Equal matches no row and NotEqual matches every row.
                List<long> ids = parameter.ObjectDefinitions.Select(x => x.Id).ToList();

                if (comparison == ReportFilterComparison.Equal)
                {
                    // The null test must come first because `.Value` is read only on rows that
                    // have a status. With ids {3, 7}, a row with status 7 passes and a row with no
                    // status does not.
                    typedQuery = typedQuery.Where(x => x.MINISTRY_STATUS != null && ids.Contains(x.MINISTRY_STATUS.Value));
                }
                else if (comparison == ReportFilterComparison.NotEqual)
                {
                    // NotEqual keeps rows with no status, so Equal and NotEqual together cover
                    // every row. With ids {3, 7}, rows with status 5 or null pass and a row with
                    // status 3 is dropped.
                    typedQuery = typedQuery.Where(x => x.MINISTRY_STATUS == null || !ids.Contains(x.MINISTRY_STATUS.Value));
                }

                return typedQuery;
            }
        }        
        #region facts

        /// <summary>
        /// Filters acts by their DISPUT id against the ids picked in the selector, with the same
        /// Equal and NotEqual rules as the status filter.
        /// </summary>
        public class FieldStore_CIC_LongestFactProcess
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                ObjectSelectorFilterParameter parameter = filterParameter as ObjectSelectorFilterParameter;
                // A filter parameter of another type becomes null here, and its ObjectDefinitions
                // are read at once, so callers must pass an ObjectSelectorFilterParameter.
                List<long> ids = parameter.ObjectDefinitions.Select(x => x.Id).ToList();


                if (comparison == ReportFilterComparison.Equal)
                {
                    // Equal keeps only rows whose DISPUT is set and is one of the selected ids.
                    typedQuery = typedQuery.Where(x => x.DISPUT != null && ids.Contains(x.DISPUT.Value));
                }
                else if (comparison == ReportFilterComparison.NotEqual)
                {                   
                    // NotEqual keeps rows with no DISPUT as well as rows whose DISPUT lies outside
                    // the selection.
                    typedQuery = typedQuery.Where(x => x.DISPUT == null || !ids.Contains(x.DISPUT.Value));
                }
                            
                // Comparisons other than Equal and NotEqual fall through and leave the query as it
                // came in.
                return typedQuery;
            }
        }        
        #endregion
        #region basis        

        /// <summary>
        /// Filters acts by their ACT_ISSUE id against the selected object definitions.
        /// </summary>
        public class FieldStore_ForMin_Issue
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter_T_ACT(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                ObjectSelectorFilterParameter parameter = filterParameter as ObjectSelectorFilterParameter;
                List<long> ids = parameter.ObjectDefinitions.Select(x => x.Id).ToList();

                if (comparison == ReportFilterComparison.Equal)
                {
                    // Rows with a null ACT_ISSUE never match Equal, whatever ids are selected.
                    typedQuery = typedQuery.Where(x => x.ACT_ISSUE != null && ids.Contains(x.ACT_ISSUE.Value));
                }
                else if (comparison == ReportFilterComparison.NotEqual)
                {
                    // Rows with a null ACT_ISSUE always match NotEqual, even when the selection is
                    // empty.
                    typedQuery = typedQuery.Where(x => x.ACT_ISSUE == null || !ids.Contains(x.ACT_ISSUE.Value));
                }

                return typedQuery;
            }
        }

        /// <summary>
        /// Filters acts by their ACT_STATUS id against the selected object definitions, following
        /// the same pattern as the issue filter.
        /// </summary>
        public class FieldStore_ForMin_Reason
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter_T_ACT(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                ObjectSelectorFilterParameter parameter = filterParameter as ObjectSelectorFilterParameter;
                List<long> ids = parameter.ObjectDefinitions.Select(x => x.Id).ToList();

                if (comparison == ReportFilterComparison.Equal)
                {
                    // Equal needs a non-null ACT_STATUS contained in the id list.
                    typedQuery = typedQuery.Where(x => x.ACT_STATUS != null && ids.Contains(x.ACT_STATUS.Value));
                }
                else if (comparison == ReportFilterComparison.NotEqual)
                {
                    // NotEqual treats a missing ACT_STATUS as different from every selected id.
                    typedQuery = typedQuery.Where(x => x.ACT_STATUS == null || !ids.Contains(x.ACT_STATUS.Value));
                }

                return typedQuery;
            }
        }
        #endregion
        #region damage


        /// <summary>
        /// Filters acts by their PRICE value using any of the six comparisons against one decimal
        /// taken from the filter parameter.
        /// </summary>
        public class FieldStore_DlrPrice
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter_T_ACT(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                // The `as` conversion succeeds only for a boxed decimal (or null). A boxed int or
                // double turns into a null filter value, not an error.
                decimal? filterParameterValue = filterParameter as Decimal?;

                switch (comparison)
                {
                    case ReportFilterComparison.Equal:
                        {
                            typedQuery = typedQuery.Where(x => x.PRICE == filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.NotEqual:
                        {
                            // The explicit null test keeps rows whose PRICE is null, since null
                            // differs from the filter value.
                            typedQuery = typedQuery.Where(x => x.PRICE != filterParameterValue || x.PRICE == null);
                            break;
                        }
                    case ReportFilterComparison.LessThan:
                        {
                            // Lifted comparisons are false when either side is null, so a row with
                            // no PRICE never passes the four ordering filters. With a filter of
                            // 100, a PRICE of 50 passes LessThan, while 100 and null do not.
                            typedQuery = typedQuery.Where(x => x.PRICE < filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.GreaterThan:
                        {
                            typedQuery = typedQuery.Where(x => x.PRICE > filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.LessThanOrEqual:
                        {
                            // Unlike LessThan, a PRICE exactly equal to the filter value passes
                            // here, so 100 is kept when the filter is 100.
                            typedQuery = typedQuery.Where(x => x.PRICE <= filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.GreaterThanOrEqual:
                        {
                            typedQuery = typedQuery.Where(x => x.PRICE >= filterParameterValue);
                            break;
                        }
                }
                // A comparison outside the six handled cases matches no switch case and returns
                // the query unchanged.
                return typedQuery;
            }
        }

        /// <summary>
        /// Filters acts by their ACTUAL_PRICE value, following the same six-way comparison rules as
        /// the PRICE filter.
        /// </summary>
        public class FieldStore_RequestedPrice
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter_T_ACT(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                decimal? filterParameterValue = filterParameter as Decimal?;

                switch (comparison)
                {
                    case ReportFilterComparison.Equal:
                        {
                            // Equal compares the nullable column with the nullable filter value
                            // directly, without a separate null test.
                            typedQuery = typedQuery.Where(x => x.ACTUAL_PRICE == filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.NotEqual:
                        {
                            // The explicit null test makes rows with no actual price count as "not
                            // equal", so they survive this filter, as with PRICE and DAMAGE
                            // NotEqual.
                            typedQuery = typedQuery.Where(x => x.ACTUAL_PRICE != filterParameterValue || x.ACTUAL_PRICE == null);                           
                            break;
                        }
                    case ReportFilterComparison.LessThan:
                        {
                            // As with PRICE, a row with no ACTUAL_PRICE fails every ordering
                            // comparison. With a filter of 20, an ACTUAL_PRICE of 15 passes
                            // LessThan and 25 passes GreaterThan.
                            typedQuery = typedQuery.Where(x => x.ACTUAL_PRICE < filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.GreaterThan:
                        {
                            typedQuery = typedQuery.Where(x => x.ACTUAL_PRICE > filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.LessThanOrEqual:
                        {
                            typedQuery = typedQuery.Where(x => x.ACTUAL_PRICE <= filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.GreaterThanOrEqual:
                        {
                            typedQuery = typedQuery.Where(x => x.ACTUAL_PRICE >= filterParameterValue);
                            break;
                        }
                }

                // The narrowed query is still deferred, so the database is hit only when the
                // caller enumerates it.
                return typedQuery;
            }
        }

        /// <summary>
        /// Filters acts by their DAMAGE amount, with the same six comparisons and null handling as
        /// the two price filters.
        /// </summary>
        public class FieldStore_Damage
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
            public static IQueryable DataStoreFilter_T_ACT(IQueryable query, ReportFilterComparison comparison, object filterParameter, TelraDor.VeltatecDataContext dataContext)
            {
                IQueryable<T_ACT> typedQuery = query as IQueryable<T_ACT>;
                decimal? filterParameterValue = filterParameter as Decimal?;

                switch (comparison)
                {
                    case ReportFilterComparison.Equal:
                        {
                            typedQuery = typedQuery.Where(x => x.DAMAGE == filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.NotEqual:
                        {
                            // The explicit null test keeps rows whose DAMAGE is null, whatever
                            // the provider's translation of the comparison.
                            typedQuery = typedQuery.Where(x => x.DAMAGE != filterParameterValue || x.DAMAGE == null);
                            break;
                        }
                    case ReportFilterComparison.LessThan:
                        {
                            // A row with a null DAMAGE is dropped by LessThan and by the other
                            // ordering comparisons, because each lifted comparison with null
                            // yields false.
                            typedQuery = typedQuery.Where(x => x.DAMAGE < filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.GreaterThan:
                        {
                            typedQuery = typedQuery.Where(x => x.DAMAGE > filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.LessThanOrEqual:
                        {
                            typedQuery = typedQuery.Where(x => x.DAMAGE <= filterParameterValue);
                            break;
                        }
                    case ReportFilterComparison.GreaterThanOrEqual:
                        {
                            // GreaterThanOrEqual keeps a DAMAGE equal to the filter value. With a
                            // filter of 0, every row with a recorded amount of zero or more
                            // passes.
                            typedQuery = typedQuery.Where(x => x.DAMAGE >= filterParameterValue);
                            break;
                        }
                }
                // Any comparison other than the six handled cases returns the query untouched.
                return typedQuery;
            }
        }        

        #endregion
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// Queries on the stored values of custom properties (T_PROPERTY_VALUE) that the
    /// custom-property fields of the report catalogue filter by.
    /// </summary>
    internal static class CustomPropertyQueries
    {
        internal class CustomPropertyObject
        {
            public long ObjectId { get; set; }
        }

        /// <summary>
        /// Objects of the given object type whose stored value of the property is one of the
        /// values. Values are compared as the stored text, whatever the property type.
        /// </summary>
        internal static IQueryable<CustomPropertyObject> SelectObjectByCustomProperty(this VeltatecDataContext dataContext,
            long propertyId, PropertyObjectType propertyObjectType, PropertyType propertyType, IEnumerable<string> values)
        {
            List<string> valueList = values.ToList();
            return dataContext.T_PROPERTY_VALUEs
                .Where(v => v.PropertyId == propertyId
                    && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int)propertyObjectType
                    && valueList.Contains(v.Value))
                .Select(v => new CustomPropertyObject { ObjectId = v.ObjectId });
        }

        /// <summary>
        /// Keeps the rows of a report query (T_ACT, T_CLAIM, T_CASE_INSPECTION or
        /// T_CASE_EXECUTORY, all keyed by ID) whose ID is, or with contained false is not, among
        /// the object ids.
        /// </summary>
        internal static IQueryable WhereObjectIdIn(this IQueryable query, IQueryable<long> objectIds, bool contained)
        {
            ParameterExpression x = Expression.Parameter(query.ElementType, "x");
            Expression body = Expression.Call(typeof(Queryable), "Contains", new[] { typeof(long) },
                objectIds.Expression, Expression.Property(x, "ID"));
            if (!contained)
                body = Expression.Not(body);
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType },
                query.Expression, Expression.Quote(Expression.Lambda(body, x))));
        }
    }
}

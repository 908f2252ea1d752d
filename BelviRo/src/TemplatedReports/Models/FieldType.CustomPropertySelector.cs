/*
 * Builds a LINQ expression that maps one owning record to a CustomPropertySelectorAdapter
 * describing a single custom property's value on that record. The record's row type is picked from
 * propertyObjectType, and each branch builds the same projection for a different entity type
 * through Caster.Expr. The projection looks up the property row by id and reads its stored values
 * that match the owning row's ID and the object type's enum number. It also returns the property's
 * default value and the supplied PropertyType. The data context is captured inside the expression
 * rather than queried here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using TelraDor;
using WELVOLOR;
using System.Windows;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        /// <summary>
        /// Returns the non-generic Expression because the lambda's parameter type changes with
        /// propertyObjectType. A caller must apply it to rows of the matching entity type, for
        /// example T_CLAIM rows when propertyObjectType is Claim.
        /// </summary>
        private static System.Linq.Expressions.Expression p_ActCustomPropertiesSelector(long propertyId, PropertyType propertyType, PropertyObjectType propertyObjectType, VeltatecDataContext dataContext)
        {
            // The branch tests are exclusive equality checks, so their order does not change the
            // result.
            if (propertyObjectType == PropertyObjectType.Case)
            {
                // PropertiesCount counts only the values stored for this object type. Value takes
                // the first value for this property, object type and object id. If there is no value row, the
                // translated SQL gives null rather than throwing.
                return
                    Caster.Expr<T_ACT, CustomPropertySelectorAdapter>(
                    x => dataContext.T_PROPERTies.Where(c => c.Id == propertyId)
                        .Select(
                            c =>
                                new CustomPropertySelectorAdapter
                                {
                                    PropertiesCount = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).Count(),
                                    Value = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).FirstOrDefault().Value,
                                    DefaultValue = c.DefaultValue,
                                    PropertyType = propertyType
                                }).FirstOrDefault());
            }
            else if (propertyObjectType == PropertyObjectType.Claim)
            {
                // ObjectId holds only a numeric ID. A claim and a case that both have ID 5 are
                // therefore told apart by the EnumNumber filter alone, and dropping that filter
                // would mix their values.
                return
                    Caster.Expr<T_CLAIM, CustomPropertySelectorAdapter>(
                    x => dataContext.T_PROPERTies.Where(c => c.Id == propertyId)
                        .Select(
                            c =>
                                new CustomPropertySelectorAdapter
                                {
                                    PropertiesCount = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).Count(),
                                    Value = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).FirstOrDefault().Value,
                                    DefaultValue = c.DefaultValue,
                                    PropertyType = propertyType
                                }).FirstOrDefault());
            }
            else if (propertyObjectType == PropertyObjectType.Executary)
            {
                // The enum member Executary maps to T_CASE_EXECUTORY rows. The stored object-type
                // row must carry the same number as (int)PropertyObjectType.Executary for any
                // value to match.
                return
                    Caster.Expr<T_CASE_EXECUTORY, CustomPropertySelectorAdapter>(
                    x => dataContext.T_PROPERTies.Where(c => c.Id == propertyId)
                        .Select(
                            c =>
                                new CustomPropertySelectorAdapter
                                {
                                    PropertiesCount = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).Count(),
                                    Value = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).FirstOrDefault().Value,
                                    DefaultValue = c.DefaultValue,
                                    PropertyType = propertyType
                                }).FirstOrDefault());
            }
            else if (propertyObjectType == PropertyObjectType.Inspection)
            {
                // The outer FirstOrDefault makes the whole adapter null when no property has this
                // id. This differs from a property with no stored value, which yields an adapter
                // with PropertiesCount 0 and a null Value.
                return
                    Caster.Expr<T_CASE_INSPECTION, CustomPropertySelectorAdapter>(
                    x => dataContext.T_PROPERTies.Where(c => c.Id == propertyId)
                        .Select(
                            c =>
                                new CustomPropertySelectorAdapter
                                {
                                    PropertiesCount = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).Count(),
                                    Value = c.T_PROPERTY_VALUEs.Where(v => v.T_PROPERTY.Id == propertyId && v.ObjectId == x.ID && v.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int) propertyObjectType).FirstOrDefault().Value,
                                    DefaultValue = c.DefaultValue,
                                    PropertyType = propertyType
                                }).FirstOrDefault());
            }
            else
            {
                // Any other enum member, or an undefined integer cast to the enum, ends here.
                // string.Format puts the member's name, or the bare number, into the message.
                throw new NotSupportedException(string.Format("p.PropertyObjectType == {0}", propertyObjectType));
            }
        }
    }
}

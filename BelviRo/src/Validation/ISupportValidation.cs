/*
 * Extends IDataErrorInfo with per-property rules, where the property is named by a lambda such as
 * () => Name, and a Validate call that returns a string.
 */
using System;
using System.Linq.Expressions;

namespace BelviRo.Validation
{
    public interface ISupportValidation : System.ComponentModel.IDataErrorInfo
    {
        ValidationRule AddValidationRule<PropertyT>(Expression<Func<PropertyT>> expression);
        void RemoveValidationRule<PropertyT>(Expression<Func<PropertyT>> expression);
        string Validate();
    }
}

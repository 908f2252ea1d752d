/*
 * Gives Caliburn.Micro screens and one-active collection conductors the same rule-based
 * validation, each keeping its own ValidationRules keyed by the property named in a lambda such as
 * () => Name. Rules are added and removed through those lambdas. The indexer reads one property's
 * errors and Error reads all of them, both by evaluating the rules on each read, so results follow
 * the current property values.
 */
using System;
using System.Linq.Expressions;
using Caliburn.Micro;

namespace BelviRo.Validation
{
    /// <summary>
    /// A screen whose properties carry validation rules: the view shows each property's errors
    /// through IDataErrorInfo, and Validate gives all of them (DialogWindowViewModel checks it
    /// before applying).
    /// </summary>
    public class ValidatingScreen : Screen, ISupportValidation
    {
        /// <summary>
        /// Owned by this screen alone; rules added for the same property are kept together and all
        /// evaluated for it.
        /// </summary>
        private readonly ValidationRules _ValidationRules = new ValidationRules();

        /// <summary>
        /// Returns the new rule so Condition and Message can be chained onto it; calling twice for
        /// one property adds a second rule rather than replacing the first.
        /// </summary>
        public ValidationRule AddValidationRule<PropertyT>(Expression<Func<PropertyT>> expression)
        {
            return _ValidationRules.Add(expression);
        }

        /// <summary>
        /// Drops every rule of that property at once, not a single rule.
        /// </summary>
        public void RemoveValidationRule<PropertyT>(Expression<Func<PropertyT>> expression)
        {
            _ValidationRules.Remove(expression);
        }

        public virtual string Validate()
        {
            return _ValidationRules.Validate();
        }

        public virtual string Error
        {
            get { return Validate(); }
        }

        /// <summary>
        /// A property with no rules, or a null name, gives an empty string, which means no error.
        /// </summary>
        public virtual string this[string columnName]
        {
            get { return _ValidationRules.Validate(columnName); }
        }
    }

    /// <summary>
    /// Conductors whose own properties carry validation rules, as ValidatingScreen.
    /// </summary>
    public static class ValidatingConductor<T> where T : class
    {
        public static class Collection
        {
            public class OneActive : Conductor<T>.Collection.OneActive, ISupportValidation
            {
                private readonly ValidationRules _ValidationRules = new ValidationRules();

                public ValidationRule AddValidationRule<PropertyT>(Expression<Func<PropertyT>> expression)
                {
                    return _ValidationRules.Add(expression);
                }

                public void RemoveValidationRule<PropertyT>(Expression<Func<PropertyT>> expression)
                {
                    _ValidationRules.Remove(expression);
                }

                public virtual string Validate()
                {
                    return _ValidationRules.Validate();
                }

                public virtual string Error
                {
                    get { return Validate(); }
                }

                public virtual string this[string columnName]
                {
                    get { return _ValidationRules.Validate(columnName); }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using WELVOLOR.Core;

namespace BelviRo.Validation
{
    /// <summary>
    /// A rule of one property: while Condition holds the property is in error, and Message is the
    /// error text. Both methods return the rule itself so calls can be chained.
    /// </summary>
    public class ValidationRule : IValidationRuleDispatcher
    {
        private Func<bool> _Condition;
        private string _Message;

        public ValidationRule Condition(Func<bool> condition)
        {
            _Condition = condition;
            return this;
        }

        public ValidationRule Message(string message)
        {
            _Message = message;
            return this;
        }

        string IValidationRuleDispatcher.Message
        {
            get { return _Message; }
        }

        /// <summary>
        /// The rule reads the view model through its condition, so obj is not used.
        /// </summary>
        string IValidationRuleDispatcher.Validate(object obj)
        {
            return _Condition != null && _Condition() ? _Message : string.Empty;
        }
    }

    /// <summary>
    /// The rules of a view model by property name, and the error texts built from them.
    /// </summary>
    internal class ValidationRules
    {
        private readonly Dictionary<string, List<IValidationRuleDispatcher>> _Rules = new Dictionary<string, List<IValidationRuleDispatcher>>();

        public ValidationRule Add(LambdaExpression property)
        {
            string key = property.GetPropertyFullName();
            if (!_Rules.ContainsKey(key))
                _Rules.Add(key, new List<IValidationRuleDispatcher>());

            var rule = new ValidationRule();
            _Rules[key].Add(rule);
            return rule;
        }

        public void Remove(LambdaExpression property)
        {
            _Rules.Remove(property.GetPropertyFullName());
        }

        /// <summary>
        /// Errors of one property, one per line; empty when it is valid.
        /// </summary>
        public string Validate(string propertyName)
        {
            List<IValidationRuleDispatcher> rules;
            if (propertyName == null || !_Rules.TryGetValue(propertyName, out rules))
                return string.Empty;
            return Join(rules);
        }

        /// <summary>
        /// Errors of every property, one per line; a text given by rules of several properties is
        /// listed once. Empty when all are valid.
        /// </summary>
        public string Validate()
        {
            return Join(_Rules.Values.SelectMany(x => x));
        }

        private static string Join(IEnumerable<IValidationRuleDispatcher> rules)
        {
            return string.Join(Environment.NewLine, rules.Select(x => x.Validate(null))
                .Where(x => !string.IsNullOrEmpty(x)).Distinct());
        }
    }
}

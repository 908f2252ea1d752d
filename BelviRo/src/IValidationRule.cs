/*
 * Fluent rule for T: Condition and Message each return IValidationRule<T>, so calls can chain.
 */
using System;
using System.Linq.Expressions;

namespace BelviRo
{
    public interface IValidationRule<T>
    {
        IValidationRule<T> Condition(Expression<Func<T, bool>> condition);

        IValidationRule<T> Message(String message);
    }
}

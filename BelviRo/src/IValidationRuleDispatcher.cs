/*
 * Validates any object and returns the result as a string; it also exposes a Message.
 */
using System;

namespace BelviRo
{
    public interface IValidationRuleDispatcher
    {
        String Validate(object obj);

        String Message { get; }
    }
}

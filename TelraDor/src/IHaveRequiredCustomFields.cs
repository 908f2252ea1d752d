/*
 * Exposes a read-only sequence of RequiredCustomField items from the implementer.
 */
using System.Collections.Generic;

namespace TelraDor
{
    public interface IHaveRequiredCustomFields
    {
        IEnumerable<RequiredCustomField> RequiredCustomFields { get; }
    }
}

/*
 * Holds an act person's id and person type, fixed at construction, plus a settable Name that
 * ToString returns, so it is null until Name is assigned.
 */
using BelviRo;

namespace TelraDor
{
    public class ActPersonElement
    {
        public ActPersonElement(long actPersonId, PersonType personType)
        {
            ActPersonId = actPersonId;
            PersonType = personType;
        }

        public long ActPersonId { get; private set; }

        public PersonType PersonType { get; private set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

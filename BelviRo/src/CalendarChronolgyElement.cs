/*
 * Pairs display text with a chronology ID; ToString returns the text, which may be null.
 */
using System.Diagnostics.CodeAnalysis;

namespace BelviRo
{
    public class CalendarChronolgyElement
    {
        public string Text { get; set; }
        public long ChronologyID { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

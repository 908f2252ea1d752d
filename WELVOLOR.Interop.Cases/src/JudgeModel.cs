/*
 * Holds a judge's id, name and court name, which only code in this assembly can set.
 */
using System;

namespace WELVOLOR.Interop.Cases
{
    public class JudgeModel
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public string CourtName { get; internal set; }

        public override string ToString()
        {
            // A null Name or CourtName prints as empty text.
            return String.Format("{0}, {1}", Name, CourtName);
        }
    }
}

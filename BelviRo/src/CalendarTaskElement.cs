/*
 * Bundles a task's text, tooltip, IDs and an ingoing or outgoing direction.
 */
using System.Diagnostics.CodeAnalysis;

namespace BelviRo
{
    public class CalendarTaskElement
    {
        public string Text { get; set; }
        public string ToolTip { get; set; }

        public long TaskId { get; set; }

        public TaskDirection Direction { get; set; }

        public long OutgoingTaskId { get; set; }

        public enum TaskDirection
        {
            Ingoing,
            Outgoing
        }

        /// <summary>
        /// String form is Text alone; tooltip, IDs and direction are left out.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}

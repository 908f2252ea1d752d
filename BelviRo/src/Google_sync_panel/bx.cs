/*
 * Holds fourteen values of any types, each passed to the constructor in a fixed position and
 * exposed through a property whose setter is private, so an instance does not change once it is
 * built.
 */
namespace BelviRo.Google_sync_panel
{
    /// <summary>
    /// One hearing as GoogleWrapper reads it for the calendar, in the order of the query's
    /// projection.
    /// </summary>
    public class bx<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>
    {
        /// <summary>
        /// Arguments are bound by position only: swapping two arguments of the same type puts them
        /// in the wrong properties without any compile error.
        /// </summary>
        public bx(T1 id, T2 googleCalendarEntryId, T3 sessionDateTime, T4 sessionState, T5 isRemoved, T6 courtName, T7 actNumber,
            T8 demand, T9 claimants, T10 defendants, T11 majorExecutor, T12 majorExecutorId, T13 previousMajorExecutorId, T14 comment)
        {
            ID = id;
            GoogleCalendarEntryId = googleCalendarEntryId;
            // The this qualifier is required here and on the next line because these two
            // properties share their parameters' names; without it the parameter would be assigned
            // to itself and the property left at its default.
            this.sessionDateTime = sessionDateTime;
            this.sessionState = sessionState;
            IsRemoved = isRemoved;
            CourtName = courtName;
            ActNumber = actNumber;
            Demand = demand;
            Claimants = claimants;
            Defendants = defendants;
            MajorExecutor = majorExecutor;
            MajorExecutorId = majorExecutorId;
            PreviousMajorExecutorId = previousMajorExecutorId;
            Comment = comment;
        }

        public T1 ID { get; private set; }
        public T2 GoogleCalendarEntryId { get; private set; }
        public T3 sessionDateTime { get; private set; }
        public T4 sessionState { get; private set; }
        public T5 IsRemoved { get; private set; }
        public T6 CourtName { get; private set; }
        public T7 ActNumber { get; private set; }
        public T8 Demand { get; private set; }
        public T9 Claimants { get; private set; }
        public T10 Defendants { get; private set; }
        public T11 MajorExecutor { get; private set; }
        public T12 MajorExecutorId { get; private set; }
        public T13 PreviousMajorExecutorId { get; private set; }
        public T14 Comment { get; private set; }
    }
}

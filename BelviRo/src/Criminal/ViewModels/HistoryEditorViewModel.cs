/*
 * Edits one history event: an id, a nullable date-time and a comment. Hour and Minute expose parts
 * of the same EventDate, so separate time fields can be bound next to a date field. Their setters
 * write through EventDate, which raises change notification, so the date and both time parts stay
 * in step. The constructor registers a validation rule on EventDate for a missing date.
 */
using BelviRo.Validation;
using BelviRo.ViewModels;
using System;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class HistoryEditorViewModel : ValidatingScreen, IDialogWindowContent
    {
        private long _Id;
        private DateTime? _EventDate;
        private string _Comment;

        public HistoryEditorViewModel() : base()
        {
            DisplayName = "Событие";
            // The rule's condition is a null EventDate, and its message asks for the event date.
            AddValidationRule(() => EventDate)
                .Condition(() => EventDate == default(DateTime?))
                .Message("Необходимо ввести дату события");
        }

        public long Id { get { return _Id; }
            set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }
        public DateTime? EventDate { get { return _EventDate; }
            set
            {
                _EventDate = value;
                NotifyOfPropertyChange(() => EventDate);
            }
        }
        public string Comment { get { return _Comment; }
            set
            {
                _Comment = value;
                NotifyOfPropertyChange(() => Comment);
            }
        }
        /// <summary>
        /// Reads 0 when no date is set, so a blank date shows as hour 0.
        /// </summary>
        public int Hour
        {
            get
            {
                if (_EventDate.HasValue)
                {
                    return _EventDate.Value.Hour;
                }
                else
                {
                    return default(int);
                }
            }
            // Rebuilds the DateTime from year, month, day, minute and second, with the new hour.
            // Milliseconds and Kind are not carried over. A value outside 0–23 makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            set
            {
                if (_EventDate.HasValue)
                {
                    EventDate = new DateTime(_EventDate.Value.Year, _EventDate.Value.Month, _EventDate.Value.Day, value, _EventDate.Value.Minute, _EventDate.Value.Second);
                }
                else
                {
                    // With no date yet, EventDate is first seeded with the current local time,
                    // then the hour is replaced. For example, at 14:25:10, setting Hour to 9 gives
                    // today at 09:25:10.
                    EventDate = DateTime.Now;
                    EventDate = new DateTime(_EventDate.Value.Year, _EventDate.Value.Month, _EventDate.Value.Day, value, _EventDate.Value.Minute, _EventDate.Value.Second);
                }
            }
        }
        /// <summary>
        /// Mirrors Hour for the minute part, and reads 0 when no date is set.
        /// </summary>
        public int Minute
        {
            get
            {
                if (_EventDate.HasValue)
                {
                    return _EventDate.Value.Minute;
                }
                else
                {
                    return default(int);
                }
            }
            set
            {
                if (_EventDate.HasValue)
                {
                    // A value outside 0–59 makes the DateTime constructor throw
                    // ArgumentOutOfRangeException.
                    EventDate = new DateTime(_EventDate.Value.Year, _EventDate.Value.Month, _EventDate.Value.Day, _EventDate.Value.Hour, value, _EventDate.Value.Second);
                }
                else
                {
                    // Seeds EventDate with the current local time before replacing the minute. For
                    // example, at 14:25:10, setting Minute to 5 gives today at 14:05:10.
                    EventDate = DateTime.Now;
                    EventDate = new DateTime(_EventDate.Value.Year, _EventDate.Value.Month, _EventDate.Value.Day, _EventDate.Value.Hour, value, _EventDate.Value.Second);
                }
            }
        }

        public void OnApply()
        {

        }
    }
}

/*
 * Row models for the task lists. A shared base holds creation date, priority, state text, case
 * number and title, and three subclasses add what outgoing, incoming and archive rows show.
 * Display values such as Font, TextBrush, Number, RecipientNames and DirectionName are computed
 * from plain flags and ids on each read. Only Title raises a change notice; the auto-properties do
 * not.
 */
namespace BelviRo.Tasks.ViewModels
{
    using System;
    using BelleLor;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using System.Windows;
    using BelviRo.Tasks.Services;

    public class TaskListElement : ViewModelBaseObject<TaskListElement>
    {
        /// <summary>
        /// Protected, so only the subclasses create rows.
        /// </summary>
        protected TaskListElement(long id) : base(id) { }

        public DateTime CreationDate { get; set; }

        public string Priority { get; set; }

        public string PriorityGroupName
        {
            // Returns a placeholder label when Priority is null, empty or whitespace, so rows
            // without a priority still get a group name.
            get { return !string.IsNullOrWhiteSpace(Priority) ? Priority : "[Приоритет не указан]"; }
        }

        public string State { get; set; }

        public string CaseNumber { get; set; }

        public override string Title
        {
            get
            {
                // A blank or whitespace title falls back to a generic word.
                return string.IsNullOrWhiteSpace(_Title) ? "Задача" : _Title;
            }
            set
            {
                _Title = value;
                OnPropertyChanged(x => x.Title);
            }
        }

        /// <summary>
        /// Formats an id as '#' followed by its digits, so 15 gives '#15'. Outgoing rows pass their
        /// own Id and incoming rows pass the outgoing task's id.
        /// </summary>
        internal static string GetNumberDisplayName(long id)
        {
            return string.Format("#{0}", id);
        }

        string _Title;
    }

    public class OutgoingTaskListElement : TaskListElement
    {
        public OutgoingTaskListElement(long id) : base(id) { }

        [Description("FontWeight")]
        public FontWeight Font
        {
            get
            {
                // Unviewed rows come back bold, viewed ones normal.
                return IsViewed ? FontWeights.Normal : FontWeights.Bold;
            }
        }

        public bool IsViewed { get; set; }

        public DateTime? DueDate { get; set; }

        public int RecipientCount { get; set; }

        public TaskOutgoingState StateId { get; set; }

        public string Number
        {
            get
            {
                return GetNumberDisplayName(Id);
            }
        }

        [Description("ForegroundBrush")]
        public Brush TextBrush
        {
            // Red when IsDelay is set, black otherwise.
            get { return IsDelay ? Brushes.Red : Brushes.Black; }
        }

        public bool IsDelay { get; set; }

        public List<string> Recipients { get; set; }

        public string RecipientNames
        {
            get
            {
                // Joins the names with "; ", for example ["A","B","C"] gives "A; B; C". An empty
                // list or a null Recipients gives an empty string.
                return Recipients == null || Recipients.Count == 0
                    ? string.Empty
                    : Recipients.Aggregate((i1, i2) => string.Format("{0}; {1}", i1, i2));
            }
        }
    }

    public class IngoingTaskListElement : TaskListElement
    {
        public IngoingTaskListElement(long id) : base(id) { }

        [Description("FontWeight")]
        public FontWeight Font
        {
            get
            {
                return IsViewed ? FontWeights.Normal : FontWeights.Bold;
            }
        }

        public bool IsViewed { get; set; }

        public string Sender { get; set; }

        public DateTime? DueDate { get; set; }

        public TaskIngoingState StateId { get; set; }

        public long OutGoingTaskId { get; set; }

        public string Number
        {
            get
            {
                // Uses the outgoing task's id, not this row's own Id, so incoming rows with the
                // same OutGoingTaskId show the same number.
                return TaskListElement.GetNumberDisplayName(OutGoingTaskId);
            }
        }

        public bool IsDelay { get; set; }

        [Description("ForegroundBrush")]
        public Brush TextBrush
        {
            get { return IsDelay ? Brushes.Red : Brushes.Black; }
        }
    }

    public class ArchiveTaskListElement : TaskListElement
    {
        public ArchiveTaskListElement(long id) : base(id) { }

        public string Sender { get; set; }

        public enum TaskDirection
        {
            Ingoing,
            Outgoing
        }

        public TaskDirection Direction { get; set; }

        public string DirectionName
        {
            get
            {
                // Any value outside the two named members, such as an integer 2 cast to
                // TaskDirection, throws ArgumentException instead of returning text.
                switch(Direction)
                {
                    case TaskDirection.Ingoing:
                        return "Входящие";
                    case TaskDirection.Outgoing:
                        return "Исходящие";
                    default:
                        throw new ArgumentException("Direction");
                }
            }
        }

        /// <summary>
        /// Unlike the other row types, the number here is stored text rather than derived from an
        /// id.
        /// </summary>
        public string Number { get; set; }

        public DateTime? ArchiveDateTime { get; set; }
    }
}

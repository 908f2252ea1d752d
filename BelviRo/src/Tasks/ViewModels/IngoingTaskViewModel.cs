/*
 * Represents one incoming task that belongs to an outgoing task, together with its own chat, file
 * list and links to a case, a court instance and a chronology entry. Each link has a command that
 * opens the matching editor dialog, and the link setters refresh that command. The command is
 * enabled only while its link is set. DoneCommand asks for confirmation, marks the task done
 * through the service, saves it and closes the view. A task in state Solved or Canceled counts as
 * read-only, and since this object is the chat's parent, that also disables adding chat messages.
 */
using BelviRo.Tasks.Services;
using BelleLor;
using System;

namespace BelviRo.Tasks.ViewModels
{
    public class IngoingTaskViewModel
        : ViewModelBaseObject<IngoingTaskViewModel>
    {
        IViewManager _viewManager;
        IngoingTaskService _service;

        public IngoingTaskViewModel(long id, long outgoingTaskId, IViewManager viewManager, IngoingTaskService service)
            : base(id)
        {
            _viewManager = viewManager;
            this._service = service;
            this._OutgoingTaskId = outgoingTaskId;
            // Passing this as the parent makes the chat's add command depend on this task's
            // IsReadOnly.
            this._Chat = new ChatViewModel(_viewManager, this);
            // Each task gets its own file list backed by a new FileService.
            this._FileList = new FileListViewModel(_viewManager, new FileService());
            this.SelectCaseCommand = new CommandHandler(
                () => CaseEditor.ShowDialog(this.Case.Id), () => this.Case != null);
            this.SelectInstanceCommand = new CommandHandler(
                () => ShowInstance(), () => this.Instance != null);
            this.SelectChronologyCommand = new CommandHandler(
                () => SessionChronologyAddDel.ShowDialog(this.Chronology.Id, this.Instance.Type, this.Instance.Id), () => this.Chronology != null && this.Instance != null);
            this.DoneCommand = new CommandHandler(
                () =>
                {
                    if (!_viewManager.ShowQuestion(this, "Пометить задачу как решенная?", false).Value) return;
                    // DoneTask runs before Save, so whatever it changes on this object is included
                    // in the save; the view is closed only after both calls return.
                    _service.DoneTask(this);
                    _service.Save(this);
                    _viewManager.CloseView(false);
                },
                () => this.StateId != TaskIngoingState.Solved && this.StateId != TaskIngoingState.Canceled && !IsReadOnly);
        }

        private void ShowInstance()
        {
            // Each instance type opens its own editor with the instance and case ids; any other
            // type does nothing.
            switch (this.Instance.Type)
            {
                case InstanceType.FirstInstance: FirstInstanceEditor.ShowDialog(this.Instance.Id, this.Case.Id); break;
                case InstanceType.Appeal: AppealEditor.ShowDialog(this.Instance.Id, this.Case.Id); break;
                case InstanceType.Cassation: CassationEditor.ShowDialog(this.Instance.Id, this.Case.Id); break;
                case InstanceType.WatchSubject: WatchSubjectEditor.ShowDialog(this.Instance.Id, this.Case.Id); break;
                case InstanceType.WatchSupCourt: WatchSupCourtEditor.ShowDialog(this.Instance.Id, this.Case.Id); break;
                case InstanceType.Execution: ExecutionEditor.ShowDialog(this.Instance.Id, this.Case.Id); break;
                default: break;
            }
        }

        public CommandHandler SelectCaseCommand { get; private set; }
        public CommandHandler SelectInstanceCommand { get; private set; }
        public CommandHandler SelectChronologyCommand { get; private set; }
        public CommandHandler DoneCommand { get; private set; }

        ChatViewModel _Chat;
        public ChatViewModel Chat { get { return _Chat; } }
        FileListViewModel _FileList;
        public FileListViewModel FileList { get { return _FileList; } }

        public string FileHeader { get { return string.Format("Файлы"); } }

        long _OutgoingTaskId;
        public long OutgoingTaskId { get { return _OutgoingTaskId; } }
        DateTime _CreationDateTime;
        public DateTime CreationDateTime { get { return _CreationDateTime; } set { _CreationDateTime = value; OnPropertyChanged(x => x.CreationDateTime); } }
        DateTime? _DueDate;
        public DateTime? DueDate { get { return _DueDate; } set { _DueDate = value; } }
        string _Description;
        public string Description { get { return _Description; } set { _Description = value; OnPropertyChanged(x => x.Description); } }
        string _SenderName;
        public string SenderName { get { return _SenderName; } set { _SenderName = value; OnPropertyChanged(x => x.SenderName); } }
        CaseElement _Case;
        /// <summary>
        /// Setting the link re-evaluates the command that uses it; no property-change notification
        /// is raised for the link itself.
        /// </summary>
        public CaseElement Case { get { return _Case; } set { _Case = value; SelectCaseCommand.OnCanExecuteChanged(this); } }
        InstanceElement _Instance;
        public InstanceElement Instance { get { return _Instance; } set { _Instance = value; SelectInstanceCommand.OnCanExecuteChanged(this); } }
        CaseElement _Chronology;
        public CaseElement Chronology { get { return _Chronology; } set { _Chronology = value; SelectChronologyCommand.OnCanExecuteChanged(this); } }

        string _StateName;
        public string StateName { get { return _StateName; } set { _StateName = value; } }
        TaskIngoingState _StateId;
        /// <summary>
        /// StateName is notified along with StateId so that views bound to the state text refresh
        /// together with the state.
        /// </summary>
        public TaskIngoingState StateId { get { return _StateId; } set { _StateId = value; OnPropertyChanged(x => x.StateId); OnPropertyChanged(x => x.StateName); } }
        string _Title = "";
        public override string Title
        {
            get
            {
                // An explicitly set non-blank title wins; otherwise a new task shows an empty
                // title and a stored one shows "Задача " followed by the display number built from
                // OutgoingTaskId.
                if(!String.IsNullOrWhiteSpace(_Title)) return _Title;
                else
                    return IsNew
                ? String.Empty
                : "Задача " + TaskListElement.GetNumberDisplayName(OutgoingTaskId);
            }
            set
            {
                _Title = value;
                OnPropertyChanged(x => x.Title);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return StateId == TaskIngoingState.Canceled || StateId == TaskIngoingState.Solved;
            }
        }

        DateTime? _ViewDate;
        public DateTime? ViewDate { get { return _ViewDate; } set { _ViewDate = value; OnPropertyChanged(x => x.ViewDate); } }
        /// <summary>
        /// A task counts as viewed as soon as ViewDate has a value.
        /// </summary>
        public bool IsViewed { get { return ViewDate.HasValue; } }

        public class CaseElement : ViewModelBaseObject<CaseElement>
        {
            public CaseElement(long id) : base(id)
            {
            }

            string _Name;
            public string Name { get { return _Name; } set { _Name = value; } }

            public override string Title
            {
                get { return Name; }
                set { }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }
        }
        /// <summary>
        /// Reuses CaseElement for the id, name and title and only adds the instance type that
        /// ShowInstance switches on.
        /// </summary>
        public class InstanceElement : CaseElement
        {
            public InstanceElement(long id, InstanceType type) : base(id)
            {
                _type = type;
            }

            InstanceType _type;
            public InstanceType Type { get { return _type; } set { _type = value; } }
        }
    }
}

/*
 * Backs the form for a task its author sends to recipients. The form holds a title, description,
 * priority and due date, an optional case with an instance and a chronology entry below it, and a
 * list of recipients. The constructor builds every command as a pair of action and enable test,
 * and most of these tests also require IsReadOnly to be false. Setters and the recipient
 * collection raise CanExecuteChanged on the commands whose tests read them, so buttons follow the
 * current state. Loading, saving, sending and state changes go to OutgoingTaskService, while
 * dialogs, questions, errors and closing the form go through IViewManager.
 */
namespace BelviRo.Tasks.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using BelleLor;
    using TelraDor;
    using BelviRo.Tasks.Services;

    public class OutgoingTaskViewModel : ViewModelBaseObject<OutgoingTaskViewModel>
    {
        IViewManager _viewManager;
        OutgoingTaskService _service;

        /// <summary>
        /// Both dependencies are required: a null for either throws ArgumentNullException before
        /// any field is assigned. The id is handed to the base class.
        /// </summary>
        internal OutgoingTaskViewModel(long id, IViewManager viewManager, OutgoingTaskService service)
            : base(id)
        {
            if (viewManager == null)
                throw new ArgumentNullException("viewManager");
            if (service == null)
                throw new ArgumentNullException("service");

            _viewManager = viewManager;
            _service = service;

            Receivers = new ObservableCollection<ReceiverElement>();
            // The collection reference never changes, so this handler is what tells listeners,
            // including the validation rule on Receivers, that the count moved. Every add, remove
            // or insert also re-checks the send button.
            Receivers.CollectionChanged += (s, e) =>
            {
                OnPropertyChanged(x => x.Receivers);
                SendTaskCommand.OnCanExecuteChanged(this);
            };

            // The chat gets this view model as its owner. The file list gets its own new
            // FileService rather than the task service.
            _Chat = new ChatViewModel(_viewManager, this);
            _FileList = new FileListViewModel(_viewManager, new FileService());

            SelectCaseCommand = new CommandHandler(
                () =>
                {
                    // ShowDialog gives the picked case id, or null when nothing was chosen, and
                    // only a picked id loads a case. The Case setter then drops the instance and
                    // chronology if the new case differs from the current one.
                    long? selectedItemId = _viewManager.ShowDialog(new CaseListViewModel(_viewManager));
                    if (selectedItemId.HasValue)
                        Case = _service.GetCase(selectedItemId.Value);
                },
                () => !IsReadOnly);

            ClearCaseCommand = new CommandHandler(
                () =>
                {
                    // Goes through the Case setter, which also clears Instance and, through it,
                    // Chronology.
                    Case = null;
                },
                () => Case != null && !IsReadOnly);

            SelectInstanceCommand = new CommandHandler(
                () =>
                {
                    // The command is enabled only while Case is set, so Case.Id and Case.Name can
                    // be read here. A lifted comparison with null is false, so 'selectedItemId >
                    // 0' rejects null as well as zero or negative ids and leaves Instance
                    // unchanged.
                    long? selectedItemId = _viewManager.ShowDialog(new InstanceListViewModel(_viewManager, Case.Id, Case.Name));
                    if (selectedItemId > 0)
                    {
                        Instance = _service.GetInstance(selectedItemId.Value);
                    }
                },
                () => Case != null && !IsReadOnly);

            ClearInstanceCommand = new CommandHandler(
                () =>
                {
                    Instance = null;
                },
                () => Instance != null && !IsReadOnly);

            SelectChronologyCommand = new CommandHandler(
                () =>
                {
                    // The chronology list is narrowed to the current case and, when one is set, to
                    // the current instance; with no instance, null is passed instead.
                    long? selectedItemId = _viewManager.ShowDialog(new ChronologyListViewModel(_viewManager, Case.Id, Case.Name, Instance != null ? Instance.Id : (long?)null));
                    if (selectedItemId > 0)
                    {
                        long? instanceId = null;
                        // GetChronology fills instanceId through ref with the instance that the
                        // entry belongs to, if there is one, and that instance then replaces the
                        // current one. Setting Chronology before Instance still works because the
                        // Instance setter clears Chronology only when given null.
                        Chronology = _service.GetChronology(selectedItemId.Value, ref instanceId);
                        if (instanceId.HasValue)
                            Instance = _service.GetInstance(instanceId.Value);
                    }
                },
                () => Case != null && !IsReadOnly);

            ClearChronologyCommand = new CommandHandler(
                () =>
                {
                    Chronology = null;
                },
                () => Chronology != null && !IsReadOnly);

            AddReceiverCommand = new CommandHandler(
                AddReceiver_Execute,
                () => !IsReadOnly);

            ChangeReceiverCommand = new CommandHandler(
                 ChangeReceiver_Execute,
                 () => SelectedReceiver != null && !IsReadOnly);

            RemoveReceiverCommand = new CommandHandler(
                RemoveReceiver_Execute,
                () => SelectedReceiver != null && !IsReadOnly);

            // _errors is a base-class member, and the send button stays disabled while it holds
            // any entry. It also needs a task that was never sent and is not read-only. The Error
            // and indexer overrides below re-check this test whenever validation text is read.
            SendTaskCommand = new CommandHandler(
                SendTask_Execute,
                () => _errors.Count == 0 && StateId == TaskOutgoingState.NotSend && !IsReadOnly);

            NotSolvedCommand = new CommandHandler(
                () =>
                {
                    // Declining leaves the task untouched. Otherwise the whole task is marked not
                    // solved for every recipient, saved, and the form closes. The command is
                    // offered only when the task is Solved or SolvedPartially.
                    if (!_viewManager.ShowQuestion(this, "Отметить задачу как нерешенную для всех получателей?").Value)
                        return;
                    _service.NotSolvedTask(this);
                    _service.Save(this);
                    NotSolvedReceiverCommand.OnCanExecuteChanged(this);
                    _viewManager.CloseView();
                },
                () => (StateId == TaskOutgoingState.Solved
                    || StateId == TaskOutgoingState.SolvedPartially) && !IsReadOnly);

            NotSolvedReceiverCommand = new CommandHandler(
                () =>
                {
                    // Acts on the selected recipient only and does not call Save itself.
                    _service.NotSolvedTask(SelectedReceiver);
                    // Re-checks this command's own test, which reads the recipient's StateId that
                    // the service call may have changed.
                    NotSolvedReceiverCommand.OnCanExecuteChanged(this);
                },
                () => SelectedReceiver != null
                    && SelectedReceiver.StateId == TaskIngoingState.Solved
                    && !IsReadOnly);

            CancelTaskCommand = new CommandHandler(
                () =>
                {
                    // The command is allowed once the task has been sent and while it is not yet
                    // canceled. After it is canceled and saved, a second question offers
                    // archiving, and the form closes whichever way that answer goes.
                    if (_viewManager.ShowQuestion(this, "Задача будет отменена для всех получателей. Продолжить?").Value)
                    {
                        _service.Cancel(this);
                        _service.Save(this);
                        if (_viewManager.ShowQuestion(this, "Задача отменена. Вы хотите переместить задачу в архив?").Value)
                        {
                            _service.ToArchive(Id);
                        }
                        _viewManager.CloseView();
                    }
                },
                () => StateId != TaskOutgoingState.NotSend
                    && StateId != TaskOutgoingState.Canceled
                    && !IsReadOnly);

            ArchiveTaskCommand = new CommandHandler(
                () =>
                {
                    // Unlike the other commands, this test does not include IsReadOnly, which is
                    // true for every canceled task, so archiving stays available for canceled
                    // tasks. The form closes even when archiving is declined.
                    if (_viewManager.ShowQuestion(this, "Вы хотите переместить задачу в архив?").Value)
                    {
                        _service.ToArchive(Id);
                    }
                    _viewManager.CloseView();
                },
                () => (StateId == TaskOutgoingState.Canceled
                    || StateId == TaskOutgoingState.Solved)
                    && ArchiveDateTime == null);

            // Each rule pairs a property with the condition that makes it fail and the message
            // shown for that failure.
            AddValidationRule(x => x.Title)
                .Condition(x => string.IsNullOrWhiteSpace(x.Title))
                .Message("Необходимо заполнить поле 'Заголовок'");

            // Tied to the Receivers property, which the collection handler re-announces on every
            // change.
            AddValidationRule(x => x.Receivers)
                .Condition(x => x.Receivers.Count == 0)
                .Message("Необходимо выбрать получателя");

            AddValidationRule(x => x.PriorityId)
                .Condition(x => x.PriorityId == null)
                .Message("Необходимо указать приоритет задачи");
        }

        public override bool IsReadOnly
        {
            get
            {
                // A canceled or archived task is frozen: nearly every command test includes
                // !IsReadOnly. The property has no setter, so its value follows only StateId and
                // ArchiveDateTime.
                return StateId == TaskOutgoingState.Canceled || ArchiveDateTime != null;
            }
        }

        public CommandHandler NotSolvedReceiverCommand { get; private set; }
        public CommandHandler NotSolvedCommand { get; private set; }
        public CommandHandler SendTaskCommand { get; private set; }
        public CommandHandler AddReceiverCommand { get; private set; }
        public CommandHandler ChangeReceiverCommand { get; private set; }
        public CommandHandler RemoveReceiverCommand { get; private set; }
        public CommandHandler ArchiveTaskCommand { get; private set; }
        public CommandHandler CancelTaskCommand { get; private set; }
        public CommandHandler SelectCaseCommand { get; private set; }
        public CommandHandler ClearCaseCommand { get; private set; }
        public CommandHandler SelectInstanceCommand { get; private set; }
        public CommandHandler ClearInstanceCommand { get; private set; }
        public CommandHandler SelectChronologyCommand { get; private set; }
        public CommandHandler ClearChronologyCommand { get; private set; }

        public ReceiverElement SelectedReceiver
        {
            get { return _SelectedReceiver; }
            set
            {
                // Change, remove and not-solved commands all test SelectedReceiver, so each is
                // told to re-check after it changes.
                _SelectedReceiver = value;
                this.OnPropertyChanged(x => x.SelectedReceiver);
                this.ChangeReceiverCommand.OnCanExecuteChanged(this);
                this.RemoveReceiverCommand.OnCanExecuteChanged(this);
                this.NotSolvedReceiverCommand.OnCanExecuteChanged(this);
            }
        }

        public ChatViewModel Chat
        {
            get { return _Chat; }
        }

        public FileListViewModel FileList
        {
            get
            {
                return _FileList;
            }
        }

        public string FileHeader
        {
            get
            {
                // string.Format with no arguments returns its text unchanged.
                return string.Format("Файлы");
            }
        }

        public ObservableCollection<ReceiverElement> Receivers { get; private set; }

        public DateTime? CreationDateTime
        {
            // For an unsaved task (IsNew), the getter hides any stored value and returns null.
            get { return !IsNew ? _CreationDateTime : null; }
            set
            {
                _CreationDateTime = value;
                OnPropertyChanged(x => x.CreationDateTime);
            }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged(x => x.Description);
            }
        }

        public long? PriorityId
        {
            get { return _PriorityId; }
            set
            {
                _PriorityId = value;
                OnPropertyChanged(x => x.PriorityId);
            }
        }

        public DateTime? DueDate
        {
            get { return _DueDate; }
            set
            {
                _DueDate = value;
                OnPropertyChanged(x => x.DueDate);
            }
        }
        
        public string StateName
        {
            get { return _StateName; }
            set
            {
                _StateName = value;
                OnPropertyChanged(x => x.StateName);
            }
        }

        public TaskOutgoingState StateId
        {
            get { return _StateId; }
            set
            {
                _StateId = value;
                OnPropertyChanged(x => x.StateId);
                // StateName is announced as well, so anything bound to it re-reads after a state
                // change; _StateName itself changes only through its own setter.
                OnPropertyChanged(x => x.StateName);
            }
        }
        
        public DateTime? ViewDate
        {
            get { return _ViewDate; }
            set
            {
                _ViewDate = value;
                OnPropertyChanged(x => x.ViewDate);
            }
        }

        public bool IsViewed
        {
            // Any ViewDate means viewed. No change notice is raised for this property.
            get { return ViewDate != null; }
        }

        public CaseElement Case
        {
            get { return _Case; }
            set
            {
                // Clearing the case also clears the instance, and through the Instance setter the
                // chronology entry. This keeps an instance from outliving its case.
                // Choosing another case does the same.
                if (value == null || (_Case != null && _Case.Id != value.Id))
                {
                    Instance = null;
                }
                _Case = value;
                this.OnPropertyChanged(x => x.Case);
                this.ClearCaseCommand.OnCanExecuteChanged(this);
                this.SelectInstanceCommand.OnCanExecuteChanged(this);
                this.SelectChronologyCommand.OnCanExecuteChanged(this);
            }
        }

        public CaseElement Instance
        {
            get { return _Instance; }
            set
            {
                _Instance = value;
                // Clearing the instance also clears the chronology entry, because the entry
                // belongs under the instance. A non-null instance leaves the current chronology as
                // it is.
                if (value == null)
                {
                    Chronology = null;
                }
                this.OnPropertyChanged(x => x.Instance);
                this.ClearInstanceCommand.OnCanExecuteChanged(this);
            }
        }

        public CaseElement Chronology
        {
            get { return _Chronology; }
            set
            {
                _Chronology = value;
                this.OnPropertyChanged(x => x.Chronology);
                this.ClearChronologyCommand.OnCanExecuteChanged(this);
            }
        }

        public override string Title
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_Title))
                    return _Title;
                // A blank or whitespace _Title gives a default. A saved task shows 'Задача #' plus
                // its Id, so Id 42 gives 'Задача #42'; a task that is still IsNew shows a fixed
                // caption.
                return !IsNew ? "Задача #" + Id : "Новая задача";
            }
            set
            {
                _Title = value;
                this.OnPropertyChanged(x => x.Title);
            }
        }


        void AddReceiver_Execute()
        {
            try
            {
                long receiverId = _viewManager.ShowOldDialog(typeof(Dictionary_MinDepartment_List)).Id;
                // Ids of zero or below mean nothing was picked. An employee already on the list
                // is ignored, so each ReceiverId appears at most once.
                if (receiverId > 0 && !Receivers.Select(x => x.ReceiverId).Contains(receiverId))
                {
                    var newElement = _service.GetNewReceiver(receiverId);
                    Receivers.Add(newElement);
                }
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        void ChangeReceiver_Execute()
        {
            try
            {
                if (SelectedReceiver == null) return;
                long receiverId = _viewManager.ShowOldDialog(typeof(Dictionary_MinDepartment_List), SelectedReceiver.ReceiverId).Id;
                // The new recipient is inserted at the old one's index, so list order is kept. If
                // the chosen employee is already listed, including the one being replaced, the
                // list stays as it is.
                if (receiverId > 0 && !Receivers.Select(x => x.ReceiverId).Contains(receiverId))
                {
                    // The index is read before removal. After Remove, the rows after it shift down
                    // by one, so Insert at the same index puts the new row where the old one was:
                    // replacing B in [A,B,C] with D gives [A,D,C]. Remove and Insert each fire
                    // CollectionChanged.
                    int ind = Receivers.IndexOf(SelectedReceiver);
                    var newElement = _service.GetNewReceiver(receiverId);
                    Receivers.Remove(SelectedReceiver);
                    Receivers.Insert(ind, newElement);
                }
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        void RemoveReceiver_Execute()
        {
            try
            {
                if (SelectedReceiver == null) return;
                // Removing the last recipient makes the Receivers rule fail, which disables
                // sending.
                Receivers.Remove(SelectedReceiver);
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        void SendTask_Execute()
        {
            try
            {
                // Save runs before SendTask, which is given only the Id, so the form's edits are
                // written before the send call. Any exception is shown to the user, and CloseView
                // is skipped, so the form stays open.
                if (!_viewManager.ShowQuestion(this, "Вы уверены, что хотите отправить задачу выбранным получателям?").Value) return;
                _service.Save(this);
                _service.SendTask(Id);
                _viewManager.CloseView();
            }
            catch (Exception ex)
            {
                _viewManager.ShowException(this, ex);
            }
        }

        public override string Error
        {
            get
            {
                // Re-checks the send button whenever the whole-object error text is read.
                SendTaskCommand.OnCanExecuteChanged(this);
                return base.Error;
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // The same refresh happens on each per-property lookup, so the send button follows
                // validation field by field.
                SendTaskCommand.OnCanExecuteChanged(this);
                return base[columnName];
            }
        }
        public DateTime? ArchiveDateTime
        {
            get { return _ArchiveDateTime; }
            set
            {
                _ArchiveDateTime = value;
                OnPropertyChanged(x => x.ArchiveDateTime);
            }
        }

        public DateTime? PerformanceDate { get; set; }

        ReceiverElement _SelectedReceiver;
        ChatViewModel _Chat;
        FileListViewModel _FileList;

        DateTime? _CreationDateTime;
        string _Description;
        long? _PriorityId;
        DateTime? _DueDate;
        string _StateName;
        TaskOutgoingState _StateId;
        DateTime? _ViewDate;

        CaseElement _Case;
        CaseElement _Instance;
        CaseElement _Chronology;
        string _Title = "";

        DateTime? _ArchiveDateTime;

        public class ReceiverElement : ViewModelBaseObject<ReceiverElement>
        {
            /// <summary>
            /// Recipient row; Id is the row's own id, while ReceiverId is the recipient employee and is the
            /// key used to reject duplicates.
            /// </summary>
            public ReceiverElement(long id) : base(id) { }

            /// <summary>
            /// ReceiverName and LastReviewDate raise no change notice, unlike StateName and
            /// StateId.
            /// </summary>
            public string ReceiverName
            {
                get { return _ReceiverName; }
                set
                {
                    this._ReceiverName = value;
                }
            }

            public string StateName
            {
                get { return _StateName; }
                set
                {
                    this._StateName = value;
                    OnPropertyChanged(x => x.StateName);
                }
            }

            public TaskIngoingState StateId
            {
                get { return _StateId; }
                set
                {
                    this._StateId = value;
                    OnPropertyChanged(x => x.StateId);
                    // StateName is announced with StateId so bound state text re-reads, though
                    // this setter does not change _StateName.
                    OnPropertyChanged(x => x.StateName);
                }
            }

            public DateTime? LastReviewDate
            {
                get { return _LastReviewDate; }
                set
                {
                    this._LastReviewDate = value;
                }
            }

            /// <summary>
            /// The row's title is the recipient's name, and assigning Title has no effect.
            /// </summary>
            public override string Title
            {
                get
                {
                    return ReceiverName;
                }
                set
                {
                }
            }

            public long ReceiverId { get; set; }

            public bool StateWasChanged { get; set; }

            string _ReceiverName;
            string _StateName;
            TaskIngoingState _StateId;
            DateTime? _LastReviewDate;
        }

        /// <summary>
        /// The same type serves the case, the instance and the chronology entry; Name drives Title,
        /// and the Title setter discards its value.
        /// </summary>
        public class CaseElement : ViewModelBaseObject<CaseElement>
        {
            public CaseElement(long id) : base(id) { }

            public string Name
            {
                get { return _Name; }
                set
                {
                    this._Name = value;
                }
            }

            public override string Title
            {
                get
                {
                    return Name;
                }
                set
                {
                }
            }
            string _Name;
        }
    }

}

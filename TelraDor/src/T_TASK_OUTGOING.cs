/*
 * Maps rows of dbo.T_TASK_OUTGOING to LINQ to SQL entities. Each task links to a sender employee
 * and a state, and optionally to a priority, an act, an instance and a court session chronology.
 * It also owns sets of files, chat messages, ingoing tasks and notices. Each foreign-key column
 * has a matching reference property, and once that reference is loaded or assigned, the key can
 * change only through the reference: its setter moves the task between the parents' collections
 * and copies the parent's key into the column field. OnValidate refuses a task that is not removed
 * if its Title is blank or it has no ingoing tasks.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace TelraDor
{
    [TableAttribute(Name = "dbo.T_TASK_OUTGOING")]
    public class T_TASK_OUTGOING
        : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Shared by every task and every property; the changing notification carries no property
        /// name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private long _Id;

        private System.DateTime _CreationDate;

        private long _SenderId;

        private System.Nullable<System.DateTime> _DueDate;

        private System.Nullable<System.DateTime> _PerformanceDate;

        private string _Description;

        private System.Nullable<long> _PriorityId;

        private System.Nullable<long> _CaseId;

        private System.Nullable<long> _InstanceId;

        private System.Nullable<long> _SessionChronologyId;

        private long _StateId;

        private string _Title;

        private System.Nullable<System.DateTime> _ArchiveDateTime;

        private System.Nullable<System.DateTime> _ViewDate;

        private bool _IsRemoved;

        /// <summary>
        /// Child collections; each is built in the constructor with attach and detach handlers that
        /// set the child's T_TASK_OUTGOING reference to this task or to null.
        /// </summary>
        private EntitySet<T_FILE> _T_FILEs;

        private EntitySet<T_TASK_CHAT_MESSAGE> _T_TASK_CHAT_MESSAGEs;

        private EntitySet<T_TASK_INGOING> _T_TASK_INGOINGs;

        private EntitySet<T_TASK_NOTICE> _T_TASK_NOTICEs;

        /// <summary>
        /// Parent references; each starts empty and pairs with the key field named as ThisKey in
        /// its association attribute.
        /// </summary>
        private EntityRef<T_INSTANCE> _T_INSTANCE;

        private EntityRef<T_TASK_OUTGOING_PRIORITY> _T_TASK_OUTGOING_PRIORITY;

        private EntityRef<T_TASK_OUTGOING_STATE> _T_TASK_OUTGOING_STATE;

        private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY;

        private EntityRef<T_ACT> _T_ACT;

        private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;

        /// <summary>
        /// The checks run only while IsRemoved is false, and the action argument is not read, so
        /// every kind of change faces the same rules. A Title of null, "" or "   " throws "Title is
        /// empty", and an ingoing set whose Count is 0 throws "Ingoing task list is empty"; a
        /// removed task passes with neither. Reading Count on an EntitySet that has not been loaded
        /// makes LINQ to SQL load it first.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            if (!IsRemoved)
            {
                if (string.IsNullOrWhiteSpace(Title)) throw new InvalidOperationException("Title is empty");
                if (T_TASK_INGOINGs.Count == 0) throw new InvalidOperationException("Ingoing task list is empty");
            }
        }

        /// <summary>
        /// Called as the last step of the constructor, after every reference holds its empty
        /// default, so setting StateId cannot run into an assigned state reference.
        /// </summary>
        private void OnCreated()
        {
            StateId = 0;
        }





        /// <summary>
        /// Wires each child set to its handlers, then resets every parent reference to the empty
        /// default, whose HasLoadedOrAssignedValue is false, and only then calls OnCreated.
        /// </summary>
        public T_TASK_OUTGOING()
        {
            this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
            this._T_TASK_CHAT_MESSAGEs = new EntitySet<T_TASK_CHAT_MESSAGE>(new Action<T_TASK_CHAT_MESSAGE>(this.attach_T_TASK_CHAT_MESSAGEs), new Action<T_TASK_CHAT_MESSAGE>(this.detach_T_TASK_CHAT_MESSAGEs));
            this._T_TASK_INGOINGs = new EntitySet<T_TASK_INGOING>(new Action<T_TASK_INGOING>(this.attach_T_TASK_INGOINGs), new Action<T_TASK_INGOING>(this.detach_T_TASK_INGOINGs));
            this._T_TASK_NOTICEs = new EntitySet<T_TASK_NOTICE>(new Action<T_TASK_NOTICE>(this.attach_T_TASK_NOTICEs), new Action<T_TASK_NOTICE>(this.detach_T_TASK_NOTICEs));
            this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
            this._T_TASK_OUTGOING_PRIORITY = default(EntityRef<T_TASK_OUTGOING_PRIORITY>);
            this._T_TASK_OUTGOING_STATE = default(EntityRef<T_TASK_OUTGOING_STATE>);
            this._T_COURT_SESSION_CHRONOLOGY = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
            this._T_ACT = default(EntityRef<T_ACT>);
            this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
            OnCreated();
        }

        /// <summary>
        /// Identity primary key filled by the database and copied back on insert; a new task holds
        /// 0 until then, and each child association matches its own key column against this value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {

                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Nothing in this class assigns it, so a new task holds default(DateTime) until a caller
        /// sets it; the column is NOT NULL, so that value is what gets saved if nothing else is
        /// set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreationDate", DbType = "DateTime NOT NULL")]
        public System.DateTime CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                if ((this._CreationDate != value))
                {

                    this.SendPropertyChanging();
                    this._CreationDate = value;
                    this.SendPropertyChanged("CreationDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SenderId", DbType = "BigInt NOT NULL")]
        public long SenderId
        {
            get
            {
                return this._SenderId;
            }
            set
            {
                if ((this._SenderId != value))
                {
                    // Once T_MINISTRY_EMPLOYEE has been loaded or assigned, changing the key
                    // directly throws ForeignKeyReferenceAlreadyHasValueException; to switch
                    // sender, assign T_MINISTRY_EMPLOYEE, which rewrites _SenderId itself. Setting
                    // the same value skips this check entirely.
                    if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._SenderId = value;
                    this.SendPropertyChanged("SenderId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DueDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DueDate
        {
            get
            {
                return this._DueDate;
            }
            set
            {
                if ((this._DueDate != value))
                {

                    this.SendPropertyChanging();
                    this._DueDate = value;
                    this.SendPropertyChanged("DueDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PerformanceDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> PerformanceDate
        {
            get
            {
                return this._PerformanceDate;
            }
            set
            {
                if ((this._PerformanceDate != value))
                {

                    this.SendPropertyChanging();
                    this._PerformanceDate = value;
                    this.SendPropertyChanged("PerformanceDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "VarChar(MAX)")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {

                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PriorityId", DbType = "BigInt")]
        public System.Nullable<long> PriorityId
        {
            get
            {
                return this._PriorityId;
            }
            set
            {
                if ((this._PriorityId != value))
                {
                    // Same guard, tied to T_TASK_OUTGOING_PRIORITY; null is a valid key here
                    // because the column allows it.
                    if (this._T_TASK_OUTGOING_PRIORITY.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PriorityId = value;
                    this.SendPropertyChanged("PriorityId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CaseId", DbType = "BigInt")]
        public System.Nullable<long> CaseId
        {
            get
            {
                return this._CaseId;
            }
            set
            {
                if ((this._CaseId != value))
                {
                    // The key is guarded by the T_ACT reference, matching the CaseId-to-ID
                    // association further down.
                    if (this._T_ACT.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CaseId = value;
                    this.SendPropertyChanged("CaseId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_InstanceId", DbType = "BigInt")]
        public System.Nullable<long> InstanceId
        {
            get
            {
                return this._InstanceId;
            }
            set
            {
                if ((this._InstanceId != value))
                {
                    // Guarded by the T_INSTANCE reference in the same way.
                    if (this._T_INSTANCE.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._InstanceId = value;
                    this.SendPropertyChanged("InstanceId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SessionChronologyId", DbType = "BigInt")]
        public System.Nullable<long> SessionChronologyId
        {
            get
            {
                return this._SessionChronologyId;
            }
            set
            {
                if ((this._SessionChronologyId != value))
                {
                    // Guarded by the T_COURT_SESSION_CHRONOLOGY reference in the same way.
                    if (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._SessionChronologyId = value;
                    this.SendPropertyChanged("SessionChronologyId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StateId", DbType = "BigInt NOT NULL")]
        public long StateId
        {
            get
            {
                return this._StateId;
            }
            set
            {
                if ((this._StateId != value))
                {
                    // Guarded by T_TASK_OUTGOING_STATE. Like SenderId the column is not nullable,
                    // so clearing the state reference later writes 0 here rather than null.
                    if (this._T_TASK_OUTGOING_STATE.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._StateId = value;
                    this.SendPropertyChanged("StateId");
                }
            }
        }

        /// <summary>
        /// Mapped as not nullable with at most 255 characters; OnValidate separately rejects null
        /// or whitespace-only titles on tasks that are not removed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Title", DbType = "VarChar(255) NOT NULL", CanBeNull = false)]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                if ((this._Title != value))
                {

                    this.SendPropertyChanging();
                    this._Title = value;
                    this.SendPropertyChanged("Title");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ArchiveDateTime", DbType = "DateTime")]
        public System.Nullable<System.DateTime> ArchiveDateTime
        {
            get
            {
                return this._ArchiveDateTime;
            }
            set
            {
                if ((this._ArchiveDateTime != value))
                {

                    this.SendPropertyChanging();
                    this._ArchiveDateTime = value;
                    this.SendPropertyChanged("ArchiveDateTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ViewDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> ViewDate
        {
            get
            {
                return this._ViewDate;
            }
            set
            {
                if ((this._ViewDate != value))
                {

                    this.SendPropertyChanging();
                    this._ViewDate = value;
                    this.SendPropertyChanged("ViewDate");
                }
            }
        }

        /// <summary>
        /// Also switches off OnValidate's checks: a removed task is accepted without a Title or any
        /// ingoing tasks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsRemoved", DbType = "Bit NOT NULL")]
        public bool IsRemoved
        {
            get
            {
                return this._IsRemoved;
            }
            set
            {
                if ((this._IsRemoved != value))
                {

                    this.SendPropertyChanging();
                    this._IsRemoved = value;
                    this.SendPropertyChanged("IsRemoved");
                }
            }
        }

        /// <summary>
        /// Files whose TaskOutgoingId equals this Id; the setter's Assign replaces the contents, so
        /// the attach and detach handlers run for the files that move.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_TASK_OUTGOING_T_FILE", Storage = "_T_FILEs", ThisKey = "Id", OtherKey = "TaskOutgoingId")]
        public EntitySet<T_FILE> T_FILEs
        {
            get
            {
                return this._T_FILEs;
            }
            set
            {
                this._T_FILEs.Assign(value);
            }
        }

        /// <summary>
        /// Chat messages join through OutgoingTaskId rather than TaskOutgoingId.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_TASK_OUTGOING_T_TASK_CHAT_MESSAGE", Storage = "_T_TASK_CHAT_MESSAGEs", ThisKey = "Id", OtherKey = "OutgoingTaskId")]
        public EntitySet<T_TASK_CHAT_MESSAGE> T_TASK_CHAT_MESSAGEs
        {
            get
            {
                return this._T_TASK_CHAT_MESSAGEs;
            }
            set
            {
                this._T_TASK_CHAT_MESSAGEs.Assign(value);
            }
        }

        /// <summary>
        /// Ingoing tasks; OnValidate requires at least one here unless the task is removed.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_TASK_OUTGOING_T_TASK_INGOING", Storage = "_T_TASK_INGOINGs", ThisKey = "Id", OtherKey = "TaskOutgoingId")]
        public EntitySet<T_TASK_INGOING> T_TASK_INGOINGs
        {
            get
            {
                return this._T_TASK_INGOINGs;
            }
            set
            {
                this._T_TASK_INGOINGs.Assign(value);
            }
        }

        /// <summary>
        /// Notices joined through TaskOutgoingId, with the same handler wiring as the other sets.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_TASK_OUTGOING_T_TASK_NOTICE", Storage = "_T_TASK_NOTICEs", ThisKey = "Id", OtherKey = "TaskOutgoingId")]
        public EntitySet<T_TASK_NOTICE> T_TASK_NOTICEs
        {
            get
            {
                return this._T_TASK_NOTICEs;
            }
            set
            {
                this._T_TASK_NOTICEs.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_INSTANCE_T_TASK_OUTGOING", Storage = "_T_INSTANCE", ThisKey = "InstanceId", OtherKey = "ID", IsForeignKey = true)]
        public T_INSTANCE T_INSTANCE
        {
            get
            {
                return this._T_INSTANCE.Entity;
            }
            set
            {
                // Proceeds when the new parent differs, or when the reference has never been
                // loaded or assigned, so assigning null to an untouched reference still marks it
                // assigned. Example: moving from instance A (ID 5) to B (ID 9) clears the
                // reference, removes this task from A.T_TASK_OUTGOINGs, stores B, adds this task
                // to B.T_TASK_OUTGOINGs and writes 9 into _InstanceId; assigning null writes null
                // instead.
                T_INSTANCE previousValue = this._T_INSTANCE.Entity;
                if (((previousValue != value)
                            || (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
                {

                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove, so any callback from the old
                        // parent's collection already sees this task without a parent.
                        this._T_INSTANCE.Entity = null;
                        previousValue.T_TASK_OUTGOINGs.Remove(this);
                    }
                    this._T_INSTANCE.Entity = value;
                    if ((value != null))
                    {
                        value.T_TASK_OUTGOINGs.Add(this);
                        // Written to the field and not through InstanceId, whose setter would
                        // throw now that the reference holds a value; only the T_INSTANCE change
                        // is announced.
                        this._InstanceId = value.ID;
                    }
                    else
                    {
                        this._InstanceId = default(Nullable<long>);
                    }
                    this.SendPropertyChanged("T_INSTANCE");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_TASK_OUTGOING_PRIORITY_T_TASK_OUTGOING", Storage = "_T_TASK_OUTGOING_PRIORITY", ThisKey = "PriorityId", OtherKey = "ID", IsForeignKey = true)]
        public T_TASK_OUTGOING_PRIORITY T_TASK_OUTGOING_PRIORITY
        {
            get
            {
                return this._T_TASK_OUTGOING_PRIORITY.Entity;
            }
            set
            {
                // Same sequence as T_INSTANCE, with PriorityId as the key; a null priority sets
                // PriorityId to null.
                T_TASK_OUTGOING_PRIORITY previousValue = this._T_TASK_OUTGOING_PRIORITY.Entity;
                if (((previousValue != value)
                            || (this._T_TASK_OUTGOING_PRIORITY.HasLoadedOrAssignedValue == false)))
                {

                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_TASK_OUTGOING_PRIORITY.Entity = null;
                        previousValue.T_TASK_OUTGOINGs.Remove(this);
                    }
                    this._T_TASK_OUTGOING_PRIORITY.Entity = value;
                    if ((value != null))
                    {
                        value.T_TASK_OUTGOINGs.Add(this);
                        this._PriorityId = value.ID;
                    }
                    else
                    {
                        this._PriorityId = default(Nullable<long>);
                    }
                    this.SendPropertyChanged("T_TASK_OUTGOING_PRIORITY");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_TASK_OUTGOING_STATE_T_TASK_OUTGOING", Storage = "_T_TASK_OUTGOING_STATE", ThisKey = "StateId", OtherKey = "Id", IsForeignKey = true)]
        public T_TASK_OUTGOING_STATE T_TASK_OUTGOING_STATE
        {
            get
            {
                return this._T_TASK_OUTGOING_STATE.Entity;
            }
            set
            {
                // Same sequence as T_INSTANCE, reading the parent's Id property; the new key goes
                // into _StateId directly, past the guard in StateId.
                T_TASK_OUTGOING_STATE previousValue = this._T_TASK_OUTGOING_STATE.Entity;
                if (((previousValue != value)
                            || (this._T_TASK_OUTGOING_STATE.HasLoadedOrAssignedValue == false)))
                {

                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_TASK_OUTGOING_STATE.Entity = null;
                        previousValue.T_TASK_OUTGOINGs.Remove(this);
                    }
                    this._T_TASK_OUTGOING_STATE.Entity = value;
                    if ((value != null))
                    {
                        value.T_TASK_OUTGOINGs.Add(this);
                        this._StateId = value.Id;
                    }
                    else
                    {
                        // StateId cannot hold null, so a cleared state leaves 0, the same value
                        // OnCreated gives a new task.
                        this._StateId = default(long);
                    }
                    this.SendPropertyChanged("T_TASK_OUTGOING_STATE");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_COURT_SESSION_CHRONOLOGY_T_TASK_OUTGOING", Storage = "_T_COURT_SESSION_CHRONOLOGY", ThisKey = "SessionChronologyId", OtherKey = "ID", IsForeignKey = true)]
        public T_COURT_SESSION_CHRONOLOGY T_COURT_SESSION_CHRONOLOGY
        {
            get
            {
                return this._T_COURT_SESSION_CHRONOLOGY.Entity;
            }
            set
            {
                // Same sequence as T_INSTANCE, keeping SessionChronologyId in step with the chosen
                // chronology.
                T_COURT_SESSION_CHRONOLOGY previousValue = this._T_COURT_SESSION_CHRONOLOGY.Entity;
                if (((previousValue != value)
                            || (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue == false)))
                {

                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_COURT_SESSION_CHRONOLOGY.Entity = null;
                        previousValue.T_TASK_OUTGOINGs.Remove(this);
                    }
                    this._T_COURT_SESSION_CHRONOLOGY.Entity = value;
                    if ((value != null))
                    {
                        value.T_TASK_OUTGOINGs.Add(this);
                        this._SessionChronologyId = value.ID;
                    }
                    else
                    {
                        this._SessionChronologyId = default(Nullable<long>);
                    }
                    this.SendPropertyChanged("T_COURT_SESSION_CHRONOLOGY");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_ACT_T_TASK_OUTGOING", Storage = "_T_ACT", ThisKey = "CaseId", OtherKey = "ID", IsForeignKey = true)]
        public T_ACT T_ACT
        {
            get
            {
                return this._T_ACT.Entity;
            }
            set
            {
                // Same sequence as T_INSTANCE; the act's ID goes into CaseId, or null when the act
                // is cleared.
                T_ACT previousValue = this._T_ACT.Entity;
                if (((previousValue != value)
                            || (this._T_ACT.HasLoadedOrAssignedValue == false)))
                {

                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_ACT.Entity = null;
                        previousValue.T_TASK_OUTGOINGs.Remove(this);
                    }
                    this._T_ACT.Entity = value;
                    if ((value != null))
                    {
                        value.T_TASK_OUTGOINGs.Add(this);
                        this._CaseId = value.ID;
                    }
                    else
                    {
                        this._CaseId = default(Nullable<long>);
                    }
                    this.SendPropertyChanged("T_ACT");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_MINISTRY_EMPLOYEE_T_TASK_OUTGOING", Storage = "_T_MINISTRY_EMPLOYEE", ThisKey = "SenderId", OtherKey = "ID", IsForeignKey = true)]
        public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE
        {
            get
            {
                return this._T_MINISTRY_EMPLOYEE.Entity;
            }
            set
            {
                // Same sequence as T_INSTANCE; the employee's ID becomes SenderId, and clearing
                // the sender writes 0 because the column is not nullable.
                T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE.Entity;
                if (((previousValue != value)
                            || (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue == false)))
                {

                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_MINISTRY_EMPLOYEE.Entity = null;
                        previousValue.T_TASK_OUTGOINGs.Remove(this);
                    }
                    this._T_MINISTRY_EMPLOYEE.Entity = value;
                    if ((value != null))
                    {
                        value.T_TASK_OUTGOINGs.Add(this);
                        this._SenderId = value.ID;
                    }
                    else
                    {
                        this._SenderId = default(long);
                    }
                    this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
                }
            }
        }
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised before any field changes, and by the attach and detach handlers before a child
        /// set changes, so the change tracker can note the task as changing before the edit lands.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// The args object is created only when a handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by _T_FILEs on Add: announces the change, then points the file's T_TASK_OUTGOING
        /// reference back at this task.
        /// </summary>
        private void attach_T_FILEs(T_FILE entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = this;
        }

        /// <summary>
        /// Called on Remove: announces the change, then clears the file's reference.
        /// </summary>
        private void detach_T_FILEs(T_FILE entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = null;
        }

        /// <summary>
        /// Called on Add to the chat message set; points the message's reference back here.
        /// </summary>
        private void attach_T_TASK_CHAT_MESSAGEs(T_TASK_CHAT_MESSAGE entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = this;
        }

        /// <summary>
        /// Called on Remove from the chat message set; clears the message's reference.
        /// </summary>
        private void detach_T_TASK_CHAT_MESSAGEs(T_TASK_CHAT_MESSAGE entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = null;
        }

        /// <summary>
        /// Adding an ingoing task here is what lets OnValidate's Count check pass.
        /// </summary>
        private void attach_T_TASK_INGOINGs(T_TASK_INGOING entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = this;
        }

        /// <summary>
        /// Removing the last ingoing task makes a task that is not removed fail OnValidate.
        /// </summary>
        private void detach_T_TASK_INGOINGs(T_TASK_INGOING entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = null;
        }

        /// <summary>
        /// Called on Add to the notice set; points the notice's reference back here.
        /// </summary>
        private void attach_T_TASK_NOTICEs(T_TASK_NOTICE entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = this;
        }

        /// <summary>
        /// Called on Remove from the notice set; clears the notice's reference.
        /// </summary>
        private void detach_T_TASK_NOTICEs(T_TASK_NOTICE entity)
        {
            this.SendPropertyChanging();
            entity.T_TASK_OUTGOING = null;
        }
    }
}

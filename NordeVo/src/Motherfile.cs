/*
 * Maps database rows onto .NET objects for LINQ to SQL. The one class with a Table attribute is a
 * tracked entity: its setters raise PropertyChanging before a write and PropertyChanged after it,
 * so a DataContext can record original values. Its child chronology rows live in an EntitySet
 * whose add and remove callbacks keep each child's back-reference pointing at the parent. The
 * other row classes only carry Column attributes; their fields are filled directly through the
 * Storage names, and they raise no notifications. A separate settings class exposes read-only
 * connection strings through a single shared, synchronized instance.
 */
namespace NordeVo
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT_SESSION_RESULT")]
    public partial class T_COURT_SESSION_RESULT : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing store named in the ID column's Storage, so LINQ to SQL reads and writes this
        /// field directly, skipping the setter. With AutoSync.OnInsert the value the database
        /// generates is written back here after the row is inserted.
        /// </summary>
        private long _ID;

        /// <summary>
        /// Maps a VarChar(50) column, but the setter does not check length, so a longer string is
        /// accepted here in memory.
        /// </summary>
        private string _NAME;

        /// <summary>
        /// Holds the chronology rows whose RESULT column equals this row's ID, per the
        /// association's ThisKey and OtherKey. The field is created once in the constructor and is
        /// never replaced.
        /// </summary>
        private EntitySet<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGies;

        /// <summary>
        /// Initializes a new instance of the <see cref="T_COURT_SESSION_RESULT"/> class.
        /// </summary>
        public T_COURT_SESSION_RESULT()
        {
            // Wires the attach and detach callbacks into the set, so each Add or Remove on the
            // collection also sets or clears that child's T_COURT_SESSION_RESULT. Without these
            // callbacks, the collection and the child's reference could disagree about which
            // parent owns the row.
            this._T_COURT_SESSION_CHRONOLOGies = new EntitySet<T_COURT_SESSION_CHRONOLOGY>(new Action<T_COURT_SESSION_CHRONOLOGY>(this.attach_T_COURT_SESSION_CHRONOLOGies), new Action<T_COURT_SESSION_CHRONOLOGY>(this.detach_T_COURT_SESSION_CHRONOLOGies));
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long ID
        {
            // Returns the cached key; after an insert this holds the identity value that AutoSync
            // copied back.
            get
            {
                return this._ID;
            }
            // Assigning a key by hand is allowed, but the column is marked IsDbGenerated, so the
            // database supplies the value on insert.
            set
            {
                // Skips the write when nothing changes, so assigning 7 when the value is already 7
                // raises neither event and the row is not marked as changed.
                if ((this._ID != value))
                {
                    // Raised before the field changes, so a change tracker listening to
                    // PropertyChanging can still copy the old value; swapping this with the
                    // assignment would lose the original.
                    this.SendPropertyChanging();
                    // Stores the new key between the two notifications, the same order every
                    // tracked setter here follows.
                    this._ID = value;
                    // Raised after the write with the literal property name, so listeners that
                    // filter by name must use "ID" exactly.
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the NA me.
        /// </summary>
        /// <value>The NA me.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(50)")]
        public string NAME
        {
            // Returns whatever was last materialized or assigned, which may be null because the
            // column is not declared NOT NULL.
            get
            {
                return this._NAME;
            }
            // Follows the same changing, store, changed order as the ID setter.
            set
            {
                // String != compares text, not references, so writing an equal string is a no-op;
                // null and an empty string count as different, so moving between them raises both
                // events.
                if ((this._NAME != value))
                {
                    // Notifies before the write, so the old text can still be captured.
                    this.SendPropertyChanging();
                    // No trimming or length check happens here; the value is stored exactly as
                    // given.
                    this._NAME = value;
                    // Announces the change under the name "NAME" once the field holds the new
                    // text.
                    this.SendPropertyChanged("NAME");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TC ourts ession chronologies.
        /// </summary>
        /// <value>The TC ourts ession chronologies.</value>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_RESULT_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="RESULT")]
        public EntitySet<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies
        {
            // Returns the one EntitySet created in the constructor, so callers always mutate the
            // same collection that has the callbacks attached.
            get
            {
                return this._T_COURT_SESSION_CHRONOLOGies;
            }
            // There is no equality check and no notification here; the assignment goes through the
            // EntitySet.
            set
            {
                // Assign copies the given rows into the existing set instead of swapping the
                // field, so the attach and detach callbacks registered in the constructor stay in
                // force.
                this._T_COURT_SESSION_CHRONOLOGies.Assign(value);
            }
        }
    }

    partial class T_COURT_SESSION_RESULT
    {
        #region Notify property changing/changed

        /// <summary>
        /// Occurs when [property changing].
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscriber the event field is null and nothing is raised; the check prevents
            // a NullReferenceException on an untracked instance.
            if ((this.PropertyChanging != null))
            {
                // Sends the shared static args with an empty property name, so the changing event
                // never says which property is about to change; only PropertyChanged carries the
                // name.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Sends the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Same null guard as the changing path: an object with no subscribers raises nothing.
            if ((this.PropertyChanged != null))
            {
                // Allocates fresh args each time, because the name differs per call, unlike the
                // single shared changing instance.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// A single static instance serves every entity and every changing notification. It is
        /// created when the type initializes, before any instance can call SendPropertyChanging, so
        /// it is never null when used.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }

    partial class T_COURT_SESSION_RESULT
    {
        /// <summary>
        /// Attach_s the COURT_SESSIO n_CHRONOLOGIES.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void attach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
        {
            // Tells the tracker this parent is changing before the child's reference moves, so the
            // association change is recorded against the parent as well.
            this.SendPropertyChanging();
            // Points the newly added child at this parent. This is the step that keeps the
            // collection and the child's reference in agreement after an Add.
            entity.T_COURT_SESSION_RESULT = this;
        }
        
        /// <summary>
        /// Detach_s the COURT_SESSIO n_CHRONOLOGIES.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void detach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
        {
            // Raises changing on the parent first, for the same reason as in the attach callback.
            this.SendPropertyChanging();
            // Clears the removed child's parent reference, so a row taken out of the set no longer
            // points at this result.
            entity.T_COURT_SESSION_RESULT = null;
        }
    }

    /// <summary>
    /// A flat row holder with Column attributes but no Table attribute. LINQ to SQL fills it
    /// without tracking changes, and it raises no notifications.
    /// </summary>
    public class PR_GET_MAX_CHRONOLOGYResult
    {
        
        /// <summary>
        /// Maps a BigInt NOT NULL column, so it is a non-nullable long; a new instance holds 0
        /// until it is filled.
        /// </summary>
        private long _InstanceID;
        
        /// <summary>
        /// VarChar(65) text; it may be null, and its length is not checked in memory.
        /// </summary>
        private string _ActStatus;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PR_GET_MAX_CHRONOLOGYResult"/> class.
        /// </summary>
        public PR_GET_MAX_CHRONOLOGYResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the instance ID.
        /// </summary>
        /// <value>The instance ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceID", DbType="BigInt NOT NULL")]
        public long InstanceID
        {
            // Plain read of the materialized value.
            get
            {
                return this._InstanceID;
            }
            // Setters on this untracked row only guard against same-value writes; they fire no
            // events.
            set
            {
                // The comparison only skips a redundant write; the result is the same as assigning
                // directly.
                if ((this._InstanceID != value))
                {
                    // Stores the value with no side effects.
                    this._InstanceID = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act status.
        /// </summary>
        /// <value>The ct status.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActStatus", DbType="VarChar(65)")]
        public string ActStatus
        {
            // Returns the text as read, null included.
            get
            {
                return this._ActStatus;
            }
            // Same no-event setter pattern as InstanceID.
            set
            {
                // Uses string value equality, so assigning equal text does nothing.
                if ((this._ActStatus != value))
                {
                    // Stores the new text; nothing is notified.
                    this._ActStatus = value;
                }
            }
        }
    }
    
    /// <summary>
    /// Holds a nullable date and a name for one returned row; it is untracked and raises no events.
    /// </summary>
    public class PR_GET_CHRONOLOGY_LATERResult
    {
        
        /// <summary>
        /// Nullable because the DateTime column allows NULL; a database NULL arrives here as a null
        /// Nullable rather than as DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _DT_DATE;
        
        /// <summary>
        /// VarChar(50) text that may be null.
        /// </summary>
        private string _NAME;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PR_GET_CHRONOLOGY_LATERResult"/> class.
        /// </summary>
        public PR_GET_CHRONOLOGY_LATERResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the DT_ DATE.
        /// </summary>
        /// <value>The DT_ DATE.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_DATE", DbType="DateTime")]
        public System.Nullable<System.DateTime> DT_DATE
        {
            // Returns the nullable date unchanged; callers must check HasValue before reading
            // Value.
            get
            {
                return this._DT_DATE;
            }
            // Accepts null or a date.
            set
            {
                // The lifted != treats two nulls as equal and null against any date as different;
                // for example, null to 2001-01-01 is stored, while null to null is skipped.
                if ((this._DT_DATE != value))
                {
                    // Stores the date or null.
                    this._DT_DATE = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the NA me.
        /// </summary>
        /// <value>The NA me.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(50)")]
        public string NAME
        {
            // Returns the name as materialized.
            get
            {
                return this._NAME;
            }
            // Same guarded, event-free setter pattern.
            set
            {
                // Compares by text, so assigning equal text does nothing.
                if ((this._NAME != value))
                {
                    // Stores the name with no notification.
                    this._NAME = value;
                }
            }
        }
    }
    
    /// <summary>
    /// A wide, untracked row that combines session date, court, act and person text with two
    /// required numeric keys. Only the two ids and Act_Number are declared NOT NULL.
    /// </summary>
    public class PR_GET_COURT_CHRONOLOGYResult
    {
        
        /// <summary>
        /// Nullable date, since its column permits NULL.
        /// </summary>
        private System.Nullable<System.DateTime> _Chr_date;
        
        /// <summary>
        /// Court title text, up to 50 characters in the column; it may be null.
        /// </summary>
        private string _Court_Title;
        
        /// <summary>
        /// Its column is NOT NULL with CanBeNull=false, but C# still lets the property be set to
        /// null in memory.
        /// </summary>
        private string _Act_Number;
        
        /// <summary>
        /// Text of up to 50 characters; it may be null.
        /// </summary>
        private string _Result;
        
        /// <summary>
        /// The three person-name fields are each VarChar(30) and nullable, and the setters do not
        /// enforce their length.
        /// </summary>
        private string _MajorName;
        
        private string _MajorSurname;
        
        private string _MajorPatronymic;
        
        /// <summary>
        /// Mapped as VarChar(MAX), so it has no column length cap.
        /// </summary>
        private string _ActDemand;
        
        /// <summary>
        /// Both id fields are non-nullable longs matching BigInt NOT NULL; a fresh instance holds 0
        /// in each.
        /// </summary>
        private long _InstanceID;
        
        private long _ActID;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PR_GET_COURT_CHRONOLOGYResult"/> class.
        /// </summary>
        public PR_GET_COURT_CHRONOLOGYResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the chr_ date.
        /// </summary>
        /// <value>The chr_ date.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Chr_date", DbType="DateTime")]
        public System.Nullable<System.DateTime> Chr_date
        {
            // Returns the session date, or null when the column was NULL.
            get
            {
                return this._Chr_date;
            }
            // Lifted comparison: null to null is skipped, and null to a date is stored.
            set
            {
                // Skips redundant writes of the same date or of null.
                if ((this._Chr_date != value))
                {
                    this._Chr_date = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the court_ title.
        /// </summary>
        /// <value>The court_ title.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Court_Title", DbType="VarChar(50)")]
        public string Court_Title
        {
            // Returns the court title text.
            get
            {
                return this._Court_Title;
            }
            set
            {
                // Uses string value equality, so equal text is not rewritten.
                if ((this._Court_Title != value))
                {
                    this._Court_Title = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act_ number.
        /// </summary>
        /// <value>The ct_ number.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Act_Number", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
        public string Act_Number
        {
            // Read as a non-null string when the database honors its NOT NULL column.
            get
            {
                return this._Act_Number;
            }
            set
            {
                // Skips identical text; otherwise stores it, null included.
                if ((this._Act_Number != value))
                {
                    this._Act_Number = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the re sult.
        /// </summary>
        /// <value>The re sult.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Result", DbType="VarChar(50)")]
        public string Result
        {
            // Returns the result text.
            get
            {
                return this._Result;
            }
            set
            {
                // The same equality guard as the other string setters.
                if ((this._Result != value))
                {
                    this._Result = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the name of the major.
        /// </summary>
        /// <value>The name of the major.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorName", DbType="VarChar(30)")]
        public string MajorName
        {
            // Returns the first of the three person-name parts.
            get
            {
                return this._MajorName;
            }
            set
            {
                // An equality guard only; no notification.
                if ((this._MajorName != value))
                {
                    this._MajorName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the major surname.
        /// </summary>
        /// <value>The major surname.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorSurname", DbType="VarChar(30)")]
        public string MajorSurname
        {
            // Returns the surname part.
            get
            {
                return this._MajorSurname;
            }
            set
            {
                // Skips the write when the text is unchanged.
                if ((this._MajorSurname != value))
                {
                    this._MajorSurname = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the major patronymic.
        /// </summary>
        /// <value>The major patronymic.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorPatronymic", DbType="VarChar(30)")]
        public string MajorPatronymic
        {
            // Returns the patronymic part.
            get
            {
                return this._MajorPatronymic;
            }
            set
            {
                // An equality guard only.
                if ((this._MajorPatronymic != value))
                {
                    this._MajorPatronymic = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act demand.
        /// </summary>
        /// <value>The ct demand.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActDemand", DbType="VarChar(MAX)")]
        public string ActDemand
        {
            // Returns the full demand text, which may be long.
            get
            {
                return this._ActDemand;
            }
            set
            {
                // String value equality keeps equal text from being reassigned.
                if ((this._ActDemand != value))
                {
                    this._ActDemand = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the instance ID.
        /// </summary>
        /// <value>The instance ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceID", DbType="BigInt NOT NULL")]
        public long InstanceID
        {
            // Returns the instance key, 0 if never filled.
            get
            {
                return this._InstanceID;
            }
            set
            {
                // A numeric comparison; the same value is skipped.
                if ((this._InstanceID != value))
                {
                    this._InstanceID = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act ID.
        /// </summary>
        /// <value>The ct ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActID", DbType="BigInt NOT NULL")]
        public long ActID
        {
            // Returns the act key, 0 if never filled.
            get
            {
                return this._ActID;
            }
            set
            {
                // Skips a write when the key is unchanged.
                if ((this._ActID != value))
                {
                    this._ActID = value;
                }
            }
        }
    }
    
    /// <summary>
    /// Holds two name strings for one returned row, with no tracking or events.
    /// </summary>
    public class PR_GET_ACTPERSON_BYACTResult
    {
        
        /// <summary>
        /// Capped at 50 characters by its column; it may be null.
        /// </summary>
        private string _PersShortName;
        
        /// <summary>
        /// Capped at 255 characters by its column; it may be null.
        /// </summary>
        private string _PersLongName;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PR_GET_ACTPERSON_BYACTResult"/> class.
        /// </summary>
        public PR_GET_ACTPERSON_BYACTResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the pers short name.
        /// </summary>
        /// <value>The pers short name.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersShortName", DbType="VarChar(50)")]
        public string PersShortName
        {
            // Returns the short name as materialized.
            get
            {
                return this._PersShortName;
            }
            set
            {
                // Equal text is skipped by string value comparison.
                if ((this._PersShortName != value))
                {
                    this._PersShortName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the pers long name.
        /// </summary>
        /// <value>The pers long name.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersLongName", DbType="VarChar(255)")]
        public string PersLongName
        {
            // Returns the long name as materialized.
            get
            {
                return this._PersLongName;
            }
            set
            {
                // The same guarded setter pattern.
                if ((this._PersLongName != value))
                {
                    this._PersLongName = value;
                }
            }
        }
    }
    
    /// <summary>
    /// An untracked notice row in which the date, act number and both ids are required columns,
    /// while the text, names and flag may be NULL.
    /// </summary>
    public class PR_GET_NOTICESResult
    {
        
        /// <summary>
        /// Non-nullable because its column is DateTime NOT NULL; a new instance holds
        /// DateTime.MinValue until filled.
        /// </summary>
        private System.DateTime _NoticeDate;
        
        /// <summary>
        /// Its column is NOT NULL with CanBeNull=false, though the property itself still accepts
        /// null.
        /// </summary>
        private string _ActNumber;
        
        /// <summary>
        /// Text of up to 250 characters; it may be null.
        /// </summary>
        private string _NoticeText;
        
        /// <summary>
        /// A name of up to 30 characters; it may be null.
        /// </summary>
        private string _InstanceName;
        
        /// <summary>
        /// Mapped to a fixed-length NChar(30) column, so values read from the database are padded
        /// with trailing spaces to 30 characters; string comparisons against it must allow for
        /// that.
        /// </summary>
        private string _WhoApply;
        
        /// <summary>
        /// Nullable&lt;bool&gt; over a nullable Bit column gives three states: true, false or null,
        /// meaning no value stored.
        /// </summary>
        private System.Nullable<bool> _IsApply;
        
        /// <summary>
        /// The act key is a long, matching BigInt.
        /// </summary>
        private long _ActID;
        
        /// <summary>
        /// The notice key is an int, matching an Int column, unlike the long ids elsewhere in this
        /// file.
        /// </summary>
        private int _NoticeID;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PR_GET_NOTICESResult"/> class.
        /// </summary>
        public PR_GET_NOTICESResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the notice date.
        /// </summary>
        /// <value>The notice date.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeDate", DbType="DateTime NOT NULL")]
        public System.DateTime NoticeDate
        {
            // Returns the notice date, never null.
            get
            {
                return this._NoticeDate;
            }
            set
            {
                // A plain DateTime comparison; the same instant is skipped.
                if ((this._NoticeDate != value))
                {
                    this._NoticeDate = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act number.
        /// </summary>
        /// <value>The ct number.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActNumber", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
        public string ActNumber
        {
            // Returns the act number text.
            get
            {
                return this._ActNumber;
            }
            set
            {
                // Skips equal text.
                if ((this._ActNumber != value))
                {
                    this._ActNumber = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the notice text.
        /// </summary>
        /// <value>The notice text.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeText", DbType="VarChar(250)")]
        public string NoticeText
        {
            // Returns the notice text, null when the column was NULL.
            get
            {
                return this._NoticeText;
            }
            set
            {
                // An equality guard only.
                if ((this._NoticeText != value))
                {
                    this._NoticeText = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        /// <value>The name of the instance.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceName", DbType="VarChar(30)")]
        public string InstanceName
        {
            // Returns the instance name.
            get
            {
                return this._InstanceName;
            }
            set
            {
                // Skips equal text.
                if ((this._InstanceName != value))
                {
                    this._InstanceName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the who apply.
        /// </summary>
        /// <value>The who apply.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhoApply", DbType="NChar(30)")]
        public string WhoApply
        {
            // Returns the padded fixed-width text as stored.
            get
            {
                return this._WhoApply;
            }
            set
            {
                // Because of the padding, "X" and "X" followed by spaces compare as different
                // here, so both are stored as distinct values.
                if ((this._WhoApply != value))
                {
                    this._WhoApply = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is apply.
        /// </summary>
        /// <value><c>true</c> if this instance is apply; otherwise, <c>false</c>.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsApply", DbType="Bit")]
        public System.Nullable<bool> IsApply
        {
            // Callers must handle null as well as true and false.
            get
            {
                return this._IsApply;
            }
            set
            {
                // Lifted bool comparison: null to false is stored, and null to null is skipped.
                if ((this._IsApply != value))
                {
                    this._IsApply = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act ID.
        /// </summary>
        /// <value>The ct ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActID", DbType="BigInt NOT NULL")]
        public long ActID
        {
            // Returns the act key.
            get
            {
                return this._ActID;
            }
            set
            {
                // Skips a write when the value is unchanged.
                if ((this._ActID != value))
                {
                    this._ActID = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the notice ID.
        /// </summary>
        /// <value>The notice ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeID", DbType="Int NOT NULL")]
        public int NoticeID
        {
            // Returns the int key.
            get
            {
                return this._NoticeID;
            }
            set
            {
                // Skips a write when the value is unchanged.
                if ((this._NoticeID != value))
                {
                    this._NoticeID = value;
                }
            }
        }
    }
    
    /// <summary>
    /// The widest untracked row. Apart from ActID, every column is nullable: dates and numeric
    /// codes use Nullable types and all text is nullable strings. It raises no change events.
    /// </summary>
    public class PR_GET_ACT_STATISTICResult
    {
        
        /// <summary>
        /// The only required column in this row, so it is the only field that is never null.
        /// </summary>
        private long _ActID;
        
        /// <summary>
        /// Nullable date for its DateTime column.
        /// </summary>
        private System.Nullable<System.DateTime> _ActDateDocument;
        
        /// <summary>
        /// Most text columns in this class are VarChar(MAX), so they have no length cap.
        /// </summary>
        private string _Jurisdiction;
        
        /// <summary>
        /// A nullable long for a nullable BigInt code.
        /// </summary>
        private System.Nullable<long> _PersType;
        
        private string _PersShortName;
        
        private string _MinistryStatus;
        
        private string _Disput;
        
        private string _ActDemand;
        
        /// <summary>
        /// The one text column here with a fixed cap, VarChar(65).
        /// </summary>
        private string _ActStatus;
        
        private string _FirstInsCourtName;
        
        /// <summary>
        /// A nullable long for a nullable BigInt code.
        /// </summary>
        private System.Nullable<long> _ChronologyType;
        
        /// <summary>
        /// A nullable date.
        /// </summary>
        private System.Nullable<System.DateTime> _ChronologyDate;
        
        /// <summary>
        /// Capped at 50 characters, unlike its VarChar(MAX) neighbours.
        /// </summary>
        private string _ChronologyResult;
        
        /// <summary>
        /// FIRes, APRes, CARes, WSRes and WRFRes are five separate VarChar(MAX) text columns, each
        /// of which may be null.
        /// </summary>
        private string _FIRes;
        
        private string _APRes;
        
        private string _CARes;
        
        private string _WSRes;
        
        private string _WRFRes;
        
        /// <summary>
        /// The text, date and name fields from here to the end are all nullable.
        /// </summary>
        private string _ExecDoc;
        
        private System.Nullable<System.DateTime> _ExecDate;
        
        private string _ExecInfo;
        
        private string _MajExecName;
        
        private string _MajExecSurName;
        
        private string _MajExecPatr;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PR_GET_ACT_STATISTICResult"/> class.
        /// </summary>
        public PR_GET_ACT_STATISTICResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the act ID.
        /// </summary>
        /// <value>The ct ID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActID", DbType="BigInt NOT NULL")]
        public long ActID
        {
            // Returns the act key.
            get
            {
                return this._ActID;
            }
            set
            {
                // A numeric equality guard.
                if ((this._ActID != value))
                {
                    this._ActID = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act date document.
        /// </summary>
        /// <value>The ct date document.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActDateDocument", DbType="DateTime")]
        public System.Nullable<System.DateTime> ActDateDocument
        {
            // Returns the nullable document date.
            get
            {
                return this._ActDateDocument;
            }
            set
            {
                // Lifted comparison, so null and dates are handled as distinct values.
                if ((this._ActDateDocument != value))
                {
                    this._ActDateDocument = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the jurisdiction.
        /// </summary>
        /// <value>The jurisdiction.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Jurisdiction", DbType="VarChar(MAX)")]
        public string Jurisdiction
        {
            // Returns the jurisdiction text.
            get
            {
                return this._Jurisdiction;
            }
            set
            {
                // String value equality guard.
                if ((this._Jurisdiction != value))
                {
                    this._Jurisdiction = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the type of the pers.
        /// </summary>
        /// <value>The type of the pers.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersType", DbType="BigInt")]
        public System.Nullable<long> PersType
        {
            // Returns the nullable code; check HasValue before using it.
            get
            {
                return this._PersType;
            }
            set
            {
                // Lifted long comparison: null to 0 is stored, because null and 0 differ.
                if ((this._PersType != value))
                {
                    this._PersType = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the pers short name.
        /// </summary>
        /// <value>The pers short name.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersShortName", DbType="VarChar(MAX)")]
        public string PersShortName
        {
            // Returns the short name.
            get
            {
                return this._PersShortName;
            }
            set
            {
                // Skips equal text.
                if ((this._PersShortName != value))
                {
                    this._PersShortName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the ministry status.
        /// </summary>
        /// <value>The ministry status.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinistryStatus", DbType="VarChar(MAX)")]
        public string MinistryStatus
        {
            // Returns the status text.
            get
            {
                return this._MinistryStatus;
            }
            set
            {
                // Equality guard only.
                if ((this._MinistryStatus != value))
                {
                    this._MinistryStatus = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the disput.
        /// </summary>
        /// <value>The disput.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Disput", DbType="VarChar(MAX)")]
        public string Disput
        {
            // Returns the text as stored.
            get
            {
                return this._Disput;
            }
            set
            {
                // Skips equal text.
                if ((this._Disput != value))
                {
                    this._Disput = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act demand.
        /// </summary>
        /// <value>The ct demand.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActDemand", DbType="VarChar(MAX)")]
        public string ActDemand
        {
            // Returns the demand text.
            get
            {
                return this._ActDemand;
            }
            set
            {
                // Equality guard only.
                if ((this._ActDemand != value))
                {
                    this._ActDemand = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the act status.
        /// </summary>
        /// <value>The ct status.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActStatus", DbType="VarChar(65)")]
        public string ActStatus
        {
            // Returns status text of at most 65 characters from the database.
            get
            {
                return this._ActStatus;
            }
            set
            {
                // Skips equal text.
                if ((this._ActStatus != value))
                {
                    this._ActStatus = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the first ins court.
        /// </summary>
        /// <value>The first ins court.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstInsCourtName", DbType="VarChar(MAX)")]
        public string FirstInsCourtName
        {
            // Returns the court name text.
            get
            {
                return this._FirstInsCourtName;
            }
            set
            {
                // Equality guard only.
                if ((this._FirstInsCourtName != value))
                {
                    this._FirstInsCourtName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the type of the chronology.
        /// </summary>
        /// <value>The type of the chronology.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyType", DbType="BigInt")]
        public System.Nullable<long> ChronologyType
        {
            // Returns the nullable type code.
            get
            {
                return this._ChronologyType;
            }
            set
            {
                // Lifted comparison; null to null is skipped.
                if ((this._ChronologyType != value))
                {
                    this._ChronologyType = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the chronology date.
        /// </summary>
        /// <value>The chronology date.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ChronologyDate
        {
            // Returns the nullable date.
            get
            {
                return this._ChronologyDate;
            }
            set
            {
                // Skips the same date or a repeated null.
                if ((this._ChronologyDate != value))
                {
                    this._ChronologyDate = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the chronology result.
        /// </summary>
        /// <value>The chronology result.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyResult", DbType="VarChar(50)")]
        public string ChronologyResult
        {
            // Returns text of at most 50 characters from the database.
            get
            {
                return this._ChronologyResult;
            }
            set
            {
                // Equality guard only.
                if ((this._ChronologyResult != value))
                {
                    this._ChronologyResult = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the F ires.
        /// </summary>
        /// <value>The F ires.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FIRes", DbType="VarChar(MAX)")]
        public string FIRes
        {
            // Returns the text unchanged.
            get
            {
                return this._FIRes;
            }
            set
            {
                // Skips equal text.
                if ((this._FIRes != value))
                {
                    this._FIRes = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the A pres.
        /// </summary>
        /// <value>The A pres.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APRes", DbType="VarChar(MAX)")]
        public string APRes
        {
            // Returns the text unchanged.
            get
            {
                return this._APRes;
            }
            set
            {
                // Skips equal text.
                if ((this._APRes != value))
                {
                    this._APRes = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the C ares.
        /// </summary>
        /// <value>The C ares.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CARes", DbType="VarChar(MAX)")]
        public string CARes
        {
            // Returns the text unchanged.
            get
            {
                return this._CARes;
            }
            set
            {
                // Skips equal text.
                if ((this._CARes != value))
                {
                    this._CARes = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the W sres.
        /// </summary>
        /// <value>The W sres.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WSRes", DbType="VarChar(MAX)")]
        public string WSRes
        {
            // Returns the text unchanged.
            get
            {
                return this._WSRes;
            }
            set
            {
                // Skips equal text.
                if ((this._WSRes != value))
                {
                    this._WSRes = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the W RF res.
        /// </summary>
        /// <value>The W RF res.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WRFRes", DbType="VarChar(MAX)")]
        public string WRFRes
        {
            // Returns the text unchanged.
            get
            {
                return this._WRFRes;
            }
            set
            {
                // Skips equal text.
                if ((this._WRFRes != value))
                {
                    this._WRFRes = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the exec doc.
        /// </summary>
        /// <value>The exec doc.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecDoc", DbType="VarChar(MAX)")]
        public string ExecDoc
        {
            // Returns the text unchanged.
            get
            {
                return this._ExecDoc;
            }
            set
            {
                // Skips equal text.
                if ((this._ExecDoc != value))
                {
                    this._ExecDoc = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the exec date.
        /// </summary>
        /// <value>The exec date.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ExecDate
        {
            // Returns the nullable date.
            get
            {
                return this._ExecDate;
            }
            set
            {
                // Lifted comparison over Nullable<DateTime>.
                if ((this._ExecDate != value))
                {
                    this._ExecDate = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the exec info.
        /// </summary>
        /// <value>The exec info.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecInfo", DbType="VarChar(MAX)")]
        public string ExecInfo
        {
            // Returns the text unchanged.
            get
            {
                return this._ExecInfo;
            }
            set
            {
                // Skips equal text.
                if ((this._ExecInfo != value))
                {
                    this._ExecInfo = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the name of the exec.
        /// </summary>
        /// <value>The name of the exec.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajExecName", DbType="VarChar(MAX)")]
        public string MajExecName
        {
            // Returns the first of three separate name parts.
            get
            {
                return this._MajExecName;
            }
            set
            {
                // Skips equal text.
                if ((this._MajExecName != value))
                {
                    this._MajExecName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the maj exec name of sur.
        /// </summary>
        /// <value>The maj exec name of sur.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajExecSurName", DbType="VarChar(MAX)")]
        public string MajExecSurName
        {
            // Returns the second name part.
            get
            {
                return this._MajExecSurName;
            }
            set
            {
                // Skips equal text.
                if ((this._MajExecSurName != value))
                {
                    this._MajExecSurName = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the maj exec patr.
        /// </summary>
        /// <value>The maj exec patr.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajExecPatr", DbType="VarChar(MAX)")]
        public string MajExecPatr
        {
            // Returns the third name part.
            get
            {
                return this._MajExecPatr;
            }
            set
            {
                // Skips equal text.
                if ((this._MajExecPatr != value))
                {
                    this._MajExecPatr = value;
                }
            }
        }
    }
}

namespace NordeVo.Properties
{
    /// <summary>
    /// Application settings class; every setting it exposes is application-scoped, so it can be
    /// read at run time but has no setter.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Built once when the type initializes and wrapped by Synchronized, so all threads share
        /// one instance whose setting access is synchronized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Always returns the same shared instance; callers should use this rather than
        /// constructing their own.
        /// </summary>
        public static Settings Default {
            // No lazy creation or null check is needed, because the static field is set before
            // first use.
            get {
                // Returns the synchronized wrapper created at type initialization.
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope makes this read-only at run time. The value comes from the
        /// configuration file, and the attribute's default is used only when the file has no entry
        /// under this key.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost-one.example\\SQLEXPRESS;Initial Catalog=JudicalSystem;Persist Security" +
            " Info=True;User ID=sa;Password=YOUR_PASSWORD")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString {
            // A getter only; there is no setter because application-scoped values cannot be
            // changed through this class.
            get {
                // Looks the value up by key through the base indexer; the key must match the
                // property name exactly, or the lookup finds no such setting.
                return ((string)(this["JudicalSystemConnectionString"]));
            }
        }
        
        /// <summary>
        /// Another application-scoped connection string, read under its own key; it differs from
        /// the others only in its key and default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=172.16.3.4\\SQLEXPRESS;Initial Catalog=JudicalSystem;Persist Security" +
            " Info=True;User ID=sa")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString1 {
            // Same read-only getter pattern.
            get {
                // Key lookup followed by a cast to string.
                return ((string)(this["JudicalSystemConnectionString1"]));
            }
        }
        
        /// <summary>
        /// A separate connection-string setting, with its own key and default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=172.16.3.156\\SQLEXPRESS;Initial Catalog=JudicalSystem;Persist Securit" +
            "y Info=True;User ID=sa;Password=YOUR_PASSWORD")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString2 {
            // Same read-only getter pattern.
            get {
                // Reads the setting under the key JudicalSystemConnectionString2.
                return ((string)(this["JudicalSystemConnectionString2"]));
            }
        }
        
        /// <summary>
        /// A separate connection-string setting, with its own key and default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=172.16.3.3\\SQLEXPRESS;Initial Catalog=JudicalSystem;Persist Security" +
            " Info=True;User ID=sa;Password=YOUR_PASSWORD")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString3 {
            // Same read-only getter pattern.
            get {
                // Reads the setting under the key JudicalSystemConnectionString3.
                return ((string)(this["JudicalSystemConnectionString3"]));
            }
        }
        
        /// <summary>
        /// Unlike the neighbouring defaults, this default uses integrated Windows authentication
        /// instead of a user id.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost-two.example\\SQLEXPRESS;Initial Catalog=JudicalSystem;Integrated Secu" +
            "rity=True")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString4 {
            // Same read-only getter pattern.
            get {
                // Reads the setting under the key JudicalSystemConnectionString4.
                return ((string)(this["JudicalSystemConnectionString4"]));
            }
        }
        
        /// <summary>
        /// A separate connection-string setting, with its own key and default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost-two.example\\SQLEXPRESS;Initial Catalog=JudicalSystem;Persist Security" +
            " Info=True;User ID=sa")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString5 {
            // Same read-only getter pattern.
            get {
                // Reads the setting under the key JudicalSystemConnectionString5.
                return ((string)(this["JudicalSystemConnectionString5"]));
            }
        }
        
        /// <summary>
        /// The last connection-string setting, read the same way as the others.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost-two.example\\SQLEXPRESS;Initial Catalog=JudicalSystem;Persist Security" +
            " Info=True;User ID=sa;Password=YOUR_PASSWORD")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string JudicalSystemConnectionString6 {
            // Same read-only getter pattern.
            get {
                // Reads the setting under the key JudicalSystemConnectionString6.
                return ((string)(this["JudicalSystemConnectionString6"]));
            }
        }
    }
}

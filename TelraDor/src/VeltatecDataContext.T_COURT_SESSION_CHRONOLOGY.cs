/*
 * Maps one row of dbo.T_COURT_SESSION_CHRONOLOGY to a LINQ to SQL entity: a dated court-session
 * entry linked either to an instance and its act or to a criminal case, plus a result, flags and
 * external-source fields. Scalar key properties and object references are kept in step. Setting a
 * reference copies the related key into the backing field and updates the other side's collection.
 * Setting a key directly is refused once its reference has been loaded or assigned. Child
 * collections are EntitySets whose attach and detach callbacks set each child's back-reference,
 * calendar helpers build labels from the loaded graph, and Saving resolves references from raw
 * keys before changes are stored.
 */
namespace TelraDor
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Linq;
    using System.Text;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT_SESSION_CHRONOLOGY")]
	public partial class T_COURT_SESSION_CHRONOLOGY : EntityBaseModel, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared PropertyChangingEventArgs with an empty property name; every
		/// SendPropertyChanging call reuses it, so PropertyChanging listeners are never told which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key, copied back from the database on insert (AutoSync.OnInsert). It is
		/// also the key of the self-association below, so the T_COURT_SESSION_CHRONOLOGY1 setter
		/// writes it too.
		/// </summary>
		private long _ID;
		
		/// <summary>
		/// Nullable key backing fields: this one, _INSTANCE, _RESULT and _CriminalCaseId are each
		/// also written directly by the matching reference setter, which bypasses the key
		/// property's guard and events.
		/// </summary>
		private System.Nullable<long> _INSTANCE_TYPE;
		
		private System.Nullable<long> _INSTANCE;
		
		private System.Nullable<System.DateTime> _DT_DATE;
		
		private System.Nullable<long> _RESULT;
		
		private string _Comment;
		
		private bool _IsRemoved;
		
		private bool _IsFromKad;
		
		private string _KadId;
		
		private System.Nullable<System.DateTime> _DocumentPublishDate;
		
		private System.Nullable<long> _CriminalCaseId;
		
		/// <summary>
		/// Child rows whose key column points at this ID; the constructor creates each set with
		/// attach and detach callbacks.
		/// </summary>
		private EntitySet<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY> _T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies;
		
		private EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> _T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies;
		
		private EntitySet<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC> _T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs;
		
		private EntitySet<T_FILE> _T_FILEs;
		
		private EntitySet<T_TASK_OUTGOING> _T_TASK_OUTGOINGs;
		
		/// <summary>
		/// The two ends of a one-to-one self-association on ID = ID. Field 2 is the unique,
		/// non-foreign-key end and field 1 is the foreign-key end; each setter updates the opposite
		/// end on the partner.
		/// </summary>
		private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY2;
		
		private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY1;
		
		/// <summary>
		/// These references start unloaded (default EntityRef) and are filled by the data context
		/// on load or by their setters.
		/// </summary>
		private EntityRef<T_CRIME_CASE> _T_CRIME_CASE;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		private EntityRef<T_COURT_SESSION_RESULT> _T_COURT_SESSION_RESULT;
		
		private EntityRef<T_INSTANCE_TYPE> _T_INSTANCE_TYPE;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks that another part of this partial class may implement; C# drops calls to any
    /// that stay unimplemented. The Changing hooks receive the new value before the field is
    /// written, and the Changed hooks run after PropertyChanged.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnINSTANCE_TYPEChanging(System.Nullable<long> value);
    partial void OnINSTANCE_TYPEChanged();
    partial void OnINSTANCEChanging(System.Nullable<long> value);
    partial void OnINSTANCEChanged();
    partial void OnDT_DATEChanging(System.Nullable<System.DateTime> value);
    partial void OnDT_DATEChanged();
    partial void OnRESULTChanging(System.Nullable<long> value);
    partial void OnRESULTChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    partial void OnIsRemovedChanging(bool value);
    partial void OnIsRemovedChanged();
    partial void OnIsFromKadChanging(bool value);
    partial void OnIsFromKadChanged();
    partial void OnKadIdChanging(string value);
    partial void OnKadIdChanged();
    partial void OnDocumentPublishDateChanging(System.Nullable<System.DateTime> value);
    partial void OnDocumentPublishDateChanged();
    partial void OnCriminalCaseIdChanging(System.Nullable<long> value);
    partial void OnCriminalCaseIdChanged();
    #endregion

        /// <summary>
        /// Builds the compact label "executor number headPerson result" with single spaces between
        /// the parts, using fallback text for a missing executor or number. The number and head
        /// person are cut by GetTenString, and the result is shortened by
        /// T_COURT_SESSION_RESULT.GetStringShort. A blank head person or result still keeps its
        /// separator. For example, no executor, number "12345678901", head "HEAD" and no result
        /// give the fallback text + " 1234567890| HEAD ".
        /// </summary>
        public static string GetStringForCalendarGoogleMount(string numberAct, string nameHeadPerson, string majorExecutorName, string courtSesionResult) 
        {
            StringBuilder sb = new StringBuilder();
            string space = " ";
            // IsNullOrWhiteSpace treats whitespace-only input like null or empty, so "   " also
            // falls back.
            sb.Append(string.IsNullOrWhiteSpace(majorExecutorName) ? "без.исп." : majorExecutorName);
            sb.Append(space);
            sb.Append(string.IsNullOrWhiteSpace(numberAct) ? "б/н" : GetTenString(numberAct));
            sb.Append(space);
            sb.Append(string.IsNullOrWhiteSpace(nameHeadPerson) ? "" : GetTenString(nameHeadPerson));
            sb.Append(space);
            sb.Append(string.IsNullOrWhiteSpace(courtSesionResult) ? "" : TelraDor.T_COURT_SESSION_RESULT.GetStringShort(courtSesionResult));
            return sb.ToString();
        }

        /// <summary>
        /// Month-view label. It reads DT_DATE.Value directly, so a date is expected. The time is
        /// prefixed only when the hour or minute is non-zero: 00:00 is omitted, while 00:15 is
        /// shown. ToShortTimeString formats with the current culture.
        /// </summary>
        public string ToStringCalendarMount()
        {
            StringBuilder sb = new StringBuilder();
            string space = " ";
            if (this.DT_DATE.Value.Hour != 0 || this.DT_DATE.Value.Minute != 0) {
                sb.Append(this.DT_DATE.Value.ToShortTimeString());
                sb.Append(space);
            }

            // The instance-with-act branch wins whenever an act is reachable, and the crime case
            // is used only otherwise. With neither, the result is just the time prefix, or an
            // empty string at midnight.
            if (this.T_INSTANCE != null && this.T_INSTANCE.T_ACT != null) {
                sb.Append(string.IsNullOrWhiteSpace(this.T_INSTANCE.T_ACT.NUMBER) ? "б/н" : GetTenString(this.T_INSTANCE.T_ACT.NUMBER));
                sb.Append(space);
                // Unlike the number, the head person gets no fallback text before truncation.
                sb.Append(GetTenString(this.T_INSTANCE.T_ACT.NameHeadPerson));
                sb.Append(space);
                // The executor surname is read through T_MINISTRY_EMPLOYEE only when the act's
                // MajorEmloee key has a value; otherwise the fallback text is used.
                sb.Append(this.T_INSTANCE.T_ACT.MajorEmloee.HasValue ? this.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME : "без.исп.");
                sb.Append(space);
                // Short result form. A missing result appends nothing, but the space before it
                // remains.
                sb.Append(this.T_COURT_SESSION_RESULT != null ? this.T_COURT_SESSION_RESULT.ToStringShort() : string.Empty);
            } else if (this.T_CRIME_CASE != null) {
                // A crime case is shown as a fixed prefix followed by its truncated act name, or
                // the no-number fallback.
                sb.Append("Уг.:" + (string.IsNullOrWhiteSpace(this.T_CRIME_CASE.MainTab_ActName) ? "б/н" : GetTenString(this.T_CRIME_CASE.MainTab_ActName)));
                sb.Append(space);
                sb.Append(this.T_CRIME_CASE.T_MINISTRY_EMPLOYEE != null ? this.T_CRIME_CASE.T_MINISTRY_EMPLOYEE.SURNAME : "без.исп.");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Day-view label with ", " separators and no truncation. The act branch lists number,
        /// court title or placeholder, head person, result, executor and demand. The crime-case
        /// branch lists act name, judge with court, and executor.
        /// </summary>
        public string ToStringCalendarDay()
        {
            StringBuilder sb = new StringBuilder();
            string space = ", ";
            if (this.T_INSTANCE != null && this.T_INSTANCE.T_ACT != null) {
                sb.Append(string.IsNullOrWhiteSpace(this.T_INSTANCE.T_ACT.NUMBER) ? "б/н" : this.T_INSTANCE.T_ACT.NUMBER);
                sb.Append(space);
                sb.Append(this.T_INSTANCE.T_COURT != null ? this.T_INSTANCE.T_COURT.TITLE : "Суд не назначен");
                sb.Append(space);
                sb.Append(this.T_INSTANCE.T_ACT.NameHeadPerson);
                sb.Append(space);
                // The result entity is appended through StringBuilder.Append(object), so its
                // ToString is used. A null result appends nothing, which leaves two separators
                // side by side.
                sb.Append(this.T_COURT_SESSION_RESULT);
                sb.Append(space);
                sb.Append(this.T_INSTANCE.T_ACT.MajorEmloee.HasValue ? this.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.SURNAME : "без.исп.");
                sb.Append(space);
                sb.Append(this.T_INSTANCE.T_ACT.DEMAND);
            } else if (this.T_CRIME_CASE != null) {
                sb.Append(string.IsNullOrWhiteSpace(this.T_CRIME_CASE.MainTab_ActName) ? "б/н" : this.T_CRIME_CASE.MainTab_ActName);
                sb.Append(space);
                // The judge's name gets the court title in parentheses only when the judge has a
                // court. For example, judge "J" at court "C" gives "J (C)", and no judge gives
                // placeholder text.
                sb.Append(this.T_CRIME_CASE.T_JUDGE != null ? this.T_CRIME_CASE.T_JUDGE.Name + (this.T_CRIME_CASE.T_JUDGE.T_COURT == null ? "" : " (" + this.T_CRIME_CASE.T_JUDGE.T_COURT.TITLE + ")") : "Судья не назначен");
                sb.Append(space);
                sb.Append(this.T_CRIME_CASE.T_MINISTRY_EMPLOYEE != null ? this.T_CRIME_CASE.T_MINISTRY_EMPLOYEE.SURNAME : "без.исп.");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shortens text longer than 10 characters to its first 10 plus "|". For example,
        /// "ABCDEFGHIJKL" (12 chars) becomes "ABCDEFGHIJ|" (11 chars), while text of 10 or fewer
        /// characters is returned as is. It reads Length, so text must not be null.
        /// </summary>
        private static string GetTenString(string text) 
        {
            string result = text;
            if (text.Length > 10) result = text.Remove(10) + "|";
            return result;
        }

        public static string GetChronologyName(DateTime? dateTime, string result)
        {
            // Produces "[date] result". A null date gives "[] result" because string.Format
            // renders null arguments as empty, and a present date uses DateTime's default
            // current-culture format.
            return string.Format("[{0}] {1}", dateTime, result);
        }

        /// <summary>
        /// Creates the child sets with their attach/detach callbacks and leaves every single
        /// reference unloaded. OnCreated runs last, so a hook implementation sees fully initialised
        /// fields.
        /// </summary>
        public T_COURT_SESSION_CHRONOLOGY()
		{
			this._T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies = new EntitySet<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>(new Action<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>(this.attach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies), new Action<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>(this.detach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies));
			this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies = new EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(new Action<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(this.attach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies), new Action<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(this.detach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies));
			this._T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs = new EntitySet<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>(new Action<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>(this.attach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs), new Action<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>(this.detach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs));
			this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
			this._T_TASK_OUTGOINGs = new EntitySet<T_TASK_OUTGOING>(new Action<T_TASK_OUTGOING>(this.attach_T_TASK_OUTGOINGs), new Action<T_TASK_OUTGOING>(this.detach_T_TASK_OUTGOINGs));
			this._T_COURT_SESSION_CHRONOLOGY2 = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
			this._T_COURT_SESSION_CHRONOLOGY1 = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
			this._T_CRIME_CASE = default(EntityRef<T_CRIME_CASE>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			this._T_COURT_SESSION_RESULT = default(EntityRef<T_COURT_SESSION_RESULT>);
			this._T_INSTANCE_TYPE = default(EntityRef<T_INSTANCE_TYPE>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The property acts only on an actual change, so assigning the current value
				// raises no events.
				if ((this._ID != value))
				{
					// ID is the key of the foreign-key self-reference. Once that reference has
					// been loaded or assigned, changing ID directly throws, and the link must be
					// changed through T_COURT_SESSION_CHRONOLOGY1 instead.
					if (this._T_COURT_SESSION_CHRONOLOGY1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Order matters for change tracking: PropertyChanging fires while the old
					// value is still in place, and PropertyChanged fires after the write.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_TYPE", DbType="BigInt")]
		public System.Nullable<long> INSTANCE_TYPE
		{
			get
			{
				return this._INSTANCE_TYPE;
			}
			set
			{
				// This is a lifted comparison on Nullable<long>: null to null counts as no change,
				// and null to a value counts as a change.
				if ((this._INSTANCE_TYPE != value))
				{
					// This is the same guard as for ID: once T_INSTANCE_TYPE is loaded or
					// assigned, this key can only change by assigning that reference.
					if (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnINSTANCE_TYPEChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE_TYPE = value;
					this.SendPropertyChanged("INSTANCE_TYPE");
					this.OnINSTANCE_TYPEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt")]
		public System.Nullable<long> INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				if ((this._INSTANCE != value))
				{
					// A raw INSTANCE change after T_INSTANCE has been touched throws; assign
					// T_INSTANCE so the key and collections stay consistent.
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnINSTANCEChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
					this.OnINSTANCEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_DATE
		{
			get
			{
				return this._DT_DATE;
			}
			set
			{
				// DT_DATE has no associated reference, so it has no foreign-key guard and can
				// always be set.
				if ((this._DT_DATE != value))
				{
					this.OnDT_DATEChanging(value);
					this.SendPropertyChanging();
					this._DT_DATE = value;
					this.SendPropertyChanged("DT_DATE");
					this.OnDT_DATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RESULT", DbType="BigInt")]
		public System.Nullable<long> RESULT
		{
			get
			{
				return this._RESULT;
			}
			set
			{
				if ((this._RESULT != value))
				{
					// The same guard applies to RESULT against the T_COURT_SESSION_RESULT
					// reference.
					if (this._T_COURT_SESSION_RESULT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRESULTChanging(value);
					this.SendPropertyChanging();
					this._RESULT = value;
					this.SendPropertyChanged("RESULT");
					this.OnRESULTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="VarChar(MAX)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit NOT NULL")]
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
					this.OnIsRemovedChanging(value);
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
					this.OnIsRemovedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsFromKad", DbType="Bit NOT NULL")]
		public bool IsFromKad
		{
			get
			{
				return this._IsFromKad;
			}
			set
			{
				if ((this._IsFromKad != value))
				{
					this.OnIsFromKadChanging(value);
					this.SendPropertyChanging();
					this._IsFromKad = value;
					this.SendPropertyChanged("IsFromKad");
					this.OnIsFromKadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadId", DbType="VarChar(50)")]
		public string KadId
		{
			get
			{
				return this._KadId;
			}
			set
			{
				if ((this._KadId != value))
				{
					this.OnKadIdChanging(value);
					this.SendPropertyChanging();
					this._KadId = value;
					this.SendPropertyChanged("KadId");
					this.OnKadIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentPublishDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DocumentPublishDate
		{
			get
			{
				return this._DocumentPublishDate;
			}
			set
			{
				if ((this._DocumentPublishDate != value))
				{
					this.OnDocumentPublishDateChanging(value);
					this.SendPropertyChanging();
					this._DocumentPublishDate = value;
					this.SendPropertyChanged("DocumentPublishDate");
					this.OnDocumentPublishDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CriminalCaseId", DbType="BigInt")]
		public System.Nullable<long> CriminalCaseId
		{
			get
			{
				return this._CriminalCaseId;
			}
			set
			{
				if ((this._CriminalCaseId != value))
				{
					// The same guard applies to CriminalCaseId against the T_CRIME_CASE reference.
					if (this._T_CRIME_CASE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCriminalCaseIdChanging(value);
					this.SendPropertyChanging();
					this._CriminalCaseId = value;
					this.SendPropertyChanged("CriminalCaseId");
					this.OnCriminalCaseIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY", Storage="_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="ChronologyId")]
		public EntitySet<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY> T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this._T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				// Assign replaces the set's contents, so the detach callback runs for removed
				// children and the attach callback for added ones.
				this._T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY", Storage="_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="ChronologyId")]
		public EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC", Storage="_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs", ThisKey="ID", OtherKey="CourtSessionChronologyId")]
		public EntitySet<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC> T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs;
			}
			set
			{
				this._T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="ChronologyId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_TASK_OUTGOING", Storage="_T_TASK_OUTGOINGs", ThisKey="ID", OtherKey="SessionChronologyId")]
		public EntitySet<T_TASK_OUTGOING> T_TASK_OUTGOINGs
		{
			get
			{
				return this._T_TASK_OUTGOINGs;
			}
			set
			{
				this._T_TASK_OUTGOINGs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGY2", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public T_COURT_SESSION_CHRONOLOGY T_COURT_SESSION_CHRONOLOGY2
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY2.Entity;
			}
			set
			{
				T_COURT_SESSION_CHRONOLOGY previousValue = this._T_COURT_SESSION_CHRONOLOGY2.Entity;
				// The condition is also true when the reference was never loaded or assigned. A
				// first assignment therefore always runs, even of null, and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._T_COURT_SESSION_CHRONOLOGY2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The own end is cleared before the old partner is touched. When the
						// partner's setter calls back into this one, previousValue already equals
						// the new null and the call does nothing.
						this._T_COURT_SESSION_CHRONOLOGY2.Entity = null;
						previousValue.T_COURT_SESSION_CHRONOLOGY1 = null;
					}
					this._T_COURT_SESSION_CHRONOLOGY2.Entity = value;
					if ((value != null))
					{
						// Trace for A.T_COURT_SESSION_CHRONOLOGY2 = B: B's setter for end 1 runs
						// and calls A's end-2 setter again, which is a no-op because A already
						// holds B. B's setter then copies A.ID into B's _ID.
						value.T_COURT_SESSION_CHRONOLOGY1 = this;
					}
					this.SendPropertyChanged("T_COURT_SESSION_CHRONOLOGY2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGY1", ThisKey="ID", OtherKey="ID", IsForeignKey=true)]
		public T_COURT_SESSION_CHRONOLOGY T_COURT_SESSION_CHRONOLOGY1
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY1.Entity;
			}
			set
			{
				T_COURT_SESSION_CHRONOLOGY previousValue = this._T_COURT_SESSION_CHRONOLOGY1.Entity;
				if (((previousValue != value) 
							|| (this._T_COURT_SESSION_CHRONOLOGY1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_COURT_SESSION_CHRONOLOGY1.Entity = null;
						previousValue.T_COURT_SESSION_CHRONOLOGY2 = null;
					}
					this._T_COURT_SESSION_CHRONOLOGY1.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGY2 = this;
						// This end takes the partner's ID, written straight to _ID, so the ID
						// setter's guard and events are skipped. A null value resets _ID to 0
						// (default long).
						this._ID = value.ID;
					}
					else
					{
						this._ID = default(long);
					}
					this.SendPropertyChanged("T_COURT_SESSION_CHRONOLOGY1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_CRIME_CASE", ThisKey="CriminalCaseId", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_CASE T_CRIME_CASE
		{
			get
			{
				return this._T_CRIME_CASE.Entity;
			}
			set
			{
				T_CRIME_CASE previousValue = this._T_CRIME_CASE.Entity;
				if (((previousValue != value) 
							|| (this._T_CRIME_CASE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CRIME_CASE.Entity = null;
						// The old case loses this row from its collection after the local
						// reference is cleared, so a callback into this setter finds nothing left
						// to undo.
						previousValue.T_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_CRIME_CASE.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGies.Add(this);
						// The key is copied from the case's Id into the backing field, skipping
						// CriminalCaseId's guard and events; a null case clears it to null below.
						this._CriminalCaseId = value.Id;
					}
					else
					{
						this._CriminalCaseId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_CASE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE.Entity = null;
						// This works like T_CRIME_CASE: the row is removed from the old instance's
						// collection, added to the new one's, and INSTANCE follows the new
						// instance's ID, or null.
						previousValue.T_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGies.Add(this);
						this._INSTANCE = value.ID;
					}
					else
					{
						this._INSTANCE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_RESULT_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_RESULT", ThisKey="RESULT", OtherKey="ID", IsForeignKey=true)]
		public T_COURT_SESSION_RESULT T_COURT_SESSION_RESULT
		{
			get
			{
				return this._T_COURT_SESSION_RESULT.Entity;
			}
			set
			{
				T_COURT_SESSION_RESULT previousValue = this._T_COURT_SESSION_RESULT.Entity;
				if (((previousValue != value) 
							|| (this._T_COURT_SESSION_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_COURT_SESSION_RESULT.Entity = null;
						// The result reference follows the same pattern: the collections are
						// updated and _RESULT mirrors the result's ID, or null when cleared.
						previousValue.T_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_COURT_SESSION_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGies.Add(this);
						this._RESULT = value.ID;
					}
					else
					{
						this._RESULT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT_SESSION_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_INSTANCE_TYPE", ThisKey="INSTANCE_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE_TYPE T_INSTANCE_TYPE
		{
			get
			{
				return this._T_INSTANCE_TYPE.Entity;
			}
			set
			{
				T_INSTANCE_TYPE previousValue = this._T_INSTANCE_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE_TYPE.Entity = null;
						// The instance-type reference follows the same pattern, and _INSTANCE_TYPE
						// tracks the assigned type's ID.
						previousValue.T_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_INSTANCE_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGies.Add(this);
						this._INSTANCE_TYPE = value.ID;
					}
					else
					{
						this._INSTANCE_TYPE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE_TYPE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any tracked change. It carries the shared empty-name args and fires only
		/// when a handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// New event args are allocated per call so each PropertyChanged carries the changed
		/// property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is added; it signals a pending change on this
		/// entity and points the child's back-reference at this row.
		/// </summary>
		private void attach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies(T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = this;
		}
		
		/// <summary>
		/// Called when a child is removed; it clears the child's back-reference to this row.
		/// </summary>
		private void detach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies(T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = null;
		}
		
		private void attach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies(T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = this;
		}
		
		private void detach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies(T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = null;
		}
		
		private void attach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs(T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = this;
		}
		
		private void detach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs(T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = null;
		}
		
		private void attach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = this;
		}
		
		private void detach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = null;
		}
		
		private void attach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = this;
		}
		
		private void detach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_CHRONOLOGY = null;
		}

        /// <summary>
        /// Runs with the data context before this entity is stored. It turns raw keys into loaded
        /// references and collection memberships when only the key was set.
        /// </summary>
        public override void Saving(VeltatecDataContext dataContext, ChangeAction changeAction)
        {
            T_INSTANCE instance = this.T_INSTANCE;
            // The instance is looked up by key only when the reference is not populated but
            // INSTANCE holds a value.
            if (instance == null && this.INSTANCE.HasValue) {
                instance = dataContext.T_INSTANCEs.FirstOrDefault(x => x.ID == this.INSTANCE);
                // The Contains check keeps this row from being added twice to the instance's
                // collection.
                if (!instance.T_COURT_SESSION_CHRONOLOGies.Contains(this)) instance.T_COURT_SESSION_CHRONOLOGies.Add(this);
            }

            if (this.T_COURT_SESSION_RESULT == null && this.RESULT.HasValue) {
                // This assigns through the reference setter, which also adds this row to the
                // result's collection and rewrites _RESULT with the same ID.
                this.T_COURT_SESSION_RESULT = dataContext.T_COURT_SESSION_RESULTs.Where(x => x.ID == this.RESULT).FirstOrDefault();
            }

            // instance is either the already-loaded reference or the one just queried, and either
            // is handed to AddAdditionalChanges.
            if (instance != null) {
                dataContext.AddAdditionalChanges(instance);
            }
        }
    }
}

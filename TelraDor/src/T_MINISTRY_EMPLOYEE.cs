/*
 * Maps one row of dbo.T_MINISTRY_EMPLOYEE to a LINQ to SQL entity. It exposes the scalar columns,
 * the rows of other tables that point at this employee, and references to a department, a position
 * and a one-to-one self link. Each scalar setter does nothing when the value is unchanged;
 * otherwise it runs a partial Changing hook, raises PropertyChanging, stores the field, raises
 * PropertyChanged and runs the Changed hook. Each reference setter keeps both ends consistent: it
 * detaches from the old target, attaches to the new one and copies the target's ID into the
 * matching key field. Each child collection is an EntitySet whose attach and detach callbacks set
 * or clear the child's back-reference, and an IEnumeratorTable view reads its name from a full
 * name built from surname, name and patronymic.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINISTRY_EMPLOYEE")]
	public partial class T_MINISTRY_EMPLOYEE : INotifyPropertyChanging, INotifyPropertyChanged, IEnumeratorTable
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event. A listener therefore learns that something on this entity is about to change, but
		/// not which property, and no new args object is allocated per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key; it holds the default 0 on a new entity until the database assigns the
		/// identity on insert.
		/// </summary>
		private long _ID;
		
		private string _NAME;
		
		private string _SURNAME;
		
		private string _PATRONYMIC;
		
		/// <summary>
		/// Nullable key to T_MINISTRY_DEPARTMENT.ID, where null means no department. It is written
		/// both by the MINISTRY_DEPARTMENT property and directly by the T_MINISTRY_DEPARTMENT
		/// reference setter.
		/// </summary>
		private System.Nullable<long> _MINISTRY_DEPARTMENT;

        private bool _IsRemoved;

		private System.Nullable<int> _Gender;
		
		private string _PhoneNumber;
		
		private string _Additional;
		
		private System.Nullable<System.DateTime> _BirthDate;
		
		private string _MobilPhoneNumber;
		
		private string _Email;
		
		/// <summary>
		/// Nullable key to T_POSITION.ID, kept in step with _T_POSITION in the same way as the
		/// department key.
		/// </summary>
		private System.Nullable<long> _PositionId;
		
		private bool _LimitProperties;
		
		/// <summary>
		/// Each EntitySet field holds the rows of another table whose foreign key equals this ID.
		/// They are created once in the constructor with attach/detach callbacks, and the property
		/// setters below never replace the instances.
		/// </summary>
		private EntitySet<T_CASE_INSPECTION> _T_CASE_INSPECTIONs;
		
		private EntitySet<T_CLAIM> _T_CLAIMs;
		
		/// <summary>
		/// Second set of T_CLAIM rows. T_CLAIMs matches on ManagerId and this set on
		/// MajorExecutorId, so one claim can appear in both when the same employee holds both
		/// roles.
		/// </summary>
		private EntitySet<T_CLAIM> _T_CLAIMs1;
		
		private EntitySet<T_EMPLOEE_CASE_ACCESS> _T_EMPLOEE_CASE_ACCESSes;
		
		private EntitySet<T_EMPLOEE_CASE_ACCESS> _T_EMPLOEE_CASE_ACCESSes1;
		
		private EntitySet<T_MINEMPLOYEE_ACT> _T_MINEMPLOYEE_ACTs;
		
		private EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY> _T_MINEMPLOYEE_CASE_EXECUTORies;
		
		private EntitySet<T_MINEMPLOYEE_CASE_INSPECTION> _T_MINEMPLOYEE_CASE_INSPECTIONs;
		
		private EntitySet<T_MINEMPLOYEE_CLAIM> _T_MINEMPLOYEE_CLAIMs;
		
		private EntitySet<T_TASK_CHAT_MESSAGE> _T_TASK_CHAT_MESSAGEs;
		
		private EntitySet<T_TASK_INGOING> _T_TASK_INGOINGs;
		
		private EntitySet<T_TASK_NOTICE> _T_TASK_NOTICEs;
		
		private EntitySet<T_TASK_OUTGOING> _T_TASK_OUTGOINGs;
		
		private EntitySet<T_USER> _T_USERs;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs1;
		
		private EntitySet<T_REPORT_TEMPLATE> _T_REPORT_TEMPLATEs;
		
		private EntitySet<T_CASE_EXECUTORY> _T_CASE_EXECUTORies;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		private EntitySet<T_ACT> _T_ACTs1;
		
		private EntitySet<T_MINEMPLOYEE_PROPERTY> _T_MINEMPLOYEE_PROPERTies;

		/// <summary>
		/// The two self-typed references are the two ends of one one-to-one association that joins
		/// ID to ID. _T_MINISTRY_EMPLOYEE1 is the foreign-key end and _T_MINISTRY_EMPLOYEE2 the
		/// other end.
		/// </summary>
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE2;
		
		/// <summary>
		/// Its HasLoadedOrAssignedValue flag decides whether MINISTRY_DEPARTMENT may still be set
		/// directly.
		/// </summary>
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE1;
		
		/// <summary>
		/// Its HasLoadedOrAssignedValue flag decides whether PositionId may still be set directly.
		/// </summary>
		private EntityRef<T_POSITION> _T_POSITION;

    #region Extensibility Method Definitions
    /// <summary>
    /// Runs at the end of the constructor after every EntitySet exists, so an implementation may
    /// use the collections.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each pair runs inside a scalar setter only when the value actually changes. The Changing
    /// hook runs before the field is written and receives the new value; the Changed hook runs
    /// after. A partial method with no implementation is removed by the C# compiler together with
    /// its calls.
    /// </summary>
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnNAMEChanging(string value);
    partial void OnNAMEChanged();
    partial void OnSURNAMEChanging(string value);
    partial void OnSURNAMEChanged();
    partial void OnPATRONYMICChanging(string value);
    partial void OnPATRONYMICChanged();
    partial void OnMINISTRY_DEPARTMENTChanging(System.Nullable<long> value);
    partial void OnMINISTRY_DEPARTMENTChanged();
    partial void OnIsRemovedChanging(bool value);
    partial void OnIsRemovedChanged();
    partial void OnGenderChanging(System.Nullable<int> value);
    partial void OnGenderChanged();
    partial void OnPhoneNumberChanging(string value);
    partial void OnPhoneNumberChanged();
    partial void OnAdditionalChanging(string value);
    partial void OnAdditionalChanged();
    partial void OnBirthDateChanging(System.Nullable<System.DateTime> value);
    partial void OnBirthDateChanged();
    partial void OnMobilPhoneNumberChanging(string value);
    partial void OnMobilPhoneNumberChanged();
    partial void OnEmailChanging(string value);
    partial void OnEmailChanged();
    partial void OnPositionIdChanging(System.Nullable<long> value);
    partial void OnPositionIdChanged();
    partial void OnLimitPropertiesChanging(bool value);
    partial void OnLimitPropertiesChanged();
    #endregion

        /// <summary>
        /// Composed by VeltatecDataContext.GetPersonFullName from surname, name and patronymic, in
        /// that order, on every read. No PropertyChanged is raised for DisplayName when those three
        /// properties change.
        /// </summary>
        public string DisplayName => VeltatecDataContext.GetPersonFullName(this.SURNAME,this.NAME,this.PATRONYMIC);

	    /// <summary>
	    /// Returns the composed full name, so string conversion of an employee shows the person's
	    /// name rather than the type name.
	    /// </summary>
	    public override string ToString()
	    {
	        return DisplayName;
	    }

        #region IEnumeratorTable 
	    /// <summary>
	    /// Explicit interface members are reachable only through an IEnumeratorTable reference. ID
	    /// and IsRemoved pass straight to the mapped properties, so they keep those properties'
	    /// guards and change notifications.
	    /// </summary>
	    long IEnumeratorTable.ID
	    {
	        get { return this.ID; }
	        set { ID = value; }
	    }

        /// <summary>
        /// Reading gives the composed full name, but writing sets only the NAME column. Assigning
        /// "X" and reading back therefore yields GetPersonFullName(SURNAME, "X", PATRONYMIC), not
        /// "X".
        /// </summary>
        string IEnumeratorTable.NAME
	    {
	        get { return DisplayName; }
	        set
	        {
	            NAME = value;
	        }
	    }

	    bool IEnumeratorTable.IsRemoved
	    {
	        get { return this.IsRemoved; }
	        set
            {
                IsRemoved = value;
            }
	    }

	    /// <summary>
	    /// Reads the same full name as NAME. The setter body is empty, so assignments through the
	    /// interface leave the row unchanged.
	    /// </summary>
	    string IEnumeratorTable.Description
	    {
	        get { return DisplayName; }
	        set { }
        }
        #endregion
        /// <summary>
        /// Wires each child collection to this entity's attach/detach methods, so adding or
        /// removing a child through a collection also sets or clears that child's reference to this
        /// employee. The EntityRef fields need no setup because they start empty.
        /// </summary>
        public T_MINISTRY_EMPLOYEE()
		{
			this._T_CASE_INSPECTIONs = new EntitySet<T_CASE_INSPECTION>(new Action<T_CASE_INSPECTION>(this.attach_T_CASE_INSPECTIONs), new Action<T_CASE_INSPECTION>(this.detach_T_CASE_INSPECTIONs));
			this._T_CLAIMs = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(this.attach_T_CLAIMs), new Action<T_CLAIM>(this.detach_T_CLAIMs));
			this._T_CLAIMs1 = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(this.attach_T_CLAIMs1), new Action<T_CLAIM>(this.detach_T_CLAIMs1));
			this._T_EMPLOEE_CASE_ACCESSes = new EntitySet<T_EMPLOEE_CASE_ACCESS>(new Action<T_EMPLOEE_CASE_ACCESS>(this.attach_T_EMPLOEE_CASE_ACCESSes), new Action<T_EMPLOEE_CASE_ACCESS>(this.detach_T_EMPLOEE_CASE_ACCESSes));
			this._T_EMPLOEE_CASE_ACCESSes1 = new EntitySet<T_EMPLOEE_CASE_ACCESS>(new Action<T_EMPLOEE_CASE_ACCESS>(this.attach_T_EMPLOEE_CASE_ACCESSes1), new Action<T_EMPLOEE_CASE_ACCESS>(this.detach_T_EMPLOEE_CASE_ACCESSes1));
			this._T_MINEMPLOYEE_ACTs = new EntitySet<T_MINEMPLOYEE_ACT>(new Action<T_MINEMPLOYEE_ACT>(this.attach_T_MINEMPLOYEE_ACTs), new Action<T_MINEMPLOYEE_ACT>(this.detach_T_MINEMPLOYEE_ACTs));
			this._T_MINEMPLOYEE_CASE_EXECUTORies = new EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY>(new Action<T_MINEMPLOYEE_CASE_EXECUTORY>(this.attach_T_MINEMPLOYEE_CASE_EXECUTORies), new Action<T_MINEMPLOYEE_CASE_EXECUTORY>(this.detach_T_MINEMPLOYEE_CASE_EXECUTORies));
			this._T_MINEMPLOYEE_CASE_INSPECTIONs = new EntitySet<T_MINEMPLOYEE_CASE_INSPECTION>(new Action<T_MINEMPLOYEE_CASE_INSPECTION>(this.attach_T_MINEMPLOYEE_CASE_INSPECTIONs), new Action<T_MINEMPLOYEE_CASE_INSPECTION>(this.detach_T_MINEMPLOYEE_CASE_INSPECTIONs));
			this._T_MINEMPLOYEE_CLAIMs = new EntitySet<T_MINEMPLOYEE_CLAIM>(new Action<T_MINEMPLOYEE_CLAIM>(this.attach_T_MINEMPLOYEE_CLAIMs), new Action<T_MINEMPLOYEE_CLAIM>(this.detach_T_MINEMPLOYEE_CLAIMs));
			this._T_TASK_CHAT_MESSAGEs = new EntitySet<T_TASK_CHAT_MESSAGE>(new Action<T_TASK_CHAT_MESSAGE>(this.attach_T_TASK_CHAT_MESSAGEs), new Action<T_TASK_CHAT_MESSAGE>(this.detach_T_TASK_CHAT_MESSAGEs));
			this._T_TASK_INGOINGs = new EntitySet<T_TASK_INGOING>(new Action<T_TASK_INGOING>(this.attach_T_TASK_INGOINGs), new Action<T_TASK_INGOING>(this.detach_T_TASK_INGOINGs));
			this._T_TASK_NOTICEs = new EntitySet<T_TASK_NOTICE>(new Action<T_TASK_NOTICE>(this.attach_T_TASK_NOTICEs), new Action<T_TASK_NOTICE>(this.detach_T_TASK_NOTICEs));
			this._T_TASK_OUTGOINGs = new EntitySet<T_TASK_OUTGOING>(new Action<T_TASK_OUTGOING>(this.attach_T_TASK_OUTGOINGs), new Action<T_TASK_OUTGOING>(this.detach_T_TASK_OUTGOINGs));
			this._T_USERs = new EntitySet<T_USER>(new Action<T_USER>(this.attach_T_USERs), new Action<T_USER>(this.detach_T_USERs));
			this._T_CRIME_CASEs = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs));
			this._T_CRIME_CASEs1 = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs1), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs1));
			this._T_REPORT_TEMPLATEs = new EntitySet<T_REPORT_TEMPLATE>(new Action<T_REPORT_TEMPLATE>(this.attach_T_REPORT_TEMPLATEs), new Action<T_REPORT_TEMPLATE>(this.detach_T_REPORT_TEMPLATEs));
			this._T_CASE_EXECUTORies = new EntitySet<T_CASE_EXECUTORY>(new Action<T_CASE_EXECUTORY>(this.attach_T_CASE_EXECUTORies), new Action<T_CASE_EXECUTORY>(this.detach_T_CASE_EXECUTORies));
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
			this._T_ACTs1 = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs1), new Action<T_ACT>(this.detach_T_ACTs1));
			this._T_MINEMPLOYEE_PROPERTies = new EntitySet<T_MINEMPLOYEE_PROPERTY>(new Action<T_MINEMPLOYEE_PROPERTY>(this.attach_T_MINEMPLOYEE_PROPERTies), new Action<T_MINEMPLOYEE_PROPERTY>(this.detach_T_MINEMPLOYEE_PROPERTies));
			OnCreated();
		}

		/// <summary>
		/// Identity primary key: the database generates it on insert, and AutoSync.OnInsert writes
		/// the generated value back into this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Equal values return early, so reassigning the same ID raises no events and skips
				// the guard below.
				if ((this._ID != value))
				{
					// Once the foreign-key end T_MINISTRY_EMPLOYEE1 has been loaded or assigned,
					// ID follows that entity, so a direct change throws
					// ForeignKeyReferenceAlreadyHasValueException. Change the reference instead.
					if (this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The same order holds in every scalar setter: partial hook with the incoming
					// value, PropertyChanging so the tracker can record the old state, the write,
					// PropertyChanged with the column name, then the post-change hook.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		/// <summary>
		/// Nullable VarChar(MAX) column. The != test on strings compares contents, so assigning an
		/// equal string raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(MAX)")]
		public string NAME
		{
			get
			{
				return this._NAME;
			}
			set
			{
				if ((this._NAME != value))
				{
					this.OnNAMEChanging(value);
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
					this.OnNAMEChanged();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as NAME. SURNAME is also the first argument of the full name in
		/// DisplayName.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SURNAME", DbType="VarChar(MAX)")]
		public string SURNAME
		{
			get
			{
				return this._SURNAME;
			}
			set
			{
				if ((this._SURNAME != value))
				{
					this.OnSURNAMEChanging(value);
					this.SendPropertyChanging();
					this._SURNAME = value;
					this.SendPropertyChanged("SURNAME");
					this.OnSURNAMEChanged();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as NAME. PATRONYMIC is the last part of DisplayName, so its changes also
		/// alter what the interface NAME and Description return.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PATRONYMIC", DbType="VarChar(MAX)")]
		public string PATRONYMIC
		{
			get
			{
				return this._PATRONYMIC;
			}
			set
			{
				if ((this._PATRONYMIC != value))
				{
					this.OnPATRONYMICChanging(value);
					this.SendPropertyChanging();
					this._PATRONYMIC = value;
					this.SendPropertyChanged("PATRONYMIC");
					this.OnPATRONYMICChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to the department, where null means none. The lifted != treats null and
		/// null as equal, so setting null twice does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINISTRY_DEPARTMENT", DbType="BigInt")]
		public System.Nullable<long> MINISTRY_DEPARTMENT
		{
			get
			{
				return this._MINISTRY_DEPARTMENT;
			}
			set
			{
				if ((this._MINISTRY_DEPARTMENT != value))
				{
					// When the department entity is already loaded or assigned, the key has to
					// change through T_MINISTRY_DEPARTMENT, which updates both. Setting it here
					// would leave key and entity disagreeing, so it throws instead.
					if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMINISTRY_DEPARTMENTChanging(value);
					this.SendPropertyChanging();
					this._MINISTRY_DEPARTMENT = value;
					this.SendPropertyChanged("MINISTRY_DEPARTMENT");
					this.OnMINISTRY_DEPARTMENTChanged();
				}
			}
		}

        /// <summary>
        /// Non-nullable bit column; IEnumeratorTable.IsRemoved reads and writes it through this
        /// property.
        /// </summary>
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
		
		/// <summary>
		/// Nullable int column; no set of allowed values is enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="Int")]
		public System.Nullable<int> Gender
		{
			get
			{
				return this._Gender;
			}
			set
			{
				if ((this._Gender != value))
				{
					this.OnGenderChanging(value);
					this.SendPropertyChanging();
					this._Gender = value;
					this.SendPropertyChanged("Gender");
					this.OnGenderChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column. The length limit belongs to the column; this setter accepts any
		/// string, including null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhoneNumber", DbType="VarChar(50)")]
		public string PhoneNumber
		{
			get
			{
				return this._PhoneNumber;
			}
			set
			{
				if ((this._PhoneNumber != value))
				{
					this.OnPhoneNumberChanging(value);
					this.SendPropertyChanging();
					this._PhoneNumber = value;
					this.SendPropertyChanged("PhoneNumber");
					this.OnPhoneNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(1000) column with the same unchecked-length rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Additional", DbType="VarChar(1000)")]
		public string Additional
		{
			get
			{
				return this._Additional;
			}
			set
			{
				if ((this._Additional != value))
				{
					this.OnAdditionalChanging(value);
					this.SendPropertyChanging();
					this._Additional = value;
					this.SendPropertyChanged("Additional");
					this.OnAdditionalChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime column; no range check is made before storing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BirthDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> BirthDate
		{
			get
			{
				return this._BirthDate;
			}
			set
			{
				if ((this._BirthDate != value))
				{
					this.OnBirthDateChanging(value);
					this.SendPropertyChanging();
					this._BirthDate = value;
					this.SendPropertyChanged("BirthDate");
					this.OnBirthDateChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column, handled like PhoneNumber.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilPhoneNumber", DbType="VarChar(50)")]
		public string MobilPhoneNumber
		{
			get
			{
				return this._MobilPhoneNumber;
			}
			set
			{
				if ((this._MobilPhoneNumber != value))
				{
					this.OnMobilPhoneNumberChanging(value);
					this.SendPropertyChanging();
					this._MobilPhoneNumber = value;
					this.SendPropertyChanged("MobilPhoneNumber");
					this.OnMobilPhoneNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(255) column; the format is not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="VarChar(255)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to T_POSITION.ID, guarded like MINISTRY_DEPARTMENT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PositionId", DbType="BigInt")]
		public System.Nullable<long> PositionId
		{
			get
			{
				return this._PositionId;
			}
			set
			{
				if ((this._PositionId != value))
				{
					// Throws once the T_POSITION reference is loaded or assigned. Set T_POSITION
					// instead so the key and the entity stay in step.
					if (this._T_POSITION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPositionIdChanging(value);
					this.SendPropertyChanging();
					this._PositionId = value;
					this.SendPropertyChanged("PositionId");
					this.OnPositionIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable bit flag using the same notify pattern; nothing in this class reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LimitProperties", DbType="Bit NOT NULL")]
		public bool LimitProperties
		{
			get
			{
				return this._LimitProperties;
			}
			set
			{
				if ((this._LimitProperties != value))
				{
					this.OnLimitPropertiesChanging(value);
					this.SendPropertyChanging();
					this._LimitProperties = value;
					this.SendPropertyChanged("LimitProperties");
					this.OnLimitPropertiesChanged();
				}
			}
		}
		
		/// <summary>
		/// Inspection rows whose MajorExecutorId equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CASE_INSPECTION", Storage="_T_CASE_INSPECTIONs", ThisKey="ID", OtherKey="MajorExecutorId")]
		public EntitySet<T_CASE_INSPECTION> T_CASE_INSPECTIONs
		{
			get
			{
				return this._T_CASE_INSPECTIONs;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the EntitySet
				// object, so the callbacks wired in the constructor stay attached.
				this._T_CASE_INSPECTIONs.Assign(value);
			}
		}
		
		/// <summary>
		/// Claims whose ManagerId is this ID; their back-reference is the child's
		/// T_MINISTRY_EMPLOYEE.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CLAIM", Storage="_T_CLAIMs", ThisKey="ID", OtherKey="ManagerId")]
		public EntitySet<T_CLAIM> T_CLAIMs
		{
			get
			{
				return this._T_CLAIMs;
			}
			set
			{
				this._T_CLAIMs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CLAIM1", Storage="_T_CLAIMs1", ThisKey="ID", OtherKey="MajorExecutorId")]
		public EntitySet<T_CLAIM> T_CLAIMs1
		{
			get
			{
				return this._T_CLAIMs1;
			}
			set
			{
				this._T_CLAIMs1.Assign(value);
			}
		}
		
		/// <summary>
		/// Case access rows keyed by EmploeeId. The next set holds rows keyed by AccessEmploeeId,
		/// and each set's callbacks write a different back-reference on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_EMPLOEE_CASE_ACCESS", Storage="_T_EMPLOEE_CASE_ACCESSes", ThisKey="ID", OtherKey="EmploeeId")]
		public EntitySet<T_EMPLOEE_CASE_ACCESS> T_EMPLOEE_CASE_ACCESSes
		{
			get
			{
				return this._T_EMPLOEE_CASE_ACCESSes;
			}
			set
			{
				this._T_EMPLOEE_CASE_ACCESSes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_EMPLOEE_CASE_ACCESS1", Storage="_T_EMPLOEE_CASE_ACCESSes1", ThisKey="ID", OtherKey="AccessEmploeeId")]
		public EntitySet<T_EMPLOEE_CASE_ACCESS> T_EMPLOEE_CASE_ACCESSes1
		{
			get
			{
				return this._T_EMPLOEE_CASE_ACCESSes1;
			}
			set
			{
				this._T_EMPLOEE_CASE_ACCESSes1.Assign(value);
			}
		}
		
		/// <summary>
		/// Act links whose MINISTRY_EMPLOYEE column equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACTs", ThisKey="ID", OtherKey="MINISTRY_EMPLOYEE")]
		public EntitySet<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
		{
			get
			{
				return this._T_MINEMPLOYEE_ACTs;
			}
			set
			{
				this._T_MINEMPLOYEE_ACTs.Assign(value);
			}
		}
		
		/// <summary>
		/// Executory links whose EmployeeId is this ID; the two sets after it match EmployeeId in
		/// their own tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_CASE_EXECUTORY", Storage="_T_MINEMPLOYEE_CASE_EXECUTORies", ThisKey="ID", OtherKey="EmployeeId")]
		public EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY> T_MINEMPLOYEE_CASE_EXECUTORies
		{
			get
			{
				return this._T_MINEMPLOYEE_CASE_EXECUTORies;
			}
			set
			{
				this._T_MINEMPLOYEE_CASE_EXECUTORies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_CASE_INSPECTION", Storage="_T_MINEMPLOYEE_CASE_INSPECTIONs", ThisKey="ID", OtherKey="EmployeeId")]
		public EntitySet<T_MINEMPLOYEE_CASE_INSPECTION> T_MINEMPLOYEE_CASE_INSPECTIONs
		{
			get
			{
				return this._T_MINEMPLOYEE_CASE_INSPECTIONs;
			}
			set
			{
				this._T_MINEMPLOYEE_CASE_INSPECTIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_CLAIM", Storage="_T_MINEMPLOYEE_CLAIMs", ThisKey="ID", OtherKey="EmployeeId")]
		public EntitySet<T_MINEMPLOYEE_CLAIM> T_MINEMPLOYEE_CLAIMs
		{
			get
			{
				return this._T_MINEMPLOYEE_CLAIMs;
			}
			set
			{
				this._T_MINEMPLOYEE_CLAIMs.Assign(value);
			}
		}
		
		/// <summary>
		/// Chat messages whose MinistryEmploeeId is this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_CHAT_MESSAGE", Storage="_T_TASK_CHAT_MESSAGEs", ThisKey="ID", OtherKey="MinistryEmploeeId")]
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
		/// Incoming tasks whose RecipientId is this ID; outgoing tasks further down match SenderId
		/// instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_INGOING", Storage="_T_TASK_INGOINGs", ThisKey="ID", OtherKey="RecipientId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_NOTICE", Storage="_T_TASK_NOTICEs", ThisKey="ID", OtherKey="EmploeeId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_OUTGOING", Storage="_T_TASK_OUTGOINGs", ThisKey="ID", OtherKey="SenderId")]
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
		
		/// <summary>
		/// User rows whose EmploeeId is this ID; nothing here limits their number.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_USER", Storage="_T_USERs", ThisKey="ID", OtherKey="EmploeeId")]
		public EntitySet<T_USER> T_USERs
		{
			get
			{
				return this._T_USERs;
			}
			set
			{
				this._T_USERs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CRIME_CASE", Storage="_T_CRIME_CASEs", ThisKey="ID", OtherKey="MainTab_Executer")]
		public EntitySet<T_CRIME_CASE> T_CRIME_CASEs
		{
			get
			{
				return this._T_CRIME_CASEs;
			}
			set
			{
				this._T_CRIME_CASEs.Assign(value);
			}
		}
		
		/// <summary>
		/// Children added here get their T_MINISTRY_EMPLOYEE1 reference set, while T_CRIME_CASEs
		/// sets T_MINISTRY_EMPLOYEE.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CRIME_CASE1", Storage="_T_CRIME_CASEs1", ThisKey="ID", OtherKey="MainTab_Executer")]
		public EntitySet<T_CRIME_CASE> T_CRIME_CASEs1
		{
			get
			{
				return this._T_CRIME_CASEs1;
			}
			set
			{
				this._T_CRIME_CASEs1.Assign(value);
			}
		}
		
		/// <summary>
		/// Report templates whose OwnerId is this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_REPORT_TEMPLATE", Storage="_T_REPORT_TEMPLATEs", ThisKey="ID", OtherKey="OwnerId")]
		public EntitySet<T_REPORT_TEMPLATE> T_REPORT_TEMPLATEs
		{
			get
			{
				return this._T_REPORT_TEMPLATEs;
			}
			set
			{
				this._T_REPORT_TEMPLATEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORies", ThisKey="ID", OtherKey="MajorExecutorId")]
		public EntitySet<T_CASE_EXECUTORY> T_CASE_EXECUTORies
		{
			get
			{
				return this._T_CASE_EXECUTORies;
			}
			set
			{
				this._T_CASE_EXECUTORies.Assign(value);
			}
		}
		
		/// <summary>
		/// Acts where this employee is in MajorEmloee. T_ACTs1 holds acts where this employee is in
		/// PreviousMajorEmploee.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="MajorEmloee")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				this._T_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_ACT1", Storage="_T_ACTs1", ThisKey="ID", OtherKey="PreviousMajorEmploee")]
		public EntitySet<T_ACT> T_ACTs1
		{
			get
			{
				return this._T_ACTs1;
			}
			set
			{
				this._T_ACTs1.Assign(value);
			}
		}
		
		/// <summary>
		/// Property rows whose MINISTRY_EMPLOYEE column is this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_PROPERTY", Storage="_T_MINEMPLOYEE_PROPERTies", ThisKey="ID", OtherKey="MINISTRY_EMPLOYEE")]
		public EntitySet<T_MINEMPLOYEE_PROPERTY> T_MINEMPLOYEE_PROPERTies
		{
			get
			{
				return this._T_MINEMPLOYEE_PROPERTies;
			}
			set
			{
				this._T_MINEMPLOYEE_PROPERTies.Assign(value);
			}
		}
		
		/// <summary>
		/// Non-foreign-key end of the one-to-one self association on ID. IsUnique means at most one
		/// entity sits at the other end, so this is a single reference, not a set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINISTRY_EMPLOYEE", Storage="_T_MINISTRY_EMPLOYEE2", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE2
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEE2.Entity;
			}
			set
			{
				T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE2.Entity;
				// Proceeds when the target differs, or when nothing has been loaded or assigned
				// yet, so an explicit null on a fresh reference is still recorded as assigned.
				if (((previousValue != value) 
							|| (this._T_MINISTRY_EMPLOYEE2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This end is cleared before the old partner is told. When the partner's
					// setter calls back with null, it finds null already here with a value
					// assigned, and returns.
					if ((previousValue != null))
					{
						this._T_MINISTRY_EMPLOYEE2.Entity = null;
						previousValue.T_MINISTRY_EMPLOYEE1 = null;
					}
					// The new partner is stored before the reciprocal call, so when its setter
					// assigns this end back, it finds the same entity already here and stops. That
					// setter also copies this ID into the partner: if this ID is 7, the partner's
					// ID becomes 7.
					this._T_MINISTRY_EMPLOYEE2.Entity = value;
					if ((value != null))
					{
						value.T_MINISTRY_EMPLOYEE1 = this;
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE2");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key end of the department association, matching MINISTRY_DEPARTMENT to
		/// T_MINISTRY_DEPARTMENT.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_MINISTRY_EMPLOYEE", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="MINISTRY_DEPARTMENT", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENT.Entity;
			}
			set
			{
				T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before Remove. Any call back into this setter with
					// null then sees old and new both null with a value assigned, and returns at
					// once.
					if ((previousValue != null))
					{
						this._T_MINISTRY_DEPARTMENT.Entity = null;
						previousValue.T_MINISTRY_EMPLOYEEs.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						// Joins the new department's collection, then writes value.ID straight
						// into the key field. This skips the MINISTRY_DEPARTMENT setter, whose
						// guard would throw now that the reference is assigned. Assigning a
						// department with ID 12 leaves MINISTRY_DEPARTMENT at 12, and
						// PropertyChanged is raised only for T_MINISTRY_DEPARTMENT.
						value.T_MINISTRY_EMPLOYEEs.Add(this);
						this._MINISTRY_DEPARTMENT = value.ID;
					}
					else
					{
						// Without a department the key becomes null, matching the empty reference.
						this._MINISTRY_DEPARTMENT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key end of the self association: this row's own ID is the key, and it points at
		/// the row with the same ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINISTRY_EMPLOYEE", Storage="_T_MINISTRY_EMPLOYEE1", ThisKey="ID", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE1
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEE1.Entity;
			}
			set
			{
				T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE1.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears this end before the old partner drops its T_MINISTRY_EMPLOYEE2,
						// so that setter's call back here finds nothing left to change.
						this._T_MINISTRY_EMPLOYEE1.Entity = null;
						previousValue.T_MINISTRY_EMPLOYEE2 = null;
					}
					this._T_MINISTRY_EMPLOYEE1.Entity = value;
					if ((value != null))
					{
						value.T_MINISTRY_EMPLOYEE2 = this;
						// Writes the partner's ID straight into _ID, bypassing the ID setter's
						// guard and events. Linking to an employee with ID 7 makes this ID 7, with
						// only a T_MINISTRY_EMPLOYEE1 notification.
						this._ID = value.ID;
					}
					else
					{
						// Clearing the link resets ID to 0.
						this._ID = default(long);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE1");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key end of the position association, matching PositionId to T_POSITION.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_POSITION_T_MINISTRY_EMPLOYEE", Storage="_T_POSITION", ThisKey="PositionId", OtherKey="ID", IsForeignKey=true)]
		public T_POSITION T_POSITION
		{
			get
			{
				return this._T_POSITION.Entity;
			}
			set
			{
				T_POSITION previousValue = this._T_POSITION.Entity;
				if (((previousValue != value) 
							|| (this._T_POSITION.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, for the same reason as in the department setter.
						this._T_POSITION.Entity = null;
						previousValue.T_MINISTRY_EMPLOYEEs.Remove(this);
					}
					this._T_POSITION.Entity = value;
					if ((value != null))
					{
						value.T_MINISTRY_EMPLOYEEs.Add(this);
						// Copies the position's ID into the key field directly, bypassing
						// PositionId's guard; only T_POSITION is reported as changed.
						this._PositionId = value.ID;
					}
					else
					{
						// Without a position the key becomes null.
						this._PositionId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_POSITION");
				}
			}
		}
		
		/// <summary>
		/// Subscribers are called by SendPropertyChanging with the shared empty-named args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every scalar or reference change and from each attach/detach callback; it
		/// does nothing when there are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after a change with the property's name. It builds a new args object per call and
		/// does nothing without subscribers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Run by T_CASE_INSPECTIONs when an item is added. It reports this entity as changing,
		/// then points the child's T_MINISTRY_EMPLOYEE at this employee, so the collection and the
		/// child's reference agree.
		/// </summary>
		private void attach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		/// <summary>
		/// Run when an item leaves T_CASE_INSPECTIONs; it clears the child's reference to this
		/// employee.
		/// </summary>
		private void detach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// Claims added through T_CLAIMs get their T_MINISTRY_EMPLOYEE reference set to this
		/// employee.
		/// </summary>
		private void attach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// Claims added through T_CLAIMs1 get the child's second reference, T_MINISTRY_EMPLOYEE1,
		/// set instead, matching the MajorExecutorId association.
		/// </summary>
		private void attach_T_CLAIMs1(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = this;
		}
		
		/// <summary>
		/// Removal from T_CLAIMs1 clears only T_MINISTRY_EMPLOYEE1, leaving any T_MINISTRY_EMPLOYEE
		/// on the claim untouched.
		/// </summary>
		private void detach_T_CLAIMs1(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = null;
		}
		
		private void attach_T_EMPLOEE_CASE_ACCESSes(T_EMPLOEE_CASE_ACCESS entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_EMPLOEE_CASE_ACCESSes(T_EMPLOEE_CASE_ACCESS entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// Access rows added through the second set get T_MINISTRY_EMPLOYEE1, the reference matched
		/// to AccessEmploeeId.
		/// </summary>
		private void attach_T_EMPLOEE_CASE_ACCESSes1(T_EMPLOEE_CASE_ACCESS entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = this;
		}
		
		private void detach_T_EMPLOEE_CASE_ACCESSes1(T_EMPLOEE_CASE_ACCESS entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = null;
		}
		
		private void attach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_MINEMPLOYEE_CASE_EXECUTORies(T_MINEMPLOYEE_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_MINEMPLOYEE_CASE_EXECUTORies(T_MINEMPLOYEE_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_MINEMPLOYEE_CASE_INSPECTIONs(T_MINEMPLOYEE_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_MINEMPLOYEE_CASE_INSPECTIONs(T_MINEMPLOYEE_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_MINEMPLOYEE_CLAIMs(T_MINEMPLOYEE_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_MINEMPLOYEE_CLAIMs(T_MINEMPLOYEE_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// Sets the added message's T_MINISTRY_EMPLOYEE to this employee; the detach below reverses
		/// it.
		/// </summary>
		private void attach_T_TASK_CHAT_MESSAGEs(T_TASK_CHAT_MESSAGE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_TASK_CHAT_MESSAGEs(T_TASK_CHAT_MESSAGE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_TASK_INGOINGs(T_TASK_INGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_TASK_INGOINGs(T_TASK_INGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_TASK_NOTICEs(T_TASK_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_TASK_NOTICEs(T_TASK_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// An added user row is pointed at this employee; removing it clears that reference.
		/// </summary>
		private void attach_T_USERs(T_USER entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_USERs(T_USER entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// Sets T_MINISTRY_EMPLOYEE1 on crime cases added through T_CRIME_CASEs1.
		/// </summary>
		private void attach_T_CRIME_CASEs1(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = this;
		}
		
		private void detach_T_CRIME_CASEs1(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = null;
		}
		
		private void attach_T_REPORT_TEMPLATEs(T_REPORT_TEMPLATE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_REPORT_TEMPLATEs(T_REPORT_TEMPLATE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
		
		/// <summary>
		/// Acts added through T_ACTs1 get T_MINISTRY_EMPLOYEE1, the reference matched to
		/// PreviousMajorEmploee.
		/// </summary>
		private void attach_T_ACTs1(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = this;
		}
		
		/// <summary>
		/// Removal from T_ACTs1 clears only that second reference on the act.
		/// </summary>
		private void detach_T_ACTs1(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE1 = null;
		}
		
		private void attach_T_MINEMPLOYEE_PROPERTies(T_MINEMPLOYEE_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		/// <summary>
		/// Like every detach callback, it reports a change on this employee before clearing the
		/// child's reference.
		/// </summary>
		private void detach_T_MINEMPLOYEE_PROPERTies(T_MINEMPLOYEE_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
	}
}

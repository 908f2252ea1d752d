/*
 * Maps one row of the dbo.T_CRIME_CASE table to an object that LINQ to SQL can query, track and
 * save. Each column lives in a private field behind a property. The property's setter raises
 * PropertyChanging before a real change and PropertyChanged after it, and a DataContext uses these
 * events to work out what to update. Six EntitySet collections hold child rows that point back
 * here through their own key column. Eight EntityRef references hold parent rows found through
 * this row's nullable key columns. Setting a parent reference rewrites the matching key column and
 * moves this case between the parents' collections, while setting a key column directly is refused
 * once its reference has been loaded or assigned.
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

	/// <summary>
	/// The table attribute binds the class to dbo.T_CRIME_CASE. The two notification interfaces let
	/// a DataContext track edits through events raised by the setters below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_CASE")]
	public class T_CRIME_CASE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Backing field for the identity primary key. On a new object it stays 0 until an insert
		/// is submitted and the database value is copied back.
		/// </summary>
		private long _Id;
		
		/// <summary>
		/// Nullable flag: null stands for a NULL column and is a separate state from false in every
		/// setter comparison.
		/// </summary>
		private System.Nullable<bool> _IsRemoved;
		
		private string _MainTab_ActName;
		
		private System.Nullable<System.DateTime> _MainTab_ActDate;
		
		private string _MainTab_InfoLizing;
		
		/// <summary>
		/// Key of an employee row. Two references, _T_MINISTRY_EMPLOYEE and _T_MINISTRY_EMPLOYEE1,
		/// both read and write this one field.
		/// </summary>
		private System.Nullable<long> _MainTab_Executer;
		
		/// <summary>
		/// Key of a department row, shared in the same way by _T_MINISTRY_DEPARTMENT and
		/// _T_MINISTRY_DEPARTMENT1.
		/// </summary>
		private System.Nullable<long> _MainTab_Department;
		
		private string _MainTab_Problem;
		
		/// <summary>
		/// Key matched against the ID of the state held in _T_CRIME_CASE_STATE.
		/// </summary>
		private System.Nullable<long> _MainTab_StateId;
		
		/// <summary>
		/// Plain nullable number with no reference over it in this class, so nothing guards its
		/// setter.
		/// </summary>
		private System.Nullable<long> _MainTab_CategoryId;
		
		private System.Nullable<bool> _MainTab_IsOutgoing;
		
		private System.Nullable<decimal> _MainTab_CriminalSum;
		
		private string _ProceedingTab_Number;
		
		private System.Nullable<System.DateTime> _ProceedingTab_Date;
		
		private string _ProceedingTab_CrimCode;
		
		private string _ProceedingTab_Reason;
		
		private string _ProceedingTab_Basis;
		
		/// <summary>
		/// Key matched against the Id of the division in _T_CRIME_DIVISION.
		/// </summary>
		private System.Nullable<long> _ProceedingTab_Division;
		
		private string _ProceedingTab_Comment;
		
		private string _ProceedingTab_More;
		
		private string _EnforcementTab_Number;
		
		private System.Nullable<System.DateTime> _EnforcementTab_Date;
		
		private string _EnforcementTab_CrimCode;
		
		/// <summary>
		/// Key matched against the Id of the division in _T_CRIME_DIVISION1, a second link to the
		/// same parent type.
		/// </summary>
		private System.Nullable<long> _EnforcementTab_Division;
		
		private string _EnforcementTab_Comment;
		
		private string _EnforcementTab_More;
		
		private string _HearingTab_Number;
		
		private System.Nullable<System.DateTime> _HearingTab_Date;
		
		/// <summary>
		/// Key matched against the ID of the judge in _T_JUDGE.
		/// </summary>
		private System.Nullable<long> _HearingTab_Judge;
		
		private string _HearingTab_Result;
		
		private string _HearingTab_Resume;
		
		private string _HearingTab_Comment;
		
		private string _HearingTab_More;
		
		private string _DocumentsTab_Comment;
		
		private string _DocumentsTab_More;
		
		private System.Nullable<bool> _IsArchived;
		
		private System.Nullable<bool> _IsPurged;
		
		/// <summary>
		/// Child collections. The constructor creates each one with attach and detach callbacks, so
		/// adding or removing a child also sets or clears that child's link back to this case.
		/// </summary>
		private EntitySet<T_CRIME_CONTRACT> _T_CRIME_CONTRACTs;
		
		private EntitySet<T_CRIME_BIND_ACTPERSON_CASE> _T_CRIME_BIND_ACTPERSON_CASEs;
		
		private EntitySet<T_CRIME_BIND_PROCEEDING_OFFICER_CASE> _T_CRIME_BIND_PROCEEDING_OFFICER_CASEs;
		
		private EntitySet<T_DOCUMENT> _T_DOCUMENTs;
		
		private EntitySet<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE> _T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs;

		private EntitySet<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGies;

		/// <summary>
		/// Parent references start empty. After a row is loaded or a value is assigned,
		/// HasLoadedOrAssignedValue is true and the matching key setter starts throwing.
		/// </summary>
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		private EntityRef<T_JUDGE> _T_JUDGE;
		
		private EntityRef<T_CRIME_CASE_STATE> _T_CRIME_CASE_STATE;
		
		private EntityRef<T_CRIME_DIVISION> _T_CRIME_DIVISION;
		
		private EntityRef<T_CRIME_DIVISION> _T_CRIME_DIVISION1;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT1;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE1;
	
		/// <summary>
		/// Builds the six child collections with their callbacks and leaves every parent reference
		/// unloaded. No column field is set, so strings and nullable columns start as null and Id
		/// starts at 0.
		/// </summary>
		public T_CRIME_CASE()
		{
			// Each delegate pair runs on Add and Remove of its set. The property setters later use
			// Assign, so these same instances, with their callbacks, stay in place for the
			// object's life.
			this._T_CRIME_CONTRACTs = new EntitySet<T_CRIME_CONTRACT>(new Action<T_CRIME_CONTRACT>(this.attach_T_CRIME_CONTRACTs), new Action<T_CRIME_CONTRACT>(this.detach_T_CRIME_CONTRACTs));
			this._T_CRIME_BIND_ACTPERSON_CASEs = new EntitySet<T_CRIME_BIND_ACTPERSON_CASE>(new Action<T_CRIME_BIND_ACTPERSON_CASE>(this.attach_T_CRIME_BIND_ACTPERSON_CASEs), new Action<T_CRIME_BIND_ACTPERSON_CASE>(this.detach_T_CRIME_BIND_ACTPERSON_CASEs));
			this._T_CRIME_BIND_PROCEEDING_OFFICER_CASEs = new EntitySet<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>(new Action<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>(this.attach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs), new Action<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>(this.detach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs));
			this._T_DOCUMENTs = new EntitySet<T_DOCUMENT>(new Action<T_DOCUMENT>(this.attach_T_DOCUMENTs), new Action<T_DOCUMENT>(this.detach_T_DOCUMENTs));
			this._T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs = new EntitySet<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>(new Action<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>(this.attach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs), new Action<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>(this.detach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs));
			this._T_COURT_SESSION_CHRONOLOGies = new EntitySet<T_COURT_SESSION_CHRONOLOGY>(new Action<T_COURT_SESSION_CHRONOLOGY>(this.attach_T_COURT_SESSION_CHRONOLOGies), new Action<T_COURT_SESSION_CHRONOLOGY>(this.detach_T_COURT_SESSION_CHRONOLOGies));
			// default(EntityRef<T>) is an empty reference whose HasLoadedOrAssignedValue is false.
			// These lines restate the zero value the struct fields already have.
			this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_JUDGE = default(EntityRef<T_JUDGE>);
			this._T_CRIME_CASE_STATE = default(EntityRef<T_CRIME_CASE_STATE>);
			this._T_CRIME_DIVISION = default(EntityRef<T_CRIME_DIVISION>);
			this._T_CRIME_DIVISION1 = default(EntityRef<T_CRIME_DIVISION>);
			this._T_MINISTRY_DEPARTMENT1 = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
			this._T_MINISTRY_EMPLOYEE1 = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// IsDbGenerated leaves the value to the database IDENTITY on insert. AutoSync.OnInsert
		/// reads the new value back into _Id after the row is inserted. Every child association
		/// below joins on this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value raises no events, so the tracker records no change.
				if ((this._Id != value))
				{
					// Changing fires before the field is written, so a listener can still see the
					// old value.
					this.SendPropertyChanging();
					this._Id = value;
					// The name passed must match the property name exactly for bound listeners to
					// refresh the right member.
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit")]
		public System.Nullable<bool> IsRemoved
		{
			get
			{
				return this._IsRemoved;
			}
			set
			{
				// The lifted != on bool? counts null versus false as a change but null versus null
				// as no change. For example, null to false fires both events; null to null fires
				// none.
				if ((this._IsRemoved != value))
				{
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) is a non-Unicode column type, unlike NVarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_ActName", DbType="VarChar(MAX)")]
		public string MainTab_ActName
		{
			get
			{
				return this._MainTab_ActName;
			}
			set
			{
				// String != compares contents, so a different instance with the same characters is
				// not a change, while null versus any non-null string is.
				if ((this._MainTab_ActName != value))
				{
					this.SendPropertyChanging();
					this._MainTab_ActName = value;
					this.SendPropertyChanged("MainTab_ActName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_ActDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> MainTab_ActDate
		{
			get
			{
				return this._MainTab_ActDate;
			}
			set
			{
				// Nullable DateTime comparison: two equal dates, or two nulls, skip the events.
				if ((this._MainTab_ActDate != value))
				{
					this.SendPropertyChanging();
					this._MainTab_ActDate = value;
					this.SendPropertyChanged("MainTab_ActDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_InfoLizing", DbType="VarChar(MAX)")]
		public string MainTab_InfoLizing
		{
			get
			{
				return this._MainTab_InfoLizing;
			}
			set
			{
				if ((this._MainTab_InfoLizing != value))
				{
					this.SendPropertyChanging();
					this._MainTab_InfoLizing = value;
					this.SendPropertyChanged("MainTab_InfoLizing");
				}
			}
		}
		
		/// <summary>
		/// Parent key for both employee associations declared near the end of the class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_Executer", DbType="BigInt")]
		public System.Nullable<long> MainTab_Executer
		{
			get
			{
				return this._MainTab_Executer;
			}
			set
			{
				// Only a real change reaches the guard, so writing the same number never throws,
				// even when a reference is loaded.
				if ((this._MainTab_Executer != value))
				{
					// Once either employee reference holds a value, the key may change only
					// through that reference. The exception is thrown before any event or write,
					// leaving the field unchanged.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue || this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The raw field is reached only while both references are empty, so key and
					// objects cannot disagree through this path.
					this.SendPropertyChanging();
					this._MainTab_Executer = value;
					this.SendPropertyChanged("MainTab_Executer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_Department", DbType="BigInt")]
		public System.Nullable<long> MainTab_Department
		{
			get
			{
				return this._MainTab_Department;
			}
			set
			{
				// Same rule as MainTab_Executer: a changed key is accepted only while neither
				// department reference is loaded or assigned.
				if ((this._MainTab_Department != value))
				{
					// Checks both department references because both use this one key column.
					if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue || this._T_MINISTRY_DEPARTMENT1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MainTab_Department = value;
					this.SendPropertyChanged("MainTab_Department");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_Problem", DbType="VarChar(MAX)")]
		public string MainTab_Problem
		{
			get
			{
				return this._MainTab_Problem;
			}
			set
			{
				if ((this._MainTab_Problem != value))
				{
					this.SendPropertyChanging();
					this._MainTab_Problem = value;
					this.SendPropertyChanged("MainTab_Problem");
				}
			}
		}
		
		/// <summary>
		/// Key column for the state association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_StateId", DbType="BigInt")]
		public System.Nullable<long> MainTab_StateId
		{
			get
			{
				return this._MainTab_StateId;
			}
			set
			{
				// Once the state object is loaded or assigned, change the state through
				// T_CRIME_CASE_STATE rather than this number.
				if ((this._MainTab_StateId != value))
				{
					if (this._T_CRIME_CASE_STATE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MainTab_StateId = value;
					this.SendPropertyChanged("MainTab_StateId");
				}
			}
		}
		
		/// <summary>
		/// No association uses this key here, so the setter has only the equality check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_CategoryId", DbType="BigInt")]
		public System.Nullable<long> MainTab_CategoryId
		{
			get
			{
				return this._MainTab_CategoryId;
			}
			set
			{
				if ((this._MainTab_CategoryId != value))
				{
					this.SendPropertyChanging();
					this._MainTab_CategoryId = value;
					this.SendPropertyChanged("MainTab_CategoryId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_IsOutgoing", DbType="Bit")]
		public System.Nullable<bool> MainTab_IsOutgoing
		{
			get
			{
				return this._MainTab_IsOutgoing;
			}
			set
			{
				if ((this._MainTab_IsOutgoing != value))
				{
					this.SendPropertyChanging();
					this._MainTab_IsOutgoing = value;
					this.SendPropertyChanged("MainTab_IsOutgoing");
				}
			}
		}
		
		/// <summary>
		/// Declared as Decimal(18,2), which is 18 digits in total with 2 after the point on the
		/// database side.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MainTab_CriminalSum", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> MainTab_CriminalSum
		{
			get
			{
				return this._MainTab_CriminalSum;
			}
			set
			{
				if ((this._MainTab_CriminalSum != value))
				{
					this.SendPropertyChanging();
					this._MainTab_CriminalSum = value;
					this.SendPropertyChanged("MainTab_CriminalSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_Number", DbType="VarChar(MAX)")]
		public string ProceedingTab_Number
		{
			get
			{
				return this._ProceedingTab_Number;
			}
			set
			{
				if ((this._ProceedingTab_Number != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_Number = value;
					this.SendPropertyChanged("ProceedingTab_Number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_Date", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProceedingTab_Date
		{
			get
			{
				return this._ProceedingTab_Date;
			}
			set
			{
				if ((this._ProceedingTab_Date != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_Date = value;
					this.SendPropertyChanged("ProceedingTab_Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_CrimCode", DbType="VarChar(MAX)")]
		public string ProceedingTab_CrimCode
		{
			get
			{
				return this._ProceedingTab_CrimCode;
			}
			set
			{
				if ((this._ProceedingTab_CrimCode != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_CrimCode = value;
					this.SendPropertyChanged("ProceedingTab_CrimCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_Reason", DbType="VarChar(MAX)")]
		public string ProceedingTab_Reason
		{
			get
			{
				return this._ProceedingTab_Reason;
			}
			set
			{
				if ((this._ProceedingTab_Reason != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_Reason = value;
					this.SendPropertyChanged("ProceedingTab_Reason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_Basis", DbType="VarChar(MAX)")]
		public string ProceedingTab_Basis
		{
			get
			{
				return this._ProceedingTab_Basis;
			}
			set
			{
				if ((this._ProceedingTab_Basis != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_Basis = value;
					this.SendPropertyChanged("ProceedingTab_Basis");
				}
			}
		}
		
		/// <summary>
		/// Key column for the T_CRIME_DIVISION association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_Division", DbType="BigInt")]
		public System.Nullable<long> ProceedingTab_Division
		{
			get
			{
				return this._ProceedingTab_Division;
			}
			set
			{
				if ((this._ProceedingTab_Division != value))
				{
					// Throws once the proceeding division reference is loaded or assigned; the
					// reference setter is then the only way to change this value.
					if (this._T_CRIME_DIVISION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProceedingTab_Division = value;
					this.SendPropertyChanged("ProceedingTab_Division");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_Comment", DbType="VarChar(MAX)")]
		public string ProceedingTab_Comment
		{
			get
			{
				return this._ProceedingTab_Comment;
			}
			set
			{
				if ((this._ProceedingTab_Comment != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_Comment = value;
					this.SendPropertyChanged("ProceedingTab_Comment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProceedingTab_More", DbType="VarChar(MAX)")]
		public string ProceedingTab_More
		{
			get
			{
				return this._ProceedingTab_More;
			}
			set
			{
				if ((this._ProceedingTab_More != value))
				{
					this.SendPropertyChanging();
					this._ProceedingTab_More = value;
					this.SendPropertyChanged("ProceedingTab_More");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnforcementTab_Number", DbType="VarChar(MAX)")]
		public string EnforcementTab_Number
		{
			get
			{
				return this._EnforcementTab_Number;
			}
			set
			{
				if ((this._EnforcementTab_Number != value))
				{
					this.SendPropertyChanging();
					this._EnforcementTab_Number = value;
					this.SendPropertyChanged("EnforcementTab_Number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnforcementTab_Date", DbType="DateTime")]
		public System.Nullable<System.DateTime> EnforcementTab_Date
		{
			get
			{
				return this._EnforcementTab_Date;
			}
			set
			{
				if ((this._EnforcementTab_Date != value))
				{
					this.SendPropertyChanging();
					this._EnforcementTab_Date = value;
					this.SendPropertyChanged("EnforcementTab_Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnforcementTab_CrimCode", DbType="VarChar(MAX)")]
		public string EnforcementTab_CrimCode
		{
			get
			{
				return this._EnforcementTab_CrimCode;
			}
			set
			{
				if ((this._EnforcementTab_CrimCode != value))
				{
					this.SendPropertyChanging();
					this._EnforcementTab_CrimCode = value;
					this.SendPropertyChanged("EnforcementTab_CrimCode");
				}
			}
		}
		
		/// <summary>
		/// Key column for the T_CRIME_DIVISION1 association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnforcementTab_Division", DbType="BigInt")]
		public System.Nullable<long> EnforcementTab_Division
		{
			get
			{
				return this._EnforcementTab_Division;
			}
			set
			{
				if ((this._EnforcementTab_Division != value))
				{
					// Guards only _T_CRIME_DIVISION1, so loading the proceeding division does not
					// block changes here.
					if (this._T_CRIME_DIVISION1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EnforcementTab_Division = value;
					this.SendPropertyChanged("EnforcementTab_Division");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnforcementTab_Comment", DbType="VarChar(MAX)")]
		public string EnforcementTab_Comment
		{
			get
			{
				return this._EnforcementTab_Comment;
			}
			set
			{
				if ((this._EnforcementTab_Comment != value))
				{
					this.SendPropertyChanging();
					this._EnforcementTab_Comment = value;
					this.SendPropertyChanged("EnforcementTab_Comment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnforcementTab_More", DbType="VarChar(MAX)")]
		public string EnforcementTab_More
		{
			get
			{
				return this._EnforcementTab_More;
			}
			set
			{
				if ((this._EnforcementTab_More != value))
				{
					this.SendPropertyChanging();
					this._EnforcementTab_More = value;
					this.SendPropertyChanged("EnforcementTab_More");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_Number", DbType="VarChar(MAX)")]
		public string HearingTab_Number
		{
			get
			{
				return this._HearingTab_Number;
			}
			set
			{
				if ((this._HearingTab_Number != value))
				{
					this.SendPropertyChanging();
					this._HearingTab_Number = value;
					this.SendPropertyChanged("HearingTab_Number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_Date", DbType="DateTime")]
		public System.Nullable<System.DateTime> HearingTab_Date
		{
			get
			{
				return this._HearingTab_Date;
			}
			set
			{
				if ((this._HearingTab_Date != value))
				{
					this.SendPropertyChanging();
					this._HearingTab_Date = value;
					this.SendPropertyChanged("HearingTab_Date");
				}
			}
		}
		
		/// <summary>
		/// Key column for the T_JUDGE association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_Judge", DbType="BigInt")]
		public System.Nullable<long> HearingTab_Judge
		{
			get
			{
				return this._HearingTab_Judge;
			}
			set
			{
				if ((this._HearingTab_Judge != value))
				{
					// Throws once the judge reference is loaded or assigned.
					if (this._T_JUDGE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HearingTab_Judge = value;
					this.SendPropertyChanged("HearingTab_Judge");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_Result", DbType="VarChar(MAX)")]
		public string HearingTab_Result
		{
			get
			{
				return this._HearingTab_Result;
			}
			set
			{
				if ((this._HearingTab_Result != value))
				{
					this.SendPropertyChanging();
					this._HearingTab_Result = value;
					this.SendPropertyChanged("HearingTab_Result");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_Resume", DbType="VarChar(MAX)")]
		public string HearingTab_Resume
		{
			get
			{
				return this._HearingTab_Resume;
			}
			set
			{
				if ((this._HearingTab_Resume != value))
				{
					this.SendPropertyChanging();
					this._HearingTab_Resume = value;
					this.SendPropertyChanged("HearingTab_Resume");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_Comment", DbType="VarChar(MAX)")]
		public string HearingTab_Comment
		{
			get
			{
				return this._HearingTab_Comment;
			}
			set
			{
				if ((this._HearingTab_Comment != value))
				{
					this.SendPropertyChanging();
					this._HearingTab_Comment = value;
					this.SendPropertyChanged("HearingTab_Comment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HearingTab_More", DbType="VarChar(MAX)")]
		public string HearingTab_More
		{
			get
			{
				return this._HearingTab_More;
			}
			set
			{
				if ((this._HearingTab_More != value))
				{
					this.SendPropertyChanging();
					this._HearingTab_More = value;
					this.SendPropertyChanged("HearingTab_More");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsTab_Comment", DbType="VarChar(MAX)")]
		public string DocumentsTab_Comment
		{
			get
			{
				return this._DocumentsTab_Comment;
			}
			set
			{
				if ((this._DocumentsTab_Comment != value))
				{
					this.SendPropertyChanging();
					this._DocumentsTab_Comment = value;
					this.SendPropertyChanged("DocumentsTab_Comment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsTab_More", DbType="VarChar(MAX)")]
		public string DocumentsTab_More
		{
			get
			{
				return this._DocumentsTab_More;
			}
			set
			{
				if ((this._DocumentsTab_More != value))
				{
					this.SendPropertyChanging();
					this._DocumentsTab_More = value;
					this.SendPropertyChanged("DocumentsTab_More");
				}
			}
		}
		
		/// <summary>
		/// Nullable flag with the same null, false and true comparison rules as IsRemoved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsArchived", DbType="Bit")]
		public System.Nullable<bool> IsArchived
		{
			get
			{
				return this._IsArchived;
			}
			set
			{
				if ((this._IsArchived != value))
				{
					this.SendPropertyChanging();
					this._IsArchived = value;
					this.SendPropertyChanged("IsArchived");
				}
			}
		}
		
		/// <summary>
		/// Another nullable flag; no code here ties it to IsArchived or IsRemoved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPurged", DbType="Bit")]
		public System.Nullable<bool> IsPurged
		{
			get
			{
				return this._IsPurged;
			}
			set
			{
				if ((this._IsPurged != value))
				{
					this.SendPropertyChanging();
					this._IsPurged = value;
					this.SendPropertyChanged("IsPurged");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: the contracts whose CrimeCaseId equals this Id. Assign copies the
		/// given entities into the existing set instead of replacing the field, so the
		/// constructor's callbacks fire for each change.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_CONTRACT", Storage="_T_CRIME_CONTRACTs", ThisKey="Id", OtherKey="CrimeCaseId")]
		public EntitySet<T_CRIME_CONTRACT> T_CRIME_CONTRACTs
		{
			get
			{
				return this._T_CRIME_CONTRACTs;
			}
			set
			{
				this._T_CRIME_CONTRACTs.Assign(value);
			}
		}
		
		/// <summary>
		/// Children matched through a key named CaseId rather than CrimeCaseId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_BIND_ACTPERSON_CASE", Storage="_T_CRIME_BIND_ACTPERSON_CASEs", ThisKey="Id", OtherKey="CaseId")]
		public EntitySet<T_CRIME_BIND_ACTPERSON_CASE> T_CRIME_BIND_ACTPERSON_CASEs
		{
			get
			{
				return this._T_CRIME_BIND_ACTPERSON_CASEs;
			}
			set
			{
				this._T_CRIME_BIND_ACTPERSON_CASEs.Assign(value);
			}
		}
		
		/// <summary>
		/// Children matched through CrimeCaseId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_BIND_PROCEEDING_OFFICER_CASE", Storage="_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs", ThisKey="Id", OtherKey="CrimeCaseId")]
		public EntitySet<T_CRIME_BIND_PROCEEDING_OFFICER_CASE> T_CRIME_BIND_PROCEEDING_OFFICER_CASEs
		{
			get
			{
				return this._T_CRIME_BIND_PROCEEDING_OFFICER_CASEs;
			}
			set
			{
				this._T_CRIME_BIND_PROCEEDING_OFFICER_CASEs.Assign(value);
			}
		}
		
		/// <summary>
		/// Documents matched through CriminalCaseId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_DOCUMENT", Storage="_T_DOCUMENTs", ThisKey="Id", OtherKey="CriminalCaseId")]
		public EntitySet<T_DOCUMENT> T_DOCUMENTs
		{
			get
			{
				return this._T_DOCUMENTs;
			}
			set
			{
				this._T_DOCUMENTs.Assign(value);
			}
		}
		
		/// <summary>
		/// Children matched through CrimeCaseId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE", Storage="_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs", ThisKey="Id", OtherKey="CrimeCaseId")]
		public EntitySet<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE> T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs
		{
			get
			{
				return this._T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs;
			}
			set
			{
				this._T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Assign(value);
			}
		}
		
		/// <summary>
		/// Chronology rows matched through CriminalCaseId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGies", ThisKey="Id", OtherKey="CriminalCaseId")]
		public EntitySet<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				this._T_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}
		/// <summary>
		/// IsForeignKey marks this row as the child side: MainTab_Department is matched to the
		/// department's ID. T_MINISTRY_DEPARTMENT1 maps the same key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CRIME_CASE", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="MainTab_Department", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENT.Entity;
			}
			set
			{
				// Captured before any change so it can be unhooked from the old parent.
				T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT.Entity;
				// Proceeds on a real change, or on any first assignment. An unloaded reference
				// reports null, and assigning null must still mark it as assigned.
				if (((previousValue != value) 
							|| (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The field is cleared before Remove. If the removal calls back into this
					// setter with null, the guard then finds nothing to change and returns, so the
					// swap does not recurse.
					if ((previousValue != null))
					{
						this._T_MINISTRY_DEPARTMENT.Entity = null;
						previousValue.T_CRIME_CASEs.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection keeps both sides in step. The key
						// is then copied, so a department with ID 7 leaves MainTab_Department at
						// 7.
						value.T_CRIME_CASEs.Add(this);
						this._MainTab_Department = value.ID;
					}
					else
					{
						// Writes the field directly. The guarded MainTab_Department setter would
						// throw here because the reference now counts as assigned.
						this._MainTab_Department = default(Nullable<long>);
					}
					// Only the association name is announced; no PropertyChanged is raised for
					// MainTab_Department even though it changed.
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
				}
			}
		}
		
		/// <summary>
		/// Parent judge found through HearingTab_Judge matched to the judge's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JUDGE_T_CRIME_CASE", Storage="_T_JUDGE", ThisKey="HearingTab_Judge", OtherKey="ID", IsForeignKey=true)]
		public T_JUDGE T_JUDGE
		{
			get
			{
				return this._T_JUDGE.Entity;
			}
			set
			{
				T_JUDGE previousValue = this._T_JUDGE.Entity;
				// Same first-assignment rule as the department setter: an unloaded reference is
				// always written, even with the same value.
				if (((previousValue != value) 
							|| (this._T_JUDGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so a callback into this setter ends at the guard
						// instead of recursing.
						this._T_JUDGE.Entity = null;
						previousValue.T_CRIME_CASEs.Remove(this);
					}
					this._T_JUDGE.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs.Add(this);
						// The key follows the object: a judge with ID 3 sets HearingTab_Judge to
						// 3; null sets it back to null.
						this._HearingTab_Judge = value.ID;
					}
					else
					{
						this._HearingTab_Judge = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_JUDGE");
				}
			}
		}
		
		/// <summary>
		/// Parent state found through MainTab_StateId matched to the state's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_STATE_T_CRIME_CASE", Storage="_T_CRIME_CASE_STATE", ThisKey="MainTab_StateId", OtherKey="ID", IsForeignKey=true)]
		public T_CRIME_CASE_STATE T_CRIME_CASE_STATE
		{
			get
			{
				return this._T_CRIME_CASE_STATE.Entity;
			}
			set
			{
				T_CRIME_CASE_STATE previousValue = this._T_CRIME_CASE_STATE.Entity;
				if (((previousValue != value) 
							|| (this._T_CRIME_CASE_STATE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Unhooks the case from the previous state's T_CRIME_CASEs after clearing the
					// field, using the same ordering reason as the other references.
					if ((previousValue != null))
					{
						this._T_CRIME_CASE_STATE.Entity = null;
						previousValue.T_CRIME_CASEs.Remove(this);
					}
					this._T_CRIME_CASE_STATE.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs.Add(this);
						// Copies the state's ID into the key field directly, bypassing the guarded
						// setter.
						this._MainTab_StateId = value.ID;
					}
					else
					{
						this._MainTab_StateId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_CASE_STATE");
				}
			}
		}
		
		/// <summary>
		/// Parent division for the proceeding fields. This parent's key property is Id, not ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_DIVISION_T_CRIME_CASE", Storage="_T_CRIME_DIVISION", ThisKey="ProceedingTab_Division", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_DIVISION T_CRIME_DIVISION
		{
			get
			{
				return this._T_CRIME_DIVISION.Entity;
			}
			set
			{
				T_CRIME_DIVISION previousValue = this._T_CRIME_DIVISION.Entity;
				if (((previousValue != value) 
							|| (this._T_CRIME_DIVISION.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CRIME_DIVISION.Entity = null;
						// The old division drops the case from T_CRIME_CASEs, the collection
						// paired with this association.
						previousValue.T_CRIME_CASEs.Remove(this);
					}
					this._T_CRIME_DIVISION.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs.Add(this);
						// For example, assigning a division whose Id is 12 leaves
						// ProceedingTab_Division at 12.
						this._ProceedingTab_Division = value.Id;
					}
					else
					{
						this._ProceedingTab_Division = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_DIVISION");
				}
			}
		}
		
		/// <summary>
		/// Second link to the same division type, through EnforcementTab_Division. On the parent it
		/// is paired with T_CRIME_CASEs1, so the two links use separate collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_DIVISION_T_CRIME_CASE1", Storage="_T_CRIME_DIVISION1", ThisKey="EnforcementTab_Division", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_DIVISION T_CRIME_DIVISION1
		{
			get
			{
				return this._T_CRIME_DIVISION1.Entity;
			}
			set
			{
				T_CRIME_DIVISION previousValue = this._T_CRIME_DIVISION1.Entity;
				if (((previousValue != value) 
							|| (this._T_CRIME_DIVISION1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CRIME_DIVISION1.Entity = null;
						// Removal uses T_CRIME_CASEs1, matching the Add below. Using T_CRIME_CASEs
						// instead would edit the other association's list.
						previousValue.T_CRIME_CASEs1.Remove(this);
					}
					this._T_CRIME_DIVISION1.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs1.Add(this);
						// Only the enforcement key changes; ProceedingTab_Division is not touched.
						this._EnforcementTab_Division = value.Id;
					}
					else
					{
						this._EnforcementTab_Division = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_DIVISION1");
				}
			}
		}
		
		/// <summary>
		/// Second department link over the same MainTab_Department column. For example, setting
		/// T_MINISTRY_DEPARTMENT to ID 7 and then this one to ID 9 leaves the key at 9, while the
		/// first reference still holds department 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CRIME_CASE1", Storage="_T_MINISTRY_DEPARTMENT1", ThisKey="MainTab_Department", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT1
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENT1.Entity;
			}
			set
			{
				T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT1.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_DEPARTMENT1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINISTRY_DEPARTMENT1.Entity = null;
						// Uses the parent's T_CRIME_CASEs1, keeping this link apart from the
						// T_CRIME_CASEs list used by T_MINISTRY_DEPARTMENT.
						previousValue.T_CRIME_CASEs1.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT1.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs1.Add(this);
						this._MainTab_Department = value.ID;
					}
					else
					{
						// Clearing this reference also nulls the shared key, whatever
						// T_MINISTRY_DEPARTMENT still holds.
						this._MainTab_Department = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT1");
				}
			}
		}
		
		/// <summary>
		/// Employee link through MainTab_Executer, paired with the parent's T_CRIME_CASEs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CRIME_CASE", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MainTab_Executer", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEE.Entity;
			}
			set
			{
				T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINISTRY_EMPLOYEE.Entity = null;
						previousValue.T_CRIME_CASEs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs.Add(this);
						// For example, an employee with ID 42 sets MainTab_Executer to 42.
						this._MainTab_Executer = value.ID;
					}
					else
					{
						this._MainTab_Executer = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		/// <summary>
		/// Second employee link over the same MainTab_Executer column, paired with the parent's
		/// T_CRIME_CASEs1. Whichever of the two setters runs last decides the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CRIME_CASE1", Storage="_T_MINISTRY_EMPLOYEE1", ThisKey="MainTab_Executer", OtherKey="ID", IsForeignKey=true)]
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
						this._T_MINISTRY_EMPLOYEE1.Entity = null;
						previousValue.T_CRIME_CASEs1.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE1.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CASEs1.Add(this);
						// Overwrites the key that T_MINISTRY_EMPLOYEE may have set; that reference
						// keeps its own object.
						this._MainTab_Executer = value.ID;
					}
					else
					{
						this._MainTab_Executer = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE1");
				}
			}
		}
		
		/// <summary>
		/// Raised with an empty property name before any tracked change, including child adds and
		/// removes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, with the property or association name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and callback calls this before mutating. It passes the one shared args
		/// object, so listeners learn only that this object is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, for example an object never attached to a DataContext, nothing
			// is raised.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args for each call because the name differs from property to property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a contract is added to _T_CRIME_CONTRACTs. It announces a change on this case,
		/// then points the contract's T_CRIME_CASE at this object so the contract's side of the
		/// link matches the collection.
		/// </summary>
		private void attach_T_CRIME_CONTRACTs(T_CRIME_CONTRACT entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = this;
		}
		
		/// <summary>
		/// Runs on removal and sets the contract's back-reference to null, so the contract no
		/// longer names this case.
		/// </summary>
		private void detach_T_CRIME_CONTRACTs(T_CRIME_CONTRACT entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = null;
		}
		
		/// <summary>
		/// Same attach pattern for rows joined through CaseId.
		/// </summary>
		private void attach_T_CRIME_BIND_ACTPERSON_CASEs(T_CRIME_BIND_ACTPERSON_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = this;
		}
		
		/// <summary>
		/// Clears the back-reference of a removed row.
		/// </summary>
		private void detach_T_CRIME_BIND_ACTPERSON_CASEs(T_CRIME_BIND_ACTPERSON_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = null;
		}
		
		/// <summary>
		/// Attach pattern for proceeding officer links.
		/// </summary>
		private void attach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs(T_CRIME_BIND_PROCEEDING_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = this;
		}
		
		/// <summary>
		/// Detach pattern for proceeding officer links.
		/// </summary>
		private void detach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs(T_CRIME_BIND_PROCEEDING_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = null;
		}
		
		/// <summary>
		/// Points an added document at this case.
		/// </summary>
		private void attach_T_DOCUMENTs(T_DOCUMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = this;
		}
		
		/// <summary>
		/// Clears the back-reference of a removed document.
		/// </summary>
		private void detach_T_DOCUMENTs(T_DOCUMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = null;
		}
		
		/// <summary>
		/// Attach pattern for law enforcement officer links.
		/// </summary>
		private void attach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs(T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = this;
		}
		
		/// <summary>
		/// Detach pattern for law enforcement officer links.
		/// </summary>
		private void detach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs(T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = null;
		}
		
		/// <summary>
		/// Points an added chronology row at this case.
		/// </summary>
		private void attach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = this;
		}
		
		/// <summary>
		/// Clears the back-reference of a removed chronology row.
		/// </summary>
		private void detach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE = null;
		}
		
		/// <summary>
		/// Created once for the type and reused by every SendPropertyChanging call; the empty name
		/// means no single property is named.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591

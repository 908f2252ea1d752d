/*
 * Maps one row of the dbo.T_CASE_EXECUTORY table for LINQ to SQL and keeps it in step with the
 * rows it links to. Scalar columns live in private fields behind properties that raise
 * PropertyChanging before and PropertyChanged after a real change, so a change tracker can watch
 * edits. Six foreign-key columns each pair with an EntityRef. The reference setter rewrites the
 * key field and moves this row between the old and new parent's T_CASE_EXECUTORies sets, while the
 * key setter refuses to run once the reference is loaded or assigned. Two EntitySets hold child
 * rows, and their attach and detach callbacks point each child's back-reference at this row or
 * clear it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CASE_EXECUTORY")]
	public class T_CASE_EXECUTORY : IObjectWithId, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared PropertyChangingEventArgs with an empty name serves every property. A
		/// PropertyChanging listener therefore learns only that this object is about to change, not
		/// which member, and no args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private bool _IsRemoved;
		
		private System.Nullable<long> _OrganizationId;
		
		private System.Nullable<long> _ContractorId;
		
		private System.Nullable<System.DateTime> _ExecutoryDate;
		
		private decimal _Sum;
		
		private string _OtherActionToCommit;
		
		private bool _IsEnforcement;
		
		private System.Nullable<System.DateTime> _ForcingDate;
		
		private bool _IsTransferredToBanks;
		
		private string _TransferredToBanksComment;
		
		private bool _IsTransferredToBailiff;
		
		private string _BailiffName;
		
		private bool _IsTransferredToTreasury;
		
		private System.Nullable<long> _ResultId;
		
		private decimal _RecoveredSum;
		
		private string _OtherActionCommited;
		
		private string _ResultComment;
		
		private long _MajorExecutorId;
		
		private int _ActStateId;
		
		private System.Nullable<long> _CaseId;
		
		private System.Nullable<System.DateTime> _IssueDate;
		
		/// <summary>
		/// Child collections hold rows whose key column equals this row's ID; the association
		/// attributes on T_FILEs and T_MINEMPLOYEE_CASE_EXECUTORies name those columns.
		/// </summary>
		private EntitySet<T_FILE> _T_FILEs;
		
		private EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY> _T_MINEMPLOYEE_CASE_EXECUTORies;
		
		/// <summary>
		/// Parent references start with nothing loaded or assigned. That is the state each
		/// key-column setter checks before it allows a direct key edit.
		/// </summary>
		private EntityRef<T_ACT_STATE> _T_ACT_STATE;
		
		private EntityRef<T_EXECUTORY_PRECESS_RESULT> _T_EXECUTORY_PRECESS_RESULT;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;

		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;

		#region Extensibility Method Definitions
		
		/// <summary>
		/// Runs after IsEnforcement has changed and its PropertyChanged has fired. When enforcement
		/// is switched off, the three transfer flags are cleared through their properties, so each
		/// flag that was true raises its own changing and changed events, and flags already false
		/// are skipped by their setters' equality guard. ForcingDate, TransferredToBanksComment and
		/// BailiffName are left as they are, and switching enforcement on changes nothing else.
		/// </summary>
		void OnIsEnforcementChanged()
		{
			if (!_IsEnforcement)
			{
				IsTransferredToBailiff = false;
				IsTransferredToBanks = false;
				IsTransferredToTreasury = false;
			}
		}
		#endregion
		
		public T_CASE_EXECUTORY()
		{
			// Each EntitySet gets callbacks that run when a child is added or removed. Code that
			// only edits the collection therefore still sets or clears the child's back-reference
			// through the attach_ and detach_ methods at the end of the class.
			this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
			this._T_MINEMPLOYEE_CASE_EXECUTORies = new EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY>(new Action<T_MINEMPLOYEE_CASE_EXECUTORY>(this.attach_T_MINEMPLOYEE_CASE_EXECUTORies), new Action<T_MINEMPLOYEE_CASE_EXECUTORY>(this.detach_T_MINEMPLOYEE_CASE_EXECUTORies));
			this._T_ACT_STATE = default(EntityRef<T_ACT_STATE>);
			this._T_EXECUTORY_PRECESS_RESULT = default(EntityRef<T_EXECUTORY_PRECESS_RESULT>);
			this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}

		/// <summary>
		/// Identity column: the database assigns the value on insert, and AutoSync.OnInsert reads
		/// it back into _ID. Before the row is inserted, ID stays 0 unless it is set by hand.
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
				// The equality guard stops a same-value write from raising events or marking the
				// object as changed. Each scalar setter below uses the same guard.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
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
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationId", DbType="BigInt")]
		public System.Nullable<long> OrganizationId
		{
			get
			{
				return this._OrganizationId;
			}
			set
			{
				if ((this._OrganizationId != value))
				{
					// Once the department reference has been loaded or assigned, even to null,
					// OrganizationId comes from that reference. A direct key edit then throws
					// ForeignKeyReferenceAlreadyHasValueException, so change the
					// T_MINISTRY_DEPARTMENT property instead. Writing the current value skips this
					// check because of the guard above.
					if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrganizationId = value;
					this.SendPropertyChanged("OrganizationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorId", DbType="BigInt")]
		public System.Nullable<long> ContractorId
		{
			get
			{
				return this._ContractorId;
			}
			set
			{
				if ((this._ContractorId != value))
				{
					// Same rule as OrganizationId: after T_ACT_PERSON is loaded or assigned,
					// ContractorId can only change through that reference property.
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContractorId = value;
					this.SendPropertyChanged("ContractorId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecutoryDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExecutoryDate
		{
			get
			{
				return this._ExecutoryDate;
			}
			set
			{
				if ((this._ExecutoryDate != value))
				{
					this.SendPropertyChanging();
					this._ExecutoryDate = value;
					this.SendPropertyChanged("ExecutoryDate");
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,2) NOT NULL allows up to 14 integer digits and 2 fractional digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sum", DbType="Decimal(16,2) NOT NULL")]
		public decimal Sum
		{
			get
			{
				return this._Sum;
			}
			set
			{
				if ((this._Sum != value))
				{
					this.SendPropertyChanging();
					this._Sum = value;
					this.SendPropertyChanged("Sum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherActionToCommit", DbType="VarChar(MAX)")]
		public string OtherActionToCommit
		{
			get
			{
				return this._OtherActionToCommit;
			}
			set
			{
				// String inequality compares text, so assigning an equal string held in another
				// instance raises nothing, while null and an empty string count as different.
				if ((this._OtherActionToCommit != value))
				{
					this.SendPropertyChanging();
					this._OtherActionToCommit = value;
					this.SendPropertyChanged("OtherActionToCommit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsEnforcement", DbType="Bit NOT NULL")]
		public bool IsEnforcement
		{
			get
			{
				return this._IsEnforcement;
			}
			set
			{
				if ((this._IsEnforcement != value))
				{
					this.SendPropertyChanging();
					this._IsEnforcement = value;
					this.SendPropertyChanged("IsEnforcement");
					// The hook runs only on an actual change and after PropertyChanged for
					// IsEnforcement, so listeners see the enforcement switch before any cascaded
					// flag changes.
					this.OnIsEnforcementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForcingDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ForcingDate
		{
			get
			{
				return this._ForcingDate;
			}
			set
			{
				if ((this._ForcingDate != value))
				{
					this.SendPropertyChanging();
					this._ForcingDate = value;
					this.SendPropertyChanged("ForcingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTransferredToBanks", DbType="Bit NOT NULL")]
		public bool IsTransferredToBanks
		{
			get
			{
				return this._IsTransferredToBanks;
			}
			set
			{
				if ((this._IsTransferredToBanks != value))
				{
					this.SendPropertyChanging();
					this._IsTransferredToBanks = value;
					this.SendPropertyChanged("IsTransferredToBanks");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransferredToBanksComment", DbType="VarChar(MAX)")]
		public string TransferredToBanksComment
		{
			get
			{
				return this._TransferredToBanksComment;
			}
			set
			{
				if ((this._TransferredToBanksComment != value))
				{
					this.SendPropertyChanging();
					this._TransferredToBanksComment = value;
					this.SendPropertyChanged("TransferredToBanksComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTransferredToBailiff", DbType="Bit NOT NULL")]
		public bool IsTransferredToBailiff
		{
			get
			{
				return this._IsTransferredToBailiff;
			}
			set
			{
				if ((this._IsTransferredToBailiff != value))
				{
					this.SendPropertyChanging();
					this._IsTransferredToBailiff = value;
					this.SendPropertyChanged("IsTransferredToBailiff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BailiffName", DbType="VarChar(1000)")]
		public string BailiffName
		{
			get
			{
				return this._BailiffName;
			}
			set
			{
				if ((this._BailiffName != value))
				{
					this.SendPropertyChanging();
					this._BailiffName = value;
					this.SendPropertyChanged("BailiffName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTransferredToTreasury", DbType="Bit NOT NULL")]
		public bool IsTransferredToTreasury
		{
			get
			{
				return this._IsTransferredToTreasury;
			}
			set
			{
				if ((this._IsTransferredToTreasury != value))
				{
					this.SendPropertyChanging();
					this._IsTransferredToTreasury = value;
					this.SendPropertyChanged("IsTransferredToTreasury");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultId", DbType="BigInt")]
		public System.Nullable<long> ResultId
		{
			get
			{
				return this._ResultId;
			}
			set
			{
				if ((this._ResultId != value))
				{
					// After T_EXECUTORY_PRECESS_RESULT is loaded or assigned, ResultId can only
					// change through that reference property.
					if (this._T_EXECUTORY_PRECESS_RESULT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ResultId = value;
					this.SendPropertyChanged("ResultId");
				}
			}
		}
		
		/// <summary>
		/// No code here ties RecoveredSum to Sum; each is checked only for equality with its own
		/// previous value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecoveredSum", DbType="Decimal(16,2) NOT NULL")]
		public decimal RecoveredSum
		{
			get
			{
				return this._RecoveredSum;
			}
			set
			{
				if ((this._RecoveredSum != value))
				{
					this.SendPropertyChanging();
					this._RecoveredSum = value;
					this.SendPropertyChanged("RecoveredSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherActionCommited", DbType="VarChar(MAX)")]
		public string OtherActionCommited
		{
			get
			{
				return this._OtherActionCommited;
			}
			set
			{
				if ((this._OtherActionCommited != value))
				{
					this.SendPropertyChanging();
					this._OtherActionCommited = value;
					this.SendPropertyChanged("OtherActionCommited");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResultComment", DbType="VarChar(MAX)")]
		public string ResultComment
		{
			get
			{
				return this._ResultComment;
			}
			set
			{
				if ((this._ResultComment != value))
				{
					this.SendPropertyChanging();
					this._ResultComment = value;
					this.SendPropertyChanged("ResultComment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorExecutorId", DbType="BigInt NOT NULL")]
		public long MajorExecutorId
		{
			get
			{
				return this._MajorExecutorId;
			}
			set
			{
				if ((this._MajorExecutorId != value))
				{
					// MajorExecutorId is a NOT NULL key. After T_MINISTRY_EMPLOYEE is loaded or
					// assigned, it can only change through that reference property.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MajorExecutorId = value;
					this.SendPropertyChanged("MajorExecutorId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActStateId", DbType="Int NOT NULL")]
		public int ActStateId
		{
			get
			{
				return this._ActStateId;
			}
			set
			{
				if ((this._ActStateId != value))
				{
					// After T_ACT_STATE is loaded or assigned, ActStateId can only change through
					// that reference property.
					if (this._T_ACT_STATE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActStateId = value;
					this.SendPropertyChanged("ActStateId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CaseId", DbType="BigInt")]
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
					// After T_ACT is loaded or assigned, CaseId can only change through that
					// reference property.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> IssueDate
		{
			get
			{
				return this._IssueDate;
			}
			set
			{
				if ((this._IssueDate != value))
				{
					this.SendPropertyChanging();
					this._IssueDate = value;
					this.SendPropertyChanged("IssueDate");
				}
			}
		}
		
		/// <summary>
		/// Children are T_FILE rows whose CaseExecutoryId equals this ID. The setter keeps the same
		/// EntitySet instance and only replaces its contents through Assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_EXECUTORY_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="CaseExecutoryId")]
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
		/// Children are T_MINEMPLOYEE_CASE_EXECUTORY rows whose ExecutoryId equals this ID. As with
		/// T_FILEs, the setter assigns contents rather than swapping the set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_EXECUTORY_T_MINEMPLOYEE_CASE_EXECUTORY", Storage="_T_MINEMPLOYEE_CASE_EXECUTORies", ThisKey="ID", OtherKey="ExecutoryId")]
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
		
		/// <summary>
		/// The setter proceeds when the entity differs or nothing is loaded or assigned yet, so
		/// even a first assignment of null marks the reference as assigned. The old parent loses
		/// this row only after the reference is nulled, so a call back into this setter with null
		/// meets a null previousValue on an assigned reference and stops at the guard. The new
		/// parent then gets this row added. For example, a state with ID 3 gives ActStateId 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_CASE_EXECUTORY", Storage="_T_ACT_STATE", ThisKey="ActStateId", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_STATE T_ACT_STATE
		{
			get
			{
				return this._T_ACT_STATE.Entity;
			}
			set
			{
				T_ACT_STATE previousValue = this._T_ACT_STATE.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_STATE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_STATE.Entity = null;
						previousValue.T_CASE_EXECUTORies.Remove(this);
					}
					this._T_ACT_STATE.Entity = value;
					if ((value != null))
					{
						value.T_CASE_EXECUTORies.Add(this);
						// The key goes straight into the field, bypassing the ActStateId setter
						// that would throw, so only a T_ACT_STATE change is reported and no
						// ActStateId event fires.
						this._ActStateId = value.ID;
					}
					else
					{
						// The key column is NOT NULL, so clearing the reference leaves ActStateId
						// at 0 rather than null.
						this._ActStateId = default(int);
					}
					this.SendPropertyChanged("T_ACT_STATE");
				}
			}
		}
		
		/// <summary>
		/// Same steps as T_ACT_STATE, but ResultId is nullable, so clearing the reference sets it
		/// to null instead of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_EXECUTORY_PRECESS_RESULT_T_CASE_EXECUTORY", Storage="_T_EXECUTORY_PRECESS_RESULT", ThisKey="ResultId", OtherKey="ID", IsForeignKey=true)]
		public T_EXECUTORY_PRECESS_RESULT T_EXECUTORY_PRECESS_RESULT
		{
			get
			{
				return this._T_EXECUTORY_PRECESS_RESULT.Entity;
			}
			set
			{
				T_EXECUTORY_PRECESS_RESULT previousValue = this._T_EXECUTORY_PRECESS_RESULT.Entity;
				if (((previousValue != value) 
							|| (this._T_EXECUTORY_PRECESS_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_EXECUTORY_PRECESS_RESULT.Entity = null;
						previousValue.T_CASE_EXECUTORies.Remove(this);
					}
					this._T_EXECUTORY_PRECESS_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_CASE_EXECUTORies.Add(this);
						this._ResultId = value.ID;
					}
					else
					{
						this._ResultId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_EXECUTORY_PRECESS_RESULT");
				}
			}
		}
		
		/// <summary>
		/// Same steps as T_ACT_STATE. OrganizationId takes the department's ID, or null when the
		/// reference is cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CASE_EXECUTORY", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="OrganizationId", OtherKey="ID", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._T_MINISTRY_DEPARTMENT.Entity = null;
						previousValue.T_CASE_EXECUTORies.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						value.T_CASE_EXECUTORies.Add(this);
						this._OrganizationId = value.ID;
					}
					else
					{
						this._OrganizationId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
				}
			}
		}
		
		/// <summary>
		/// Same steps as T_ACT_STATE. CaseId takes the T_ACT row's ID, or null when the reference
		/// is cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_CASE_EXECUTORY", Storage="_T_ACT", ThisKey="CaseId", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT.Entity = null;
						previousValue.T_CASE_EXECUTORies.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_CASE_EXECUTORies.Add(this);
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
		
		/// <summary>
		/// Same steps as T_ACT_STATE. ContractorId takes the person's ID, or null when the
		/// reference is cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_CASE_EXECUTORY", Storage="_T_ACT_PERSON", ThisKey="ContractorId", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON T_ACT_PERSON
		{
			get
			{
				return this._T_ACT_PERSON.Entity;
			}
			set
			{
				T_ACT_PERSON previousValue = this._T_ACT_PERSON.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_PERSON.Entity = null;
						previousValue.T_CASE_EXECUTORies.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_CASE_EXECUTORies.Add(this);
						this._ContractorId = value.ID;
					}
					else
					{
						this._ContractorId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}
		
		/// <summary>
		/// Same steps as T_ACT_STATE. MajorExecutorId is NOT NULL, so clearing the reference leaves
		/// it at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CASE_EXECUTORY", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MajorExecutorId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CASE_EXECUTORies.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_CASE_EXECUTORies.Add(this);
						this._MajorExecutorId = value.ID;
					}
					else
					{
						this._MajorExecutorId = default(long);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each field write and by the child-collection callbacks; with no
		/// subscribers it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call allocates new args that carry the property name. The association setters
		/// report the reference name, not the key column they also rewrite.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The T_FILEs EntitySet runs this when a file is added. It announces that this row is
		/// changing and then points the file's back-reference here, so adding to the collection
		/// also sets the file's own link.
		/// </summary>
		private void attach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_CASE_EXECUTORY = this;
		}
		
		/// <summary>
		/// Runs when a file leaves T_FILEs and clears the file's back-reference, so it no longer
		/// points at this row.
		/// </summary>
		private void detach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_CASE_EXECUTORY = null;
		}
		
		/// <summary>
		/// Mirrors attach_T_FILEs for the T_MINEMPLOYEE_CASE_EXECUTORies set: the added entry's
		/// back-reference is pointed at this row.
		/// </summary>
		private void attach_T_MINEMPLOYEE_CASE_EXECUTORies(T_MINEMPLOYEE_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_CASE_EXECUTORY = this;
		}
		
		/// <summary>
		/// Clears the removed entry's back-reference so that both sides of the link agree.
		/// </summary>
		private void detach_T_MINEMPLOYEE_CASE_EXECUTORies(T_MINEMPLOYEE_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_CASE_EXECUTORY = null;
		}
	}
}

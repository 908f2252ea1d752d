/*
 * Maps one row of the dbo.T_CLAIM table to an object that a LINQ to SQL DataContext can load,
 * track and save. Each mapped column has a private field and a property whose setter raises
 * PropertyChanging before the write and PropertyChanged after it, so the context can record the
 * old state before anything changes. Six foreign-key ids are each paired with an EntityRef, and
 * the setters on either side keep the id and the referenced object in step. Six EntitySet
 * collections hold rows from other tables whose ClaimId points back at this ID, and their attach
 * and detach callbacks keep each child's back-reference current.
 */
#pragma warning disable 1591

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
	/// The table name in this attribute, together with the Storage names on each property, must
	/// match the database schema and the private fields, because LINQ to SQL reads and writes the
	/// fields directly through these names.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CLAIM")]
	public class T_CLAIM : IObjectWithId, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Filled in by the database on insert. It stays 0 on a new object until SubmitChanges runs
		/// and AutoSync copies the identity value back.
		/// </summary>
		private long _ID;
		
		/// <summary>
		/// Foreign key stored under the _T_ACT_PERSON reference. The CardActPersonId setter and the
		/// T_ACT_PERSON setter both write it.
		/// </summary>
		private System.Nullable<long> _CardActPersonId;
		
		private string _CardStateContractNumber;
		
		private System.Nullable<System.DateTime> _CardStateContractDate;
		
		private System.Nullable<System.DateTime> _CardStateContractEndDate;
		
		/// <summary>
		/// Paired with _T_MINISTRY_DEPARTMENT1, not _T_MINISTRY_DEPARTMENT. The unsuffixed
		/// reference belongs to _OrganizationId.
		/// </summary>
		private System.Nullable<long> _CardResponsibleMinistryDepartmentId;
		
		private string _CardMemorandumNumber;
		
		private System.Nullable<System.DateTime> _CardMemorandumDate;
		
		private string _RequestNumber;
		
		private System.Nullable<System.DateTime> _RequestDate;
		
		private string _FeeMemorandumNumber;
		
		private System.Nullable<System.DateTime> _FeeMemorandumDate;
		
		private System.Nullable<decimal> _FeeSum;
		
		private string _ClaimNumber;
		
		private System.Nullable<System.DateTime> _ClaimDate;
		
		private System.Nullable<decimal> _ClaimSum;
		
		private System.Nullable<bool> _ClaimContractCancellation;
		
		private string _PaidDocumentNumber;
		
		private System.Nullable<System.DateTime> _PaidDate;
		
		private System.Nullable<decimal> _PaidSum;
		
		private System.Nullable<long> _ClaimStageId;
		
		/// <summary>
		/// Foreign key stored under _T_MINISTRY_DEPARTMENT. Two columns of this row reference the
		/// same department table, so each id is tied to its own EntityRef.
		/// </summary>
		private System.Nullable<long> _OrganizationId;
		
		/// <summary>
		/// Paired with _T_MINISTRY_EMPLOYEE. _MajorExecutorId further down references the same
		/// employee table through _T_MINISTRY_EMPLOYEE1.
		/// </summary>
		private System.Nullable<long> _ManagerId;
		
		private System.Nullable<long> _DisputId;
		
		private string _BasicRequirements;
		
		private string _OtherRequirements;
		
		private string _WhereSent;
		
		/// <summary>
		/// The only non-nullable foreign key in this class. Clearing its reference leaves 0 here
		/// rather than null.
		/// </summary>
		private int _ActStateId;
		
		private System.Nullable<long> _MajorExecutorId;
		
		/// <summary>
		/// Each set holds the child rows whose ClaimId matches this claim's ID. Adding or removing
		/// items runs the matching attach_ or detach_ method.
		/// </summary>
		private EntitySet<T_BIND_CLAIM_ACT> _T_BIND_CLAIM_ACTs;
		
		private EntitySet<T_BIND_CLAIM_INSPECTION> _T_BIND_CLAIM_INSPECTIONs;
		
		private EntitySet<T_FILE> _T_FILEs;
		
		private EntitySet<T_MINEMPLOYEE_CLAIM> _T_MINEMPLOYEE_CLAIMs;
		
		private EntitySet<T_PAYMENT> _T_PAYMENTs;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		/// <summary>
		/// Each EntityRef holds the single parent row named by one foreign-key id field above.
		/// While it has no loaded or assigned value, that id field may be set directly.
		/// </summary>
		private EntityRef<T_ACT_STATE> _T_ACT_STATE;
		
		private EntityRef<T_CLAIMS_STAGE> _T_CLAIMS_STAGE;
		
		private EntityRef<T_DISPUT> _T_DISPUT;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT1;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE1;
		
		/// <summary>
		/// Created once and passed with every PropertyChanging event, so raising that event
		/// allocates nothing. A handler cannot tell from these arguments which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Builds the child collections and resets each parent reference, so a new object starts
		/// with empty collections and no loaded references.
		/// </summary>
		public T_CLAIM()
		{
			// Registers the callbacks that fix up each child's T_CLAIM property. Without them,
			// adding a child to the collection would leave its ClaimId unset.
			this._T_BIND_CLAIM_ACTs = new EntitySet<T_BIND_CLAIM_ACT>(new Action<T_BIND_CLAIM_ACT>(this.attach_T_BIND_CLAIM_ACTs), new Action<T_BIND_CLAIM_ACT>(this.detach_T_BIND_CLAIM_ACTs));
			this._T_BIND_CLAIM_INSPECTIONs = new EntitySet<T_BIND_CLAIM_INSPECTION>(new Action<T_BIND_CLAIM_INSPECTION>(this.attach_T_BIND_CLAIM_INSPECTIONs), new Action<T_BIND_CLAIM_INSPECTION>(this.detach_T_BIND_CLAIM_INSPECTIONs));
			this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
			this._T_MINEMPLOYEE_CLAIMs = new EntitySet<T_MINEMPLOYEE_CLAIM>(new Action<T_MINEMPLOYEE_CLAIM>(this.attach_T_MINEMPLOYEE_CLAIMs), new Action<T_MINEMPLOYEE_CLAIM>(this.detach_T_MINEMPLOYEE_CLAIMs));
			this._T_PAYMENTs = new EntitySet<T_PAYMENT>(new Action<T_PAYMENT>(this.attach_T_PAYMENTs), new Action<T_PAYMENT>(this.detach_T_PAYMENTs));
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
			// A default EntityRef has no value loaded or assigned, which allows the id setters
			// such as ActStateId to be used on a fresh object.
			this._T_ACT_STATE = default(EntityRef<T_ACT_STATE>);
			this._T_CLAIMS_STAGE = default(EntityRef<T_CLAIMS_STAGE>);
			this._T_DISPUT = default(EntityRef<T_DISPUT>);
			this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_MINISTRY_DEPARTMENT1 = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
			this._T_MINISTRY_EMPLOYEE1 = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// IsDbGenerated tells LINQ to SQL to leave this column out of the INSERT, and
		/// AutoSync.OnInsert reads the generated value back afterwards.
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
				// Writing an unchanged value raises no events, so the change tracker does not mark
				// the row as modified.
				if ((this._ID != value))
				{
					// PropertyChanging must come before the write so the tracker can capture the
					// original values. PropertyChanged follows once the new value is in place.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardActPersonId", DbType="BigInt")]
		public System.Nullable<long> CardActPersonId
		{
			get
			{
				return this._CardActPersonId;
			}
			set
			{
				// Lifted comparison on Nullable<long>: null to null counts as unchanged, while
				// null to 5 or 5 to null counts as a change.
				if ((this._CardActPersonId != value))
				{
					// Once the T_ACT_PERSON reference is loaded or assigned, the id may only
					// change through that reference. Otherwise the id and the object could name
					// different rows.
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						// Thrown before any event is raised, so a rejected write leaves the object
						// and its observers untouched.
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CardActPersonId = value;
					this.SendPropertyChanged("CardActPersonId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardStateContractNumber", DbType="VarChar(MAX)")]
		public string CardStateContractNumber
		{
			get
			{
				return this._CardStateContractNumber;
			}
			set
			{
				// String inequality compares content with ordinal rules, so a different string
				// instance with the same characters raises no events.
				if ((this._CardStateContractNumber != value))
				{
					this.SendPropertyChanging();
					this._CardStateContractNumber = value;
					this.SendPropertyChanged("CardStateContractNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardStateContractDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CardStateContractDate
		{
			get
			{
				return this._CardStateContractDate;
			}
			set
			{
				// Nullable DateTime comparison treats null and a value as different, so clearing a
				// date raises both events once.
				if ((this._CardStateContractDate != value))
				{
					this.SendPropertyChanging();
					this._CardStateContractDate = value;
					this.SendPropertyChanged("CardStateContractDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardStateContractEndDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CardStateContractEndDate
		{
			get
			{
				return this._CardStateContractEndDate;
			}
			set
			{
				if ((this._CardStateContractEndDate != value))
				{
					this.SendPropertyChanging();
					this._CardStateContractEndDate = value;
					this.SendPropertyChanged("CardStateContractEndDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardResponsibleMinistryDepartmentId", DbType="BigInt")]
		public System.Nullable<long> CardResponsibleMinistryDepartmentId
		{
			get
			{
				return this._CardResponsibleMinistryDepartmentId;
			}
			set
			{
				if ((this._CardResponsibleMinistryDepartmentId != value))
				{
					// This guard checks _T_MINISTRY_DEPARTMENT1, the second reference to the
					// department table, because CardResponsibleMinistryDepartmentId is the key
					// behind that reference.
					if (this._T_MINISTRY_DEPARTMENT1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CardResponsibleMinistryDepartmentId = value;
					this.SendPropertyChanged("CardResponsibleMinistryDepartmentId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardMemorandumNumber", DbType="VarChar(MAX)")]
		public string CardMemorandumNumber
		{
			get
			{
				return this._CardMemorandumNumber;
			}
			set
			{
				if ((this._CardMemorandumNumber != value))
				{
					this.SendPropertyChanging();
					this._CardMemorandumNumber = value;
					this.SendPropertyChanged("CardMemorandumNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardMemorandumDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CardMemorandumDate
		{
			get
			{
				return this._CardMemorandumDate;
			}
			set
			{
				if ((this._CardMemorandumDate != value))
				{
					this.SendPropertyChanging();
					this._CardMemorandumDate = value;
					this.SendPropertyChanged("CardMemorandumDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestNumber", DbType="VarChar(MAX)")]
		public string RequestNumber
		{
			get
			{
				return this._RequestNumber;
			}
			set
			{
				if ((this._RequestNumber != value))
				{
					this.SendPropertyChanging();
					this._RequestNumber = value;
					this.SendPropertyChanged("RequestNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> RequestDate
		{
			get
			{
				return this._RequestDate;
			}
			set
			{
				if ((this._RequestDate != value))
				{
					this.SendPropertyChanging();
					this._RequestDate = value;
					this.SendPropertyChanged("RequestDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeeMemorandumNumber", DbType="VarChar(MAX)")]
		public string FeeMemorandumNumber
		{
			get
			{
				return this._FeeMemorandumNumber;
			}
			set
			{
				if ((this._FeeMemorandumNumber != value))
				{
					this.SendPropertyChanging();
					this._FeeMemorandumNumber = value;
					this.SendPropertyChanged("FeeMemorandumNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeeMemorandumDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FeeMemorandumDate
		{
			get
			{
				return this._FeeMemorandumDate;
			}
			set
			{
				if ((this._FeeMemorandumDate != value))
				{
					this.SendPropertyChanging();
					this._FeeMemorandumDate = value;
					this.SendPropertyChanged("FeeMemorandumDate");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5) gives the column 19 digits in total, five of them after the point. FeeSum,
		/// ClaimSum and PaidSum all share this type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeeSum", DbType="Decimal(19,5)")]
		public System.Nullable<decimal> FeeSum
		{
			get
			{
				return this._FeeSum;
			}
			set
			{
				if ((this._FeeSum != value))
				{
					this.SendPropertyChanging();
					this._FeeSum = value;
					this.SendPropertyChanged("FeeSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimNumber", DbType="VarChar(MAX)")]
		public string ClaimNumber
		{
			get
			{
				return this._ClaimNumber;
			}
			set
			{
				if ((this._ClaimNumber != value))
				{
					this.SendPropertyChanging();
					this._ClaimNumber = value;
					this.SendPropertyChanged("ClaimNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ClaimDate
		{
			get
			{
				return this._ClaimDate;
			}
			set
			{
				if ((this._ClaimDate != value))
				{
					this.SendPropertyChanging();
					this._ClaimDate = value;
					this.SendPropertyChanged("ClaimDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimSum", DbType="Decimal(19,5)")]
		public System.Nullable<decimal> ClaimSum
		{
			get
			{
				return this._ClaimSum;
			}
			set
			{
				if ((this._ClaimSum != value))
				{
					this.SendPropertyChanging();
					this._ClaimSum = value;
					this.SendPropertyChanged("ClaimSum");
				}
			}
		}
		
		/// <summary>
		/// Three states are possible here: true, false and null. A null value reads as unset rather
		/// than false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimContractCancellation", DbType="Bit")]
		public System.Nullable<bool> ClaimContractCancellation
		{
			get
			{
				return this._ClaimContractCancellation;
			}
			set
			{
				if ((this._ClaimContractCancellation != value))
				{
					this.SendPropertyChanging();
					this._ClaimContractCancellation = value;
					this.SendPropertyChanged("ClaimContractCancellation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidDocumentNumber", DbType="VarChar(MAX)")]
		public string PaidDocumentNumber
		{
			get
			{
				return this._PaidDocumentNumber;
			}
			set
			{
				if ((this._PaidDocumentNumber != value))
				{
					this.SendPropertyChanging();
					this._PaidDocumentNumber = value;
					this.SendPropertyChanged("PaidDocumentNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PaidDate
		{
			get
			{
				return this._PaidDate;
			}
			set
			{
				if ((this._PaidDate != value))
				{
					this.SendPropertyChanging();
					this._PaidDate = value;
					this.SendPropertyChanged("PaidDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaidSum", DbType="Decimal(19,5)")]
		public System.Nullable<decimal> PaidSum
		{
			get
			{
				return this._PaidSum;
			}
			set
			{
				if ((this._PaidSum != value))
				{
					this.SendPropertyChanging();
					this._PaidSum = value;
					this.SendPropertyChanged("PaidSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimStageId", DbType="BigInt")]
		public System.Nullable<long> ClaimStageId
		{
			get
			{
				return this._ClaimStageId;
			}
			set
			{
				if ((this._ClaimStageId != value))
				{
					// Blocks direct edits of ClaimStageId once the T_CLAIMS_STAGE reference has
					// been loaded or assigned.
					if (this._T_CLAIMS_STAGE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ClaimStageId = value;
					this.SendPropertyChanged("ClaimStageId");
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
					// OrganizationId is guarded by _T_MINISTRY_DEPARTMENT, the first of the two
					// department references.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManagerId", DbType="BigInt")]
		public System.Nullable<long> ManagerId
		{
			get
			{
				return this._ManagerId;
			}
			set
			{
				if ((this._ManagerId != value))
				{
					// ManagerId is guarded by _T_MINISTRY_EMPLOYEE, the first of the two employee
					// references.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ManagerId = value;
					this.SendPropertyChanged("ManagerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisputId", DbType="BigInt")]
		public System.Nullable<long> DisputId
		{
			get
			{
				return this._DisputId;
			}
			set
			{
				if ((this._DisputId != value))
				{
					// DisputId is guarded by _T_DISPUT.
					if (this._T_DISPUT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DisputId = value;
					this.SendPropertyChanged("DisputId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BasicRequirements", DbType="VarChar(MAX)")]
		public string BasicRequirements
		{
			get
			{
				return this._BasicRequirements;
			}
			set
			{
				if ((this._BasicRequirements != value))
				{
					this.SendPropertyChanging();
					this._BasicRequirements = value;
					this.SendPropertyChanged("BasicRequirements");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherRequirements", DbType="VarChar(MAX)")]
		public string OtherRequirements
		{
			get
			{
				return this._OtherRequirements;
			}
			set
			{
				if ((this._OtherRequirements != value))
				{
					this.SendPropertyChanging();
					this._OtherRequirements = value;
					this.SendPropertyChanged("OtherRequirements");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhereSent", DbType="VarChar(MAX)")]
		public string WhereSent
		{
			get
			{
				return this._WhereSent;
			}
			set
			{
				if ((this._WhereSent != value))
				{
					this.SendPropertyChanging();
					this._WhereSent = value;
					this.SendPropertyChanged("WhereSent");
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL, so the column always holds a number. It is 0 on a new object until a
		/// state is assigned.
		/// </summary>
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
					// Blocks direct edits of ActStateId once the T_ACT_STATE reference is loaded
					// or assigned. Change it through T_ACT_STATE instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorExecutorId", DbType="BigInt")]
		public System.Nullable<long> MajorExecutorId
		{
			get
			{
				return this._MajorExecutorId;
			}
			set
			{
				if ((this._MajorExecutorId != value))
				{
					// MajorExecutorId is guarded by _T_MINISTRY_EMPLOYEE1, the second employee
					// reference.
					if (this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MajorExecutorId = value;
					this.SendPropertyChanged("MajorExecutorId");
				}
			}
		}
		
		/// <summary>
		/// ThisKey names this row's ID and OtherKey names the child's ClaimId column. The getter
		/// always returns the same set instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_BIND_CLAIM_ACT", Storage="_T_BIND_CLAIM_ACTs", ThisKey="ID", OtherKey="ClaimId")]
		public EntitySet<T_BIND_CLAIM_ACT> T_BIND_CLAIM_ACTs
		{
			get
			{
				return this._T_BIND_CLAIM_ACTs;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// instance, so the attach and detach callbacks still run for each item removed or
				// added.
				this._T_BIND_CLAIM_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_BIND_CLAIM_INSPECTION", Storage="_T_BIND_CLAIM_INSPECTIONs", ThisKey="ID", OtherKey="ClaimId")]
		public EntitySet<T_BIND_CLAIM_INSPECTION> T_BIND_CLAIM_INSPECTIONs
		{
			get
			{
				return this._T_BIND_CLAIM_INSPECTIONs;
			}
			set
			{
				this._T_BIND_CLAIM_INSPECTIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="ClaimId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_MINEMPLOYEE_CLAIM", Storage="_T_MINEMPLOYEE_CLAIMs", ThisKey="ID", OtherKey="ClaimId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_PAYMENT", Storage="_T_PAYMENTs", ThisKey="ID", OtherKey="ClaimId")]
		public EntitySet<T_PAYMENT> T_PAYMENTs
		{
			get
			{
				return this._T_PAYMENTs;
			}
			set
			{
				this._T_PAYMENTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="ClaimId")]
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
		
		/// <summary>
		/// IsForeignKey marks this side as the one holding the key. ActStateId on this row is
		/// matched against ID on the state row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_CLAIM", Storage="_T_ACT_STATE", ThisKey="ActStateId", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_STATE T_ACT_STATE
		{
			get
			{
				return this._T_ACT_STATE.Entity;
			}
			set
			{
				// Reading Entity can trigger a deferred load, so previousValue is the current
				// parent even when it has not been fetched yet.
				T_ACT_STATE previousValue = this._T_ACT_STATE.Entity;
				// The second test lets an assignment go ahead even when it matches, provided
				// nothing was loaded or assigned before. For example, setting null on a fresh
				// object still marks the reference as assigned and sets ActStateId to 0.
				if (((previousValue != value) 
							|| (this._T_ACT_STATE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this row from the old parent's
						// collection means that, if the removal calls back into this setter, it
						// sees null on both sides and does nothing.
						this._T_ACT_STATE.Entity = null;
						previousValue.T_CLAIMs.Remove(this);
					}
					// The new parent is stored before being added to its collection, so any
					// callback from Add finds this reference already equal and makes no further
					// change.
					this._T_ACT_STATE.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs.Add(this);
						// Writes the private field directly, because the public ActStateId setter
						// would throw now that the reference has a value.
						this._ActStateId = value.ID;
					}
					else
					{
						// default(int) is 0, so detaching the state leaves an id of 0 rather than
						// null.
						this._ActStateId = default(int);
					}
					this.SendPropertyChanged("T_ACT_STATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIMS_STAGE_T_CLAIM", Storage="_T_CLAIMS_STAGE", ThisKey="ClaimStageId", OtherKey="ID", IsForeignKey=true)]
		public T_CLAIMS_STAGE T_CLAIMS_STAGE
		{
			get
			{
				return this._T_CLAIMS_STAGE.Entity;
			}
			set
			{
				T_CLAIMS_STAGE previousValue = this._T_CLAIMS_STAGE.Entity;
				if (((previousValue != value) 
							|| (this._T_CLAIMS_STAGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CLAIMS_STAGE.Entity = null;
						previousValue.T_CLAIMs.Remove(this);
					}
					this._T_CLAIMS_STAGE.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs.Add(this);
						this._ClaimStageId = value.ID;
					}
					else
					{
						// For nullable keys, clearing the reference sets the id to null.
						this._ClaimStageId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CLAIMS_STAGE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DISPUT_T_CLAIM", Storage="_T_DISPUT", ThisKey="DisputId", OtherKey="ID", IsForeignKey=true)]
		public T_DISPUT T_DISPUT
		{
			get
			{
				return this._T_DISPUT.Entity;
			}
			set
			{
				T_DISPUT previousValue = this._T_DISPUT.Entity;
				if (((previousValue != value) 
							|| (this._T_DISPUT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_DISPUT.Entity = null;
						previousValue.T_CLAIMs.Remove(this);
					}
					this._T_DISPUT.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs.Add(this);
						this._DisputId = value.ID;
					}
					else
					{
						this._DisputId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_DISPUT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CLAIM", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="OrganizationId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CLAIMs.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs.Add(this);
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
		/// Second association to the department table, keyed by
		/// CardResponsibleMinistryDepartmentId. Its reverse side is the department's T_CLAIMs1
		/// collection, not T_CLAIMs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CLAIM1", Storage="_T_MINISTRY_DEPARTMENT1", ThisKey="CardResponsibleMinistryDepartmentId", OtherKey="ID", IsForeignKey=true)]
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
						// Uses T_CLAIMs1 on the old department so the row leaves the collection
						// that matches this association and not the one for OrganizationId.
						previousValue.T_CLAIMs1.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT1.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs1.Add(this);
						this._CardResponsibleMinistryDepartmentId = value.ID;
					}
					else
					{
						this._CardResponsibleMinistryDepartmentId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_CLAIM", Storage="_T_ACT_PERSON", ThisKey="CardActPersonId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CLAIMs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs.Add(this);
						this._CardActPersonId = value.ID;
					}
					else
					{
						this._CardActPersonId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}
		
		/// <summary>
		/// Keyed by ManagerId. The reverse side is the employee's T_CLAIMs collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CLAIM", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="ManagerId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CLAIMs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_CLAIMs.Add(this);
						this._ManagerId = value.ID;
					}
					else
					{
						this._ManagerId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		/// <summary>
		/// Second association to the employee table, keyed by MajorExecutorId. The reverse side is
		/// T_CLAIMs1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_CLAIM1", Storage="_T_MINISTRY_EMPLOYEE1", ThisKey="MajorExecutorId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CLAIMs1.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE1.Entity = value;
					if ((value != null))
					{
						// Adds this row to T_CLAIMs1 on the new employee and copies the employee's
						// ID into MajorExecutorId, bypassing its guarded setter.
						value.T_CLAIMs1.Add(this);
						this._MajorExecutorId = value.ID;
					}
					else
					{
						this._MajorExecutorId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE1");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL's change tracker subscribes here to learn that an object is about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and every attach or detach callback calls this before changing state.
		/// Overriding it without calling the base method hides changes from subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Passes the shared argument object described at emptyChangingEventArgs.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called only after a successful write, with the property's own name, so data-bound views
		/// can refresh that single property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this builds new arguments on each call because each
				// one carries a property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child is added to T_BIND_CLAIM_ACTs. Setting the child's T_CLAIM lets that
		/// child fill in its own ClaimId from this row.
		/// </summary>
		private void attach_T_BIND_CLAIM_ACTs(T_BIND_CLAIM_ACT entity)
		{
			// Raised first so the tracker records this claim as changing before the child's
			// reference is updated.
			this.SendPropertyChanging();
			entity.T_CLAIM = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the collection. Setting its T_CLAIM to null breaks the link
		/// from the child's side as well.
		/// </summary>
		private void detach_T_BIND_CLAIM_ACTs(T_BIND_CLAIM_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = null;
		}
		
		/// <summary>
		/// Same pattern for inspection links: raise PropertyChanging, then point the child at this
		/// claim.
		/// </summary>
		private void attach_T_BIND_CLAIM_INSPECTIONs(T_BIND_CLAIM_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = this;
		}
		
		private void detach_T_BIND_CLAIM_INSPECTIONs(T_BIND_CLAIM_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = null;
		}
		
		/// <summary>
		/// Same pattern for files attached to the claim.
		/// </summary>
		private void attach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = this;
		}
		
		private void detach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = null;
		}
		
		/// <summary>
		/// Same pattern for the claim's employee link rows.
		/// </summary>
		private void attach_T_MINEMPLOYEE_CLAIMs(T_MINEMPLOYEE_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = this;
		}
		
		private void detach_T_MINEMPLOYEE_CLAIMs(T_MINEMPLOYEE_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = null;
		}
		
		/// <summary>
		/// Same pattern for payments. Adding a payment to T_PAYMENTs sets that payment's T_CLAIM to
		/// this row.
		/// </summary>
		private void attach_T_PAYMENTs(T_PAYMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = this;
		}
		
		private void detach_T_PAYMENTs(T_PAYMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = null;
		}
		
		/// <summary>
		/// Same pattern for acts held in T_ACTs.
		/// </summary>
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = this;
		}
		
		/// <summary>
		/// Clears the act's T_CLAIM when it is removed from T_ACTs, the last of the six detach
		/// callbacks.
		/// </summary>
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_CLAIM = null;
		}
	}
}
#pragma warning restore 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_KAD_IMPORT_CONFIG")]
	public partial class T_KAD_IMPORT_CONFIG : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private System.Nullable<bool> _DoNotCreateDisputTypes;

		private bool _UseLocalDateTimeOffset;

		private string _TimeZoneId;

		private System.Nullable<bool> _DoNotImportCasePrice;

		private System.Nullable<bool> _DoNotImportActIssue;

		private System.Nullable<bool> _DoNotImportActPersons;

	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIDChanging(long value);
	partial void OnIDChanged();
	partial void OnDoNotCreateDisputTypesChanging(System.Nullable<bool> value);
	partial void OnDoNotCreateDisputTypesChanged();
	partial void OnUseLocalDateTimeOffsetChanging(bool value);
	partial void OnUseLocalDateTimeOffsetChanged();
	partial void OnTimeZoneIdChanging(string value);
	partial void OnTimeZoneIdChanged();
	partial void OnDoNotImportCasePriceChanging(System.Nullable<bool> value);
	partial void OnDoNotImportCasePriceChanged();
	partial void OnDoNotImportActIssueChanging(System.Nullable<bool> value);
	partial void OnDoNotImportActIssueChanged();
	partial void OnDoNotImportActPersonsChanging(System.Nullable<bool> value);
	partial void OnDoNotImportActPersonsChanged();
	#endregion

		public T_KAD_IMPORT_CONFIG()
		{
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
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotCreateDisputTypes", DbType="Bit")]
		public System.Nullable<bool> DoNotCreateDisputTypes
		{
			get
			{
				return this._DoNotCreateDisputTypes;
			}
			set
			{
				if ((this._DoNotCreateDisputTypes != value))
				{
					this.OnDoNotCreateDisputTypesChanging(value);
					this.SendPropertyChanging();
					this._DoNotCreateDisputTypes = value;
					this.SendPropertyChanged("DoNotCreateDisputTypes");
					this.OnDoNotCreateDisputTypesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseLocalDateTimeOffset", DbType="Bit NOT NULL")]
		public bool UseLocalDateTimeOffset
		{
			get
			{
				return this._UseLocalDateTimeOffset;
			}
			set
			{
				if ((this._UseLocalDateTimeOffset != value))
				{
					this.OnUseLocalDateTimeOffsetChanging(value);
					this.SendPropertyChanging();
					this._UseLocalDateTimeOffset = value;
					this.SendPropertyChanged("UseLocalDateTimeOffset");
					this.OnUseLocalDateTimeOffsetChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TimeZoneId", DbType="VarChar(1000)")]
		public string TimeZoneId
		{
			get
			{
				return this._TimeZoneId;
			}
			set
			{
				if ((this._TimeZoneId != value))
				{
					this.OnTimeZoneIdChanging(value);
					this.SendPropertyChanging();
					this._TimeZoneId = value;
					this.SendPropertyChanged("TimeZoneId");
					this.OnTimeZoneIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotImportCasePrice", DbType="Bit")]
		public System.Nullable<bool> DoNotImportCasePrice
		{
			get
			{
				return this._DoNotImportCasePrice;
			}
			set
			{
				if ((this._DoNotImportCasePrice != value))
				{
					this.OnDoNotImportCasePriceChanging(value);
					this.SendPropertyChanging();
					this._DoNotImportCasePrice = value;
					this.SendPropertyChanged("DoNotImportCasePrice");
					this.OnDoNotImportCasePriceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotImportActIssue", DbType="Bit")]
		public System.Nullable<bool> DoNotImportActIssue
		{
			get
			{
				return this._DoNotImportActIssue;
			}
			set
			{
				if ((this._DoNotImportActIssue != value))
				{
					this.OnDoNotImportActIssueChanging(value);
					this.SendPropertyChanging();
					this._DoNotImportActIssue = value;
					this.SendPropertyChanged("DoNotImportActIssue");
					this.OnDoNotImportActIssueChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoNotImportActPersons", DbType="Bit")]
		public System.Nullable<bool> DoNotImportActPersons
		{
			get
			{
				return this._DoNotImportActPersons;
			}
			set
			{
				if ((this._DoNotImportActPersons != value))
				{
					this.OnDoNotImportActPersonsChanging(value);
					this.SendPropertyChanging();
					this._DoNotImportActPersons = value;
					this.SendPropertyChanged("DoNotImportActPersons");
					this.OnDoNotImportActPersonsChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_CONTRACT")]
	public partial class T_CRIME_CONTRACT : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private System.Nullable<System.DateTime> _ContractDate;

		private string _ContractNumber;

		private System.Nullable<decimal> _ContractSum;

		private long _ContractKindId;

		private long _CrimeCaseId;

		private bool _IsRemoved;

		private EntityRef<T_CRIME_CONTRACT_KIND> _T_CRIME_CONTRACT_KIND;

		private EntityRef<T_CRIME_CASE> _T_CRIME_CASE;

	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIdChanging(long value);
	partial void OnIdChanged();
	partial void OnContractDateChanging(System.Nullable<System.DateTime> value);
	partial void OnContractDateChanged();
	partial void OnContractNumberChanging(string value);
	partial void OnContractNumberChanged();
	partial void OnContractSumChanging(System.Nullable<decimal> value);
	partial void OnContractSumChanged();
	partial void OnContractKindIdChanging(long value);
	partial void OnContractKindIdChanged();
	partial void OnCrimeCaseIdChanging(long value);
	partial void OnCrimeCaseIdChanged();
	partial void OnIsRemovedChanging(bool value);
	partial void OnIsRemovedChanged();
	#endregion

		public T_CRIME_CONTRACT()
		{
			this._T_CRIME_CONTRACT_KIND = default(EntityRef<T_CRIME_CONTRACT_KIND>);
			this._T_CRIME_CASE = default(EntityRef<T_CRIME_CASE>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ContractDate
		{
			get
			{
				return this._ContractDate;
			}
			set
			{
				if ((this._ContractDate != value))
				{
					this.OnContractDateChanging(value);
					this.SendPropertyChanging();
					this._ContractDate = value;
					this.SendPropertyChanged("ContractDate");
					this.OnContractDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractNumber", DbType="VarChar(MAX)")]
		public string ContractNumber
		{
			get
			{
				return this._ContractNumber;
			}
			set
			{
				if ((this._ContractNumber != value))
				{
					this.OnContractNumberChanging(value);
					this.SendPropertyChanging();
					this._ContractNumber = value;
					this.SendPropertyChanged("ContractNumber");
					this.OnContractNumberChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractSum", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ContractSum
		{
			get
			{
				return this._ContractSum;
			}
			set
			{
				if ((this._ContractSum != value))
				{
					this.OnContractSumChanging(value);
					this.SendPropertyChanging();
					this._ContractSum = value;
					this.SendPropertyChanged("ContractSum");
					this.OnContractSumChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractKindId", DbType="BigInt NOT NULL")]
		public long ContractKindId
		{
			get
			{
				return this._ContractKindId;
			}
			set
			{
				if ((this._ContractKindId != value))
				{
					if (this._T_CRIME_CONTRACT_KIND.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnContractKindIdChanging(value);
					this.SendPropertyChanging();
					this._ContractKindId = value;
					this.SendPropertyChanged("ContractKindId");
					this.OnContractKindIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CrimeCaseId", DbType="BigInt NOT NULL")]
		public long CrimeCaseId
		{
			get
			{
				return this._CrimeCaseId;
			}
			set
			{
				if ((this._CrimeCaseId != value))
				{
					if (this._T_CRIME_CASE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCrimeCaseIdChanging(value);
					this.SendPropertyChanging();
					this._CrimeCaseId = value;
					this.SendPropertyChanged("CrimeCaseId");
					this.OnCrimeCaseIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CONTRACT_KIND_T_CRIME_CONTRACT", Storage="_T_CRIME_CONTRACT_KIND", ThisKey="ContractKindId", OtherKey="ID", IsForeignKey=true)]
		public T_CRIME_CONTRACT_KIND T_CRIME_CONTRACT_KIND
		{
			get
			{
				return this._T_CRIME_CONTRACT_KIND.Entity;
			}
			set
			{
				T_CRIME_CONTRACT_KIND previousValue = this._T_CRIME_CONTRACT_KIND.Entity;
				if (((previousValue != value) 
							|| (this._T_CRIME_CONTRACT_KIND.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CRIME_CONTRACT_KIND.Entity = null;
						previousValue.T_CRIME_CONTRACTs.Remove(this);
					}
					this._T_CRIME_CONTRACT_KIND.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CONTRACTs.Add(this);
						this._ContractKindId = value.ID;
					}
					else
					{
						this._ContractKindId = default(long);
					}
					this.SendPropertyChanged("T_CRIME_CONTRACT_KIND");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_CONTRACT", Storage="_T_CRIME_CASE", ThisKey="CrimeCaseId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.T_CRIME_CONTRACTs.Remove(this);
					}
					this._T_CRIME_CASE.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_CONTRACTs.Add(this);
						this._CrimeCaseId = value.Id;
					}
					else
					{
						this._CrimeCaseId = default(long);
					}
					this.SendPropertyChanged("T_CRIME_CASE");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_BIND_ACTPERSON_CASE")]
	public partial class T_CRIME_BIND_ACTPERSON_CASE : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private long _PersonId;

		private long _CaseId;

		private System.Nullable<int> _Role;

		private EntityRef<T_CRIME_CASE> _T_CRIME_CASE;

		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;

	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIdChanging(long value);
	partial void OnIdChanged();
	partial void OnPersonIdChanging(long value);
	partial void OnPersonIdChanged();
	partial void OnCaseIdChanging(long value);
	partial void OnCaseIdChanged();
	partial void OnRoleChanging(System.Nullable<int> value);
	partial void OnRoleChanged();
	#endregion

		public T_CRIME_BIND_ACTPERSON_CASE()
		{
			this._T_CRIME_CASE = default(EntityRef<T_CRIME_CASE>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonId", DbType="BigInt NOT NULL")]
		public long PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPersonIdChanging(value);
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
					this.OnPersonIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CaseId", DbType="BigInt NOT NULL")]
		public long CaseId
		{
			get
			{
				return this._CaseId;
			}
			set
			{
				if ((this._CaseId != value))
				{
					if (this._T_CRIME_CASE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCaseIdChanging(value);
					this.SendPropertyChanging();
					this._CaseId = value;
					this.SendPropertyChanged("CaseId");
					this.OnCaseIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="Int")]
		public System.Nullable<int> Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				if ((this._Role != value))
				{
					this.OnRoleChanging(value);
					this.SendPropertyChanging();
					this._Role = value;
					this.SendPropertyChanged("Role");
					this.OnRoleChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_BIND_ACTPERSON_CASE", Storage="_T_CRIME_CASE", ThisKey="CaseId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.T_CRIME_BIND_ACTPERSON_CASEs.Remove(this);
					}
					this._T_CRIME_CASE.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_BIND_ACTPERSON_CASEs.Add(this);
						this._CaseId = value.Id;
					}
					else
					{
						this._CaseId = default(long);
					}
					this.SendPropertyChanged("T_CRIME_CASE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_CRIME_BIND_ACTPERSON_CASE", Storage="_T_ACT_PERSON", ThisKey="PersonId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CRIME_BIND_ACTPERSON_CASEs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_BIND_ACTPERSON_CASEs.Add(this);
						this._PersonId = value.ID;
					}
					else
					{
						this._PersonId = default(long);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_LAW_OFFICER")]
	public partial class T_CRIME_LAW_OFFICER : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private System.Nullable<long> _DivisionId;

		private string _MobilePhone;

		private string _WorkPhone;

		private string _Email;

		private string _Comment;

		private string _Name;

		private string _Patronymic;

		private string _Surname;

		private System.Nullable<bool> _IsRemoved;

		private EntitySet<T_CRIME_BIND_PROCEEDING_OFFICER_CASE> _T_CRIME_BIND_PROCEEDING_OFFICER_CASEs;

		private EntitySet<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE> _T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs;

		private EntityRef<T_CRIME_DIVISION> _T_CRIME_DIVISION;

	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIdChanging(long value);
	partial void OnIdChanged();
	partial void OnDivisionIdChanging(System.Nullable<long> value);
	partial void OnDivisionIdChanged();
	partial void OnMobilePhoneChanging(string value);
	partial void OnMobilePhoneChanged();
	partial void OnWorkPhoneChanging(string value);
	partial void OnWorkPhoneChanged();
	partial void OnEmailChanging(string value);
	partial void OnEmailChanged();
	partial void OnCommentChanging(string value);
	partial void OnCommentChanged();
	partial void OnNameChanging(string value);
	partial void OnNameChanged();
	partial void OnPatronymicChanging(string value);
	partial void OnPatronymicChanged();
	partial void OnSurnameChanging(string value);
	partial void OnSurnameChanged();
	partial void OnIsRemovedChanging(System.Nullable<bool> value);
	partial void OnIsRemovedChanged();
	#endregion

		public T_CRIME_LAW_OFFICER()
		{
			this._T_CRIME_BIND_PROCEEDING_OFFICER_CASEs = new EntitySet<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>(new Action<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>(this.attach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs), new Action<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>(this.detach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs));
			this._T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs = new EntitySet<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>(new Action<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>(this.attach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs), new Action<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>(this.detach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs));
			this._T_CRIME_DIVISION = default(EntityRef<T_CRIME_DIVISION>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionId", DbType="BigInt")]
		public System.Nullable<long> DivisionId
		{
			get
			{
				return this._DivisionId;
			}
			set
			{
				if ((this._DivisionId != value))
				{
					if (this._T_CRIME_DIVISION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDivisionIdChanging(value);
					this.SendPropertyChanging();
					this._DivisionId = value;
					this.SendPropertyChanged("DivisionId");
					this.OnDivisionIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilePhone", DbType="VarChar(MAX)")]
		public string MobilePhone
		{
			get
			{
				return this._MobilePhone;
			}
			set
			{
				if ((this._MobilePhone != value))
				{
					this.OnMobilePhoneChanging(value);
					this.SendPropertyChanging();
					this._MobilePhone = value;
					this.SendPropertyChanged("MobilePhone");
					this.OnMobilePhoneChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkPhone", DbType="VarChar(MAX)")]
		public string WorkPhone
		{
			get
			{
				return this._WorkPhone;
			}
			set
			{
				if ((this._WorkPhone != value))
				{
					this.OnWorkPhoneChanging(value);
					this.SendPropertyChanging();
					this._WorkPhone = value;
					this.SendPropertyChanged("WorkPhone");
					this.OnWorkPhoneChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="VarChar(MAX)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Patronymic", DbType="VarChar(MAX)")]
		public string Patronymic
		{
			get
			{
				return this._Patronymic;
			}
			set
			{
				if ((this._Patronymic != value))
				{
					this.OnPatronymicChanging(value);
					this.SendPropertyChanging();
					this._Patronymic = value;
					this.SendPropertyChanged("Patronymic");
					this.OnPatronymicChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Surname", DbType="VarChar(MAX)")]
		public string Surname
		{
			get
			{
				return this._Surname;
			}
			set
			{
				if ((this._Surname != value))
				{
					this.OnSurnameChanging(value);
					this.SendPropertyChanging();
					this._Surname = value;
					this.SendPropertyChanged("Surname");
					this.OnSurnameChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_LAW_OFFICER_T_CRIME_BIND_PROCEEDING_OFFICER_CASE", Storage="_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs", ThisKey="Id", OtherKey="LawOfficerId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_LAW_OFFICER_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE", Storage="_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs", ThisKey="Id", OtherKey="LawOfficerId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_DIVISION_T_CRIME_LAW_OFFICER", Storage="_T_CRIME_DIVISION", ThisKey="DivisionId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.T_CRIME_LAW_OFFICERs.Remove(this);
					}
					this._T_CRIME_DIVISION.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_LAW_OFFICERs.Add(this);
						this._DivisionId = value.Id;
					}
					else
					{
						this._DivisionId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_DIVISION");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs(T_CRIME_BIND_PROCEEDING_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_LAW_OFFICER = this;
		}
		
		private void detach_T_CRIME_BIND_PROCEEDING_OFFICER_CASEs(T_CRIME_BIND_PROCEEDING_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_LAW_OFFICER = null;
		}
		
		private void attach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs(T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_LAW_OFFICER = this;
		}
		
		private void detach_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs(T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_LAW_OFFICER = null;
		}
	}
}
#pragma warning restore 1591

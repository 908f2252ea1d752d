namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_CASE_INSPECTION")]
	public partial class T_MINEMPLOYEE_CASE_INSPECTION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _InspectionId;
		
		private long _EmployeeId;
		
		private int _EmploeeTypeId;
		
		private EntityRef<T_MINEMPLOYEE_ACT_TYPE> _T_MINEMPLOYEE_ACT_TYPE;
		
		private EntityRef<T_CASE_INSPECTION> _T_CASE_INSPECTION;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIdChanging(long value);
    partial void OnIdChanged();
    partial void OnInspectionIdChanging(long value);
    partial void OnInspectionIdChanged();
    partial void OnEmployeeIdChanging(long value);
    partial void OnEmployeeIdChanged();
    partial void OnEmploeeTypeIdChanging(int value);
    partial void OnEmploeeTypeIdChanged();
    #endregion
		
		public T_MINEMPLOYEE_CASE_INSPECTION()
		{
			this._T_MINEMPLOYEE_ACT_TYPE = default(EntityRef<T_MINEMPLOYEE_ACT_TYPE>);
			this._T_CASE_INSPECTION = default(EntityRef<T_CASE_INSPECTION>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectionId", DbType="BigInt NOT NULL")]
		public long InspectionId
		{
			get
			{
				return this._InspectionId;
			}
			set
			{
				if ((this._InspectionId != value))
				{
					if (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInspectionIdChanging(value);
                    this.SendPropertyChanging();
					this._InspectionId = value;
                    this.SendPropertyChanged("InspectionId");
					this.OnInspectionIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="BigInt NOT NULL")]
		public long EmployeeId
		{
			get
			{
				return this._EmployeeId;
			}
			set
			{
				if ((this._EmployeeId != value))
				{
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmployeeIdChanging(value);
                    this.SendPropertyChanging();
					this._EmployeeId = value;
                    this.SendPropertyChanged("EmployeeId");
					this.OnEmployeeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploeeTypeId", DbType="Int NOT NULL")]
		public int EmploeeTypeId
		{
			get
			{
				return this._EmploeeTypeId;
			}
			set
			{
				if ((this._EmploeeTypeId != value))
				{
					if (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmploeeTypeIdChanging(value);
                    this.SendPropertyChanging();
					this._EmploeeTypeId = value;
                    this.SendPropertyChanged("EmploeeTypeId");
					this.OnEmploeeTypeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_CASE_INSPECTION", Storage="_T_MINEMPLOYEE_ACT_TYPE", ThisKey="EmploeeTypeId", OtherKey="ID", IsForeignKey=true)]
		public T_MINEMPLOYEE_ACT_TYPE T_MINEMPLOYEE_ACT_TYPE
		{
			get
			{
				return this._T_MINEMPLOYEE_ACT_TYPE.Entity;
			}
			set
			{
				T_MINEMPLOYEE_ACT_TYPE previousValue = this._T_MINEMPLOYEE_ACT_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINEMPLOYEE_ACT_TYPE.Entity = null;
						previousValue.T_MINEMPLOYEE_CASE_INSPECTIONs.Remove(this);
					}
					this._T_MINEMPLOYEE_ACT_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CASE_INSPECTIONs.Add(this);
						this._EmploeeTypeId = value.ID;
					}
					else
					{
						this._EmploeeTypeId = default(int);
					}
                    this.SendPropertyChanged("T_MINEMPLOYEE_ACT_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_INSPECTION_T_MINEMPLOYEE_CASE_INSPECTION", Storage="_T_CASE_INSPECTION", ThisKey="InspectionId", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_INSPECTION T_CASE_INSPECTION
		{
			get
			{
				return this._T_CASE_INSPECTION.Entity;
			}
			set
			{
				T_CASE_INSPECTION previousValue = this._T_CASE_INSPECTION.Entity;
				if (((previousValue != value) 
							|| (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CASE_INSPECTION.Entity = null;
						previousValue.T_MINEMPLOYEE_CASE_INSPECTIONs.Remove(this);
					}
					this._T_CASE_INSPECTION.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CASE_INSPECTIONs.Add(this);
						this._InspectionId = value.ID;
					}
					else
					{
						this._InspectionId = default(long);
					}
                    this.SendPropertyChanged("T_CASE_INSPECTION");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_CASE_INSPECTION", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="EmployeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_CASE_INSPECTIONs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CASE_INSPECTIONs.Add(this);
						this._EmployeeId = value.ID;
					}
					else
					{
						this._EmployeeId = default(long);
					}
                    this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_CLAIM")]
	public partial class T_MINEMPLOYEE_CLAIM : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _ClaimId;
		
		private long _EmployeeId;
		
		private int _EmploeeTypeId;
		
		private EntityRef<T_CLAIM> _T_CLAIM;
		
		private EntityRef<T_MINEMPLOYEE_ACT_TYPE> _T_MINEMPLOYEE_ACT_TYPE;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIdChanging(long value);
    partial void OnIdChanged();
    partial void OnClaimIdChanging(long value);
    partial void OnClaimIdChanged();
    partial void OnEmployeeIdChanging(long value);
    partial void OnEmployeeIdChanged();
    partial void OnEmploeeTypeIdChanging(int value);
    partial void OnEmploeeTypeIdChanged();
    #endregion
		
		public T_MINEMPLOYEE_CLAIM()
		{
			this._T_CLAIM = default(EntityRef<T_CLAIM>);
			this._T_MINEMPLOYEE_ACT_TYPE = default(EntityRef<T_MINEMPLOYEE_ACT_TYPE>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimId", DbType="BigInt NOT NULL")]
		public long ClaimId
		{
			get
			{
				return this._ClaimId;
			}
			set
			{
				if ((this._ClaimId != value))
				{
					if (this._T_CLAIM.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnClaimIdChanging(value);
                    this.SendPropertyChanging();
					this._ClaimId = value;
                    this.SendPropertyChanged("ClaimId");
					this.OnClaimIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeId", DbType="BigInt NOT NULL")]
		public long EmployeeId
		{
			get
			{
				return this._EmployeeId;
			}
			set
			{
				if ((this._EmployeeId != value))
				{
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmployeeIdChanging(value);
                    this.SendPropertyChanging();
					this._EmployeeId = value;
                    this.SendPropertyChanged("EmployeeId");
					this.OnEmployeeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploeeTypeId", DbType="Int NOT NULL")]
		public int EmploeeTypeId
		{
			get
			{
				return this._EmploeeTypeId;
			}
			set
			{
				if ((this._EmploeeTypeId != value))
				{
					if (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmploeeTypeIdChanging(value);
                    this.SendPropertyChanging();
					this._EmploeeTypeId = value;
                    this.SendPropertyChanged("EmploeeTypeId");
					this.OnEmploeeTypeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_MINEMPLOYEE_CLAIM", Storage="_T_CLAIM", ThisKey="ClaimId", OtherKey="ID", IsForeignKey=true)]
		public T_CLAIM T_CLAIM
		{
			get
			{
				return this._T_CLAIM.Entity;
			}
			set
			{
				T_CLAIM previousValue = this._T_CLAIM.Entity;
				if (((previousValue != value) 
							|| (this._T_CLAIM.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CLAIM.Entity = null;
						previousValue.T_MINEMPLOYEE_CLAIMs.Remove(this);
					}
					this._T_CLAIM.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CLAIMs.Add(this);
						this._ClaimId = value.ID;
					}
					else
					{
						this._ClaimId = default(long);
					}
                    this.SendPropertyChanged("T_CLAIM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_CLAIM", Storage="_T_MINEMPLOYEE_ACT_TYPE", ThisKey="EmploeeTypeId", OtherKey="ID", IsForeignKey=true)]
		public T_MINEMPLOYEE_ACT_TYPE T_MINEMPLOYEE_ACT_TYPE
		{
			get
			{
				return this._T_MINEMPLOYEE_ACT_TYPE.Entity;
			}
			set
			{
				T_MINEMPLOYEE_ACT_TYPE previousValue = this._T_MINEMPLOYEE_ACT_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINEMPLOYEE_ACT_TYPE.Entity = null;
						previousValue.T_MINEMPLOYEE_CLAIMs.Remove(this);
					}
					this._T_MINEMPLOYEE_ACT_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CLAIMs.Add(this);
						this._EmploeeTypeId = value.ID;
					}
					else
					{
						this._EmploeeTypeId = default(int);
					}
                    this.SendPropertyChanged("T_MINEMPLOYEE_ACT_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_CLAIM", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="EmployeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_CLAIMs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CLAIMs.Add(this);
						this._EmployeeId = value.ID;
					}
					else
					{
						this._EmployeeId = default(long);
					}
                    this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_NOTICE")]
	public partial class T_NOTICE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _Time;
		
		private System.Nullable<long> _ACT;
		
		private System.Nullable<long> _InstanceType;
		
		private System.Nullable<long> _INSTANCE;
		
		private System.Nullable<bool> _IsApply;
		
		private System.Nullable<long> _USER;
		
		private System.Nullable<int> _NoticeType;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		private EntityRef<T_INSTANCE_TYPE> _T_INSTANCE_TYPE;
		
		private EntityRef<T_NOTICE_TYPE> _T_NOTICE_TYPE;
		
		private EntityRef<T_USER> _T_USER;
		
		private EntityRef<T_ACT> _T_ACT;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnTimeChanging(System.DateTime value);
    partial void OnTimeChanged();
    partial void OnACTChanging(System.Nullable<long> value);
    partial void OnACTChanged();
    partial void OnInstanceTypeChanging(System.Nullable<long> value);
    partial void OnInstanceTypeChanged();
    partial void OnINSTANCEChanging(System.Nullable<long> value);
    partial void OnINSTANCEChanged();
    partial void OnIsApplyChanging(System.Nullable<bool> value);
    partial void OnIsApplyChanged();
    partial void OnUSERChanging(System.Nullable<long> value);
    partial void OnUSERChanged();
    partial void OnNoticeTypeChanging(System.Nullable<int> value);
    partial void OnNoticeTypeChanged();
    #endregion
		
		public T_NOTICE()
		{
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			this._T_INSTANCE_TYPE = default(EntityRef<T_INSTANCE_TYPE>);
			this._T_NOTICE_TYPE = default(EntityRef<T_NOTICE_TYPE>);
			this._T_USER = default(EntityRef<T_USER>);
			this._T_ACT = default(EntityRef<T_ACT>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Time", DbType="DateTime NOT NULL")]
		public System.DateTime Time
		{
			get
			{
				return this._Time;
			}
			set
			{
				if ((this._Time != value))
				{
					this.OnTimeChanging(value);
                    this.SendPropertyChanging();
					this._Time = value;
                    this.SendPropertyChanged("Time");
					this.OnTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt")]
		public System.Nullable<long> ACT
		{
			get
			{
				return this._ACT;
			}
			set
			{
				if ((this._ACT != value))
				{
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnACTChanging(value);
                    this.SendPropertyChanging();
					this._ACT = value;
                    this.SendPropertyChanged("ACT");
					this.OnACTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceType", DbType="BigInt")]
		public System.Nullable<long> InstanceType
		{
			get
			{
				return this._InstanceType;
			}
			set
			{
				if ((this._InstanceType != value))
				{
					if (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInstanceTypeChanging(value);
                    this.SendPropertyChanging();
					this._InstanceType = value;
                    this.SendPropertyChanged("InstanceType");
					this.OnInstanceTypeChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsApply", DbType="Bit")]
		public System.Nullable<bool> IsApply
		{
			get
			{
				return this._IsApply;
			}
			set
			{
				if ((this._IsApply != value))
				{
					this.OnIsApplyChanging(value);
                    this.SendPropertyChanging();
					this._IsApply = value;
                    this.SendPropertyChanged("IsApply");
					this.OnIsApplyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[USER]", Storage="_USER", DbType="BigInt")]
		public System.Nullable<long> USER
		{
			get
			{
				return this._USER;
			}
			set
			{
				if ((this._USER != value))
				{
					if (this._T_USER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUSERChanging(value);
                    this.SendPropertyChanging();
					this._USER = value;
                    this.SendPropertyChanged("USER");
					this.OnUSERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeType", DbType="Int")]
		public System.Nullable<int> NoticeType
		{
			get
			{
				return this._NoticeType;
			}
			set
			{
				if ((this._NoticeType != value))
				{
					if (this._T_NOTICE_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnNoticeTypeChanging(value);
                    this.SendPropertyChanging();
					this._NoticeType = value;
                    this.SendPropertyChanged("NoticeType");
					this.OnNoticeTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_NOTICE", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_NOTICE", Storage="_T_INSTANCE_TYPE", ThisKey="InstanceType", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_INSTANCE_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._InstanceType = value.ID;
					}
					else
					{
						this._InstanceType = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_NOTICE_TYPE_T_NOTICE", Storage="_T_NOTICE_TYPE", ThisKey="NoticeType", OtherKey="ID", IsForeignKey=true)]
		public T_NOTICE_TYPE T_NOTICE_TYPE
		{
			get
			{
				return this._T_NOTICE_TYPE.Entity;
			}
			set
			{
				T_NOTICE_TYPE previousValue = this._T_NOTICE_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_NOTICE_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_NOTICE_TYPE.Entity = null;
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_NOTICE_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._NoticeType = value.ID;
					}
					else
					{
						this._NoticeType = default(Nullable<int>);
					}
					this.SendPropertyChanged("T_NOTICE_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_NOTICE", Storage="_T_USER", ThisKey="USER", OtherKey="ID", IsForeignKey=true)]
		public T_USER T_USER
		{
			get
			{
				return this._T_USER.Entity;
			}
			set
			{
				T_USER previousValue = this._T_USER.Entity;
				if (((previousValue != value) 
							|| (this._T_USER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_USER.Entity = null;
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._USER = value.ID;
					}
					else
					{
						this._USER = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_USER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_NOTICE", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						this._ACT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_NOTICE_TYPE")]
	public partial class T_NOTICE_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Text;
		
		private EntitySet<T_NOTICE> _T_NOTICEs;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnTextChanging(string value);
    partial void OnTextChanged();
    #endregion
		
		public T_NOTICE_TYPE()
		{
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="VarChar(MAX)")]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.OnTextChanging(value);
                    this.SendPropertyChanging();
					this._Text = value;
                    this.SendPropertyChanged("Text");
					this.OnTextChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_NOTICE_TYPE_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="NoticeType")]
		public EntitySet<T_NOTICE> T_NOTICEs
		{
			get
			{
				return this._T_NOTICEs;
			}
			set
			{
				this._T_NOTICEs.Assign(value);
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
            this.SendPropertyChanging();
			entity.T_NOTICE_TYPE = this;
		}
		
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
            this.SendPropertyChanging();
			entity.T_NOTICE_TYPE = null;
		}
	}
}
#pragma warning restore 1591

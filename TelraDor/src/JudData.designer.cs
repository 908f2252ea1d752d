namespace TelraDor
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_WATCH_SUP_COURT_RF")]
	public class T_WATCH_SUP_COURT_RF : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private string _COMPLAINT;
		
		private System.Nullable<System.DateTime> _DT_COMPLAINT;
		
		private string _COMPLAINT_NUM;
		
		private System.Nullable<long> _WATCH_STAGE;
		
		private string _INSTANCE_RESULT;
		
		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<decimal> _STATE_DUTY;
		
		private string _STATE_DUTY_DOC;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INF;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _STATE_DUTY_DATE;
		
		private System.Nullable<System.DateTime> _WATCH_STAGE_DATE;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		private EntityRef<T_WATCH_STAGE> _T_WATCH_STAGE;
		
		public T_WATCH_SUP_COURT_RF()
		{
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			this._T_WATCH_STAGE = default(EntityRef<T_WATCH_STAGE>);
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt NOT NULL")]
		public long INSTANCE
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
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMPLAINT", DbType="VarChar(MAX)")]
		public string COMPLAINT
		{
			get
			{
				return this._COMPLAINT;
			}
			set
			{
				if ((this._COMPLAINT != value))
				{
					this.SendPropertyChanging();
					this._COMPLAINT = value;
					this.SendPropertyChanged("COMPLAINT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_COMPLAINT", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_COMPLAINT
		{
			get
			{
				return this._DT_COMPLAINT;
			}
			set
			{
				if ((this._DT_COMPLAINT != value))
				{
					this.SendPropertyChanging();
					this._DT_COMPLAINT = value;
					this.SendPropertyChanged("DT_COMPLAINT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMPLAINT_NUM", DbType="VarChar(MAX)")]
		public string COMPLAINT_NUM
		{
			get
			{
				return this._COMPLAINT_NUM;
			}
			set
			{
				if ((this._COMPLAINT_NUM != value))
				{
					this.SendPropertyChanging();
					this._COMPLAINT_NUM = value;
					this.SendPropertyChanged("COMPLAINT_NUM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WATCH_STAGE", DbType="BigInt")]
		public System.Nullable<long> WATCH_STAGE
		{
			get
			{
				return this._WATCH_STAGE;
			}
			set
			{
				if ((this._WATCH_STAGE != value))
				{
					if (this._T_WATCH_STAGE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WATCH_STAGE = value;
					this.SendPropertyChanged("WATCH_STAGE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_RESULT", DbType="VarChar(MAX)")]
		public string INSTANCE_RESULT
		{
			get
			{
				return this._INSTANCE_RESULT;
			}
			set
			{
				if ((this._INSTANCE_RESULT != value))
				{
					this.SendPropertyChanging();
					this._INSTANCE_RESULT = value;
					this.SendPropertyChanged("INSTANCE_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_RECOVERY", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> DEBT_RECOVERY
		{
			get
			{
				return this._DEBT_RECOVERY;
			}
			set
			{
				if ((this._DEBT_RECOVERY != value))
				{
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> STATE_DUTY
		{
			get
			{
				return this._STATE_DUTY;
			}
			set
			{
				if ((this._STATE_DUTY != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY = value;
					this.SendPropertyChanged("STATE_DUTY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DOC", DbType="VarChar(MAX)")]
		public string STATE_DUTY_DOC
		{
			get
			{
				return this._STATE_DUTY_DOC;
			}
			set
			{
				if ((this._STATE_DUTY_DOC != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY_DOC = value;
					this.SendPropertyChanged("STATE_DUTY_DOC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_START", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_START
		{
			get
			{
				return this._DT_START;
			}
			set
			{
				if ((this._DT_START != value))
				{
					this.SendPropertyChanging();
					this._DT_START = value;
					this.SendPropertyChanged("DT_START");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITION_INF", DbType="VarChar(MAX)")]
		public string ADDITION_INF
		{
			get
			{
				return this._ADDITION_INF;
			}
			set
			{
				if ((this._ADDITION_INF != value))
				{
					this.SendPropertyChanging();
					this._ADDITION_INF = value;
					this.SendPropertyChanged("ADDITION_INF");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMBER", DbType="VarChar(MAX)")]
		public string NUMBER
		{
			get
			{
				return this._NUMBER;
			}
			set
			{
				if ((this._NUMBER != value))
				{
					this.SendPropertyChanging();
					this._NUMBER = value;
					this.SendPropertyChanged("NUMBER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> STATE_DUTY_DATE
		{
			get
			{
				return this._STATE_DUTY_DATE;
			}
			set
			{
				if ((this._STATE_DUTY_DATE != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY_DATE = value;
					this.SendPropertyChanged("STATE_DUTY_DATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WATCH_STAGE_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> WATCH_STAGE_DATE
		{
			get
			{
				return this._WATCH_STAGE_DATE;
			}
			set
			{
				if ((this._WATCH_STAGE_DATE != value))
				{
					this.SendPropertyChanging();
					this._WATCH_STAGE_DATE = value;
					this.SendPropertyChanged("WATCH_STAGE_DATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_WATCH_SUP_COURT_RF", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_WATCH_SUP_COURT_RFs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUP_COURT_RFs.Add(this);
						this._INSTANCE = value.ID;
					}
					else
					{
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUP_COURT_RF", Storage="_T_WATCH_STAGE", ThisKey="WATCH_STAGE", OtherKey="ID", IsForeignKey=true)]
		public T_WATCH_STAGE T_WATCH_STAGE
		{
			get
			{
				return this._T_WATCH_STAGE.Entity;
			}
			set
			{
				T_WATCH_STAGE previousValue = this._T_WATCH_STAGE.Entity;
				if (((previousValue != value) 
							|| (this._T_WATCH_STAGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_WATCH_STAGE.Entity = null;
						previousValue.T_WATCH_SUP_COURT_RFs.Remove(this);
					}
					this._T_WATCH_STAGE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUP_COURT_RFs.Add(this);
						this._WATCH_STAGE = value.ID;
					}
					else
					{
						this._WATCH_STAGE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_WATCH_STAGE");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_ISSUE_REGISTER")]
	public class T_ACT_ISSUE_REGISTER : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Name;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		public T_ACT_ISSUE_REGISTER()
		{
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(50)")]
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_ISSUE_REGISTER_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="ACT_ISSUE_REGISTER")]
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
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_ISSUE_REGISTER = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_ISSUE_REGISTER = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_PERSON_TYPE")]
	public class T_ACT_PERSON_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_ACTPERSON_ACT> _T_ACTPERSON_ACTs;
		
		public T_ACT_PERSON_TYPE()
		{
			this._T_ACTPERSON_ACTs = new EntitySet<T_ACTPERSON_ACT>(new Action<T_ACTPERSON_ACT>(this.attach_T_ACTPERSON_ACTs), new Action<T_ACTPERSON_ACT>(this.detach_T_ACTPERSON_ACTs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_TYPE_T_ACTPERSON_ACT", Storage="_T_ACTPERSON_ACTs", ThisKey="ID", OtherKey="ACT_PERSON_TYPE")]
		public EntitySet<T_ACTPERSON_ACT> T_ACTPERSON_ACTs
		{
			get
			{
				return this._T_ACTPERSON_ACTs;
			}
			set
			{
				this._T_ACTPERSON_ACTs.Assign(value);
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
		
		private void attach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON_TYPE = this;
		}
		
		private void detach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON_TYPE = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_STATE")]
	public class T_ACT_STATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _NAME;

		private EntitySet<T_CASE_INSPECTION> _T_CASE_INSPECTIONs;
		
		private EntitySet<T_CLAIM> _T_CLAIMs;
		
		private EntitySet<T_CASE_EXECUTORY> _T_CASE_EXECUTORies;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		public T_ACT_STATE()
		{
			this._T_CASE_INSPECTIONs = new EntitySet<T_CASE_INSPECTION>(new Action<T_CASE_INSPECTION>(this.attach_T_CASE_INSPECTIONs), new Action<T_CASE_INSPECTION>(this.detach_T_CASE_INSPECTIONs));
			this._T_CLAIMs = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(this.attach_T_CLAIMs), new Action<T_CLAIM>(this.detach_T_CLAIMs));
			this._T_CASE_EXECUTORies = new EntitySet<T_CASE_EXECUTORY>(new Action<T_CASE_EXECUTORY>(this.attach_T_CASE_EXECUTORies), new Action<T_CASE_EXECUTORY>(this.detach_T_CASE_EXECUTORies));
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_CASE_INSPECTION", Storage="_T_CASE_INSPECTIONs", ThisKey="ID", OtherKey="ActStateId")]
		public EntitySet<T_CASE_INSPECTION> T_CASE_INSPECTIONs
		{
			get
			{
				return this._T_CASE_INSPECTIONs;
			}
			set
			{
				this._T_CASE_INSPECTIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_CLAIM", Storage="_T_CLAIMs", ThisKey="ID", OtherKey="ActStateId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORies", ThisKey="ID", OtherKey="ActStateId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="ACT_STATE")]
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
		
		private void attach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = this;
		}
		
		private void detach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = null;
		}
		
		private void attach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = this;
		}
		
		private void detach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = null;
		}
		
		private void attach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = this;
		}
		
		private void detach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = null;
		}
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = null;
		}
	}
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FIRST_INSTANCE")]
	public partial class T_FIRST_INSTANCE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private string _NUMBER;
		
		private System.Nullable<long> _INSTANCE_RESULT;
		
		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INFO;
		
		private EntitySet<T_FIRST_INSTANCE_DEPTOR> _T_FIRST_INSTANCE_DEPTORs;
		
		private EntityRef<T_FIRST_INSTANCE_RESULT> _T_FIRST_INSTANCE_RESULT;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnINSTANCEChanging(long value);
		partial void OnINSTANCEChanged();
		partial void OnNUMBERChanging(string value);
		partial void OnNUMBERChanged();
		partial void OnINSTANCE_RESULTChanging(System.Nullable<long> value);
		partial void OnINSTANCE_RESULTChanged();
		partial void OnDEBT_RECOVERYChanging(System.Nullable<decimal> value);
		partial void OnDEBT_RECOVERYChanged();
		partial void OnDT_STARTChanging(System.Nullable<System.DateTime> value);
		partial void OnDT_STARTChanged();
		partial void OnADDITION_INFOChanging(string value);
		partial void OnADDITION_INFOChanged();
    #endregion
		
		public T_FIRST_INSTANCE()
		{
			this._T_FIRST_INSTANCE_DEPTORs = new EntitySet<T_FIRST_INSTANCE_DEPTOR>(new Action<T_FIRST_INSTANCE_DEPTOR>(this.attach_T_FIRST_INSTANCE_DEPTORs), new Action<T_FIRST_INSTANCE_DEPTOR>(this.detach_T_FIRST_INSTANCE_DEPTORs));
			this._T_FIRST_INSTANCE_RESULT = default(EntityRef<T_FIRST_INSTANCE_RESULT>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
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
					this.OnINSTANCEChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
					this.OnINSTANCEChanged();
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
					this.OnNUMBERChanging(value);
					this.SendPropertyChanging();
					this._NUMBER = value;
					this.SendPropertyChanged("NUMBER");
					this.OnNUMBERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_RESULT", DbType="BigInt")]
		public System.Nullable<long> INSTANCE_RESULT
		{
			get
			{
				return this._INSTANCE_RESULT;
			}
			set
			{
				if ((this._INSTANCE_RESULT != value))
				{
					if (this._T_FIRST_INSTANCE_RESULT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnINSTANCE_RESULTChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE_RESULT = value;
					this.SendPropertyChanged("INSTANCE_RESULT");
					this.OnINSTANCE_RESULTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_RECOVERY", DbType="Decimal(18,0)")]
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
					this.OnDEBT_RECOVERYChanging(value);
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
					this.OnDEBT_RECOVERYChanged();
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
					this.OnDT_STARTChanging(value);
					this.SendPropertyChanging();
					this._DT_START = value;
					this.SendPropertyChanged("DT_START");
					this.OnDT_STARTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITION_INFO", DbType="VarChar(MAX)")]
		public string ADDITION_INFO
		{
			get
			{
				return this._ADDITION_INFO;
			}
			set
			{
				if ((this._ADDITION_INFO != value))
				{
					this.OnADDITION_INFOChanging(value);
					this.SendPropertyChanging();
					this._ADDITION_INFO = value;
					this.SendPropertyChanged("ADDITION_INFO");
					this.OnADDITION_INFOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_T_FIRST_INSTANCE_DEPTOR", Storage="_T_FIRST_INSTANCE_DEPTORs", ThisKey="ID", OtherKey="FIRST_INSTANCE")]
		public EntitySet<T_FIRST_INSTANCE_DEPTOR> T_FIRST_INSTANCE_DEPTORs
		{
			get
			{
				return this._T_FIRST_INSTANCE_DEPTORs;
			}
			set
			{
				this._T_FIRST_INSTANCE_DEPTORs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_RESULT_T_FIRST_INSTANCE", Storage="_T_FIRST_INSTANCE_RESULT", ThisKey="INSTANCE_RESULT", OtherKey="ID", IsForeignKey=true)]
		public T_FIRST_INSTANCE_RESULT T_FIRST_INSTANCE_RESULT
		{
			get
			{
				return this._T_FIRST_INSTANCE_RESULT.Entity;
			}
			set
			{
				T_FIRST_INSTANCE_RESULT previousValue = this._T_FIRST_INSTANCE_RESULT.Entity;
				if (((previousValue != value) 
							|| (this._T_FIRST_INSTANCE_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_FIRST_INSTANCE_RESULT.Entity = null;
						previousValue.T_FIRST_INSTANCEs.Remove(this);
					}
					this._T_FIRST_INSTANCE_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCEs.Add(this);
						this._INSTANCE_RESULT = value.ID;
					}
					else
					{
						this._INSTANCE_RESULT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_FIRST_INSTANCE_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_FIRST_INSTANCE", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FIRST_INSTANCEs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCEs.Add(this);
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
		
		private void attach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE = this;
		}
		
		private void detach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FIRST_INSTANCE_DEPTOR")]
	public partial class T_FIRST_INSTANCE_DEPTOR : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _DEBTOR;
		
		private string _DEBT_SUMM;
		
		private long _FIRST_INSTANCE;
		
		private string _INFO;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
		private EntityRef<T_FIRST_INSTANCE> _T_FIRST_INSTANCE;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnDEBTORChanging(long value);
		partial void OnDEBTORChanged();
		partial void OnDEBT_SUMMChanging(string value);
		partial void OnDEBT_SUMMChanged();
		partial void OnFIRST_INSTANCEChanging(long value);
		partial void OnFIRST_INSTANCEChanged();
		partial void OnINFOChanging(string value);
		partial void OnINFOChanged();
    #endregion
		
		public T_FIRST_INSTANCE_DEPTOR()
		{
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
			this._T_FIRST_INSTANCE = default(EntityRef<T_FIRST_INSTANCE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBTOR", DbType="BigInt NOT NULL")]
		public long DEBTOR
		{
			get
			{
				return this._DEBTOR;
			}
			set
			{
				if ((this._DEBTOR != value))
				{
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDEBTORChanging(value);
					this.SendPropertyChanging();
					this._DEBTOR = value;
					this.SendPropertyChanged("DEBTOR");
					this.OnDEBTORChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_SUMM", DbType="VarChar(MAX)")]
		public string DEBT_SUMM
		{
			get
			{
				return this._DEBT_SUMM;
			}
			set
			{
				if ((this._DEBT_SUMM != value))
				{
					this.OnDEBT_SUMMChanging(value);
					this.SendPropertyChanging();
					this._DEBT_SUMM = value;
					this.SendPropertyChanged("DEBT_SUMM");
					this.OnDEBT_SUMMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FIRST_INSTANCE", DbType="BigInt NOT NULL")]
		public long FIRST_INSTANCE
		{
			get
			{
				return this._FIRST_INSTANCE;
			}
			set
			{
				if ((this._FIRST_INSTANCE != value))
				{
					if (this._T_FIRST_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFIRST_INSTANCEChanging(value);
					this.SendPropertyChanging();
					this._FIRST_INSTANCE = value;
					this.SendPropertyChanged("FIRST_INSTANCE");
					this.OnFIRST_INSTANCEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INFO", DbType="VarChar(MAX)")]
		public string INFO
		{
			get
			{
				return this._INFO;
			}
			set
			{
				if ((this._INFO != value))
				{
					this.OnINFOChanging(value);
					this.SendPropertyChanging();
					this._INFO = value;
					this.SendPropertyChanged("INFO");
					this.OnINFOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_FIRST_INSTANCE_DEPTOR", Storage="_T_ACT_PERSON", ThisKey="DEBTOR", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FIRST_INSTANCE_DEPTORs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCE_DEPTORs.Add(this);
						this._DEBTOR = value.ID;
					}
					else
					{
						this._DEBTOR = default(long);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_T_FIRST_INSTANCE_DEPTOR", Storage="_T_FIRST_INSTANCE", ThisKey="FIRST_INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_FIRST_INSTANCE T_FIRST_INSTANCE
		{
			get
			{
				return this._T_FIRST_INSTANCE.Entity;
			}
			set
			{
				T_FIRST_INSTANCE previousValue = this._T_FIRST_INSTANCE.Entity;
				if (((previousValue != value) 
							|| (this._T_FIRST_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_FIRST_INSTANCE.Entity = null;
						previousValue.T_FIRST_INSTANCE_DEPTORs.Remove(this);
					}
					this._T_FIRST_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCE_DEPTORs.Add(this);
						this._FIRST_INSTANCE = value.ID;
					}
					else
					{
						this._FIRST_INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_FIRST_INSTANCE");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FIRST_INSTANCE_RESULT")]
	public partial class T_FIRST_INSTANCE_RESULT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _RESULT;
		
		private EntitySet<T_FIRST_INSTANCE> _T_FIRST_INSTANCEs;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnRESULTChanging(string value);
		partial void OnRESULTChanged();
    #endregion
		
		public T_FIRST_INSTANCE_RESULT()
		{
			this._T_FIRST_INSTANCEs = new EntitySet<T_FIRST_INSTANCE>(new Action<T_FIRST_INSTANCE>(this.attach_T_FIRST_INSTANCEs), new Action<T_FIRST_INSTANCE>(this.detach_T_FIRST_INSTANCEs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RESULT", DbType="VarChar(MAX)")]
		public string RESULT
		{
			get
			{
				return this._RESULT;
			}
			set
			{
				if ((this._RESULT != value))
				{
					this.OnRESULTChanging(value);
					this.SendPropertyChanging();
					this._RESULT = value;
					this.SendPropertyChanged("RESULT");
					this.OnRESULTChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_RESULT_T_FIRST_INSTANCE", Storage="_T_FIRST_INSTANCEs", ThisKey="ID", OtherKey="INSTANCE_RESULT")]
		public EntitySet<T_FIRST_INSTANCE> T_FIRST_INSTANCEs
		{
			get
			{
				return this._T_FIRST_INSTANCEs;
			}
			set
			{
				this._T_FIRST_INSTANCEs.Assign(value);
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
		
		private void attach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE_RESULT = this;
		}
		
		private void detach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE_RESULT = null;
		}
		
		public string NAME
		{
			get
			{
				return RESULT;
			}
		}
	}
}
#pragma warning restore 1591

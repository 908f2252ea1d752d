namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_APPEAL")]
	public partial class T_APPEAL : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private System.Nullable<long> _INSTANCE_RESULT;
		
		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<decimal> _STATE_DUTY;
		
		private string _STATE_DUTY_DOC;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INFO;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _STATE_DUTY_DATE;
		
		private string _APPEL_NAME;
		
		private System.Nullable<System.DateTime> _APPEL_DATA;
		
		private string _APPEL_NUMBER;
		
		private EntityRef<T_APPEAL_RESULT> _T_APPEAL_RESULT;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
    #region Расширяемость метода
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnINSTANCEChanging(long value);
    partial void OnINSTANCEChanged();
    partial void OnINSTANCE_RESULTChanging(System.Nullable<long> value);
    partial void OnINSTANCE_RESULTChanged();
    partial void OnDEBT_RECOVERYChanging(System.Nullable<decimal> value);
    partial void OnDEBT_RECOVERYChanged();
    partial void OnSTATE_DUTYChanging(System.Nullable<decimal> value);
    partial void OnSTATE_DUTYChanged();
    partial void OnSTATE_DUTY_DOCChanging(string value);
    partial void OnSTATE_DUTY_DOCChanged();
    partial void OnDT_STARTChanging(System.Nullable<System.DateTime> value);
    partial void OnDT_STARTChanged();
    partial void OnADDITION_INFOChanging(string value);
    partial void OnADDITION_INFOChanged();
    partial void OnNUMBERChanging(string value);
    partial void OnNUMBERChanged();
    partial void OnSTATE_DUTY_DATEChanging(System.Nullable<System.DateTime> value);
    partial void OnSTATE_DUTY_DATEChanged();
    partial void OnAPPEL_NAMEChanging(string value);
    partial void OnAPPEL_NAMEChanged();
    partial void OnAPPEL_DATAChanging(System.Nullable<System.DateTime> value);
    partial void OnAPPEL_DATAChanged();
    partial void OnAPPEL_NUMBERChanging(string value);
    partial void OnAPPEL_NUMBERChanged();
    #endregion
		
		public T_APPEAL()
		{
			this._T_APPEAL_RESULT = default(EntityRef<T_APPEAL_RESULT>);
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
					if (this._T_APPEAL_RESULT.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY", DbType="Decimal(18,0)")]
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
					this.OnSTATE_DUTYChanging(value);
					this.SendPropertyChanging();
					this._STATE_DUTY = value;
					this.SendPropertyChanged("STATE_DUTY");
					this.OnSTATE_DUTYChanged();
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
					this.OnSTATE_DUTY_DOCChanging(value);
					this.SendPropertyChanging();
					this._STATE_DUTY_DOC = value;
					this.SendPropertyChanged("STATE_DUTY_DOC");
					this.OnSTATE_DUTY_DOCChanged();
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
					this.OnSTATE_DUTY_DATEChanging(value);
					this.SendPropertyChanging();
					this._STATE_DUTY_DATE = value;
					this.SendPropertyChanged("STATE_DUTY_DATE");
					this.OnSTATE_DUTY_DATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPEL_NAME", DbType="VarChar(MAX)")]
		public string APPEL_NAME
		{
			get
			{
				return this._APPEL_NAME;
			}
			set
			{
				if ((this._APPEL_NAME != value))
				{
					this.OnAPPEL_NAMEChanging(value);
					this.SendPropertyChanging();
					this._APPEL_NAME = value;
					this.SendPropertyChanged("APPEL_NAME");
					this.OnAPPEL_NAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPEL_DATA", DbType="DateTime")]
		public System.Nullable<System.DateTime> APPEL_DATA
		{
			get
			{
				return this._APPEL_DATA;
			}
			set
			{
				if ((this._APPEL_DATA != value))
				{
					this.OnAPPEL_DATAChanging(value);
					this.SendPropertyChanging();
					this._APPEL_DATA = value;
					this.SendPropertyChanged("APPEL_DATA");
					this.OnAPPEL_DATAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPEL_NUMBER", DbType="VarChar(MAX)")]
		public string APPEL_NUMBER
		{
			get
			{
				return this._APPEL_NUMBER;
			}
			set
			{
				if ((this._APPEL_NUMBER != value))
				{
					this.OnAPPEL_NUMBERChanging(value);
					this.SendPropertyChanging();
					this._APPEL_NUMBER = value;
					this.SendPropertyChanged("APPEL_NUMBER");
					this.OnAPPEL_NUMBERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_APPEAL_RESULT_T_APPEAL", Storage="_T_APPEAL_RESULT", ThisKey="INSTANCE_RESULT", OtherKey="ID", IsForeignKey=true)]
		public T_APPEAL_RESULT T_APPEAL_RESULT
		{
			get
			{
				return this._T_APPEAL_RESULT.Entity;
			}
			set
			{
				T_APPEAL_RESULT previousValue = this._T_APPEAL_RESULT.Entity;
				if (((previousValue != value) 
							|| (this._T_APPEAL_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_APPEAL_RESULT.Entity = null;
						previousValue.T_APPEALs.Remove(this);
					}
					this._T_APPEAL_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_APPEALs.Add(this);
						this._INSTANCE_RESULT = value.ID;
					}
					else
					{
						this._INSTANCE_RESULT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_APPEAL_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_APPEAL", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_APPEALs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_APPEALs.Add(this);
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
	}
}
#pragma warning restore 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_ACT")]
	public partial class T_MINEMPLOYEE_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _MINISTRY_EMPLOYEE;
		
		private System.Nullable<long> _ACT;
		
		private System.Nullable<int> _MINEMPLOYEE_TYPE;
		
		private EntityRef<T_MINEMPLOYEE_ACT_TYPE> _T_MINEMPLOYEE_ACT_TYPE;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIDChanging(long value);
	partial void OnIDChanged();
	partial void OnMINISTRY_EMPLOYEEChanging(System.Nullable<long> value);
	partial void OnMINISTRY_EMPLOYEEChanged();
	partial void OnACTChanging(System.Nullable<long> value);
	partial void OnACTChanged();
	partial void OnMINEMPLOYEE_TYPEChanging(System.Nullable<int> value);
	partial void OnMINEMPLOYEE_TYPEChanged();
	#endregion
		
		public T_MINEMPLOYEE_ACT()
		{
			this._T_MINEMPLOYEE_ACT_TYPE = default(EntityRef<T_MINEMPLOYEE_ACT_TYPE>);
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINISTRY_EMPLOYEE", DbType="BigInt")]
		public System.Nullable<long> MINISTRY_EMPLOYEE
		{
			get
			{
				return this._MINISTRY_EMPLOYEE;
			}
			set
			{
				if ((this._MINISTRY_EMPLOYEE != value))
				{
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMINISTRY_EMPLOYEEChanging(value);
					this.SendPropertyChanging();
					this._MINISTRY_EMPLOYEE = value;
					this.SendPropertyChanged("MINISTRY_EMPLOYEE");
					this.OnMINISTRY_EMPLOYEEChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINEMPLOYEE_TYPE", DbType="Int")]
		public System.Nullable<int> MINEMPLOYEE_TYPE
		{
			get
			{
				return this._MINEMPLOYEE_TYPE;
			}
			set
			{
				if ((this._MINEMPLOYEE_TYPE != value))
				{
					if (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMINEMPLOYEE_TYPEChanging(value);
					this.SendPropertyChanging();
					this._MINEMPLOYEE_TYPE = value;
					this.SendPropertyChanged("MINEMPLOYEE_TYPE");
					this.OnMINEMPLOYEE_TYPEChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACT_TYPE", ThisKey="MINEMPLOYEE_TYPE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_ACTs.Remove(this);
					}
					this._T_MINEMPLOYEE_ACT_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_ACTs.Add(this);
						this._MINEMPLOYEE_TYPE = value.ID;
					}
					else
					{
						this._MINEMPLOYEE_TYPE = default(Nullable<int>);
					}
					this.SendPropertyChanged("T_MINEMPLOYEE_ACT_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_MINEMPLOYEE_ACT", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_ACTs.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_ACT", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MINISTRY_EMPLOYEE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_ACTs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_ACTs.Add(this);
						this._MINISTRY_EMPLOYEE = value.ID;
					}
					else
					{
						this._MINISTRY_EMPLOYEE = default(Nullable<long>);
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
}
#pragma warning restore 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_CASE_EXECUTORY")]
	public partial class T_MINEMPLOYEE_CASE_EXECUTORY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _ExecutoryId;
		
		private long _EmployeeId;
		
		private int _EmploeeTypeId;

		private EntityRef<T_MINEMPLOYEE_ACT_TYPE> _T_MINEMPLOYEE_ACT_TYPE;
		
		private EntityRef<T_CASE_EXECUTORY> _T_CASE_EXECUTORY;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIdChanging(long value);
	partial void OnIdChanged();
	partial void OnExecutoryIdChanging(long value);
	partial void OnExecutoryIdChanged();
	partial void OnEmployeeIdChanging(long value);
	partial void OnEmployeeIdChanged();
	partial void OnEmploeeTypeIdChanging(int value);
	partial void OnEmploeeTypeIdChanged();
	#endregion
		
		public T_MINEMPLOYEE_CASE_EXECUTORY()
		{
			this._T_MINEMPLOYEE_ACT_TYPE = default(EntityRef<T_MINEMPLOYEE_ACT_TYPE>);
			this._T_CASE_EXECUTORY = default(EntityRef<T_CASE_EXECUTORY>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecutoryId", DbType="BigInt NOT NULL")]
		public long ExecutoryId
		{
			get
			{
				return this._ExecutoryId;
			}
			set
			{
				if ((this._ExecutoryId != value))
				{
					if (this._T_CASE_EXECUTORY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnExecutoryIdChanging(value);
					this.SendPropertyChanging();
					this._ExecutoryId = value;
					this.SendPropertyChanged("ExecutoryId");
					this.OnExecutoryIdChanged();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_CASE_EXECUTORY", Storage="_T_MINEMPLOYEE_ACT_TYPE", ThisKey="EmploeeTypeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_CASE_EXECUTORies.Remove(this);
					}
					this._T_MINEMPLOYEE_ACT_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CASE_EXECUTORies.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_EXECUTORY_T_MINEMPLOYEE_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORY", ThisKey="ExecutoryId", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_EXECUTORY T_CASE_EXECUTORY
		{
			get
			{
				return this._T_CASE_EXECUTORY.Entity;
			}
			set
			{
				T_CASE_EXECUTORY previousValue = this._T_CASE_EXECUTORY.Entity;
				if (((previousValue != value) 
							|| (this._T_CASE_EXECUTORY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CASE_EXECUTORY.Entity = null;
						previousValue.T_MINEMPLOYEE_CASE_EXECUTORies.Remove(this);
					}
					this._T_CASE_EXECUTORY.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CASE_EXECUTORies.Add(this);
						this._ExecutoryId = value.ID;
					}
					else
					{
						this._ExecutoryId = default(long);
					}
					this.SendPropertyChanged("T_CASE_EXECUTORY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_CASE_EXECUTORY", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="EmployeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_CASE_EXECUTORies.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_CASE_EXECUTORies.Add(this);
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
}
#pragma warning restore 1591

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_R_BIND_DEPARTMENT_RIGHT")]
	public class T_R_BIND_DEPARTMENT_RIGHT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _DepartmentId;
		
		private long _RightId;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		private EntityRef<T_R_RIGHT> _T_R_RIGHT;
		
		public T_R_BIND_DEPARTMENT_RIGHT()
		{
			this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_R_RIGHT = default(EntityRef<T_R_RIGHT>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentId", DbType="BigInt NOT NULL")]
		public long DepartmentId
		{
			get
			{
				return this._DepartmentId;
			}
			set
			{
				if ((this._DepartmentId != value))
				{
					if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DepartmentId = value;
					this.SendPropertyChanged("DepartmentId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RightId", DbType="BigInt NOT NULL")]
		public long RightId
		{
			get
			{
				return this._RightId;
			}
			set
			{
				if ((this._RightId != value))
				{
					if (this._T_R_RIGHT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RightId = value;
					this.SendPropertyChanged("RightId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_R_BIND_DEPARTMENT_RIGHT", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="DepartmentId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_R_BIND_DEPARTMENT_RIGHTs.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						value.T_R_BIND_DEPARTMENT_RIGHTs.Add(this);
						this._DepartmentId = value.ID;
					}
					else
					{
						this._DepartmentId = default(long);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_R_RIGHT_T_R_BIND_DEPARTMENT_RIGHT", Storage="_T_R_RIGHT", ThisKey="RightId", OtherKey="ID", IsForeignKey=true)]
		public T_R_RIGHT T_R_RIGHT
		{
			get
			{
				return this._T_R_RIGHT.Entity;
			}
			set
			{
				T_R_RIGHT previousValue = this._T_R_RIGHT.Entity;
				if (((previousValue != value) 
							|| (this._T_R_RIGHT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_R_RIGHT.Entity = null;
						previousValue.T_R_BIND_DEPARTMENT_RIGHTs.Remove(this);
					}
					this._T_R_RIGHT.Entity = value;
					if ((value != null))
					{
						value.T_R_BIND_DEPARTMENT_RIGHTs.Add(this);
						this._RightId = value.ID;
					}
					else
					{
						this._RightId = default(long);
					}
					this.SendPropertyChanged("T_R_RIGHT");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_R_BIND_USER_RIGHT")]
	public class T_R_BIND_USER_RIGHT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _UserId;
		
		private long _RightId;
		
		private EntityRef<T_R_RIGHT> _T_R_RIGHT;
		
		private EntityRef<T_USER> _T_USER;
		
		public T_R_BIND_USER_RIGHT()
		{
			this._T_R_RIGHT = default(EntityRef<T_R_RIGHT>);
			this._T_USER = default(EntityRef<T_USER>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="BigInt NOT NULL")]
		public long UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					if (this._T_USER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RightId", DbType="BigInt NOT NULL")]
		public long RightId
		{
			get
			{
				return this._RightId;
			}
			set
			{
				if ((this._RightId != value))
				{
					if (this._T_R_RIGHT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RightId = value;
					this.SendPropertyChanged("RightId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_R_RIGHT_T_R_BIND_USER_RIGHT", Storage="_T_R_RIGHT", ThisKey="RightId", OtherKey="ID", IsForeignKey=true)]
		public T_R_RIGHT T_R_RIGHT
		{
			get
			{
				return this._T_R_RIGHT.Entity;
			}
			set
			{
				T_R_RIGHT previousValue = this._T_R_RIGHT.Entity;
				if (((previousValue != value) 
							|| (this._T_R_RIGHT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_R_RIGHT.Entity = null;
						previousValue.T_R_BIND_USER_RIGHTs.Remove(this);
					}
					this._T_R_RIGHT.Entity = value;
					if ((value != null))
					{
						value.T_R_BIND_USER_RIGHTs.Add(this);
						this._RightId = value.ID;
					}
					else
					{
						this._RightId = default(long);
					}
					this.SendPropertyChanged("T_R_RIGHT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_R_BIND_USER_RIGHT", Storage="_T_USER", ThisKey="UserId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_R_BIND_USER_RIGHTs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_R_BIND_USER_RIGHTs.Add(this);
						this._UserId = value.ID;
					}
					else
					{
						this._UserId = default(long);
					}
					this.SendPropertyChanged("T_USER");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_R_RIGHT")]
	public class T_R_RIGHT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;

		private string _Name;
		
		private string _GroupName;
		
		private EntitySet<T_R_BIND_DEPARTMENT_RIGHT> _T_R_BIND_DEPARTMENT_RIGHTs;
		
		private EntitySet<T_R_BIND_USER_RIGHT> _T_R_BIND_USER_RIGHTs;

		public T_R_RIGHT()
		{
			this._T_R_BIND_DEPARTMENT_RIGHTs = new EntitySet<T_R_BIND_DEPARTMENT_RIGHT>(new Action<T_R_BIND_DEPARTMENT_RIGHT>(this.attach_T_R_BIND_DEPARTMENT_RIGHTs), new Action<T_R_BIND_DEPARTMENT_RIGHT>(this.detach_T_R_BIND_DEPARTMENT_RIGHTs));
			this._T_R_BIND_USER_RIGHTs = new EntitySet<T_R_BIND_USER_RIGHT>(new Action<T_R_BIND_USER_RIGHT>(this.attach_T_R_BIND_USER_RIGHTs), new Action<T_R_BIND_USER_RIGHT>(this.detach_T_R_BIND_USER_RIGHTs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupName", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string GroupName
		{
			get
			{
				return this._GroupName;
			}
			set
			{
				if ((this._GroupName != value))
				{
					this.SendPropertyChanging();
					this._GroupName = value;
					this.SendPropertyChanged("GroupName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_R_RIGHT_T_R_BIND_DEPARTMENT_RIGHT", Storage="_T_R_BIND_DEPARTMENT_RIGHTs", ThisKey="ID", OtherKey="RightId")]
		public EntitySet<T_R_BIND_DEPARTMENT_RIGHT> T_R_BIND_DEPARTMENT_RIGHTs
		{
			get
			{
				return this._T_R_BIND_DEPARTMENT_RIGHTs;
			}
			set
			{
				this._T_R_BIND_DEPARTMENT_RIGHTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_R_RIGHT_T_R_BIND_USER_RIGHT", Storage="_T_R_BIND_USER_RIGHTs", ThisKey="ID", OtherKey="RightId")]
		public EntitySet<T_R_BIND_USER_RIGHT> T_R_BIND_USER_RIGHTs
		{
			get
			{
				return this._T_R_BIND_USER_RIGHTs;
			}
			set
			{
				this._T_R_BIND_USER_RIGHTs.Assign(value);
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
		
		private void attach_T_R_BIND_DEPARTMENT_RIGHTs(T_R_BIND_DEPARTMENT_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_R_RIGHT = this;
		}
		
		private void detach_T_R_BIND_DEPARTMENT_RIGHTs(T_R_BIND_DEPARTMENT_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_R_RIGHT = null;
		}
		
		private void attach_T_R_BIND_USER_RIGHTs(T_R_BIND_USER_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_R_RIGHT = this;
		}
		
		private void detach_T_R_BIND_USER_RIGHTs(T_R_BIND_USER_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_R_RIGHT = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_TASK_CHAT_MESSAGE")]
	public class T_TASK_CHAT_MESSAGE : INotifyPropertyChanging, INotifyPropertyChanged
	{	
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Text;
		
		private long _OutgoingTaskId;
		
		private long _MinistryEmploeeId;
		
		private System.DateTime _CreationDateTime;
		
		private EntityRef<T_TASK_OUTGOING> _T_TASK_OUTGOING;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		public T_TASK_CHAT_MESSAGE()
		{
			this._T_TASK_OUTGOING = default(EntityRef<T_TASK_OUTGOING>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutgoingTaskId", DbType="BigInt NOT NULL")]
		public long OutgoingTaskId
		{
			get
			{
				return this._OutgoingTaskId;
			}
			set
			{
				if ((this._OutgoingTaskId != value))
				{
					if (this._T_TASK_OUTGOING.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OutgoingTaskId = value;
					this.SendPropertyChanged("OutgoingTaskId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinistryEmploeeId", DbType="BigInt NOT NULL")]
		public long MinistryEmploeeId
		{
			get
			{
				return this._MinistryEmploeeId;
			}
			set
			{
				if ((this._MinistryEmploeeId != value))
				{
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MinistryEmploeeId = value;
					this.SendPropertyChanged("MinistryEmploeeId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDateTime
		{
			get
			{
				return this._CreationDateTime;
			}
			set
			{
				if ((this._CreationDateTime != value))
				{
					this.SendPropertyChanging();
					this._CreationDateTime = value;
					this.SendPropertyChanged("CreationDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_OUTGOING_T_TASK_CHAT_MESSAGE", Storage="_T_TASK_OUTGOING", ThisKey="OutgoingTaskId", OtherKey="Id", IsForeignKey=true)]
		public T_TASK_OUTGOING T_TASK_OUTGOING
		{
			get
			{
				return this._T_TASK_OUTGOING.Entity;
			}
			set
			{
				T_TASK_OUTGOING previousValue = this._T_TASK_OUTGOING.Entity;
				if (((previousValue != value) 
							|| (this._T_TASK_OUTGOING.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_TASK_OUTGOING.Entity = null;
						previousValue.T_TASK_CHAT_MESSAGEs.Remove(this);
					}
					this._T_TASK_OUTGOING.Entity = value;
					if ((value != null))
					{
						value.T_TASK_CHAT_MESSAGEs.Add(this);
						this._OutgoingTaskId = value.Id;
					}
					else
					{
						this._OutgoingTaskId = default(long);
					}
					this.SendPropertyChanged("T_TASK_OUTGOING");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_CHAT_MESSAGE", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MinistryEmploeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_TASK_CHAT_MESSAGEs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_TASK_CHAT_MESSAGEs.Add(this);
						this._MinistryEmploeeId = value.ID;
					}
					else
					{
						this._MinistryEmploeeId = default(long);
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

/*
 * Maps rows of dbo.T_EMPLOEE_CASE_ACCESS to objects for LINQ to SQL. Each row ties a required
 * EmploeeId, and optionally an AccessDepartmentId and an AccessEmploeeId, to rows of
 * T_MINISTRY_EMPLOYEE and T_MINISTRY_DEPARTMENT. Each foreign key exists twice: once as a raw id
 * property and once as an EntityRef-backed object property. The object setters keep the id, the
 * reference and the related object's collection in step. The id setters refuse changes once their
 * reference holds a value. Every change raises PropertyChanging before the field write and
 * PropertyChanged after it, so a change tracker sees the old value first.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_EMPLOEE_CASE_ACCESS")]
	public class T_EMPLOEE_CASE_ACCESS : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging call,
		/// so nothing is allocated per change, but listeners cannot tell which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _EmploeeId;
		
		private System.Nullable<long> _AccessDepartmentId;
		
		private System.Nullable<long> _AccessEmploeeId;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		/// <summary>
		/// This second reference into the employee table backs AccessEmploeeId and pairs with the
		/// employee's T_EMPLOEE_CASE_ACCESSes1 collection. _T_MINISTRY_EMPLOYEE backs EmploeeId and
		/// pairs with T_EMPLOEE_CASE_ACCESSes.
		/// </summary>
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE1;

		public T_EMPLOEE_CASE_ACCESS()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false.
			// That is what lets the raw id setters below accept values on a freshly constructed
			// object.
			this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
			this._T_MINISTRY_EMPLOYEE1 = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// Identity key: IsDbGenerated marks the value as produced by the database, and
		/// AutoSync.OnInsert copies it back into _Id after the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// An equal value returns early, so no events fire and the tracker never records a
				// change.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploeeId", DbType="BigInt NOT NULL")]
		public long EmploeeId
		{
			get
			{
				return this._EmploeeId;
			}
			set
			{
				if ((this._EmploeeId != value))
				{
					// Once the employee reference has been loaded or assigned, the id may only
					// change through T_MINISTRY_EMPLOYEE; a direct write would leave id and object
					// disagreeing. For example, after assigning an employee, setting EmploeeId to
					// a different number throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmploeeId = value;
					this.SendPropertyChanged("EmploeeId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessDepartmentId", DbType="BigInt")]
		public System.Nullable<long> AccessDepartmentId
		{
			get
			{
				return this._AccessDepartmentId;
			}
			set
			{
				// Lifted != on long? treats null versus null as equal and null versus 5 as
				// different, so clearing an already-null id does nothing.
				if ((this._AccessDepartmentId != value))
				{
					if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AccessDepartmentId = value;
					this.SendPropertyChanged("AccessDepartmentId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessEmploeeId", DbType="BigInt")]
		public System.Nullable<long> AccessEmploeeId
		{
			get
			{
				return this._AccessEmploeeId;
			}
			set
			{
				if ((this._AccessEmploeeId != value))
				{
					if (this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AccessEmploeeId = value;
					this.SendPropertyChanged("AccessEmploeeId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_EMPLOEE_CASE_ACCESS", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="AccessDepartmentId", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENT.Entity;
			}
			set
			{
				T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT.Entity;
				// The block also runs when the reference was never loaded or assigned. Assigning
				// null to a fresh object therefore still marks the reference as assigned and
				// resets the id.
				if (((previousValue != value) 
							|| (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the Remove call. If the old department's
						// collection calls back into this setter with null, it then meets an
						// already-null reference and the check above stops the loop.
						this._T_MINISTRY_DEPARTMENT.Entity = null;
						previousValue.T_EMPLOEE_CASE_ACCESSes.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						// The department's collection gains this row, and the id is copied from
						// value.ID as it stands at this moment.
						value.T_EMPLOEE_CASE_ACCESSes.Add(this);
						this._AccessDepartmentId = value.ID;
					}
					else
					{
						// With no department, the nullable column becomes null.
						this._AccessDepartmentId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_EMPLOEE_CASE_ACCESS", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="EmploeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_EMPLOEE_CASE_ACCESSes.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_EMPLOEE_CASE_ACCESSes.Add(this);
						this._EmploeeId = value.ID;
					}
					else
					{
						// EmploeeId is not nullable, so clearing the employee leaves 0 in the id
						// rather than null.
						this._EmploeeId = default(long);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_EMPLOEE_CASE_ACCESS1", Storage="_T_MINISTRY_EMPLOYEE1", ThisKey="AccessEmploeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_EMPLOEE_CASE_ACCESSes1.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE1.Entity = value;
					if ((value != null))
					{
						value.T_EMPLOEE_CASE_ACCESSes1.Add(this);
						this._AccessEmploeeId = value.ID;
					}
					else
					{
						this._AccessEmploeeId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE1");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field write, and only when someone has subscribed. It is virtual, so a
		/// subclass may add behaviour.
		/// </summary>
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
				// Unlike the shared changing args, a new args object is built for each call to
				// carry the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

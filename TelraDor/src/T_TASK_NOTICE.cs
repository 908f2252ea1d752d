/*
 * Maps each row of dbo.T_TASK_NOTICE to a tracked LINQ to SQL object that belongs to one employee
 * and may point at an incoming task, an outgoing task, both or neither, since both task keys are
 * nullable and nothing here ties them together. Column setters skip equal values and otherwise
 * raise PropertyChanging, then PropertyChanged, so the DataContext records the edit. Each
 * navigation property keeps its key column and the parent's T_TASK_NOTICEs collection in step, and
 * the raw key setter throws once that navigation has been loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_TASK_NOTICE")]
	public class T_TASK_NOTICE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging event, so handlers receive an empty property name and
		/// cannot tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.DateTime _CreationDateTime;
		
		private System.Nullable<System.DateTime> _AccessDate;
		
		private string _Description;
		
		private string _Title;
		
		private System.Nullable<long> _TaskOutgoingId;
		
		/// <summary>
		/// Null means the notice has no incoming task, which the nullable BigInt column allows.
		/// </summary>
		private System.Nullable<long> _TaskIngoingId;
		
		/// <summary>
		/// Required key to the employee's ID; it holds 0 whenever the employee reference has been
		/// set to null.
		/// </summary>
		private long _EmploeeId;

		private EntityRef<T_TASK_INGOING> _T_TASK_INGOING;
		
		private EntityRef<T_TASK_OUTGOING> _T_TASK_OUTGOING;
		
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		public T_TASK_NOTICE()
		{
			this._T_TASK_INGOING = default(EntityRef<T_TASK_INGOING>);
			this._T_TASK_OUTGOING = default(EntityRef<T_TASK_OUTGOING>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// Identity column filled by the database on insert and copied back by AutoSync.OnInsert;
		/// until then a new notice keeps whatever value was set, 0 by default.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> AccessDate
		{
			get
			{
				return this._AccessDate;
			}
			set
			{
				if ((this._AccessDate != value))
				{
					this.SendPropertyChanging();
					this._AccessDate = value;
					this.SendPropertyChanged("AccessDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string raises no
				// events.
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as rejecting null, matching NOT NULL; the setter does
		/// no check of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskOutgoingId", DbType="BigInt")]
		public System.Nullable<long> TaskOutgoingId
		{
			get
			{
				return this._TaskOutgoingId;
			}
			set
			{
				if ((this._TaskOutgoingId != value))
				{
					// Once T_TASK_OUTGOING is loaded or assigned, a different key here throws
					// ForeignKeyReferenceAlreadyHasValueException; change the task through the
					// navigation property, which also rewrites this key.
					if (this._T_TASK_OUTGOING.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskOutgoingId = value;
					this.SendPropertyChanged("TaskOutgoingId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskIngoingId", DbType="BigInt")]
		public System.Nullable<long> TaskIngoingId
		{
			get
			{
				return this._TaskIngoingId;
			}
			set
			{
				if ((this._TaskIngoingId != value))
				{
					// Same guard as TaskOutgoingId, tied to the T_TASK_INGOING reference.
					if (this._T_TASK_INGOING.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskIngoingId = value;
					this.SendPropertyChanged("TaskIngoingId");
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
					// Same guard, tied to the T_MINISTRY_EMPLOYEE reference.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_INGOING_T_TASK_NOTICE", Storage="_T_TASK_INGOING", ThisKey="TaskIngoingId", OtherKey="Id", IsForeignKey=true)]
		public T_TASK_INGOING T_TASK_INGOING
		{
			get
			{
				return this._T_TASK_INGOING.Entity;
			}
			set
			{
				T_TASK_INGOING previousValue = this._T_TASK_INGOING.Entity;
				// The second test lets a first assignment run even when the value matches the
				// current entity; assigning null to a reference that was never loaded still marks
				// it assigned and sets TaskIngoingId to null.
				if (((previousValue != value) 
							|| (this._T_TASK_INGOING.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove because Remove calls the task's
						// detach_T_TASK_NOTICEs, which sets this property to null again. That
						// nested call sees null equal to null on an assigned reference and returns
						// at once, instead of removing twice.
						this._T_TASK_INGOING.Entity = null;
						previousValue.T_TASK_NOTICEs.Remove(this);
					}
					// The reference is set before Add for the same reason: Add calls
					// attach_T_TASK_NOTICEs, which assigns this same task again, and the nested
					// call finds nothing to change.
					this._T_TASK_INGOING.Entity = value;
					if ((value != null))
					{
						value.T_TASK_NOTICEs.Add(this);
						// For example, assigning an incoming task with Id 12 stores 12 in
						// TaskIngoingId directly. This bypasses that key's guarded setter and its
						// change event.
						this._TaskIngoingId = value.Id;
					}
					else
					{
						// With no incoming task, the nullable key becomes null, not 0.
						this._TaskIngoingId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_TASK_INGOING");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_OUTGOING_T_TASK_NOTICE", Storage="_T_TASK_OUTGOING", ThisKey="TaskOutgoingId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.T_TASK_NOTICEs.Remove(this);
					}
					// Same order as for T_TASK_INGOING: drop the old link, set the new one, then
					// add to the new task's T_TASK_NOTICEs and copy its Id into TaskOutgoingId.
					this._T_TASK_OUTGOING.Entity = value;
					if ((value != null))
					{
						value.T_TASK_NOTICEs.Add(this);
						this._TaskOutgoingId = value.Id;
					}
					else
					{
						this._TaskOutgoingId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_TASK_OUTGOING");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_NOTICE", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="EmploeeId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_TASK_NOTICEs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_TASK_NOTICEs.Add(this);
						// The employee key is read from the employee's ID member; a null employee
						// stores 0 in the non-nullable EmploeeId.
						this._EmploeeId = value.ID;
					}
					else
					{
						this._EmploeeId = default(long);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Raised before every change, including navigation changes, so a tracking DataContext
			// can capture original values while they are still intact.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Names the member that changed; for reference changes this is the navigation
				// property's name, not the key column that also changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591

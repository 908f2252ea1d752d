/*
 * Maps each row of dbo.T_TASK_INGOING to an object that LINQ to SQL loads, tracks and writes back.
 * Each row links to one state row, one outgoing task and one employee recipient, and can have any
 * number of notices. Column setters raise PropertyChanging before a real change and
 * PropertyChanged after it, which is how a DataContext learns the row is dirty. Each foreign-key
 * column shares its value with a navigation property: assigning the navigation object rewrites the
 * key, and once that navigation has been loaded or assigned the raw key setter refuses a different
 * value. The notice collection calls back into this object on add and remove, so each notice's
 * back-reference matches the collection.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_TASK_INGOING")]
	public class T_TASK_INGOING : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event, so nothing is allocated per change; listeners learn only that something on this
		/// object is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.DateTime _CreationDate;
		
		private long _TaskOutgoingId;
		
		private long _RecipientId;
		
		private long _StateId;
		
		private System.Nullable<System.DateTime> _LastReviewDate;
		
		private System.Nullable<System.DateTime> _ViewDate;
		
		private bool _IsRemoved;

		/// <summary>
		/// Notices whose TaskIngoingId points at this row; its add and remove callbacks are wired
		/// in the constructor.
		/// </summary>
		private EntitySet<T_TASK_NOTICE> _T_TASK_NOTICEs;

		private EntityRef<T_TASK_INGOING_STATE> _T_TASK_INGOING_STATE;

		private EntityRef<T_TASK_OUTGOING> _T_TASK_OUTGOING;

		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		public T_TASK_INGOING()
		{
			// The attach and detach callbacks run whenever a notice enters or leaves the set,
			// keeping that notice's own T_TASK_INGOING reference in step. The three EntityRef
			// fields start empty, so HasLoadedOrAssignedValue is false until a value is loaded or
			// assigned.
			this._T_TASK_NOTICEs = new EntitySet<T_TASK_NOTICE>(new Action<T_TASK_NOTICE>(this.attach_T_TASK_NOTICEs), new Action<T_TASK_NOTICE>(this.detach_T_TASK_NOTICEs));
			this._T_TASK_INGOING_STATE = default(EntityRef<T_TASK_INGOING_STATE>);
			this._T_TASK_OUTGOING = default(EntityRef<T_TASK_OUTGOING>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert copies it back into the
		/// object after the insert; before that, a new instance holds 0 unless something sets it.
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
				// Equal values return early, so reassigning the same value raises no events and
				// does not mark the row as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskOutgoingId", DbType="BigInt NOT NULL")]
		public long TaskOutgoingId
		{
			get
			{
				return this._TaskOutgoingId;
			}
			set
			{
				if ((this._TaskOutgoingId != value))
				{
					// Once T_TASK_OUTGOING has been loaded or assigned, the key may only change
					// through that navigation property; a different id here throws
					// ForeignKeyReferenceAlreadyHasValueException rather than letting key and
					// object disagree. Writing the same id still passes because of the equality
					// check above.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecipientId", DbType="BigInt NOT NULL")]
		public long RecipientId
		{
			get
			{
				return this._RecipientId;
			}
			set
			{
				if ((this._RecipientId != value))
				{
					// Same rule as for TaskOutgoingId, guarded by the T_MINISTRY_EMPLOYEE
					// reference.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RecipientId = value;
					this.SendPropertyChanged("RecipientId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateId", DbType="BigInt NOT NULL")]
		public long StateId
		{
			get
			{
				return this._StateId;
			}
			set
			{
				if ((this._StateId != value))
				{
					// Same rule as for TaskOutgoingId, guarded by the T_TASK_INGOING_STATE
					// reference.
					if (this._T_TASK_INGOING_STATE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateId = value;
					this.SendPropertyChanged("StateId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastReviewDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastReviewDate
		{
			get
			{
				return this._LastReviewDate;
			}
			set
			{
				// The nullable comparison treats null and a date as different and two nulls as
				// equal, so clearing an already empty date raises nothing.
				if ((this._LastReviewDate != value))
				{
					this.SendPropertyChanging();
					this._LastReviewDate = value;
					this.SendPropertyChanged("LastReviewDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ViewDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ViewDate
		{
			get
			{
				return this._ViewDate;
			}
			set
			{
				if ((this._ViewDate != value))
				{
					this.SendPropertyChanging();
					this._ViewDate = value;
					this.SendPropertyChanged("ViewDate");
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
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_INGOING_T_TASK_NOTICE", Storage="_T_TASK_NOTICEs", ThisKey="Id", OtherKey="TaskIngoingId")]
		public EntitySet<T_TASK_NOTICE> T_TASK_NOTICEs
		{
			get
			{
				return this._T_TASK_NOTICEs;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping in the
				// given set instance, so the attach and detach callbacks still run for each notice
				// added or removed.
				this._T_TASK_NOTICEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_INGOING_STATE_T_TASK_INGOING", Storage="_T_TASK_INGOING_STATE", ThisKey="StateId", OtherKey="Id", IsForeignKey=true)]
		public T_TASK_INGOING_STATE T_TASK_INGOING_STATE
		{
			get
			{
				return this._T_TASK_INGOING_STATE.Entity;
			}
			set
			{
				T_TASK_INGOING_STATE previousValue = this._T_TASK_INGOING_STATE.Entity;
				// The second test lets the first assignment through even when the value matches.
				// For example, setting null on a reference that was never loaded still runs, marks
				// the reference as assigned and writes 0 into StateId.
				if (((previousValue != value) 
							|| (this._T_TASK_INGOING_STATE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_TASK_INGOING_STATE.Entity = null;
						previousValue.T_TASK_INGOINGs.Remove(this);
					}
					this._T_TASK_INGOING_STATE.Entity = value;
					if ((value != null))
					{
						value.T_TASK_INGOINGs.Add(this);
						// The key follows the object: assigning a state whose Id is 3 stores 3 in
						// StateId. This bypasses the StateId setter, so its foreign-key guard is
						// not triggered and no separate StateId event is raised.
						this._StateId = value.Id;
					}
					else
					{
						// With no state, the non-nullable key falls back to 0.
						this._StateId = default(long);
					}
					this.SendPropertyChanged("T_TASK_INGOING_STATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_OUTGOING_T_TASK_INGOING", Storage="_T_TASK_OUTGOING", ThisKey="TaskOutgoingId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.T_TASK_INGOINGs.Remove(this);
					}
					this._T_TASK_OUTGOING.Entity = value;
					if ((value != null))
					{
						value.T_TASK_INGOINGs.Add(this);
						// Same sequence as for the state: TaskOutgoingId always takes the Id of
						// the task just assigned, or 0 when it is null.
						this._TaskOutgoingId = value.Id;
					}
					else
					{
						this._TaskOutgoingId = default(long);
					}
					this.SendPropertyChanged("T_TASK_OUTGOING");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_TASK_INGOING", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="RecipientId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_TASK_INGOINGs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_TASK_INGOINGs.Add(this);
						// The employee key is read from the employee's ID member, not Id; a null
						// employee leaves RecipientId at 0.
						this._RecipientId = value.ID;
					}
					else
					{
						this._RecipientId = default(long);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Without a subscriber the notification is skipped; a DataContext tracking this object
			// subscribes here to capture original values before they are overwritten.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each event gets fresh args naming the changed member, either a column property
				// or a navigation property such as "T_TASK_OUTGOING".
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a notice is added to T_TASK_NOTICEs; setting the notice's back-reference makes
		/// its setter store this row's Id in TaskIngoingId. When the add began inside that notice's
		/// own setter, the reference already points here, so the nested call changes nothing and
		/// does not loop.
		/// </summary>
		private void attach_T_TASK_NOTICEs(T_TASK_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_TASK_INGOING = this;
		}
		
		/// <summary>
		/// Runs when a notice leaves the set; clearing the back-reference sets that notice's
		/// TaskIngoingId to null. When the removal began inside the notice's own setter, the
		/// reference is already null and the call does nothing.
		/// </summary>
		private void detach_T_TASK_NOTICEs(T_TASK_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_TASK_INGOING = null;
		}
	}
}
#pragma warning restore 1591

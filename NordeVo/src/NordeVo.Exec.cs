/*
 * Maps two lookup and people tables, dbo.T_MINISTRY_EMPLOYEE and dbo.T_MINISTRY_STATUS, to LINQ to
 * SQL entities. An employee holds names, an optional department link kept both as a raw id and as
 * an EntityRef, and a one-to-many EntitySet of T_MINEMPLOYEE_ACT rows whose MINISTRY_EMPLOYEE
 * column points back at it. A status holds a name and the set of T_ACT rows that refer to it. Each
 * EntitySet is built with attach and detach callbacks. These set or clear the child's
 * back-reference whenever a child is added to or removed from the set, so both sides of the link
 * stay consistent however it is edited.
 */
namespace NordeVo {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINISTRY_EMPLOYEE")]
	public partial class T_MINISTRY_EMPLOYEE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-named argument instance is shared by all PropertyChanging events of this
		/// class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _SURNAME;
		
		private string _PATRONYMIC;
		
		private System.Nullable<long> _MINISTRY_DEPARTMENT;
		
		/// <summary>
		/// Lists the child rows whose MINISTRY_EMPLOYEE key equals this employee's ID. It is
		/// created once in the constructor and never replaced; only its contents change.
		/// </summary>
		private EntitySet<T_MINEMPLOYEE_ACT> _T_MINEMPLOYEE_ACTs;
		
		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnNAMEChanging(string value);
		partial void OnNAMEChanged();
		partial void OnSURNAMEChanging(string value);
		partial void OnSURNAMEChanged();
		partial void OnPATRONYMICChanging(string value);
		partial void OnPATRONYMICChanged();
		partial void OnMINISTRY_DEPARTMENTChanging(System.Nullable<long> value);
		partial void OnMINISTRY_DEPARTMENTChanged();
		#endregion
		
		public T_MINISTRY_EMPLOYEE()
		{
			// The callbacks are wired here so that Add and Remove on the set update the child's
			// back-reference.
			this._T_MINEMPLOYEE_ACTs = new EntitySet<T_MINEMPLOYEE_ACT>(new Action<T_MINEMPLOYEE_ACT>(this.attach_T_MINEMPLOYEE_ACTs), new Action<T_MINEMPLOYEE_ACT>(this.detach_T_MINEMPLOYEE_ACTs));
			this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
			OnCreated();
		}
		
		/// <summary>
		/// This is a database-assigned bigint identity, copied back after insert, and 0 until the
		/// employee is saved.
		/// </summary>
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
					this.OnNAMEChanging(value);
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
					this.OnNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SURNAME", DbType="VarChar(MAX)")]
		public string SURNAME
		{
			get
			{
				return this._SURNAME;
			}
			set
			{
				if ((this._SURNAME != value))
				{
					this.OnSURNAMEChanging(value);
					this.SendPropertyChanging();
					this._SURNAME = value;
					this.SendPropertyChanged("SURNAME");
					this.OnSURNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PATRONYMIC", DbType="VarChar(MAX)")]
		public string PATRONYMIC
		{
			get
			{
				return this._PATRONYMIC;
			}
			set
			{
				if ((this._PATRONYMIC != value))
				{
					this.OnPATRONYMICChanging(value);
					this.SendPropertyChanging();
					this._PATRONYMIC = value;
					this.SendPropertyChanged("PATRONYMIC");
					this.OnPATRONYMICChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINISTRY_DEPARTMENT", DbType="BigInt")]
		public System.Nullable<long> MINISTRY_DEPARTMENT
		{
			get
			{
				return this._MINISTRY_DEPARTMENT;
			}
			set
			{
				if ((this._MINISTRY_DEPARTMENT != value))
				{
					// The raw department id is locked once the department reference has been
					// loaded or assigned. After that, the link is changed through
					// T_MINISTRY_DEPARTMENT.
					if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMINISTRY_DEPARTMENTChanging(value);
					this.SendPropertyChanging();
					this._MINISTRY_DEPARTMENT = value;
					this.SendPropertyChanged("MINISTRY_DEPARTMENT");
					this.OnMINISTRY_DEPARTMENTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACTs", ThisKey="ID", OtherKey="MINISTRY_EMPLOYEE")]
		public EntitySet<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
		{
			get
			{
				return this._T_MINEMPLOYEE_ACTs;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// set object, so the attach and detach callbacks still run for the items that
				// change.
				this._T_MINEMPLOYEE_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_MINISTRY_EMPLOYEE", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="MINISTRY_DEPARTMENT", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENT.Entity;
			}
			set
			{
				T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT.Entity;
				// The HasLoadedOrAssignedValue test lets null be assigned to a never-touched
				// reference, marking it assigned and clearing the raw id.
				if (((previousValue != value) 
							|| (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before the Remove call means a re-entrant call to
						// this setter with null finds nothing to undo.
						this._T_MINISTRY_DEPARTMENT.Entity = null;
						previousValue.T_MINISTRY_EMPLOYEEs.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						value.T_MINISTRY_EMPLOYEEs.Add(this);
						// The raw field is written directly, since the MINISTRY_DEPARTMENT setter
						// would throw now that the reference is assigned. No MINISTRY_DEPARTMENT
						// change event is raised.
						this._MINISTRY_DEPARTMENT = value.ID;
					}
					else
					{
						this._MINISTRY_DEPARTMENT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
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
		
		/// <summary>
		/// Runs when a child is added to T_MINEMPLOYEE_ACTs. It notifies listeners of a pending
		/// change, then points the child's reference, and with it the child's key, at this
		/// employee.
		/// </summary>
		private void attach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the set and clears the child's reference to this employee.
		/// </summary>
		private void detach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_EMPLOYEE = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINISTRY_STATUS")]
	public partial class T_MINISTRY_STATUS : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		/// <summary>
		/// Lists the T_ACT rows whose MINISTRY_STATUS key equals this status's ID. A status has no
		/// parent link of its own.
		/// </summary>
		private EntitySet<T_ACT> _T_ACTs;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnNAMEChanging(string value);
		partial void OnNAMEChanged();
		#endregion
		
		public T_MINISTRY_STATUS()
		{
			// As with the employee, the callbacks keep each T_ACT's T_MINISTRY_STATUS reference in
			// line with membership in this set.
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
			OnCreated();
		}
		
		/// <summary>
		/// The identity is assigned by the database and read back on insert.
		/// </summary>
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
					this.OnNAMEChanging(value);
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
					this.OnNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_STATUS_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="MINISTRY_STATUS")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				// Assign swaps the contents of the existing set, so the attach and detach
				// callbacks fire for added and removed acts.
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
		
		/// <summary>
		/// Called when an act is added to T_ACTs; it sets that act's status reference to this
		/// status.
		/// </summary>
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_STATUS = this;
		}
		
		/// <summary>
		/// Called when an act is removed from T_ACTs; it sets that act's status reference to null.
		/// </summary>
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_STATUS = null;
		}
	}
}

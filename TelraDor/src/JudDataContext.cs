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

	/// <summary>
	/// One row of dbo.T_REPORT_TEMPLATE. It can optionally belong to one T_MINISTRY_EMPLOYEE
	/// through OwnerId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_REPORT_TEMPLATE")]
	public class T_REPORT_TEMPLATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every setter in this class. The changing event therefore carries an empty
		/// property name, so listeners learn only that the object is about to change, not which
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Name;
		
		private string _Description;
		
		private string _ReportConfig;
		
		private System.Nullable<long> _OwnerId;
		
		/// <summary>
		/// Holds the owner once it has been loaded or assigned. Its state decides whether OwnerId
		/// may still be written directly.
		/// </summary>
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		public T_REPORT_TEMPLATE()
		{
			// A default EntityRef has no entity and reports HasLoadedOrAssignedValue as false. A
			// fresh template can therefore take a raw OwnerId until the association is first
			// touched.
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// The database fills this identity column on insert, and AutoSync.OnInsert copies the new
		/// value back into the object after the insert is submitted.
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
				// Skipping equal values means repeated assignments raise no events and mark
				// nothing as modified. For strings, != compares content, not reference.
				if ((this._Id != value))
				{
					// Raised before the field changes so a tracker listening here can still read
					// the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportConfig", DbType="VarChar(MAX)")]
		public string ReportConfig
		{
			get
			{
				return this._ReportConfig;
			}
			set
			{
				if ((this._ReportConfig != value))
				{
					this.SendPropertyChanging();
					this._ReportConfig = value;
					this.SendPropertyChanged("ReportConfig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OwnerId", DbType="BigInt")]
		public System.Nullable<long> OwnerId
		{
			get
			{
				return this._OwnerId;
			}
			set
			{
				// Comparing two nullable longs treats null and null as equal. Assigning null to an
				// already null key is a no-op.
				if ((this._OwnerId != value))
				{
					// Once the owner reference is loaded or assigned, writing the key alone would
					// leave it disagreeing with that entity, so the write is refused. Change the
					// owner through the T_MINISTRY_EMPLOYEE property instead.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OwnerId = value;
					this.SendPropertyChanged("OwnerId");
				}
			}
		}
		
		/// <summary>
		/// Joins OwnerId on this row to ID on T_MINISTRY_EMPLOYEE. This side holds the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_REPORT_TEMPLATE", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="OwnerId", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEE.Entity;
			}
			set
			{
				T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE.Entity;
				// Also proceeds when the value is the same but nothing has been loaded yet.
				// Assigning null to an untouched reference still marks it assigned and clears
				// OwnerId.
				if (((previousValue != value) 
							|| (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old owner is detached first, so its T_REPORT_TEMPLATEs collection stops
					// listing this template before the new owner is attached.
					if ((previousValue != null))
					{
						this._T_MINISTRY_EMPLOYEE.Entity = null;
						previousValue.T_REPORT_TEMPLATEs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						// Writes the backing field directly rather than the OwnerId setter, which
						// would throw now that the reference counts as assigned. Assigning an
						// employee whose ID is 42 leaves OwnerId at 42.
						value.T_REPORT_TEMPLATEs.Add(this);
						this._OwnerId = value.ID;
					}
					else
					{
						// Clearing the owner also clears the key, so the row is saved with a null
						// OwnerId.
						this._OwnerId = default(Nullable<long>);
					}
					// Only the association name is announced. Listeners watching OwnerId get no
					// event for the key change made here.
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		/// <summary>
		/// Subscribers receive notice before each real change. The change tracker depends on it to
		/// capture originals.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached, so detached objects can be edited without
		/// events.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a new args object carries the actual member name on every
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// One row of dbo.T_BIND_CASE2CASE, linking two T_ACT rows. Case1Id goes with T_ACT and Case2Id
	/// with T_ACT1. Each side is listed in a separate collection on T_ACT, so one act can appear as
	/// the first side of some links and the second side of others.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_CASE2CASE")]
	public class T_BIND_CASE2CASE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _Case1Id;
		
		private System.Nullable<long> _Case2Id;
		
		/// <summary>
		/// Reference for the first act. It guards only Case1Id.
		/// </summary>
		private EntityRef<T_ACT> _T_ACT;
		
		/// <summary>
		/// Reference for the second act. It guards only Case2Id.
		/// </summary>
		private EntityRef<T_ACT> _T_ACT1;
		
		public T_BIND_CASE2CASE()
		{
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_ACT1 = default(EntityRef<T_ACT>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Case1Id", DbType="BigInt")]
		public System.Nullable<long> Case1Id
		{
			get
			{
				return this._Case1Id;
			}
			set
			{
				if ((this._Case1Id != value))
				{
					// Only the first reference is checked here. Case1Id stays writable even when
					// T_ACT1 is already loaded.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Case1Id = value;
					this.SendPropertyChanged("Case1Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Case2Id", DbType="BigInt")]
		public System.Nullable<long> Case2Id
		{
			get
			{
				return this._Case2Id;
			}
			set
			{
				if ((this._Case2Id != value))
				{
					// Checks the second reference, matching how T_ACT1 is keyed on Case2Id.
					if (this._T_ACT1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Case2Id = value;
					this.SendPropertyChanged("Case2Id");
				}
			}
		}
		
		/// <summary>
		/// Joins Case1Id to ID on T_ACT, and uses the T_BIND_CASE2CASEs collection on the act.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_CASE2CASE", Storage="_T_ACT", ThisKey="Case1Id", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_BIND_CASE2CASEs.Remove(this);
					}
					// The new act is stored before the collection is updated and the key copied,
					// so the reference and Case1Id agree when the changed event fires.
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_BIND_CASE2CASEs.Add(this);
						this._Case1Id = value.ID;
					}
					else
					{
						this._Case1Id = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as T_ACT, but keyed on Case2Id and listed in T_BIND_CASE2CASEs1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_CASE2CASE1", Storage="_T_ACT1", ThisKey="Case2Id", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT1
		{
			get
			{
				return this._T_ACT1.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT1.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT1.Entity = null;
						previousValue.T_BIND_CASE2CASEs1.Remove(this);
					}
					this._T_ACT1.Entity = value;
					if ((value != null))
					{
						// A link given act 5 as T_ACT and act 9 as T_ACT1 ends up in act 5's
						// T_BIND_CASE2CASEs and act 9's T_BIND_CASE2CASEs1, with Case1Id 5 and
						// Case2Id 9.
						value.T_BIND_CASE2CASEs1.Add(this);
						this._Case2Id = value.ID;
					}
					else
					{
						this._Case2Id = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT1");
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
	
	/// <summary>
	/// One row of dbo.T_MINEMPLOYEE_PROPERTY, pairing an employee with a property and carrying two
	/// flags for that pair. Both keys are nullable and each is guarded by its own reference.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_PROPERTY")]
	public class T_MINEMPLOYEE_PROPERTY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _MINISTRY_EMPLOYEE;
		
		private System.Nullable<long> _PROPERTY;
		
		private bool _InList;
		
		private bool _InEditor;
		
		/// <summary>
		/// Reference for the property. It guards the PROPERTY key column.
		/// </summary>
		private EntityRef<T_PROPERTY> _T_PROPERTY;
		
		/// <summary>
		/// Reference for the employee. It guards the MINISTRY_EMPLOYEE key column.
		/// </summary>
		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		public T_MINEMPLOYEE_PROPERTY()
		{
			this._T_PROPERTY = default(EntityRef<T_PROPERTY>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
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
					// The raw employee key is refused once the employee reference is loaded or
					// assigned. Set T_MINISTRY_EMPLOYEE instead.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MINISTRY_EMPLOYEE = value;
					this.SendPropertyChanged("MINISTRY_EMPLOYEE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROPERTY", DbType="BigInt")]
		public System.Nullable<long> PROPERTY
		{
			get
			{
				return this._PROPERTY;
			}
			set
			{
				if ((this._PROPERTY != value))
				{
					// Same guard for the property key, tied to the T_PROPERTY reference.
					if (this._T_PROPERTY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PROPERTY = value;
					this.SendPropertyChanged("PROPERTY");
				}
			}
		}
		
		/// <summary>
		/// A non-null bit maps to a plain bool, so a new object starts false and is saved as false
		/// unless changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InList", DbType="Bit NOT NULL")]
		public bool InList
		{
			get
			{
				return this._InList;
			}
			set
			{
				if ((this._InList != value))
				{
					this.SendPropertyChanging();
					this._InList = value;
					this.SendPropertyChanged("InList");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InEditor", DbType="Bit NOT NULL")]
		public bool InEditor
		{
			get
			{
				return this._InEditor;
			}
			set
			{
				if ((this._InEditor != value))
				{
					this.SendPropertyChanging();
					this._InEditor = value;
					this.SendPropertyChanged("InEditor");
				}
			}
		}
		
		/// <summary>
		/// The other side's key is named Id here, while the employee association uses ID. Both end
		/// up in this row's nullable key fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_MINEMPLOYEE_PROPERTY", Storage="_T_PROPERTY", ThisKey="PROPERTY", OtherKey="Id", IsForeignKey=true)]
		public T_PROPERTY T_PROPERTY
		{
			get
			{
				return this._T_PROPERTY.Entity;
			}
			set
			{
				T_PROPERTY previousValue = this._T_PROPERTY.Entity;
				if (((previousValue != value) 
							|| (this._T_PROPERTY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_PROPERTY.Entity = null;
						// Removes this row from the old property's T_MINEMPLOYEE_PROPERTies so it
						// is listed under one property only.
						previousValue.T_MINEMPLOYEE_PROPERTies.Remove(this);
					}
					this._T_PROPERTY.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_PROPERTies.Add(this);
						this._PROPERTY = value.Id;
					}
					else
					{
						this._PROPERTY = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_PROPERTY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_PROPERTY", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MINISTRY_EMPLOYEE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_MINEMPLOYEE_PROPERTies.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						// The employee class also keeps a T_MINEMPLOYEE_PROPERTies collection.
						// This row is added there, and its key is copied from the employee's ID.
						value.T_MINEMPLOYEE_PROPERTies.Add(this);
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
	
	/// <summary>
	/// One row of dbo.T_SETTINGS; the class name is singular. It has no associations, so the
	/// constructor has nothing to initialise and no setter checks a reference.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_SETTINGS")]
	public class T_SETTING : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private bool _PreventCheckRequireFields;
		
		private int _MaxFileSizeMb;
		
		private string _FsspApiKey;
		
		public T_SETTING()
		{
		}
		
		/// <summary>
		/// Identity key, filled by the database on insert and copied back by AutoSync.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreventCheckRequireFields", DbType="Bit NOT NULL")]
		public bool PreventCheckRequireFields
		{
			get
			{
				return this._PreventCheckRequireFields;
			}
			set
			{
				if ((this._PreventCheckRequireFields != value))
				{
					this.SendPropertyChanging();
					this._PreventCheckRequireFields = value;
					this.SendPropertyChanged("PreventCheckRequireFields");
				}
			}
		}
		
		/// <summary>
		/// A non-null int. A new object holds 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxFileSizeMb", DbType="INT NOT NULL")]
		public int MaxFileSizeMb
		{
			get
			{
				return this._MaxFileSizeMb;
			}
			set
			{
				if ((this._MaxFileSizeMb != value))
				{
					this.SendPropertyChanging();
					this._MaxFileSizeMb = value;
					this.SendPropertyChanged("MaxFileSizeMb");
				}
			}
		}
		
		/// <summary>
		/// A nullable text column. Null and empty strings count as different values, so changing
		/// one to the other raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FsspApiKey", DbType="VarChar(MAX)")]
		public string FsspApiKey
		{
			get
			{
				return this._FsspApiKey;
			}
			set
			{
				if ((this._FsspApiKey != value))
				{
					this.SendPropertyChanging();
					this._FsspApiKey = value;
					this.SendPropertyChanged("FsspApiKey");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same pattern as the other classes: the shared empty-name args are sent before every real
		/// change.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591

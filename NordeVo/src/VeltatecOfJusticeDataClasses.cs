/*
 * Maps four database tables to LINQ to SQL entity classes that report edits through
 * INotifyPropertyChanging and INotifyPropertyChanged. Every column setter first compares the new
 * value with the stored one. Only on a difference does it raise PropertyChanging, store the value
 * and raise PropertyChanged with the property's name. Parent classes hold EntitySet collections
 * whose attach and detach callbacks point each added or removed child at this parent or at null.
 * T_LAST_ACT works from the other side: its EntityRef setters move the row between the parents'
 * collections and copy the parent's ID into the matching key column.
 */
namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Unlike the other three classes, ID here is not marked IsDbGenerated, so the key written on
	/// insert is whatever value the code has put in ID.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_INSTANCE_TYPE")]
	public class T_INSTANCE_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so listeners learn only that something on this entity is about to change, not
		/// which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_NOTICE> _T_NOTICEs;

		private EntitySet<T_INSTANCE> _T_INSTANCEs;

		public T_INSTANCE_TYPE()
		{
			// The two callbacks run when an entity enters or leaves the set, so adding a T_NOTICE
			// here also sets that notice's T_INSTANCE_TYPE back to this object.
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
		}

		#region INotifyPropertyChanging, INotifyPropertyChanged members

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field is written, so subscribers still see the old values when it
		/// fires.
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

		#endregion
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the value already held raises no events, so reloading an identical key
				// leaves the entity looking unchanged.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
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
				// String inequality compares contents, so assigning an equal but separate string
				// raises nothing, and neither does assigning null when the field is already null.
				if ((this._NAME != value))
				{
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		/// <summary>
		/// Holds the T_NOTICE rows whose InstanceType column equals this row's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="InstanceType")]
		public EntitySet<T_NOTICE> T_NOTICEs
		{
			get
			{
				return this._T_NOTICEs;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the field itself,
				// so the attach and detach callbacks wired in the constructor stay in effect for
				// the new items.
				this._T_NOTICEs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_INSTANCE", Storage="_T_INSTANCEs", ThisKey="ID", OtherKey="INSTANCE_TYPE")]
		public EntitySet<T_INSTANCE> T_INSTANCEs
		{
			get
			{
				return this._T_INSTANCEs;
			}
			set
			{
				this._T_INSTANCEs.Assign(value);
			}
		}
		
		/// <summary>
		/// The parent reports a pending change first, then the child's reference is pointed here so
		/// both sides of the link agree.
		/// </summary>
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = this;
		}
		
		/// <summary>
		/// Clearing the child's reference runs when the child leaves this set, so the child no
		/// longer names this object as its parent.
		/// </summary>
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = null;
		}
		
		private void attach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = this;
		}
		
		private void detach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_JURISDICTION")]
	public class T_JURISDICTION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		/// <summary>
		/// Jurisdiction rows are parents of T_ACT rows through the T_ACT.JURISDICTION key.
		/// </summary>
		private EntitySet<T_ACT> _T_ACTs;   

		public T_JURISDICTION()
		{
			// Same pattern as the other parents: adding an act here sets that act's T_JURISDICTION
			// to this object.
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}

		#region INotifyPropertyChanging, INotifyPropertyChanged members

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

		#endregion
		
		/// <summary>
		/// ID is an IDENTITY column, so the database chooses it. AutoSync.OnInsert reads it back
		/// into this property after insert, and until then it holds the default 0.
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
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		/// <summary>
		/// Holds the T_ACT rows whose JURISDICTION column equals this row's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JURISDICTION_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="JURISDICTION")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				this._T_ACTs.Assign(value);
			}
		}
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_JURISDICTION = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_JURISDICTION = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_LAST_ACT")]
	public class T_LAST_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _USER;
		
		private long _ACT;
		
		/// <summary>
		/// The column is DateTime NOT NULL, so a value must be set before insert. The uninitialised
		/// default of System.DateTime lies below the range the SQL DateTime type accepts.
		/// </summary>
		private System.DateTime _OpenDateTime;   

		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_USER> _T_USER;

		public T_LAST_ACT()
		{
			// A default EntityRef holds no loaded or assigned entity, so HasLoadedOrAssignedValue
			// stays false until the association is loaded or set.
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_USER = default(EntityRef<T_USER>);
		}

		#region INotifyPropertyChanging, INotifyPropertyChanged members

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

		#endregion
		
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
		
		/// <summary>
		/// The name is bracketed because USER is a reserved word in SQL Server, and the bracketed
		/// form keeps generated SQL valid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[USER]", Storage="_USER", DbType="BigInt NOT NULL")]
		public long USER
		{
			get
			{
				return this._USER;
			}
			set
			{
				if ((this._USER != value))
				{
					this.SendPropertyChanging();
					this._USER = value;
					this.SendPropertyChanged("USER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt NOT NULL")]
		public long ACT
		{
			get
			{
				return this._ACT;
			}
			set
			{
				if ((this._ACT != value))
				{
					// Once the T_ACT reference is loaded or assigned, the raw key cannot be
					// changed directly; change it through the T_ACT property instead, which keeps
					// the key and the reference consistent.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT = value;
					this.SendPropertyChanged("ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime OpenDateTime
		{
			get
			{
				return this._OpenDateTime;
			}
			set
			{
				if ((this._OpenDateTime != value))
				{
					this.SendPropertyChanging();
					this._OpenDateTime = value;
					this.SendPropertyChanged("OpenDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_LAST_ACT", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				// The second condition lets the first assignment proceed even when the value
				// equals the current one (for example null), because nothing has yet been loaded
				// or assigned.
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// collection. If that removal calls back into this setter with null, the
						// guard then finds nothing to change and the recursion stops.
						this._T_ACT.Entity = null;
						previousValue.T_LAST_ACTs.Remove(this);
					}
					// Storing the new reference before adding to the parent's collection means a
					// callback that assigns this same parent back finds the values equal and
					// returns.
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_LAST_ACTs.Add(this);
						// The key column follows the reference: setting an act with ID 7 writes 7
						// into ACT, while assigning null resets ACT to 0 below.
						this._ACT = value.ID;
					}
					else
					{
						this._ACT = default(long);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_LAST_ACT", Storage="_T_USER", ThisKey="USER", OtherKey="ID", IsForeignKey=true)]
		public T_USER T_USER
		{
			get
			{
				return this._T_USER.Entity;
			}
			set
			{
				// Same sequence as the T_ACT setter: clear the old link, store the new reference,
				// join the new user's T_LAST_ACTs, then copy its ID into USER (or 0 when null).
				T_USER previousValue = this._T_USER.Entity;
				if (((previousValue != value) 
							|| (this._T_USER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_USER.Entity = null;
						previousValue.T_LAST_ACTs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_LAST_ACTs.Add(this);
						this._USER = value.ID;
					}
					else
					{
						this._USER = default(long);
					}
					this.SendPropertyChanged("T_USER");
				}
			}
		}
	}
	
	/// <summary>
	/// Three nullable VarChar(MAX) text columns for the person's name parts, plus a collection of
	/// T_ACT rows linked through their MAJOR_EXECUTOR key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MAJOR_EXECUTOR")]
	public class T_MAJOR_EXECUTOR : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _SURNAME;
		
		private string _PATRONYMIC;

		private EntitySet<T_ACT> _T_ACTs;   

		public T_MAJOR_EXECUTOR()
		{
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}

		#region INotifyPropertyChanging, INotifyPropertyChanged members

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

		#endregion
		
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
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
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
					this.SendPropertyChanging();
					this._SURNAME = value;
					this.SendPropertyChanged("SURNAME");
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
					this.SendPropertyChanging();
					this._PATRONYMIC = value;
					this.SendPropertyChanged("PATRONYMIC");
				}
			}
		}

		/// <summary>
		/// Holds the T_ACT rows whose MAJOR_EXECUTOR column equals this row's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MAJOR_EXECUTOR_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="MAJOR_EXECUTOR")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				this._T_ACTs.Assign(value);
			}
		}
		
		/// <summary>
		/// Sets the act's T_MAJOR_EXECUTOR to this object when it is added to T_ACTs; detach below
		/// clears it to null on removal.
		/// </summary>
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MAJOR_EXECUTOR = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MAJOR_EXECUTOR = null;
		}
	}
}
#pragma warning restore 1591

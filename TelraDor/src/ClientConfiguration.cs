/*
 * Maps five database tables to LINQ to SQL entity classes that track their own changes:
 * T_FIRST_INSTANCE_DEPTOR, T_HELP_CONFIGURATION, T_INSTANCE_STATE, T_INSTANCE_TYPE and T_LAST_ACT.
 * Every property setter follows the same sequence: compare with the stored value, run the Changing
 * hook, raise PropertyChanging, store the value, raise PropertyChanged, then run the Changed hook.
 * A DataContext listening to these events learns which objects to write back. Child entities hold
 * foreign keys in EntityRef fields and parent entities hold EntitySet collections. Their setters
 * and attach/detach callbacks keep both ends of a relationship and the raw key column pointing at
 * the same row.
 */
namespace TelraDor 
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Diagnostics;
    

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FIRST_INSTANCE_DEPTOR")]
	public partial class T_FIRST_INSTANCE_DEPTOR : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event. Listeners therefore learn only that this object is about to change, not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _DEBTOR;
		
		private string _DEBT_SUMM;
		
		private long _FIRST_INSTANCE;
		
		private string _INFO;
		
		/// <summary>
		/// The two EntityRef fields cache the related parent rows, while _FIRST_INSTANCE and
		/// _DEBTOR hold the raw key values. The association setters below keep each pair in step.
		/// </summary>
		private EntityRef<T_FIRST_INSTANCE> _T_FIRST_INSTANCE;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnDEBTORChanging(long value);
    partial void OnDEBTORChanged();
    partial void OnDEBT_SUMMChanging(string value);
    partial void OnDEBT_SUMMChanged();
    partial void OnFIRST_INSTANCEChanging(long value);
    partial void OnFIRST_INSTANCEChanged();
    partial void OnINFOChanging(string value);
    partial void OnINFOChanged();
    #endregion
		
		/// <summary>
		/// Assigning default(EntityRef) gives an empty reference with no deferred loader and no
		/// assigned entity. OnCreated runs last so a partial implementation sees fully initialised
		/// fields.
		/// </summary>
		public T_FIRST_INSTANCE_DEPTOR()
		{
			this._T_FIRST_INSTANCE = default(EntityRef<T_FIRST_INSTANCE>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the identity value. AutoSync.OnInsert copies it back into _ID after
		/// an insert, so a new object reads 0 until it has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[DebuggerNonUserCode()]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the value the property already holds does nothing at all, so no events
				// or hooks fire and the object is not marked as changed.
				if ((this._ID != value))
				{
					// OnIDChanging runs before anything is stored. An exception thrown from a
					// partial implementation therefore leaves both the field and the change
					// tracking untouched.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBTOR", DbType="BigInt NOT NULL")]
		[DebuggerNonUserCode()]
		public long DEBTOR
		{
			get
			{
				return this._DEBTOR;
			}
			set
			{
				if ((this._DEBTOR != value))
				{
					// When the T_ACT_PERSON reference has already been loaded or assigned, the raw
					// key may not be edited on its own, because that would leave the key and the
					// cached entity disagreeing. To change the link, assign T_ACT_PERSON instead;
					// it rewrites _DEBTOR itself.
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDEBTORChanging(value);
					this.SendPropertyChanging();
					this._DEBTOR = value;
					this.SendPropertyChanged("DEBTOR");
					this.OnDEBTORChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_SUMM", DbType="VarChar(MAX)")]
		[DebuggerNonUserCode()]
		public string DEBT_SUMM
		{
			get
			{
				return this._DEBT_SUMM;
			}
			set
			{
				// String inequality compares text, not references. Assigning an equal but separate
				// string is treated as no change, while going from null to an empty string counts
				// as a change.
				if ((this._DEBT_SUMM != value))
				{
					this.OnDEBT_SUMMChanging(value);
					this.SendPropertyChanging();
					this._DEBT_SUMM = value;
					this.SendPropertyChanged("DEBT_SUMM");
					this.OnDEBT_SUMMChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FIRST_INSTANCE", DbType="BigInt NOT NULL")]
		[DebuggerNonUserCode()]
		public long FIRST_INSTANCE
		{
			get
			{
				return this._FIRST_INSTANCE;
			}
			set
			{
				if ((this._FIRST_INSTANCE != value))
				{
					// This guard works like the one on DEBTOR, but protects the key that pairs
					// with the T_FIRST_INSTANCE reference.
					if (this._T_FIRST_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFIRST_INSTANCEChanging(value);
					this.SendPropertyChanging();
					this._FIRST_INSTANCE = value;
					this.SendPropertyChanged("FIRST_INSTANCE");
					this.OnFIRST_INSTANCEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INFO", DbType="VarChar(MAX)")]
		[DebuggerNonUserCode()]
		public string INFO
		{
			get
			{
				return this._INFO;
			}
			set
			{
				if ((this._INFO != value))
				{
					this.OnINFOChanging(value);
					this.SendPropertyChanging();
					this._INFO = value;
					this.SendPropertyChanged("INFO");
					this.OnINFOChanged();
				}
			}
		}
		
		/// <summary>
		/// The navigation property for the FIRST_INSTANCE key, matched against the parent's ID.
		/// Assigning a parent updates the parent's T_FIRST_INSTANCE_DEPTORs collection and the raw
		/// key in a single step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_T_FIRST_INSTANCE_DEPTOR", Storage="_T_FIRST_INSTANCE", ThisKey="FIRST_INSTANCE", OtherKey="ID", IsForeignKey=true)]
		[DebuggerNonUserCode()]
		public T_FIRST_INSTANCE T_FIRST_INSTANCE
		{
			get
			{
				return this._T_FIRST_INSTANCE.Entity;
			}
			set
			{
				// Reading Entity may trigger a deferred load of the current parent, so the old
				// parent is known before it is detached.
				T_FIRST_INSTANCE previousValue = this._T_FIRST_INSTANCE.Entity;
				// The body also runs when the reference was never loaded or assigned, even if both
				// values are null. Assigning null to a fresh object therefore still marks the
				// reference as assigned and zeroes the key.
				if (((previousValue != value) 
							|| (this._T_FIRST_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is changed.
						// If that collection's detach callback sets this property back to null, as
						// the callbacks in T_INSTANCE_STATE do for their children, it finds
						// nothing different and returns instead of recursing.
						this._T_FIRST_INSTANCE.Entity = null;
						previousValue.T_FIRST_INSTANCE_DEPTORs.Remove(this);
					}
					this._T_FIRST_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCE_DEPTORs.Add(this);
						// The key is written to the field directly. This bypasses the
						// FIRST_INSTANCE setter, which would throw because the reference is now
						// assigned, and it also raises no "FIRST_INSTANCE" notification. Example:
						// a parent with ID 42 leaves _FIRST_INSTANCE at 42.
						this._FIRST_INSTANCE = value.ID;
					}
					else
					{
						// Detaching leaves the key at 0, which is not a real row for a NOT NULL
						// BigInt foreign key. Submitting the object in this state will only
						// succeed if a parent is assigned again.
						this._FIRST_INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_FIRST_INSTANCE");
				}
			}
		}
		
		/// <summary>
		/// Behaves like T_FIRST_INSTANCE but uses the DEBTOR key. It adds this object to, or
		/// removes it from, the person's collection, which is also named T_FIRST_INSTANCE_DEPTORs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_FIRST_INSTANCE_DEPTOR", Storage="_T_ACT_PERSON", ThisKey="DEBTOR", OtherKey="ID", IsForeignKey=true)]
		[DebuggerNonUserCode()]
		public T_ACT_PERSON T_ACT_PERSON
		{
			get
			{
				return this._T_ACT_PERSON.Entity;
			}
			set
			{
				T_ACT_PERSON previousValue = this._T_ACT_PERSON.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_PERSON.Entity = null;
						previousValue.T_FIRST_INSTANCE_DEPTORs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCE_DEPTORs.Add(this);
						this._DEBTOR = value.ID;
					}
					else
					{
						this._DEBTOR = default(long);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every change with the shared empty-name arguments. If nothing has
		/// subscribed, the change simply happens without notice.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a new argument object carrying the property name is allocated
		/// for every notification.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_HELP_CONFIGURATION")]
	public partial class T_HELP_CONFIGURATION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments, used the same way as in the first class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _JsonConfiguration;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(long value);
    partial void OnIdChanged();
    partial void OnJsonConfigurationChanging(string value);
    partial void OnJsonConfigurationChanged();
    #endregion
		
		/// <summary>
		/// The class has no associations, so the constructor only runs the OnCreated hook.
		/// </summary>
		public T_HELP_CONFIGURATION()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity key filled in by the database and copied back after insert, so it is 0 before
		/// submission.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[DebuggerNonUserCode()]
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
		
		/// <summary>
		/// CanBeNull=false marks the column as required, but the setter itself accepts null. A null
		/// value only fails when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JsonConfiguration", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public string JsonConfiguration
		{
			get
			{
				return this._JsonConfiguration;
			}
			set
			{
				if ((this._JsonConfiguration != value))
				{
					this.OnJsonConfigurationChanging(value);
					this.SendPropertyChanging();
					this._JsonConfiguration = value;
					this.SendPropertyChanged("JsonConfiguration");
					this.OnJsonConfigurationChanged();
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_INSTANCE_STATE")]
	public partial class T_INSTANCE_STATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Name;
		
		/// <summary>
		/// Collection of the T_INSTANCE rows whose StateID equals this row's ID. Adding or removing
		/// an item calls the attach or detach method below.
		/// </summary>
		private EntitySet<T_INSTANCE> _T_INSTANCEs;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    #endregion
		
		public T_INSTANCE_STATE()
		{
			// The callbacks are bound here, which is why the collection must be created in the
			// constructor before anything can add items to it.
			this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
			OnCreated();
		}
		
		/// <summary>
		/// Unlike the identity keys elsewhere in this file, this key is not generated by the
		/// database, so the caller must set a unique value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
		[DebuggerNonUserCode()]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
		[DebuggerNonUserCode()]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_STATE_T_INSTANCE", Storage="_T_INSTANCEs", ThisKey="ID", OtherKey="StateID")]
		public EntitySet<T_INSTANCE> T_INSTANCEs
		{
			get
			{
				return this._T_INSTANCEs;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of the set object
				// itself. The attach and detach callbacks therefore stay wired and fire for each
				// item added or removed.
				this._T_INSTANCEs.Assign(value);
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
		/// Called when a T_INSTANCE joins this collection. The child's back reference is pointed at
		/// this state so both sides agree. PropertyChanging comes first so this parent is recorded
		/// as modified.
		/// </summary>
		private void attach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_STATE = this;
		}
		
		/// <summary>
		/// The inverse of attach. Clearing the child's reference unlinks it from this state; the
		/// child's own key handling is not part of this class.
		/// </summary>
		private void detach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_STATE = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_INSTANCE_TYPE")]
	public partial class T_INSTANCE_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		/// <summary>
		/// Three one-to-many collections share this row's ID. Each child type names its key column
		/// differently: INSTANCE_TYPE, InstanceType and INSTANCE_TYPE.
		/// </summary>
		private EntitySet<T_INSTANCE> _T_INSTANCEs;
		
		private EntitySet<T_NOTICE> _T_NOTICEs;
		
		private EntitySet<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGies;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnNAMEChanging(string value);
    partial void OnNAMEChanged();
    #endregion
		
		public T_INSTANCE_TYPE()
		{
			this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			// Each set gets its own pair of callbacks, so a child added to one collection only
			// rewrites that child's T_INSTANCE_TYPE reference.
			this._T_COURT_SESSION_CHRONOLOGies = new EntitySet<T_COURT_SESSION_CHRONOLOGY>(new Action<T_COURT_SESSION_CHRONOLOGY>(this.attach_T_COURT_SESSION_CHRONOLOGies), new Action<T_COURT_SESSION_CHRONOLOGY>(this.detach_T_COURT_SESSION_CHRONOLOGies));
			OnCreated();
		}
		
		/// <summary>
		/// A key supplied by the caller and not generated by the database; it must be set before
		/// the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
		[DebuggerNonUserCode()]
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
		[DebuggerNonUserCode()]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_INSTANCE", Storage="_T_INSTANCEs", ThisKey="ID", OtherKey="INSTANCE_TYPE")]
		[DebuggerNonUserCode()]
		public EntitySet<T_INSTANCE> T_INSTANCEs
		{
			get
			{
				return this._T_INSTANCEs;
			}
			set
			{
				// Replaces the members of the existing set, firing attach and detach for each
				// affected T_INSTANCE.
				this._T_INSTANCEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="InstanceType")]
		[DebuggerNonUserCode()]
		public EntitySet<T_NOTICE> T_NOTICEs
		{
			get
			{
				return this._T_NOTICEs;
			}
			set
			{
				this._T_NOTICEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="INSTANCE_TYPE")]
		[DebuggerNonUserCode()]
		public EntitySet<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				this._T_COURT_SESSION_CHRONOLOGies.Assign(value);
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
		/// The first of three attach/detach pairs that differ only in the child type. Each one
		/// raises PropertyChanging on this parent and then sets or clears the child's
		/// T_INSTANCE_TYPE.
		/// </summary>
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
		
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = this;
		}
		
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = null;
		}
		
		/// <summary>
		/// The same pattern as the T_INSTANCEs and T_NOTICEs callbacks, applied to
		/// T_COURT_SESSION_CHRONOLOGY children.
		/// </summary>
		private void attach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = this;
		}
		
		private void detach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_TYPE = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_LAST_ACT")]
	public partial class T_LAST_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The row links one T_USER to one T_ACT through the raw keys _USER and _ACT, which pair
		/// with the EntityRef fields _T_USER and _T_ACT.
		/// </summary>
		private long _ID;
		
		private long _USER;
		
		private long _ACT;
		
		/// <summary>
		/// Stored in a SQL DateTime NOT NULL column. That type cannot hold DateTime.MinValue, so an
		/// object left at default(DateTime) cannot be inserted until a real time is set.
		/// </summary>
		private System.DateTime _OpenDateTime;
		
		private EntityRef<T_USER> _T_USER;
		
		private EntityRef<T_ACT> _T_ACT;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnUSERChanging(long value);
    partial void OnUSERChanged();
    partial void OnACTChanging(long value);
    partial void OnACTChanged();
    partial void OnOpenDateTimeChanging(System.DateTime value);
    partial void OnOpenDateTimeChanged();
    #endregion
		
		public T_LAST_ACT()
		{
			// Both references start empty and unassigned, so before either association is set the
			// raw keys can be set directly.
			this._T_USER = default(EntityRef<T_USER>);
			this._T_ACT = default(EntityRef<T_ACT>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[DebuggerNonUserCode()]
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
		
		/// <summary>
		/// The column name is bracketed because USER is a reserved word in T-SQL. Without the
		/// brackets, queries that name the column would not parse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[USER]", Storage="_USER", DbType="BigInt NOT NULL")]
		[DebuggerNonUserCode()]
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
					this.OnUSERChanging(value);
					this.SendPropertyChanging();
					this._USER = value;
					this.SendPropertyChanged("USER");
					this.OnUSERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt NOT NULL")]
		[DebuggerNonUserCode()]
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
					// Once T_ACT has been loaded or assigned, ACT can only change through the
					// T_ACT property, which keeps the key and the cached entity consistent.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenDateTime", DbType="DateTime NOT NULL")]
		[DebuggerNonUserCode()]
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
					this.OnOpenDateTimeChanging(value);
					this.SendPropertyChanging();
					this._OpenDateTime = value;
					this.SendPropertyChanged("OpenDateTime");
					this.OnOpenDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// The navigation property for the USER key, matched against T_USER.ID. Assigning a user
		/// moves this row between users' T_LAST_ACTs collections and rewrites _USER.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_LAST_ACT", Storage="_T_USER", ThisKey="USER", OtherKey="ID", IsForeignKey=true)]
		[DebuggerNonUserCode()]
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
						// The reference is cleared before the old user's collection is changed, so
						// a detach callback that sets this property back to null finds nothing to
						// change.
						previousValue.T_LAST_ACTs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_LAST_ACTs.Add(this);
						// The user's ID is copied at the moment of assignment. A user whose
						// identity key has not yet been generated contributes 0 at this point.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_LAST_ACT", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		[DebuggerNonUserCode()]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				// The same sequence as T_USER, applied to T_ACT and its T_LAST_ACTs collection,
				// with the key stored in _ACT.
				T_ACT previousValue = this._T_ACT.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT.Entity = null;
						previousValue.T_LAST_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_LAST_ACTs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						// Clearing the act leaves ACT at 0 while the reference counts as assigned,
						// so the raw ACT setter will still refuse direct edits afterwards.
						this._ACT = default(long);
					}
					this.SendPropertyChanged("T_ACT");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_LICENCE")]
	public partial class T_LICENCE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments, as in the other classes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _HardwareId;
		
		private string _ComputerName;
		
		private string _LicenceKey;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnHardwareIdChanging(string value);
    partial void OnHardwareIdChanged();
    partial void OnComputerNameChanging(string value);
    partial void OnComputerNameChanged();
    partial void OnLicenceKeyChanging(string value);
    partial void OnLicenceKeyChanged();
    #endregion
		
		public T_LICENCE()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity key copied back from the database after insert, so it is 0 for unsaved objects.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[DebuggerNonUserCode()]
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
		
		/// <summary>
		/// The column holds at most 50 characters. The setter does not check length, so a longer
		/// string only fails or is cut off when it reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareId", DbType="VarChar(50)")]
		[DebuggerNonUserCode()]
		public string HardwareId
		{
			get
			{
				return this._HardwareId;
			}
			set
			{
				if ((this._HardwareId != value))
				{
					this.OnHardwareIdChanging(value);
					this.SendPropertyChanging();
					this._HardwareId = value;
					this.SendPropertyChanged("HardwareId");
					this.OnHardwareIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputerName", DbType="VarChar(MAX)")]
		[DebuggerNonUserCode()]
		public string ComputerName
		{
			get
			{
				return this._ComputerName;
			}
			set
			{
				if ((this._ComputerName != value))
				{
					this.OnComputerNameChanging(value);
					this.SendPropertyChanging();
					this._ComputerName = value;
					this.SendPropertyChanged("ComputerName");
					this.OnComputerNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored like any other text column. This class applies no check or transformation to the
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenceKey", DbType="VarChar(MAX)")]
		[DebuggerNonUserCode()]
		public string LicenceKey
		{
			get
			{
				return this._LicenceKey;
			}
			set
			{
				if ((this._LicenceKey != value))
				{
					this.OnLicenceKeyChanging(value);
					this.SendPropertyChanging();
					this._LicenceKey = value;
					this.SendPropertyChanged("LicenceKey");
					this.OnLicenceKeyChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each of the four properties changes, with the shared empty-name arguments.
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

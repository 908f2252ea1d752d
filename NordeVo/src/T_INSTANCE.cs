/*
 * Maps one row of the dbo.T_INSTANCE table for LINQ to SQL: its key, four foreign-key columns, a
 * nullable flag, nine child collections and four parent references. Each scalar setter raises
 * PropertyChanging before a real change and PropertyChanged after it, which is how a DataContext's
 * change tracker learns what to write back. Each parent-reference property keeps its foreign-key
 * column and the parent's T_INSTANCEs collection in step. Each child collection is built with
 * attach and detach callbacks that set or clear the child's T_INSTANCE reference. A foreign-key
 * column can be written directly only while its parent reference is neither loaded nor assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_INSTANCE")]
	public class T_INSTANCE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is reused for every PropertyChanging
		/// raise, because listeners are told only that some change is coming, not which property,
		/// so no new object is needed per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private long _ACT;

		private System.Nullable<long> _COURT;

		private long _INSTANCE_TYPE;

		private System.Nullable<bool> _DUTY_RETURN;

		private System.Nullable<long> _StateID;

		/// <summary>
		/// The nine EntitySet fields hold child rows whose INSTANCE column equals this row's ID, as
		/// the association attributes below declare; they are created once in the constructor and
		/// the setters below refill them rather than replace them.
		/// </summary>
		private EntitySet<T_WATCH_SUP_COURT_RF> _T_WATCH_SUP_COURT_RFs;

		private EntitySet<T_APPEAL> _T_APPEALs;

		private EntitySet<T_CASSATION> _T_CASSATIONs;

		private EntitySet<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGies;

		private EntitySet<T_EXECUTION> _T_EXECUTIONs;

		private EntitySet<T_FILE> _T_FILEs;

		private EntitySet<T_FIRST_INSTANCE> _T_FIRST_INSTANCEs;

		private EntitySet<T_NOTICE> _T_NOTICEs;

		private EntitySet<T_WATCH_SUBJECT> _T_WATCH_SUBJECTs;

		/// <summary>
		/// The four EntityRef fields hold parent rows; while one has no loaded or assigned value,
		/// the matching foreign-key column may still be written directly.
		/// </summary>
		private EntityRef<T_ACT> _T_ACT;

		private EntityRef<T_COURT> _T_COURT;

		private EntityRef<T_INSTANCE_TYPE> _T_INSTANCE_TYPE;

		private EntityRef<T_INSTANCE_STATE> _T_INSTANCE_STATE;

		/// <summary>
		/// Each child set receives this object's attach and detach methods, so adding or removing a
		/// child through the set also points that child's T_INSTANCE at this row or clears it.
		/// </summary>
		public T_INSTANCE()
		{
			this._T_WATCH_SUP_COURT_RFs = new EntitySet<T_WATCH_SUP_COURT_RF>(new Action<T_WATCH_SUP_COURT_RF>(this.attach_T_WATCH_SUP_COURT_RFs), new Action<T_WATCH_SUP_COURT_RF>(this.detach_T_WATCH_SUP_COURT_RFs));
			this._T_APPEALs = new EntitySet<T_APPEAL>(new Action<T_APPEAL>(this.attach_T_APPEALs), new Action<T_APPEAL>(this.detach_T_APPEALs));
			this._T_CASSATIONs = new EntitySet<T_CASSATION>(new Action<T_CASSATION>(this.attach_T_CASSATIONs), new Action<T_CASSATION>(this.detach_T_CASSATIONs));
			this._T_COURT_SESSION_CHRONOLOGies = new EntitySet<T_COURT_SESSION_CHRONOLOGY>(new Action<T_COURT_SESSION_CHRONOLOGY>(this.attach_T_COURT_SESSION_CHRONOLOGies), new Action<T_COURT_SESSION_CHRONOLOGY>(this.detach_T_COURT_SESSION_CHRONOLOGies));
			this._T_EXECUTIONs = new EntitySet<T_EXECUTION>(new Action<T_EXECUTION>(this.attach_T_EXECUTIONs), new Action<T_EXECUTION>(this.detach_T_EXECUTIONs));
			this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
			this._T_FIRST_INSTANCEs = new EntitySet<T_FIRST_INSTANCE>(new Action<T_FIRST_INSTANCE>(this.attach_T_FIRST_INSTANCEs), new Action<T_FIRST_INSTANCE>(this.detach_T_FIRST_INSTANCEs));
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			this._T_WATCH_SUBJECTs = new EntitySet<T_WATCH_SUBJECT>(new Action<T_WATCH_SUBJECT>(this.attach_T_WATCH_SUBJECTs), new Action<T_WATCH_SUBJECT>(this.detach_T_WATCH_SUBJECTs));
			// Default references start unloaded, so a new object's foreign-key columns are
			// writable until a parent is loaded or assigned.
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_COURT = default(EntityRef<T_COURT>);
			this._T_INSTANCE_TYPE = default(EntityRef<T_INSTANCE_TYPE>);
			this._T_INSTANCE_STATE = default(EntityRef<T_INSTANCE_STATE>);
		}
		
		/// <summary>
		/// The database assigns the identity value and AutoSync.OnInsert reads it back into _ID
		/// after an insert, so a new row holds 0 here until it is submitted unless set by hand.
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
				// Notifications fire only when the value really differs, so assigning the current
				// value again records no change.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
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
					// Once T_ACT has been loaded or assigned, ACT may change only through that
					// reference; writing 5 here while T_ACT points at a row with ID 3 throws
					// ForeignKeyReferenceAlreadyHasValueException rather than let the column and
					// reference disagree.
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
		
		/// <summary>
		/// The column allows NULL, so an instance may have no court; the same loaded-reference
		/// guard as ACT applies through T_COURT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COURT", DbType="BigInt")]
		public System.Nullable<long> COURT
		{
			get
			{
				return this._COURT;
			}
			set
			{
				if ((this._COURT != value))
				{
					if (this._T_COURT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._COURT = value;
					this.SendPropertyChanged("COURT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_TYPE", DbType="BigInt NOT NULL")]
		public long INSTANCE_TYPE
		{
			get
			{
				return this._INSTANCE_TYPE;
			}
			set
			{
				if ((this._INSTANCE_TYPE != value))
				{
					if (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE_TYPE = value;
					this.SendPropertyChanged("INSTANCE_TYPE");
				}
			}
		}
		
		/// <summary>
		/// This flag has no parent reference and so no guard; null, true and false are three
		/// distinct stored values, and each change between them notifies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DUTY_RETURN", DbType="Bit")]
		public System.Nullable<bool> DUTY_RETURN
		{
			get
			{
				return this._DUTY_RETURN;
			}
			set
			{
				if ((this._DUTY_RETURN != value))
				{
					this.SendPropertyChanging();
					this._DUTY_RETURN = value;
					this.SendPropertyChanged("DUTY_RETURN");
				}
			}
		}
		
		/// <summary>
		/// Guarded by T_INSTANCE_STATE in the same way as ACT is by T_ACT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StateID", DbType="BigInt")]
		public System.Nullable<long> StateID
		{
			get
			{
				return this._StateID;
			}
			set
			{
				if ((this._StateID != value))
				{
					if (this._T_INSTANCE_STATE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateID = value;
					this.SendPropertyChanged("StateID");
				}
			}
		}
		
		/// <summary>
		/// Assigning a collection refills the existing EntitySet through Assign instead of swapping
		/// the object, so the set keeps the attach and detach callbacks given in the constructor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_WATCH_SUP_COURT_RF", Storage="_T_WATCH_SUP_COURT_RFs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_WATCH_SUP_COURT_RF> T_WATCH_SUP_COURT_RFs
		{
			get
			{
				return this._T_WATCH_SUP_COURT_RFs;
			}
			set
			{
				this._T_WATCH_SUP_COURT_RFs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_APPEAL", Storage="_T_APPEALs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_APPEAL> T_APPEALs
		{
			get
			{
				return this._T_APPEALs;
			}
			set
			{
				this._T_APPEALs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_CASSATION", Storage="_T_CASSATIONs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_CASSATION> T_CASSATIONs
		{
			get
			{
				return this._T_CASSATIONs;
			}
			set
			{
				this._T_CASSATIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="INSTANCE")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_EXECUTION", Storage="_T_EXECUTIONs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_EXECUTION> T_EXECUTIONs
		{
			get
			{
				return this._T_EXECUTIONs;
			}
			set
			{
				this._T_EXECUTIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_FILE> T_FILEs
		{
			get
			{
				return this._T_FILEs;
			}
			set
			{
				this._T_FILEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_FIRST_INSTANCE", Storage="_T_FIRST_INSTANCEs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_FIRST_INSTANCE> T_FIRST_INSTANCEs
		{
			get
			{
				return this._T_FIRST_INSTANCEs;
			}
			set
			{
				this._T_FIRST_INSTANCEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="INSTANCE")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_WATCH_SUBJECT", Storage="_T_WATCH_SUBJECTs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_WATCH_SUBJECT> T_WATCH_SUBJECTs
		{
			get
			{
				return this._T_WATCH_SUBJECTs;
			}
			set
			{
				this._T_WATCH_SUBJECTs.Assign(value);
			}
		}
		
		/// <summary>
		/// Changes to this reference update both the parent's T_INSTANCEs collection and the ACT
		/// column, so the two views of the link stay consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_INSTANCE", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				// The body also runs when the reference was never loaded or assigned, so even
				// assigning null marks it assigned and from then on blocks direct writes to ACT.
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's Remove, so if that
						// removal reaches back into this setter with null it finds no previous
						// value on an already-assigned reference and returns instead of looping.
						this._T_ACT.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					// The new entity is stored before the parent's Add, so if the parent's attach
					// callback assigns this property again with the same value, the previousValue
					// check turns that into a no-op.
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_INSTANCEs.Add(this);
						// The key is copied from the parent's ID straight into the field,
						// bypassing the ACT setter and its guard, which would otherwise throw now
						// that the reference is assigned.
						this._ACT = value.ID;
					}
					else
					{
						// With no parent, the NOT NULL column falls back to 0.
						this._ACT = default(long);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_T_INSTANCE", Storage="_T_COURT", ThisKey="COURT", OtherKey="ID", IsForeignKey=true)]
		public T_COURT T_COURT
		{
			get
			{
				return this._T_COURT.Entity;
			}
			set
			{
				T_COURT previousValue = this._T_COURT.Entity;
				if (((previousValue != value) 
							|| (this._T_COURT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_COURT.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					this._T_COURT.Entity = value;
					if ((value != null))
					{
						value.T_INSTANCEs.Add(this);
						this._COURT = value.ID;
					}
					else
					{
						// This column is nullable, so clearing the court stores null rather than
						// 0.
						this._COURT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_INSTANCE", Storage="_T_INSTANCE_TYPE", ThisKey="INSTANCE_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE_TYPE T_INSTANCE_TYPE
		{
			get
			{
				return this._T_INSTANCE_TYPE.Entity;
			}
			set
			{
				T_INSTANCE_TYPE previousValue = this._T_INSTANCE_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE_TYPE.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					this._T_INSTANCE_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_INSTANCEs.Add(this);
						this._INSTANCE_TYPE = value.ID;
					}
					else
					{
						// As with ACT, the NOT NULL column becomes 0 when the type is cleared.
						this._INSTANCE_TYPE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_STATE_T_INSTANCE", Storage="_T_INSTANCE_STATE", ThisKey="StateID", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE_STATE T_INSTANCE_STATE
		{
			get
			{
				return this._T_INSTANCE_STATE.Entity;
			}
			set
			{
				// The parent's attach_T_INSTANCEs sets this property back to the same parent
				// during the Add below; because _T_INSTANCE_STATE.Entity already equals that
				// parent, the re-entry exits at once.
				T_INSTANCE_STATE previousValue = this._T_INSTANCE_STATE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE_STATE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE_STATE.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					this._T_INSTANCE_STATE.Entity = value;
					if ((value != null))
					{
						value.T_INSTANCEs.Add(this);
						this._StateID = value.ID;
					}
					else
					{
						// StateID is nullable, so clearing the state stores null.
						this._StateID = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE_STATE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-name args and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is made for each raise because the property name differs between
		/// calls.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _T_WATCH_SUP_COURT_RFs when a child is added; it raises only PropertyChanging,
		/// marking this row as about to change, then points the child's back-reference at this row.
		/// </summary>
		private void attach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set; it clears that child's back-reference, after the
		/// same changing notice.
		/// </summary>
		private void detach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		/// <summary>
		/// The remaining attach and detach pairs follow the same pattern for their own child sets
		/// and child types.
		/// </summary>
		private void attach_T_APPEALs(T_APPEAL entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_APPEALs(T_APPEAL entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_CASSATIONs(T_CASSATION entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_CASSATIONs(T_CASSATION entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_EXECUTIONs(T_EXECUTION entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_EXECUTIONs(T_EXECUTION entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
		
		private void attach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}
		
		private void detach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}
	}
}

/*
 * Maps one row of the dbo.T_ACT table for LINQ to SQL: scalar properties mirror its columns,
 * EntitySet properties hold child rows whose ACT column holds this row's ID, and EntityRef
 * properties hold the lookup rows this row points to. Every scalar setter raises PropertyChanging
 * before the write and PropertyChanged after it, which is how a change tracker and bound views
 * learn of edits. Each foreign key column is kept in step with its navigation property: setting
 * the navigation copies the parent's ID into the key field, and once the reference is loaded or
 * assigned the raw key setter refuses changes. NameHeadPerson and NameCourt build display text
 * from related rows, and NameCourt switches from loaded rows to database queries once Refresh has
 * supplied a data context.
 */
#pragma warning disable 1591

namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT")]
	public partial class T_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so listeners learn only that something on this row is about to change, not which
		/// property, and no new argument object is made per call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _DT_SRC_DOC;
		
		private System.Nullable<long> _JURISDICTION;
		
		private System.Nullable<long> _MINISTRY_STATUS;
		
		private System.Nullable<long> _DISPUT;
		
		private string _DEMAND;
		
		private System.Nullable<decimal> _PRICE;
		
		private string _DAMAGE;
		
		private System.Nullable<long> _ACT_STATUS;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private System.Nullable<long> _MAJOR_EXECUTOR;
		
		private System.Nullable<System.DateTime> _DT_END;
		
		private System.Nullable<int> _ACT_STATE;
		
		private EntitySet<T_ACTPERSON_ACT> _T_ACTPERSON_ACTs;
		
		private EntitySet<T_FILE> _T_FILEs;
		
		private EntitySet<T_LAST_ACT> _T_LAST_ACTs;
		
		private EntitySet<T_MINEMPLOYEE_ACT> _T_MINEMPLOYEE_ACTs;
		
		private EntitySet<T_NOTICE> _T_NOTICEs;
		private EntitySet<T_INSTANCE> _T_INSTANCEs;
		/// <summary>
		/// Each EntityRef starts with no loaded or assigned value; its HasLoadedOrAssignedValue
		/// flag decides whether the matching raw key setter below may still be used.
		/// </summary>
		private EntityRef<T_ACT_STATE> _T_ACT_STATE;
		
		private EntityRef<T_ACT_STATUS> _T_ACT_STATUS;
		
		private EntityRef<T_DISPUT> _T_DISPUT;
		
		private EntityRef<T_JURISDICTION> _T_JURISDICTION;
		
		private EntityRef<T_MAJOR_EXECUTOR> _T_MAJOR_EXECUTOR;
		
		private EntityRef<T_MINISTRY_STATUS> _T_MINISTRY_STATUS;

	    /// <summary>
	    /// Stays null until Refresh is called; NameCourt picks its data source from whether this is
	    /// set, and once set it is kept for all later reads.
	    /// </summary>
	    private VeltatecDataContext m_VeltatecDataContext = null;
		#region Extensibility Method Definitions
		/// <summary>
		/// Optional hooks that a partial class part may implement; each Changing hook gets the new
		/// value before it is stored, each Changed hook runs after the field is written and
		/// PropertyChanged has fired.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnNUMBERChanging(string value);
		partial void OnNUMBERChanged();
		partial void OnDT_SRC_DOCChanging(System.Nullable<System.DateTime> value);
		partial void OnDT_SRC_DOCChanged();
		partial void OnJURISDICTIONChanging(System.Nullable<long> value);
		partial void OnJURISDICTIONChanged();
		partial void OnMINISTRY_STATUSChanging(System.Nullable<long> value);
		partial void OnMINISTRY_STATUSChanged();
		partial void OnDISPUTChanging(System.Nullable<long> value);
		partial void OnDISPUTChanged();
		partial void OnDEMANDChanging(string value);
		partial void OnDEMANDChanged();
		partial void OnPRICEChanging(System.Nullable<decimal> value);
		partial void OnPRICEChanged();
		partial void OnDAMAGEChanging(string value);
		partial void OnDAMAGEChanged();
		partial void OnACT_STATUSChanging(System.Nullable<long> value);
		partial void OnACT_STATUSChanged();
		partial void OnDT_STARTChanging(System.Nullable<System.DateTime> value);
		partial void OnDT_STARTChanged();
		partial void OnMAJOR_EXECUTORChanging(System.Nullable<long> value);
		partial void OnMAJOR_EXECUTORChanged();
		partial void OnDT_ENDChanging(System.Nullable<System.DateTime> value);
		partial void OnDT_ENDChanged();
		partial void OnACT_STATEChanging(System.Nullable<int> value);
		partial void OnACT_STATEChanged();
		#endregion

		/// <summary>
		/// Wires each child collection to an attach and a detach callback, so adding a child to or
		/// removing it from one of these sets also sets that child's T_ACT reference to this row or
		/// to null.
		/// </summary>
		public T_ACT()
		{
			this._T_ACTPERSON_ACTs = new EntitySet<T_ACTPERSON_ACT>(new Action<T_ACTPERSON_ACT>(this.attach_T_ACTPERSON_ACTs), new Action<T_ACTPERSON_ACT>(this.detach_T_ACTPERSON_ACTs));
			this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
			this._T_LAST_ACTs = new EntitySet<T_LAST_ACT>(new Action<T_LAST_ACT>(this.attach_T_LAST_ACTs), new Action<T_LAST_ACT>(this.detach_T_LAST_ACTs));
			this._T_MINEMPLOYEE_ACTs = new EntitySet<T_MINEMPLOYEE_ACT>(new Action<T_MINEMPLOYEE_ACT>(this.attach_T_MINEMPLOYEE_ACTs), new Action<T_MINEMPLOYEE_ACT>(this.detach_T_MINEMPLOYEE_ACTs));
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
		    this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
			// Starting the references at their default leaves them unloaded, so the key setters
			// accept values until a navigation property is set or loaded.
			this._T_ACT_STATE = default(EntityRef<T_ACT_STATE>);
			this._T_ACT_STATUS = default(EntityRef<T_ACT_STATUS>);
			this._T_DISPUT = default(EntityRef<T_DISPUT>);
			this._T_JURISDICTION = default(EntityRef<T_JURISDICTION>);
			this._T_MAJOR_EXECUTOR = default(EntityRef<T_MAJOR_EXECUTOR>);
			this._T_MINISTRY_STATUS = default(EntityRef<T_MINISTRY_STATUS>);
			// Runs last so an implementing hook sees all collections and references already
			// initialized.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value on insert and AutoSync.OnInsert copies it back
		/// into _ID, so a new row reads 0 here until it has been submitted.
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
				// A write of the same value does nothing, so no events fire and the row is not
				// marked as changed; the hook, PropertyChanging, store, PropertyChanged, hook
				// order lets a tracker see the old state before the field is overwritten.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMBER", DbType="VarChar(MAX)")]
		public string NUMBER
		{
			get
			{
				return this._NUMBER;
			}
			set
			{
				if ((this._NUMBER != value))
				{
					this.OnNUMBERChanging(value);
					this.SendPropertyChanging();
					this._NUMBER = value;
					this.SendPropertyChanged("NUMBER");
					this.OnNUMBERChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_SRC_DOC", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_SRC_DOC
		{
			get
			{
				return this._DT_SRC_DOC;
			}
			set
			{
				if ((this._DT_SRC_DOC != value))
				{
					this.OnDT_SRC_DOCChanging(value);
					this.SendPropertyChanging();
					this._DT_SRC_DOC = value;
					this.SendPropertyChanged("DT_SRC_DOC");
					this.OnDT_SRC_DOCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JURISDICTION", DbType="BigInt")]
		public System.Nullable<long> JURISDICTION
		{
			get
			{
				return this._JURISDICTION;
			}
			set
			{
				// The comparison uses nullable equality, so null to null is a no-op while null to
				// 5 or 5 to null counts as a change.
				if ((this._JURISDICTION != value))
				{
					// Once T_JURISDICTION holds a loaded or assigned entity, the key can only be
					// changed through that navigation property; writing the raw key here throws
					// ForeignKeyReferenceAlreadyHasValueException instead of letting the key and
					// the entity disagree.
					if (this._T_JURISDICTION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnJURISDICTIONChanging(value);
					this.SendPropertyChanging();
					this._JURISDICTION = value;
					this.SendPropertyChanged("JURISDICTION");
					this.OnJURISDICTIONChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINISTRY_STATUS", DbType="BigInt")]
		public System.Nullable<long> MINISTRY_STATUS
		{
			get
			{
				return this._MINISTRY_STATUS;
			}
			set
			{
				if ((this._MINISTRY_STATUS != value))
				{
					if (this._T_MINISTRY_STATUS.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMINISTRY_STATUSChanging(value);
					this.SendPropertyChanging();
					this._MINISTRY_STATUS = value;
					this.SendPropertyChanged("MINISTRY_STATUS");
					this.OnMINISTRY_STATUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISPUT", DbType="BigInt")]
		public System.Nullable<long> DISPUT
		{
			get
			{
				return this._DISPUT;
			}
			set
			{
				if ((this._DISPUT != value))
				{
					if (this._T_DISPUT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDISPUTChanging(value);
					this.SendPropertyChanging();
					this._DISPUT = value;
					this.SendPropertyChanged("DISPUT");
					this.OnDISPUTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEMAND", DbType="VarChar(MAX)")]
		public string DEMAND
		{
			get
			{
				return this._DEMAND;
			}
			set
			{
				if ((this._DEMAND != value))
				{
					this.OnDEMANDChanging(value);
					this.SendPropertyChanging();
					this._DEMAND = value;
					this.SendPropertyChanged("DEMAND");
					this.OnDEMANDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds up to 15 digits with 2 after the point, so a value such as 12.345 is
		/// stored with two decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRICE", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> PRICE
		{
			get
			{
				return this._PRICE;
			}
			set
			{
				if ((this._PRICE != value))
				{
					this.OnPRICEChanging(value);
					this.SendPropertyChanging();
					this._PRICE = value;
					this.SendPropertyChanged("PRICE");
					this.OnPRICEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DAMAGE", DbType="VarChar(MAX)")]
		public string DAMAGE
		{
			get
			{
				return this._DAMAGE;
			}
			set
			{
				if ((this._DAMAGE != value))
				{
					this.OnDAMAGEChanging(value);
					this.SendPropertyChanging();
					this._DAMAGE = value;
					this.SendPropertyChanged("DAMAGE");
					this.OnDAMAGEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_STATUS", DbType="BigInt")]
		public System.Nullable<long> ACT_STATUS
		{
			get
			{
				return this._ACT_STATUS;
			}
			set
			{
				if ((this._ACT_STATUS != value))
				{
					if (this._T_ACT_STATUS.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnACT_STATUSChanging(value);
					this.SendPropertyChanging();
					this._ACT_STATUS = value;
					this.SendPropertyChanged("ACT_STATUS");
					this.OnACT_STATUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_START", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_START
		{
			get
			{
				return this._DT_START;
			}
			set
			{
				if ((this._DT_START != value))
				{
					this.OnDT_STARTChanging(value);
					this.SendPropertyChanging();
					this._DT_START = value;
					this.SendPropertyChanged("DT_START");
					this.OnDT_STARTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MAJOR_EXECUTOR", DbType="BigInt")]
		public System.Nullable<long> MAJOR_EXECUTOR
		{
			get
			{
				return this._MAJOR_EXECUTOR;
			}
			set
			{
				if ((this._MAJOR_EXECUTOR != value))
				{
					if (this._T_MAJOR_EXECUTOR.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMAJOR_EXECUTORChanging(value);
					this.SendPropertyChanging();
					this._MAJOR_EXECUTOR = value;
					this.SendPropertyChanged("MAJOR_EXECUTOR");
					this.OnMAJOR_EXECUTORChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_END", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_END
		{
			get
			{
				return this._DT_END;
			}
			set
			{
				if ((this._DT_END != value))
				{
					this.OnDT_ENDChanging(value);
					this.SendPropertyChanging();
					this._DT_END = value;
					this.SendPropertyChanged("DT_END");
					this.OnDT_ENDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_STATE", DbType="Int")]
		public System.Nullable<int> ACT_STATE
		{
			get
			{
				return this._ACT_STATE;
			}
			set
			{
				if ((this._ACT_STATE != value))
				{
					if (this._T_ACT_STATE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnACT_STATEChanging(value);
					this.SendPropertyChanging();
					this._ACT_STATE = value;
					this.SendPropertyChanged("ACT_STATE");
					this.OnACT_STATEChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey pair this row's ID with the child's ACT column, so the set holds
		/// every T_ACTPERSON_ACT row whose ACT equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_ACTPERSON_ACT", Storage="_T_ACTPERSON_ACTs", ThisKey="ID", OtherKey="ACT")]
		public EntitySet<T_ACTPERSON_ACT> T_ACTPERSON_ACTs
		{
			get
			{
				return this._T_ACTPERSON_ACTs;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object
				// itself, so the attach and detach callbacks wired in the constructor stay in
				// force for the new members.
				this._T_ACTPERSON_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="ACT")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_LAST_ACT", Storage="_T_LAST_ACTs", ThisKey="ID", OtherKey="ACT")]
		public EntitySet<T_LAST_ACT> T_LAST_ACTs
		{
			get
			{
				return this._T_LAST_ACTs;
			}
			set
			{
				this._T_LAST_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACTs", ThisKey="ID", OtherKey="ACT")]
		public EntitySet<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
		{
			get
			{
				return this._T_MINEMPLOYEE_ACTs;
			}
			set
			{
				this._T_MINEMPLOYEE_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="ACT")]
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
        /// <summary>
        /// Same pattern as the sets above: T_INSTANCE rows whose ACT equals this ID, read by
        /// NameCourt when no data context is held.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "T_ACT_T_INSTANCE", Storage = "_T_INSTANCEs", ThisKey = "ID", OtherKey = "ACT")]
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
		/// IsForeignKey marks this row as the referencing side: the ACT_STATE column holds the ID
		/// of the T_ACT_STATE row, and that row lists this one in its T_ACTs set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_ACT", Storage="_T_ACT_STATE", ThisKey="ACT_STATE", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_STATE T_ACT_STATE
		{
			get
			{
				return this._T_ACT_STATE.Entity;
			}
			set
			{
				T_ACT_STATE previousValue = this._T_ACT_STATE.Entity;
				// The second test makes even a same-value assignment go through when nothing is
				// loaded yet, so assigning null to a never-loaded reference still marks it as
				// assigned and clears the key.
				if (((previousValue != value) 
							|| (this._T_ACT_STATE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the old parent's collection drops this row,
					// so both sides agree that the old link is gone before the new one is made.
					if ((previousValue != null))
					{
						this._T_ACT_STATE.Entity = null;
						previousValue.T_ACTs.Remove(this);
					}
					// The new entity is stored before it is added to the parent's T_ACTs, so by
					// the time that collection holds this row the reference already points back at
					// the parent.
					this._T_ACT_STATE.Entity = value;
					if ((value != null))
					{
						value.T_ACTs.Add(this);
						// The key field is written directly rather than through ACT_STATE, whose
						// setter would throw now that the reference has a value; assigning a state
						// whose ID is 4 leaves ACT_STATE reading 4.
						this._ACT_STATE = value.ID;
					}
					else
					{
						// Setting the navigation to null resets the key to null, so the row no
						// longer references any state.
						this._ACT_STATE = default(Nullable<int>);
					}
					this.SendPropertyChanged("T_ACT_STATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATUS_T_ACT", Storage="_T_ACT_STATUS", ThisKey="ACT_STATUS", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_STATUS T_ACT_STATUS
		{
			get
			{
				return this._T_ACT_STATUS.Entity;
			}
			set
			{
				T_ACT_STATUS previousValue = this._T_ACT_STATUS.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_STATUS.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_STATUS.Entity = null;
						previousValue.T_ACTs.Remove(this);
					}
					this._T_ACT_STATUS.Entity = value;
					if ((value != null))
					{
						value.T_ACTs.Add(this);
						// Same sequence as T_ACT_STATE, but the key is a nullable long; assigning
						// a status with ID 9 makes ACT_STATUS read 9.
						this._ACT_STATUS = value.ID;
					}
					else
					{
						this._ACT_STATUS = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_STATUS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DISPUT_T_ACT", Storage="_T_DISPUT", ThisKey="DISPUT", OtherKey="ID", IsForeignKey=true)]
		public T_DISPUT T_DISPUT
		{
			get
			{
				return this._T_DISPUT.Entity;
			}
			set
			{
				T_DISPUT previousValue = this._T_DISPUT.Entity;
				if (((previousValue != value) 
							|| (this._T_DISPUT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_DISPUT.Entity = null;
						previousValue.T_ACTs.Remove(this);
					}
					this._T_DISPUT.Entity = value;
					if ((value != null))
					{
						value.T_ACTs.Add(this);
						// The key is copied straight into _DISPUT, bypassing the DISPUT setter and
						// its exception.
						this._DISPUT = value.ID;
					}
					else
					{
						this._DISPUT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_DISPUT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JURISDICTION_T_ACT", Storage="_T_JURISDICTION", ThisKey="JURISDICTION", OtherKey="ID", IsForeignKey=true)]
		public T_JURISDICTION T_JURISDICTION
		{
			get
			{
				return this._T_JURISDICTION.Entity;
			}
			set
			{
				T_JURISDICTION previousValue = this._T_JURISDICTION.Entity;
				if (((previousValue != value) 
							|| (this._T_JURISDICTION.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_JURISDICTION.Entity = null;
						previousValue.T_ACTs.Remove(this);
					}
					this._T_JURISDICTION.Entity = value;
					if ((value != null))
					{
						value.T_ACTs.Add(this);
						// The key is copied straight into _JURISDICTION so the column and the
						// navigation property stay in step.
						this._JURISDICTION = value.ID;
					}
					else
					{
						this._JURISDICTION = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_JURISDICTION");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MAJOR_EXECUTOR_T_ACT", Storage="_T_MAJOR_EXECUTOR", ThisKey="MAJOR_EXECUTOR", OtherKey="ID", IsForeignKey=true)]
		public T_MAJOR_EXECUTOR T_MAJOR_EXECUTOR
		{
			get
			{
				return this._T_MAJOR_EXECUTOR.Entity;
			}
			set
			{
				T_MAJOR_EXECUTOR previousValue = this._T_MAJOR_EXECUTOR.Entity;
				if (((previousValue != value) 
							|| (this._T_MAJOR_EXECUTOR.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MAJOR_EXECUTOR.Entity = null;
						previousValue.T_ACTs.Remove(this);
					}
					this._T_MAJOR_EXECUTOR.Entity = value;
					if ((value != null))
					{
						value.T_ACTs.Add(this);
						// The key is copied straight into _MAJOR_EXECUTOR, so MAJOR_EXECUTOR reads
						// the parent's ID immediately, before any submit.
						this._MAJOR_EXECUTOR = value.ID;
					}
					else
					{
						this._MAJOR_EXECUTOR = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MAJOR_EXECUTOR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_STATUS_T_ACT", Storage="_T_MINISTRY_STATUS", ThisKey="MINISTRY_STATUS", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_STATUS T_MINISTRY_STATUS
		{
			get
			{
				return this._T_MINISTRY_STATUS.Entity;
			}
			set
			{
				T_MINISTRY_STATUS previousValue = this._T_MINISTRY_STATUS.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_STATUS.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINISTRY_STATUS.Entity = null;
						previousValue.T_ACTs.Remove(this);
					}
					this._T_MINISTRY_STATUS.Entity = value;
					if ((value != null))
					{
						value.T_ACTs.Add(this);
						// The key is copied straight into _MINISTRY_STATUS; a null assignment
						// takes the else branch and clears it.
						this._MINISTRY_STATUS = value.ID;
					}
					else
					{
						this._MINISTRY_STATUS = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_STATUS");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no one subscribes; otherwise it always sends the shared empty-name
		/// arguments, whatever property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one names the property, which is what lets bound views
		/// refresh only that value, such as NameCourt after Refresh.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the T_ACTPERSON_ACTs set when a child is added; it announces a change on this
		/// row and points the child's T_ACT at this row, and detach does the reverse with null.
		/// </summary>
		private void attach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = this;
		}
		
		private void detach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = null;
		}
		
		private void attach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = this;
		}
		
		private void detach_T_FILEs(T_FILE entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = null;
		}
		
		private void attach_T_LAST_ACTs(T_LAST_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = this;
		}
		
		private void detach_T_LAST_ACTs(T_LAST_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = null;
		}
		
		private void attach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = this;
		}
		
		private void detach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = null;
		}
		
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = this;
		}
		
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT = null;
		}

        private void attach_T_INSTANCEs(T_INSTANCE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_INSTANCEs(T_INSTANCE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

	    /// <summary>
	    /// Joins the SHORT_NAME of each linked person whose ACT_PERSON_TYPE is 1, separated by a
	    /// comma and a space; with no match it returns an empty string.
	    /// </summary>
	    public string NameHeadPerson
	    {
            get
            {
                string nameHeadPerson = "";
                long idAct = this.ID;
                // Enumerating T_ACTPERSON_ACTs can load the set from the database when this row
                // belongs to a data context; the extra ACT check also drops children whose key no
                // longer matches this row.
                var actpacts = this.T_ACTPERSON_ACTs.Where(q => q.ACT == idAct && q.ACT_PERSON_TYPE == 1);
                foreach (T_ACTPERSON_ACT actperm in actpacts)
                {
                    // The separator goes in only after the first name: for names A then B the
                    // result grows from "" to "A" to "A, B".
                    nameHeadPerson += nameHeadPerson == "" ? actperm.T_ACT_PERSON.SHORT_NAME : (", " + actperm.T_ACT_PERSON.SHORT_NAME);
                }
                return nameHeadPerson;
            }
	    }

	    /// <summary>
	    /// Returns the court title of the instance with the highest INSTANCE_TYPE linked to this
	    /// row, or an empty string when there is none or it has no court.
	    /// </summary>
	    public string NameCourt
	    {
	        get
	        {
	            
	            string retVal = "";
                long instID = 0;
                T_INSTANCE instance = null;
	            // Without a context only the instances already in T_INSTANCEs are seen; after
	            // Refresh the database is queried, so rows added elsewhere are found too.
	            if (m_VeltatecDataContext == null)
	            {
	                //нет контекста данных, поэтому работаем с наличными данными
	                if (T_INSTANCEs.Count > 0)
	                {
                        // The Count check above keeps Max from running over an empty set, where it
                        // has no value to return; for loaded types 1, 3 and 2 the result is 3.
                        instID = T_INSTANCEs.Select(q => q.INSTANCE_TYPE).Max();
	                    // When several instances share the highest type, only the first in the
	                    // set's order is used.
	                    instance = T_INSTANCEs.Where(q => instID == q.T_INSTANCE_TYPE.ID).FirstOrDefault();
	                }
	            }
	            else
	            {
                    //есть контекст данных, получем свежие данные
                    if (m_VeltatecDataContext.T_INSTANCEs.Count(q => ID == q.ACT) > 0)
                    {
                        // Runs as a query over all T_INSTANCE rows with ACT equal to this ID; the
                        // Count query before it guards the empty case as in the branch above.
                        instID = (from q in m_VeltatecDataContext.T_INSTANCEs
                                  where ID == q.ACT
                                        select q.INSTANCE_TYPE).Max();
                        // A second query fetches the first instance of that highest type, so each
                        // NameCourt read with a context sends three queries.
                        instance = (from q in m_VeltatecDataContext.T_INSTANCEs
                                    where ID == q.ACT && instID == q.T_INSTANCE_TYPE.ID
                                    select q).FirstOrDefault();
                    }
	            }
                // Both an absent instance and one without a court give the empty string.
                if ((instance != null) && (instance.T_COURT != null))
	            {
	                retVal = instance.T_COURT.TITLE;
	            }
	            return retVal;
	        }
	    }

        /// <summary>
        /// Stores the context before raising the event, so a view that re-reads NameCourt in
        /// response already takes the database branch.
        /// </summary>
        public void Refresh(VeltatecDataContext dataContext)
        {
            this.m_VeltatecDataContext = dataContext;
            SendPropertyChanged("NameCourt");
        }

	}
}
#pragma warning restore 1591

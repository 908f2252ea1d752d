/*
 * Maps each row of dbo.T_WATCH_SUP_COURT_RF to an object for LINQ to SQL. It holds scalar columns
 * and two foreign keys: INSTANCE, which is required and points to T_INSTANCE.ID, and WATCH_STAGE,
 * which is nullable and points to T_WATCH_STAGE.ID. Each key is paired with an EntityRef that
 * holds the related object. A key setter throws once its EntityRef has been loaded or assigned.
 * Each association setter moves this object between the parents' T_WATCH_SUP_COURT_RFs collections
 * and writes the key field directly, which keeps the raw key and the reference in agreement. Every
 * setter raises PropertyChanging before it stores a value and PropertyChanged after.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_WATCH_SUP_COURT_RF")]
	public partial class T_WATCH_SUP_COURT_RF : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is reused for every PropertyChanging event; the empty name does not
		/// identify a property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		/// <summary>
		/// Key of the related T_INSTANCE. The T_INSTANCE setter also writes this field directly,
		/// without going through the INSTANCE property.
		/// </summary>
		private long _INSTANCE;
		
		private string _COMPLAINT;
		
		private System.Nullable<System.DateTime> _DT_COMPLAINT;
		
		private string _COMPLAINT_NUM;
		
		/// <summary>
		/// Nullable key of the related T_WATCH_STAGE, where null means no stage. The T_WATCH_STAGE
		/// setter also writes this field directly.
		/// </summary>
		private System.Nullable<long> _WATCH_STAGE;
		
		private string _INSTANCE_RESULT;
		
		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<decimal> _STATE_DUTY;
		
		private string _STATE_DUTY_DOC;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INF;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _STATE_DUTY_DATE;
		
		private System.Nullable<System.DateTime> _WATCH_STAGE_DATE;
		
		/// <summary>
		/// Holds the related stage entity. HasLoadedOrAssignedValue on it decides whether
		/// WATCH_STAGE may still be set by its raw value.
		/// </summary>
		private EntityRef<T_WATCH_STAGE> _T_WATCH_STAGE;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
    #region Extensibility Method Declarations
    /// <summary>
    /// Body-less partial hooks that compile away unless implemented elsewhere in the partial class.
    /// Each Changing hook receives the new value before it is stored.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnINSTANCEChanging(long value);
    partial void OnINSTANCEChanged();
    partial void OnCOMPLAINTChanging(string value);
    partial void OnCOMPLAINTChanged();
    partial void OnDT_COMPLAINTChanging(System.Nullable<System.DateTime> value);
    partial void OnDT_COMPLAINTChanged();
    partial void OnCOMPLAINT_NUMChanging(string value);
    partial void OnCOMPLAINT_NUMChanged();
    partial void OnWATCH_STAGEChanging(System.Nullable<long> value);
    partial void OnWATCH_STAGEChanged();
    partial void OnINSTANCE_RESULTChanging(string value);
    partial void OnINSTANCE_RESULTChanged();
    partial void OnDEBT_RECOVERYChanging(System.Nullable<decimal> value);
    partial void OnDEBT_RECOVERYChanged();
    partial void OnSTATE_DUTYChanging(System.Nullable<decimal> value);
    partial void OnSTATE_DUTYChanged();
    partial void OnSTATE_DUTY_DOCChanging(string value);
    partial void OnSTATE_DUTY_DOCChanged();
    partial void OnDT_STARTChanging(System.Nullable<System.DateTime> value);
    partial void OnDT_STARTChanged();
    partial void OnADDITION_INFChanging(string value);
    partial void OnADDITION_INFChanged();
    partial void OnNUMBERChanging(string value);
    partial void OnNUMBERChanged();
    partial void OnSTATE_DUTY_DATEChanging(System.Nullable<System.DateTime> value);
    partial void OnSTATE_DUTY_DATEChanged();
    partial void OnWATCH_STAGE_DATEChanging(System.Nullable<System.DateTime> value);
    partial void OnWATCH_STAGE_DATEChanged();
    #endregion
		
		public T_WATCH_SUP_COURT_RF()
		{
			// Resetting both references to default leaves them with nothing loaded or assigned, so
			// INSTANCE and WATCH_STAGE can be set directly until a related entity is loaded or
			// assigned.
			this._T_WATCH_STAGE = default(EntityRef<T_WATCH_STAGE>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			OnCreated();
		}

		/// <summary>
		/// Identity column: the value the database assigns is copied back into _ID after an insert.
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

		/// <summary>
		/// A BigInt NOT NULL column maps to long, so INSTANCE is 0 on a new object until it is set
		/// here or through T_INSTANCE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt NOT NULL")]
		public long INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				if ((this._INSTANCE != value))
				{
					// Once the T_INSTANCE reference is loaded or assigned, changing the raw key
					// would leave it disagreeing with the entity, so the setter throws. For
					// example, with a loaded instance whose ID is 5, setting INSTANCE to 7 throws,
					// while setting it to 5 returns early at the equality check. Change the link
					// through T_INSTANCE instead.
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnINSTANCEChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
					this.OnINSTANCEChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMPLAINT", DbType="VarChar(MAX)")]
		public string COMPLAINT
		{
			get
			{
				return this._COMPLAINT;
			}
			set
			{
				if ((this._COMPLAINT != value))
				{
					this.OnCOMPLAINTChanging(value);
					this.SendPropertyChanging();
					this._COMPLAINT = value;
					this.SendPropertyChanged("COMPLAINT");
					this.OnCOMPLAINTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_COMPLAINT", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_COMPLAINT
		{
			get
			{
				return this._DT_COMPLAINT;
			}
			set
			{
				// Lifted comparison on a nullable DateTime: null to null is no change; any other
				// difference raises the events.
				if ((this._DT_COMPLAINT != value))
				{
					this.OnDT_COMPLAINTChanging(value);
					this.SendPropertyChanging();
					this._DT_COMPLAINT = value;
					this.SendPropertyChanged("DT_COMPLAINT");
					this.OnDT_COMPLAINTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COMPLAINT_NUM", DbType="VarChar(MAX)")]
		public string COMPLAINT_NUM
		{
			get
			{
				return this._COMPLAINT_NUM;
			}
			set
			{
				if ((this._COMPLAINT_NUM != value))
				{
					this.OnCOMPLAINT_NUMChanging(value);
					this.SendPropertyChanging();
					this._COMPLAINT_NUM = value;
					this.SendPropertyChanged("COMPLAINT_NUM");
					this.OnCOMPLAINT_NUMChanged();
				}
			}
		}
		
		/// <summary>
		/// The nullable key allows the row to have no stage. Clearing the T_WATCH_STAGE reference
		/// sets it back to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WATCH_STAGE", DbType="BigInt")]
		public System.Nullable<long> WATCH_STAGE
		{
			get
			{
				return this._WATCH_STAGE;
			}
			set
			{
				if ((this._WATCH_STAGE != value))
				{
					// Applies the same guard as INSTANCE: once the stage reference is loaded or
					// assigned, the raw key can only change through T_WATCH_STAGE.
					if (this._T_WATCH_STAGE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWATCH_STAGEChanging(value);
					this.SendPropertyChanging();
					this._WATCH_STAGE = value;
					this.SendPropertyChanged("WATCH_STAGE");
					this.OnWATCH_STAGEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_RESULT", DbType="VarChar(MAX)")]
		public string INSTANCE_RESULT
		{
			get
			{
				return this._INSTANCE_RESULT;
			}
			set
			{
				if ((this._INSTANCE_RESULT != value))
				{
					this.OnINSTANCE_RESULTChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE_RESULT = value;
					this.SendPropertyChanged("INSTANCE_RESULT");
					this.OnINSTANCE_RESULTChanged();
				}
			}
		}
		
		/// <summary>
		/// The DbType has scale 0, so the database column keeps no fractional digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_RECOVERY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> DEBT_RECOVERY
		{
			get
			{
				return this._DEBT_RECOVERY;
			}
			set
			{
				if ((this._DEBT_RECOVERY != value))
				{
					this.OnDEBT_RECOVERYChanging(value);
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
					this.OnDEBT_RECOVERYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> STATE_DUTY
		{
			get
			{
				return this._STATE_DUTY;
			}
			set
			{
				if ((this._STATE_DUTY != value))
				{
					this.OnSTATE_DUTYChanging(value);
					this.SendPropertyChanging();
					this._STATE_DUTY = value;
					this.SendPropertyChanged("STATE_DUTY");
					this.OnSTATE_DUTYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DOC", DbType="VarChar(MAX)")]
		public string STATE_DUTY_DOC
		{
			get
			{
				return this._STATE_DUTY_DOC;
			}
			set
			{
				if ((this._STATE_DUTY_DOC != value))
				{
					this.OnSTATE_DUTY_DOCChanging(value);
					this.SendPropertyChanging();
					this._STATE_DUTY_DOC = value;
					this.SendPropertyChanged("STATE_DUTY_DOC");
					this.OnSTATE_DUTY_DOCChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITION_INF", DbType="VarChar(MAX)")]
		public string ADDITION_INF
		{
			get
			{
				return this._ADDITION_INF;
			}
			set
			{
				if ((this._ADDITION_INF != value))
				{
					this.OnADDITION_INFChanging(value);
					this.SendPropertyChanging();
					this._ADDITION_INF = value;
					this.SendPropertyChanged("ADDITION_INF");
					this.OnADDITION_INFChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> STATE_DUTY_DATE
		{
			get
			{
				return this._STATE_DUTY_DATE;
			}
			set
			{
				if ((this._STATE_DUTY_DATE != value))
				{
					this.OnSTATE_DUTY_DATEChanging(value);
					this.SendPropertyChanging();
					this._STATE_DUTY_DATE = value;
					this.SendPropertyChanged("STATE_DUTY_DATE");
					this.OnSTATE_DUTY_DATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WATCH_STAGE_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> WATCH_STAGE_DATE
		{
			get
			{
				return this._WATCH_STAGE_DATE;
			}
			set
			{
				if ((this._WATCH_STAGE_DATE != value))
				{
					this.OnWATCH_STAGE_DATEChanging(value);
					this.SendPropertyChanging();
					this._WATCH_STAGE_DATE = value;
					this.SendPropertyChanged("WATCH_STAGE_DATE");
					this.OnWATCH_STAGE_DATEChanged();
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the holder of the key. WATCH_STAGE on this row matches
		/// ID on T_WATCH_STAGE.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUP_COURT_RF", Storage="_T_WATCH_STAGE", ThisKey="WATCH_STAGE", OtherKey="ID", IsForeignKey=true)]
		public T_WATCH_STAGE T_WATCH_STAGE
		{
			get
			{
				return this._T_WATCH_STAGE.Entity;
			}
			set
			{
				T_WATCH_STAGE previousValue = this._T_WATCH_STAGE.Entity;
				// The setter also proceeds when the value is unchanged but the reference was never
				// loaded or assigned. Assigning null to a fresh object therefore still marks the
				// reference as assigned and clears the key.
				if (((previousValue != value) 
							|| (this._T_WATCH_STAGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object is removed from the old
						// parent's collection, so any re-entry into this setter during Remove sees
						// no previous value.
						this._T_WATCH_STAGE.Entity = null;
						previousValue.T_WATCH_SUP_COURT_RFs.Remove(this);
					}
					// The new entity is stored before Add, so any re-entry during Add finds the
					// value unchanged and stops.
					this._T_WATCH_STAGE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUP_COURT_RFs.Add(this);
						// The key is copied straight into the field, which bypasses the
						// WATCH_STAGE guard and its notifications; only the T_WATCH_STAGE change
						// is reported.
						this._WATCH_STAGE = value.ID;
					}
					else
					{
						// A null stage clears the nullable key to null.
						this._WATCH_STAGE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_WATCH_STAGE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_WATCH_SUP_COURT_RF", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				// The same rule as the stage setter: the setter runs on a new value or on a
				// reference that was never loaded or assigned.
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE.Entity = null;
						previousValue.T_WATCH_SUP_COURT_RFs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUP_COURT_RFs.Add(this);
						// Writes the parent's ID into the key field directly, without the INSTANCE
						// guard or the INSTANCE notifications.
						this._INSTANCE = value.ID;
					}
					else
					{
						// INSTANCE cannot be null, so clearing the reference resets the key to 0.
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing without subscribers. The association setters call it too, before they
		/// detach the old parent.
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
				// A new args object is created for each call and carries the property's name,
				// unlike the shared, nameless changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

/*
 * Maps rows of dbo.T_WATCH_SUBJECT for LINQ to SQL: complaint details, dates, money amounts and
 * free text, plus a required link to a T_INSTANCE and an optional link to a T_WATCH_STAGE. A
 * setter does nothing when the value is unchanged, and otherwise wraps the write in
 * PropertyChanging and PropertyChanged. Each link exists both as a raw key and as an EntityRef.
 * The navigation setters move this row between the parents' T_WATCH_SUBJECTs collections and copy
 * the parent's ID into the key, while the raw key setters work only until the ref has been loaded
 * or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_WATCH_SUBJECT")]
	public class T_WATCH_SUBJECT : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One empty-name args object is reused by every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		/// <summary>
		/// This is the key of the required T_INSTANCE link; the column is NOT NULL, so a new row,
		/// or one given a null instance, holds 0 here.
		/// </summary>
		private long _INSTANCE;

		/// <summary>
		/// The string columns are VarChar(MAX) and nullable; != on strings compares contents, so
		/// reassigning equal text raises nothing.
		/// </summary>
		private string _COMPLAINT;

		private System.Nullable<System.DateTime> _DT_COMPLAINT;

		private string _COMPLAINT_NUM;

		/// <summary>
		/// This is the key of the optional T_WATCH_STAGE link; null means no stage, unlike
		/// _INSTANCE, which falls back to 0.
		/// </summary>
		private System.Nullable<long> _WATCH_STAGE;

		private string _INSTANCE_RESULT;

		/// <summary>
		/// Decimal(18,2) columns keep two digits after the point, so SQL Server rounds finer
		/// amounts on save.
		/// </summary>
		private System.Nullable<decimal> _DEBT_RECOVERY;

		private System.Nullable<decimal> _STATE_DUTY;

		private string _STATE_DUTY_DOC;

		private System.Nullable<System.DateTime> _DT_START;

		private string _ADDITION_INF;

		private string _NUMBER;

		private System.Nullable<System.DateTime> _STATE_DUTY_DATE;

		private System.Nullable<System.DateTime> _WATCH_STAGE_DATE;

		/// <summary>
		/// Both refs start empty, and their HasLoadedOrAssignedValue gates the INSTANCE and
		/// WATCH_STAGE setters.
		/// </summary>
		private EntityRef<T_INSTANCE> _T_INSTANCE;

		private EntityRef<T_WATCH_STAGE> _T_WATCH_STAGE;

    public T_WATCH_SUBJECT()
		{
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			this._T_WATCH_STAGE = default(EntityRef<T_WATCH_STAGE>);
		}

		/// <summary>
		/// The database assigns this identity column on insert, and AutoSync.OnInsert copies it
		/// back into _ID.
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
					// The change is refused once T_INSTANCE is loaded or assigned, because the key
					// would then contradict the referenced object; reassign T_INSTANCE instead.
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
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
					this.SendPropertyChanging();
					this._COMPLAINT = value;
					this.SendPropertyChanged("COMPLAINT");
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
				// Nullable comparison: null against null is equal and raises nothing.
				if ((this._DT_COMPLAINT != value))
				{
					this.SendPropertyChanging();
					this._DT_COMPLAINT = value;
					this.SendPropertyChanged("DT_COMPLAINT");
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
					this.SendPropertyChanging();
					this._COMPLAINT_NUM = value;
					this.SendPropertyChanged("COMPLAINT_NUM");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WATCH_STAGE", DbType="BigInt")]
		public System.Nullable<long> WATCH_STAGE
		{
			get
			{
				return this._WATCH_STAGE;
			}
			set
			{
				// Nullable long comparison: changing 3 to null or null to 3 counts as a change,
				// while null to null does not.
				if ((this._WATCH_STAGE != value))
				{
					// This is the same guard as INSTANCE: once T_WATCH_STAGE is loaded or
					// assigned, change the stage only through that property.
					if (this._T_WATCH_STAGE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WATCH_STAGE = value;
					this.SendPropertyChanged("WATCH_STAGE");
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
					this.SendPropertyChanging();
					this._INSTANCE_RESULT = value;
					this.SendPropertyChanged("INSTANCE_RESULT");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_RECOVERY", DbType="Decimal(18,2)")]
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
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY", DbType="Decimal(18,2)")]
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
					this.SendPropertyChanging();
					this._STATE_DUTY = value;
					this.SendPropertyChanged("STATE_DUTY");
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
					this.SendPropertyChanging();
					this._STATE_DUTY_DOC = value;
					this.SendPropertyChanged("STATE_DUTY_DOC");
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
					this.SendPropertyChanging();
					this._DT_START = value;
					this.SendPropertyChanged("DT_START");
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
					this.SendPropertyChanging();
					this._ADDITION_INF = value;
					this.SendPropertyChanged("ADDITION_INF");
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
					this.SendPropertyChanging();
					this._NUMBER = value;
					this.SendPropertyChanged("NUMBER");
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
					this.SendPropertyChanging();
					this._STATE_DUTY_DATE = value;
					this.SendPropertyChanged("STATE_DUTY_DATE");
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
					this.SendPropertyChanging();
					this._WATCH_STAGE_DATE = value;
					this.SendPropertyChanged("WATCH_STAGE_DATE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_WATCH_SUBJECT", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				// The body runs for a different parent, or for a ref never loaded or assigned, so
				// a first null assignment still marks the ref as assigned.
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The ref is cleared before Remove so that any nested assignment of null
						// back into this setter sees no change and returns, instead of repeating
						// the removal.
						this._T_INSTANCE.Entity = null;
						previousValue.T_WATCH_SUBJECTs.Remove(this);
					}
					// This is set before Add, so a nested assignment of the same instance during
					// Add finds nothing to change.
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUBJECTs.Add(this);
						// The field is written directly because the INSTANCE setter would now
						// throw: an instance with ID 5 gives 5, null gives 0, and no
						// PropertyChanged is raised for INSTANCE.
						this._INSTANCE = value.ID;
					}
					else
					{
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUBJECT", Storage="_T_WATCH_STAGE", ThisKey="WATCH_STAGE", OtherKey="ID", IsForeignKey=true)]
		public T_WATCH_STAGE T_WATCH_STAGE
		{
			get
			{
				return this._T_WATCH_STAGE.Entity;
			}
			set
			{
				T_WATCH_STAGE previousValue = this._T_WATCH_STAGE.Entity;
				if (((previousValue != value) 
							|| (this._T_WATCH_STAGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_WATCH_STAGE.Entity = null;
						previousValue.T_WATCH_SUBJECTs.Remove(this);
					}
					this._T_WATCH_STAGE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUBJECTs.Add(this);
						// A stage whose ID is 4 makes WATCH_STAGE 4, and null makes it null rather
						// than 0, matching the nullable column.
						this._WATCH_STAGE = value.ID;
					}
					else
					{
						this._WATCH_STAGE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_WATCH_STAGE");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before each write with an empty name, telling listeners only that this
		/// row is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, emptyChangingEventArgs);
					}
		}
		
		/// <summary>
		/// This is raised after each write with the changed property's name; a new args object is
		/// built on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
		}
	}
}

/*
 * Maps rows of dbo.T_WATCH_SUBJECT for LINQ to SQL: an identity key, text, date and decimal
 * columns, and two foreign keys, INSTANCE (required) and WATCH_STAGE (nullable), each paired with
 * an EntityRef to the parent object. Scalar setters skip equal values, otherwise raise
 * PropertyChanging, store, then raise PropertyChanged so a DataContext can track edits. A foreign
 * key can be set either as the raw key or through the parent reference. The reference setter keeps
 * the key, its own EntityRef and the parent's T_WATCH_SUBJECTs collection in step, while the key
 * setter refuses a new value once the reference is loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NordeVo
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_WATCH_SUBJECT")]
	public class T_WATCH_SUBJECT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-named args object is reused for every PropertyChanging raise, since no
		/// property name is passed with that event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;
		private long _INSTANCE;
		private string _COMPLAINT;
		private System.Nullable<System.DateTime> _DT_COMPLAINT;
		private string _COMPLAINT_NUM;
		/// <summary>
		/// Nullable, so a subject may have no stage; the stage reference setter writes null here
		/// when it is given null.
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
		/// Holds the parent stage object; its HasLoadedOrAssignedValue flag decides whether
		/// WATCH_STAGE may still be written directly.
		/// </summary>
		private EntityRef<T_WATCH_STAGE> _T_WATCH_STAGE;

		private EntityRef<T_INSTANCE> _T_INSTANCE;

		public T_WATCH_SUBJECT()
		{
			// Both references start with nothing loaded or assigned, so until one is loaded or
			// set, its raw key (INSTANCE or WATCH_STAGE) can be written freely.
			this._T_WATCH_STAGE = default(EntityRef<T_WATCH_STAGE>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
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

		/// <summary>
		/// Required key to an instance row; it reads 0 until set, and the reference setter writes 0
		/// when the instance is cleared.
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
					// Once the T_INSTANCE reference holds a value, a different raw key would
					// disagree with it, so ForeignKeyReferenceAlreadyHasValueException is thrown
					// and the reference must be changed instead. Example: after T_INSTANCE is set
					// to an instance whose ID is 7, INSTANCE already holds 7, so assigning 7
					// returns quietly while assigning 8 throws.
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
				if ((this._WATCH_STAGE != value))
				{
					// Same guard for the stage key: once T_WATCH_STAGE is loaded or assigned,
					// change the reference rather than WATCH_STAGE.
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

		/// <summary>
		/// Decimal(18,0) keeps no digits after the decimal point in the column.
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
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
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
				// The second test lets the first assignment go through even when the new value
				// equals the current Entity, as with null on a never-loaded reference, so the
				// reference is still set and the key cleared.
				if (((previousValue != value) 
							|| (this._T_WATCH_STAGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before removing from the old stage's collection;
						// that removal runs the stage's detach handler, which sets this property
						// to null again, and since Entity is already null and assigned, the guard
						// above returns instead of recursing.
						this._T_WATCH_STAGE.Entity = null;
						previousValue.T_WATCH_SUBJECTs.Remove(this);
					}
					this._T_WATCH_STAGE.Entity = value;
					if ((value != null))
					{
						// Adding to the new stage's collection runs its attach handler, which
						// assigns this reference again; Entity already equals value and is
						// assigned, so that nested call returns at once.
						value.T_WATCH_SUBJECTs.Add(this);
						// The key is written to the field directly, because going through
						// WATCH_STAGE would throw now that the reference is assigned.
						this._WATCH_STAGE = value.ID;
					}
					else
					{
						// Clearing the reference clears the key to null, leaving the subject with
						// no stage.
						this._WATCH_STAGE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_WATCH_STAGE");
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
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE.Entity = null;
						// Same order as for the stage: this side is cleared first, then the
						// subject leaves the old instance's collection.
						previousValue.T_WATCH_SUBJECTs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_WATCH_SUBJECTs.Add(this);
						// The instance's current ID is copied into the key field directly,
						// bypassing the INSTANCE setter and its guard.
						this._INSTANCE = value.ID;
					}
					else
					{
						// The key cannot be null, so clearing the instance falls back to 0.
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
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
		
		/// <summary>
		/// A new args object is built on each call because, unlike the changing event, this one
		/// carries the property name.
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

/*
 * Maps case history rows, each holding an optional date, free-text description and two required
 * keys, to a LINQ to SQL entity. EVENT_TYPE_ID points at a T_CASE_HISTORY_TYPE row and CASE_ID at
 * a T_ACT row. Each key shares one field with its association, so assigning an entity copies its
 * ID into the key and adds the row to that parent's T_CASE_HISTORies collection. After that,
 * writing a different key directly throws. Every setter raises PropertyChanging and
 * PropertyChanged only when the value actually differs.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CASE_HISTORY")]
	public class T_CASE_HISTORY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments reused for every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<System.DateTime> _DATE;
		
		private string _DESCRIPTION;
		
		private long _CASE_ID;
		
		private long _EVENT_TYPE_ID;

		private EntityRef<T_CASE_HISTORY_TYPE> _T_CASE_HISTORY_TYPE;

		private EntityRef<T_ACT> _T_ACT;

		public T_CASE_HISTORY()
		{
			this._T_CASE_HISTORY_TYPE = default(EntityRef<T_CASE_HISTORY_TYPE>);
			this._T_ACT = default(EntityRef<T_ACT>);
		}

		/// <summary>
		/// Database-generated identity key, read back after insert; 0 on an unsaved row.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> DATE
		{
			get
			{
				return this._DATE;
			}
			set
			{
				// Nullable DateTime comparison: clearing an already empty date is equal to it and
				// raises nothing.
				if ((this._DATE != value))
				{
					this.SendPropertyChanging();
					this._DATE = value;
					this.SendPropertyChanged("DATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DESCRIPTION", DbType="VarChar(MAX)")]
		public string DESCRIPTION
		{
			get
			{
				return this._DESCRIPTION;
			}
			set
			{
				if ((this._DESCRIPTION != value))
				{
					this.SendPropertyChanging();
					this._DESCRIPTION = value;
					this.SendPropertyChanged("DESCRIPTION");
				}
			}
		}
		
		/// <summary>
		/// CASE_ID is the key of the T_ACT association below, so its guard checks the T_ACT
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CASE_ID", DbType="BigInt NOT NULL")]
		public long CASE_ID
		{
			get
			{
				return this._CASE_ID;
			}
			set
			{
				if ((this._CASE_ID != value))
				{
					// After T_ACT is set to an act with ID 12, CASE_ID = 13 throws
					// ForeignKeyReferenceAlreadyHasValueException; CASE_ID = 12 does nothing.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CASE_ID = value;
					this.SendPropertyChanged("CASE_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EVENT_TYPE_ID", DbType="BigInt NOT NULL")]
		public long EVENT_TYPE_ID
		{
			get
			{
				return this._EVENT_TYPE_ID;
			}
			set
			{
				if ((this._EVENT_TYPE_ID != value))
				{
					if (this._T_CASE_HISTORY_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EVENT_TYPE_ID = value;
					this.SendPropertyChanged("EVENT_TYPE_ID");
				}
			}
		}

		/// <summary>
		/// Event type side keyed by EVENT_TYPE_ID against the type's ID; the setter also moves this
		/// row between the types' T_CASE_HISTORies collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_HISTORY_TYPE_T_CASE_HISTORY", Storage="_T_CASE_HISTORY_TYPE", ThisKey="EVENT_TYPE_ID", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_HISTORY_TYPE T_CASE_HISTORY_TYPE
		{
			get
			{
				return this._T_CASE_HISTORY_TYPE.Entity;
			}
			set
			{
				T_CASE_HISTORY_TYPE previousValue = this._T_CASE_HISTORY_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_CASE_HISTORY_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CASE_HISTORY_TYPE.Entity = null;
						// The reference is cleared before removal so a re-entry into this setter
						// finds no previous type to detach.
						previousValue.T_CASE_HISTORies.Remove(this);
					}
					this._T_CASE_HISTORY_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_CASE_HISTORies.Add(this);
						// Written to the field, skipping the EVENT_TYPE_ID guard; a type with ID 4
						// leaves EVENT_TYPE_ID at 4 without its own change event.
						this._EVENT_TYPE_ID = value.ID;
					}
					else
					{
						this._EVENT_TYPE_ID = default(long);
					}
					this.SendPropertyChanged("T_CASE_HISTORY_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_CASE_HISTORY", Storage="_T_ACT", ThisKey="CASE_ID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_CASE_HISTORies.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_CASE_HISTORies.Add(this);
						this._CASE_ID = value.ID;
					}
					else
					{
						// Detaching the act resets CASE_ID to 0 because the column is NOT NULL.
						this._CASE_ID = default(long);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so listeners see old values; does nothing without handlers.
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

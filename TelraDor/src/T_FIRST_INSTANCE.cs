/*
 * Maps dbo.T_FIRST_INSTANCE rows for LINQ to SQL. Each row has an identity ID, a required INSTANCE
 * key to T_INSTANCE, an optional INSTANCE_RESULT key to T_FIRST_INSTANCE_RESULT, and the NUMBER,
 * DEBT_RECOVERY, DT_START and ADDITION_INFO columns. Besides its two references, it owns the
 * one-to-many T_FIRST_INSTANCE_DEPTORs set, whose rows point back through their FIRST_INSTANCE
 * column. The constructor wires attach and detach callbacks into that set, so adding or removing a
 * deptor rewrites the deptor's back-reference. Each reference setter updates the parent's
 * T_FIRST_INSTANCEs collection, and the id setters throw once their reference holds a value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FIRST_INSTANCE")]
	public class T_FIRST_INSTANCE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-name args instance is shared by all PropertyChanging calls, so listeners learn
		/// that something changes but not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private string _NUMBER;
		
		private System.Nullable<long> _INSTANCE_RESULT;
		
		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INFO;
		
		/// <summary>
		/// The child rows collection. It is created once in the constructor and never replaced, so
		/// its callbacks stay bound to this object.
		/// </summary>
		private EntitySet<T_FIRST_INSTANCE_DEPTOR> _T_FIRST_INSTANCE_DEPTORs;
		
		private EntityRef<T_FIRST_INSTANCE_RESULT> _T_FIRST_INSTANCE_RESULT;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;

		public T_FIRST_INSTANCE()
		{
			// The attach and detach callbacks run whenever a deptor enters or leaves the set.
			// Wiring them here, before any use, is what keeps each deptor's T_FIRST_INSTANCE
			// pointing at its owning set.
			this._T_FIRST_INSTANCE_DEPTORs = new EntitySet<T_FIRST_INSTANCE_DEPTOR>(new Action<T_FIRST_INSTANCE_DEPTOR>(this.attach_T_FIRST_INSTANCE_DEPTORs), new Action<T_FIRST_INSTANCE_DEPTOR>(this.detach_T_FIRST_INSTANCE_DEPTORs));
			this._T_FIRST_INSTANCE_RESULT = default(EntityRef<T_FIRST_INSTANCE_RESULT>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
		}
		
		/// <summary>
		/// Generated by the database; AutoSync.OnInsert reads it back after insert. Deptors
		/// reference this value through their FIRST_INSTANCE key.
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
					// A direct id write would contradict the instance reference once that
					// reference is loaded or assigned, so the write throws and the change must go
					// through T_INSTANCE.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_RESULT", DbType="BigInt")]
		public System.Nullable<long> INSTANCE_RESULT
		{
			get
			{
				return this._INSTANCE_RESULT;
			}
			set
			{
				if ((this._INSTANCE_RESULT != value))
				{
					// The same guard applies to the optional result key: once
					// T_FIRST_INSTANCE_RESULT is present, INSTANCE_RESULT cannot be written
					// directly.
					if (this._T_FIRST_INSTANCE_RESULT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE_RESULT = value;
					this.SendPropertyChanged("INSTANCE_RESULT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) keeps two places in the database, while this property stores the assigned
		/// decimal unchanged. Since 5.5m equals 5.50m, that rewrite raises no events.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITION_INFO", DbType="VarChar(MAX)")]
		public string ADDITION_INFO
		{
			get
			{
				return this._ADDITION_INFO;
			}
			set
			{
				if ((this._ADDITION_INFO != value))
				{
					this.SendPropertyChanging();
					this._ADDITION_INFO = value;
					this.SendPropertyChanged("ADDITION_INFO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_T_FIRST_INSTANCE_DEPTOR", Storage="_T_FIRST_INSTANCE_DEPTORs", ThisKey="ID", OtherKey="FIRST_INSTANCE")]
		public EntitySet<T_FIRST_INSTANCE_DEPTOR> T_FIRST_INSTANCE_DEPTORs
		{
			get
			{
				return this._T_FIRST_INSTANCE_DEPTORs;
			}
			set
			{
				// Assign replaces the contents of the existing set with the given items instead of
				// swapping the set object, so the callbacks from the constructor remain in effect.
				this._T_FIRST_INSTANCE_DEPTORs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_RESULT_T_FIRST_INSTANCE", Storage="_T_FIRST_INSTANCE_RESULT", ThisKey="INSTANCE_RESULT", OtherKey="ID", IsForeignKey=true)]
		public T_FIRST_INSTANCE_RESULT T_FIRST_INSTANCE_RESULT
		{
			get
			{
				return this._T_FIRST_INSTANCE_RESULT.Entity;
			}
			set
			{
				T_FIRST_INSTANCE_RESULT previousValue = this._T_FIRST_INSTANCE_RESULT.Entity;
				// The block also runs when the reference has never been loaded or assigned, so
				// assigning null on a new object still marks it assigned and clears
				// INSTANCE_RESULT.
				if (((previousValue != value) 
							|| (this._T_FIRST_INSTANCE_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_FIRST_INSTANCE_RESULT.Entity = null;
						// The old result's T_FIRST_INSTANCEs collection loses this row after the
						// reference is emptied, so a re-entrant call back into the setter sees
						// null and stops.
						previousValue.T_FIRST_INSTANCEs.Remove(this);
					}
					this._T_FIRST_INSTANCE_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCEs.Add(this);
						this._INSTANCE_RESULT = value.ID;
					}
					else
					{
						// With no result, the nullable key becomes null rather than 0.
						this._INSTANCE_RESULT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_FIRST_INSTANCE_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_FIRST_INSTANCE", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						// T_INSTANCE also exposes a collection named T_FIRST_INSTANCEs, separate
						// from the one on T_FIRST_INSTANCE_RESULT; each setter updates only its
						// own parent's list.
						previousValue.T_FIRST_INSTANCEs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_FIRST_INSTANCEs.Add(this);
						this._INSTANCE = value.ID;
					}
					else
					{
						// INSTANCE is declared NOT NULL, so removing the instance leaves the key
						// at 0.
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
		/// Invoked by the set on Add: PropertyChanging is raised on this parent first, then the
		/// deptor is pointed at this row through its own T_FIRST_INSTANCE property.
		/// </summary>
		private void attach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE = this;
		}
		
		/// <summary>
		/// Invoked by the set on Remove: after PropertyChanging on this parent, the deptor's
		/// back-reference is set to null, detaching it from this row.
		/// </summary>
		private void detach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE = null;
		}
	}
}

/*
 * Maps dbo.T_EXECUTION for LINQ to SQL: an identity key, a required INSTANCE foreign key, several
 * text columns and two nullable dates, plus a deferred-loading reference to the parent T_INSTANCE.
 * Two rules keep the key column and the reference in step. INSTANCE may be set directly only while
 * the reference has not been loaded or assigned. Assigning T_INSTANCE moves this row between the
 * parents' T_EXECUTIONs collections and copies the parent's ID into the key. All setters bracket
 * real changes with PropertyChanging and PropertyChanged for the change tracker.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_EXECUTION")]
	public class T_EXECUTION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private string _WHO;
		
		private string _DOC;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _DT_NUMBER;
		
		private System.Nullable<System.DateTime> _DT_FIRST;
		
		private string _EXECUTION_INFO;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;

		public T_EXECUTION()
		{
			// A default EntityRef holds no entity and reports no loaded or assigned value, which
			// is what lets INSTANCE be set directly on a new object.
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
					// Once the reference is loaded or assigned, the key must change through
					// T_INSTANCE. For example, after assigning a parent with ID 7, setting
					// INSTANCE to 5 throws, while on a fresh object it succeeds.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WHO", DbType="VarChar(MAX)")]
		public string WHO
		{
			get
			{
				return this._WHO;
			}
			set
			{
				if ((this._WHO != value))
				{
					this.SendPropertyChanging();
					this._WHO = value;
					this.SendPropertyChanged("WHO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOC", DbType="VarChar(MAX)")]
		public string DOC
		{
			get
			{
				return this._DOC;
			}
			set
			{
				if ((this._DOC != value))
				{
					this.SendPropertyChanging();
					this._DOC = value;
					this.SendPropertyChanged("DOC");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_NUMBER", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_NUMBER
		{
			get
			{
				return this._DT_NUMBER;
			}
			set
			{
				// This is a lifted comparison on the nullable date: null to null counts as
				// unchanged, and null to a date counts as a change.
				if ((this._DT_NUMBER != value))
				{
					this.SendPropertyChanging();
					this._DT_NUMBER = value;
					this.SendPropertyChanged("DT_NUMBER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_FIRST", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_FIRST
		{
			get
			{
				return this._DT_FIRST;
			}
			set
			{
				if ((this._DT_FIRST != value))
				{
					this.SendPropertyChanging();
					this._DT_FIRST = value;
					this.SendPropertyChanged("DT_FIRST");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXECUTION_INFO", DbType="VarChar(MAX)")]
		public string EXECUTION_INFO
		{
			get
			{
				return this._EXECUTION_INFO;
			}
			set
			{
				if ((this._EXECUTION_INFO != value))
				{
					this.SendPropertyChanging();
					this._EXECUTION_INFO = value;
					this.SendPropertyChanged("EXECUTION_INFO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_EXECUTION", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				// The second test lets a first assignment go ahead even when the value equals the
				// current null entity, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row is removed from the old parent's
						// collection. If that removal sets this property back to null, the nested
						// call sees null equal to null with an assigned value and does nothing.
						this._T_INSTANCE.Entity = null;
						previousValue.T_EXECUTIONs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_EXECUTIONs.Add(this);
						// This writes the backing field, not INSTANCE, because the reference now
						// has an assigned value and the INSTANCE setter would throw.
						this._INSTANCE = value.ID;
					}
					else
					{
						// Clearing the parent leaves the non-nullable key at 0.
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

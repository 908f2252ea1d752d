/*
 * Maps dbo.T_FILES for LINQ to SQL: an identity key, a file name, a description and a REMOVE flag,
 * plus two foreign keys. ACT is required and points at T_ACT; INSTANCE is optional and points at
 * T_INSTANCE. Each key has a matching EntityRef reference, and the key can be set directly only
 * until that reference is loaded or assigned. After that, the reference setter moves the row
 * between the parents' T_FILEs collections and copies the parent ID into the key. The two
 * references are independent, so a row can belong to an act with or without an instance.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FILES")]
	public class T_FILE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _FILE_NAME;
		
		private long _ACT;
		
		private System.Nullable<long> _INSTANCE;
		
		private string _DESCRIPTION;
		
		private bool _REMOVE;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;

		public T_FILE()
		{
			// Both references start empty and unassigned, so ACT and INSTANCE can be set as plain
			// values on a new object.
			this._T_ACT = default(EntityRef<T_ACT>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FILE_NAME", DbType="VarChar(MAX)")]
		public string FILE_NAME
		{
			get
			{
				return this._FILE_NAME;
			}
			set
			{
				if ((this._FILE_NAME != value))
				{
					this.SendPropertyChanging();
					this._FILE_NAME = value;
					this.SendPropertyChanged("FILE_NAME");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt")]
		public System.Nullable<long> INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				// This is a lifted comparison: changing between null and a number counts as a
				// change, while null to null does not.
				if ((this._INSTANCE != value))
				{
					// This is the same guard as ACT: after T_INSTANCE is loaded or assigned, a new
					// INSTANCE value throws ForeignKeyReferenceAlreadyHasValueException.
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
		/// Stored as a non-null bit, so a new object carries false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REMOVE", DbType="Bit NOT NULL")]
		public bool REMOVE
		{
			get
			{
				return this._REMOVE;
			}
			set
			{
				if ((this._REMOVE != value))
				{
					this.SendPropertyChanging();
					this._REMOVE = value;
					this.SendPropertyChanged("REMOVE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_FILE", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				// The second test lets a first assignment go ahead even when the value equals the
				// current null entity, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old act's collection is changed, so
						// a nested call back into this setter during removal finds nothing to
						// undo.
						this._T_ACT.Entity = null;
						previousValue.T_FILEs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						// ACT is non-nullable, so clearing the act leaves 0 in the key rather than
						// null.
						this._ACT = default(long);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_FILE", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FILEs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						// The long ID converts implicitly to the nullable key; for example, a
						// parent with ID 12 stores 12 here.
						this._INSTANCE = value.ID;
					}
					else
					{
						// Unlike ACT, clearing the instance leaves the key null, matching the
						// nullable BigInt column.
						this._INSTANCE = default(Nullable<long>);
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

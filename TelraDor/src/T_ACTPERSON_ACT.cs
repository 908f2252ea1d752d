/*
 * Maps one row of the dbo.T_ACTPERSON_ACT table for LINQ to SQL. The row links a T_ACT_PERSON to a
 * T_ACT under a T_ACT_PERSON_TYPE and carries two bit flags. Each nullable key column has a
 * matching EntityRef association; the association setters keep the key field, the entity reference
 * and the parent's T_ACTPERSON_ACTs collection in step. The key setters refuse changes once the
 * matching reference is loaded or assigned. Every setter compares first and raises
 * PropertyChanging and PropertyChanged only on a real change, and the Saving override hands any
 * linked T_ACT to the data context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelraDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACTPERSON_ACT")]
	public class T_ACTPERSON_ACT : EntityBaseModel, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and every changing event, so PropertyChanging
		/// handlers receive an empty property name and cannot tell which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _ACT_PERSON;
		
		private System.Nullable<long> _ACT;
		
		private System.Nullable<long> _ACT_PERSON_TYPE;
		
		private bool _IsKadLink;
		
		private bool _IsIgnored;
		
		private EntityRef<T_ACT_PERSON_TYPE> _T_ACT_PERSON_TYPE;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
		public T_ACTPERSON_ACT()
		{
			// The default struct leaves each reference unloaded, so HasLoadedOrAssignedValue is
			// false and the first assignment to an association goes through even when it assigns
			// null.
			this._T_ACT_PERSON_TYPE = default(EntityRef<T_ACT_PERSON_TYPE>);
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
		}
		
		/// <summary>
		/// The database generates this key on insert, and AutoSync.OnInsert copies the generated
		/// value back into the field after the insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_PERSON", DbType="BigInt")]
		public System.Nullable<long> ACT_PERSON
		{
			get
			{
				return this._ACT_PERSON;
			}
			set
			{
				if ((this._ACT_PERSON != value))
				{
					// Once T_ACT_PERSON is loaded or assigned, this key may only change through
					// that association. For example, after T_ACT_PERSON is set to an entity with
					// ID 42, writing 7 here throws, while writing 42 again never reaches this
					// check because the values are equal.
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT_PERSON = value;
					this.SendPropertyChanged("ACT_PERSON");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt")]
		public System.Nullable<long> ACT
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_PERSON_TYPE", DbType="BigInt")]
		public System.Nullable<long> ACT_PERSON_TYPE
		{
			get
			{
				return this._ACT_PERSON_TYPE;
			}
			set
			{
				if ((this._ACT_PERSON_TYPE != value))
				{
					if (this._T_ACT_PERSON_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT_PERSON_TYPE = value;
					this.SendPropertyChanged("ACT_PERSON_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsKadLink", DbType="Bit NOT NULL")]
		public bool IsKadLink
		{
			get
			{
				return this._IsKadLink;
			}
			set
			{
				if ((this._IsKadLink != value))
				{
					this.SendPropertyChanging();
					this._IsKadLink = value;
					this.SendPropertyChanged("IsKadLink");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsIgnored", DbType="Bit NOT NULL")]
		public bool IsIgnored
		{
			get
			{
				return this._IsIgnored;
			}
			set
			{
				if ((this._IsIgnored != value))
				{
					this.SendPropertyChanging();
					this._IsIgnored = value;
					this.SendPropertyChanged("IsIgnored");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_TYPE_T_ACTPERSON_ACT", Storage="_T_ACT_PERSON_TYPE", ThisKey="ACT_PERSON_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON_TYPE T_ACT_PERSON_TYPE
		{
			get
			{
				return this._T_ACT_PERSON_TYPE.Entity;
			}
			set
			{
				T_ACT_PERSON_TYPE previousValue = this._T_ACT_PERSON_TYPE.Entity;
				// This runs on a real change, and also on the first assignment of the same entity
				// or of null, because that assignment marks the reference as assigned and arms the
				// guard in the key setter.
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row, so it no longer points at that parent during the removal.
						this._T_ACT_PERSON_TYPE.Entity = null;
						previousValue.T_ACTPERSON_ACTs.Remove(this);
					}
					this._T_ACT_PERSON_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_ACTPERSON_ACTs.Add(this);
						// This writes the backing field directly, which skips the key setter's
						// guard; only the T_ACT_PERSON_TYPE name is announced, not
						// ACT_PERSON_TYPE.
						this._ACT_PERSON_TYPE = value.ID;
					}
					else
					{
						// Clearing the association also clears the key to null, so no stale ID is
						// left behind.
						this._ACT_PERSON_TYPE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_ACTPERSON_ACT", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_ACTPERSON_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_ACTPERSON_ACTs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						this._ACT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACTPERSON_ACT", Storage="_T_ACT_PERSON", ThisKey="ACT_PERSON", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_ACTPERSON_ACTs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_ACTPERSON_ACTs.Add(this);
						this._ACT_PERSON = value.ID;
					}
					else
					{
						this._ACT_PERSON = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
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
				// Each changed event gets a new args object carrying the property name, unlike the
				// shared empty one used for changing events.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	    /// <summary>
	    /// This ignores the change action. When no T_ACT is linked it does nothing; otherwise it
	    /// passes that act to the data context's AddAdditionalChanges.
	    /// </summary>
	    public override void Saving(VeltatecDataContext dataContext, ChangeAction changeAction)
	    {
	        if (this.T_ACT != null)
	        {
	            dataContext.AddAdditionalChanges(this.T_ACT);
	        }
	    }
    }
}

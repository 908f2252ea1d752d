/*
 * Maps dbo.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY for LINQ to SQL: each row binds one
 * T_ACT_PERSON to one T_COURT_SESSION_CHRONOLOGY entry through the nullable keys ActPersonId and
 * ChronologyId. Each key has an EntityRef association whose setter updates the key, the reference
 * and the parent's T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies collection together. Each key
 * setter throws once its reference is loaded or assigned, so keys can only change directly before
 * an association is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelraDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY")]
	public class T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This is shared by all instances, so changing events carry an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _ChronologyId;
		
		private System.Nullable<long> _ActPersonId;
		
		private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
		public T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY()
		{
			// Both references start unloaded, which lets the first association assignment through
			// even when it assigns null.
			this._T_COURT_SESSION_CHRONOLOGY = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
		}
		
		/// <summary>
		/// This row's own key is an identity column filled in on insert and synced back by
		/// AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyId", DbType="BigInt")]
		public System.Nullable<long> ChronologyId
		{
			get
			{
				return this._ChronologyId;
			}
			set
			{
				if ((this._ChronologyId != value))
				{
					// After T_COURT_SESSION_CHRONOLOGY is set to an entry with ID 9, writing 10
					// here throws, while writing 9 is skipped as no change.
					if (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ChronologyId = value;
					this.SendPropertyChanged("ChronologyId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActPersonId", DbType="BigInt")]
		public System.Nullable<long> ActPersonId
		{
			get
			{
				return this._ActPersonId;
			}
			set
			{
				if ((this._ActPersonId != value))
				{
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActPersonId = value;
					this.SendPropertyChanged("ActPersonId");
				}
			}
		}
		
		/// <summary>
		/// ChronologyId on this side is matched against the ID column of the chronology table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGY", ThisKey="ChronologyId", OtherKey="ID", IsForeignKey=true)]
		public T_COURT_SESSION_CHRONOLOGY T_COURT_SESSION_CHRONOLOGY
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY.Entity;
			}
			set
			{
				T_COURT_SESSION_CHRONOLOGY previousValue = this._T_COURT_SESSION_CHRONOLOGY.Entity;
				// The entity is reassigned when it differs, or on the first assignment while the
				// reference is still unloaded.
				if (((previousValue != value) 
							|| (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// collection, so it does not point at that parent during the removal.
						this._T_COURT_SESSION_CHRONOLOGY.Entity = null;
						previousValue.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_COURT_SESSION_CHRONOLOGY.Entity = value;
					if ((value != null))
					{
						value.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Add(this);
						// The key field is written directly, bypassing the ChronologyId guard;
						// only T_COURT_SESSION_CHRONOLOGY is announced.
						this._ChronologyId = value.ID;
					}
					else
					{
						// Clearing the association sets the nullable key back to null.
						this._ChronologyId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT_SESSION_CHRONOLOGY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY", Storage="_T_ACT_PERSON", ThisKey="ActPersonId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Add(this);
						// The person's ID is copied into ActPersonId, so the key and the reference
						// agree after assignment.
						this._ActPersonId = value.ID;
					}
					else
					{
						this._ActPersonId = default(Nullable<long>);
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

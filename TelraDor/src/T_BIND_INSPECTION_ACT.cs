/*
 * Maps two more LINQ to SQL link tables: one joins a case inspection to an act, the other joins a
 * property to an optional property object type. Scalar setters raise PropertyChanging before and
 * PropertyChanged after a write, and only when the value really differs. A foreign-key id cannot
 * be written directly once its association holds an entity. Assigning an association moves the row
 * between the parents' child collections and copies the parent's key into the id field, so the id
 * and the reference never disagree while both are set.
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

	/// <summary>
	/// Both keys are BigInt NOT NULL, so a detached side leaves its key at 0.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_INSPECTION_ACT")]
	public class T_BIND_INSPECTION_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments reused for every PropertyChanging event, so listeners are
		/// not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _InspectionId;
		
		private long _ActId;

		/// <summary>
		/// Start with no loaded or assigned value; the id setters are only writable while their
		/// reference stays in this state.
		/// </summary>
		private EntityRef<T_CASE_INSPECTION> _T_CASE_INSPECTION;

		private EntityRef<T_ACT> _T_ACT;

		public T_BIND_INSPECTION_ACT()
		{
			this._T_CASE_INSPECTION = default(EntityRef<T_CASE_INSPECTION>);
			this._T_ACT = default(EntityRef<T_ACT>);
		}

		/// <summary>
		/// Database-generated identity key, copied back into this property after insert; 0 until
		/// then.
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
				// Returns early on an equal value, so no events fire.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectionId", DbType="BigInt NOT NULL")]
		public long InspectionId
		{
			get
			{
				return this._InspectionId;
			}
			set
			{
				if ((this._InspectionId != value))
				{
					// After T_CASE_INSPECTION is given an inspection with ID 20, InspectionId = 21
					// throws ForeignKeyReferenceAlreadyHasValueException, while InspectionId = 20
					// passes through the equality check without effect.
					if (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InspectionId = value;
					this.SendPropertyChanged("InspectionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActId", DbType="BigInt NOT NULL")]
		public long ActId
		{
			get
			{
				return this._ActId;
			}
			set
			{
				if ((this._ActId != value))
				{
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActId = value;
					this.SendPropertyChanged("ActId");
				}
			}
		}

		/// <summary>
		/// Inspection side of the link, keyed by InspectionId against the inspection's ID and
		/// mirrored in its T_BIND_INSPECTION_ACTs collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_INSPECTION_T_BIND_INSPECTION_ACT", Storage="_T_CASE_INSPECTION", ThisKey="InspectionId", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_INSPECTION T_CASE_INSPECTION
		{
			get
			{
				return this._T_CASE_INSPECTION.Entity;
			}
			set
			{
				T_CASE_INSPECTION previousValue = this._T_CASE_INSPECTION.Entity;
				// Also runs for an unchanged value when the reference was never loaded or
				// assigned, so the first assignment always marks it as assigned.
				if (((previousValue != value) 
							|| (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the old parent's Remove so any re-entry into this setter
						// finds no previous parent to detach again.
						this._T_CASE_INSPECTION.Entity = null;
						previousValue.T_BIND_INSPECTION_ACTs.Remove(this);
					}
					this._T_CASE_INSPECTION.Entity = value;
					if ((value != null))
					{
						value.T_BIND_INSPECTION_ACTs.Add(this);
						// Written to the field, bypassing the InspectionId guard that would now
						// throw; no InspectionId event is raised for this change.
						this._InspectionId = value.ID;
					}
					else
					{
						this._InspectionId = default(long);
					}
					this.SendPropertyChanged("T_CASE_INSPECTION");
				}
			}
		}
		
		/// <summary>
		/// Act side of the link, with the same sequence keyed by ActId and the act's
		/// T_BIND_INSPECTION_ACTs collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_INSPECTION_ACT", Storage="_T_ACT", ThisKey="ActId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_BIND_INSPECTION_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_BIND_INSPECTION_ACTs.Add(this);
						// An act with ID 9 leaves ActId at 9; detaching it below sets ActId to 0.
						this._ActId = value.ID;
					}
					else
					{
						this._ActId = default(long);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so listeners still see the old values; a no-op without
		/// handlers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after each write with the property's name; association setters pass the
		/// association name, not that of the key they also updated.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// PropertyId is required while PropertyObjectTypeId is nullable, so only the object-type side
	/// can be cleared to null; both associations match a parent column named Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_PROPERTY_OBJECT_TYPE")]
	public class T_BIND_PROPERTY_OBJECT_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _PropertyId;
		
		private System.Nullable<long> _PropertyObjectTypeId;

		private EntityRef<T_PROPERTY_OBJECT_TYPE> _T_PROPERTY_OBJECT_TYPE;

		private EntityRef<T_PROPERTY> _T_PROPERTY;

		public T_BIND_PROPERTY_OBJECT_TYPE()
		{
			this._T_PROPERTY_OBJECT_TYPE = default(EntityRef<T_PROPERTY_OBJECT_TYPE>);
			this._T_PROPERTY = default(EntityRef<T_PROPERTY>);
		}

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="BigInt NOT NULL")]
		public long PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				if ((this._PropertyId != value))
				{
					if (this._T_PROPERTY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PropertyId = value;
					this.SendPropertyChanged("PropertyId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyObjectTypeId", DbType="BigInt")]
		public System.Nullable<long> PropertyObjectTypeId
		{
			get
			{
				return this._PropertyObjectTypeId;
			}
			set
			{
				// Nullable comparison: null against null is equal and raises nothing.
				if ((this._PropertyObjectTypeId != value))
				{
					// Once an object type is loaded or assigned, a different PropertyObjectTypeId
					// throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._T_PROPERTY_OBJECT_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PropertyObjectTypeId = value;
					this.SendPropertyChanged("PropertyObjectTypeId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_OBJECT_TYPE_T_BIND_PROPERTY_OBJECT_TYPE", Storage="_T_PROPERTY_OBJECT_TYPE", ThisKey="PropertyObjectTypeId", OtherKey="Id", IsForeignKey=true)]
		public T_PROPERTY_OBJECT_TYPE T_PROPERTY_OBJECT_TYPE
		{
			get
			{
				return this._T_PROPERTY_OBJECT_TYPE.Entity;
			}
			set
			{
				T_PROPERTY_OBJECT_TYPE previousValue = this._T_PROPERTY_OBJECT_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_PROPERTY_OBJECT_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_PROPERTY_OBJECT_TYPE.Entity = null;
						previousValue.T_BIND_PROPERTY_OBJECT_TYPEs.Remove(this);
					}
					this._T_PROPERTY_OBJECT_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_BIND_PROPERTY_OBJECT_TYPEs.Add(this);
						// A type with Id 5 sets PropertyObjectTypeId to 5.
						this._PropertyObjectTypeId = value.Id;
					}
					else
					{
						// Clearing the type stores null, not 0.
						this._PropertyObjectTypeId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_PROPERTY_OBJECT_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_BIND_PROPERTY_OBJECT_TYPE", Storage="_T_PROPERTY", ThisKey="PropertyId", OtherKey="Id", IsForeignKey=true)]
		public T_PROPERTY T_PROPERTY
		{
			get
			{
				return this._T_PROPERTY.Entity;
			}
			set
			{
				T_PROPERTY previousValue = this._T_PROPERTY.Entity;
				if (((previousValue != value) 
							|| (this._T_PROPERTY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_PROPERTY.Entity = null;
						previousValue.T_BIND_PROPERTY_OBJECT_TYPEs.Remove(this);
					}
					this._T_PROPERTY.Entity = value;
					if ((value != null))
					{
						value.T_BIND_PROPERTY_OBJECT_TYPEs.Add(this);
						this._PropertyId = value.Id;
					}
					else
					{
						// Clearing the property drops PropertyId to 0 because the column is NOT
						// NULL.
						this._PropertyId = default(long);
					}
					this.SendPropertyChanged("T_PROPERTY");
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
#pragma warning restore 1591

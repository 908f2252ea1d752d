/*
 * Maps dbo.T_PROPERTY, the definition of a custom field. It records the field's name, default
 * value, required flag, display order and tags, a required link to a property type and an optional
 * link to a property group. Four child sets, bound object types, enumerator entries, stored values
 * and employee properties, keep their back-references through attach and detach callbacks. The
 * setters for the two foreign keys refuse direct edits once the matching reference is loaded or
 * assigned, and the reference setters write the key themselves. The static _DataTypes dictionary
 * maps PropertyType values to entity classes, with Department and Organization both mapping to
 * T_MINISTRY_DEPARTMENT.
 */
namespace TelraDor
{
	using System.Collections.Generic;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// A custom field (настраиваемое поле) that objects of the types bound to it carry.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PROPERTY")]
	public class T_PROPERTY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-named args object reused for every PropertyChanging event on this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Name;
		
		private string _DefaultValue;
		
		private bool _IsRemoved;
		
		/// <summary>
		/// Nullable bit: null is a separate state from false, so callers reading IsRequired must
		/// handle three cases.
		/// </summary>
		private System.Nullable<bool> _IsRequired;
		
		/// <summary>
		/// Optional group key; null means the field belongs to no group.
		/// </summary>
		private System.Nullable<long> _PropertyGroupId;
		
		/// <summary>
		/// Non-null key of the property type; it cannot hold null, so clearing the type reference
		/// leaves 0 here.
		/// </summary>
		private long _PropertyTypeId;
		
		private string _PropertyTypeTag;
		
		private string _Tag;
		
		/// <summary>
		/// Nullable ordering value; rows with null have no order set.
		/// </summary>
		private System.Nullable<int> _PropertyOrder;
		
		/// <summary>
		/// Object types this field is bound to, matched on PropertyId.
		/// </summary>
		private EntitySet<T_BIND_PROPERTY_OBJECT_TYPE> _T_BIND_PROPERTY_OBJECT_TYPEs;
		
		/// <summary>
		/// Enumerator entries for this field, matched on PropertyId.
		/// </summary>
		private EntitySet<T_PROPERTY_ENUMERATOR> _T_PROPERTY_ENUMERATORs;
		
		/// <summary>
		/// Stored values of this field, matched on PropertyId.
		/// </summary>
		private EntitySet<T_PROPERTY_VALUE> _T_PROPERTY_VALUEs;
		
		/// <summary>
		/// Employee properties whose PROPERTY column holds this field's Id.
		/// </summary>
		private EntitySet<T_MINEMPLOYEE_PROPERTY> _T_MINEMPLOYEE_PROPERTies;
		
		private EntityRef<T_PROPERTY_TYPE> _T_PROPERTY_TYPE;
		
		private EntityRef<T_PROPERTY_GROUP> _T_PROPERTY_GROUP;
		
		public T_PROPERTY()
		{
			// Each set gets attach and detach delegates, so adding or removing a child sets or
			// clears that child's T_PROPERTY.
			this._T_BIND_PROPERTY_OBJECT_TYPEs = new EntitySet<T_BIND_PROPERTY_OBJECT_TYPE>(new Action<T_BIND_PROPERTY_OBJECT_TYPE>(this.attach_T_BIND_PROPERTY_OBJECT_TYPEs), new Action<T_BIND_PROPERTY_OBJECT_TYPE>(this.detach_T_BIND_PROPERTY_OBJECT_TYPEs));
			this._T_PROPERTY_ENUMERATORs = new EntitySet<T_PROPERTY_ENUMERATOR>(new Action<T_PROPERTY_ENUMERATOR>(this.attach_T_PROPERTY_ENUMERATORs), new Action<T_PROPERTY_ENUMERATOR>(this.detach_T_PROPERTY_ENUMERATORs));
			this._T_PROPERTY_VALUEs = new EntitySet<T_PROPERTY_VALUE>(new Action<T_PROPERTY_VALUE>(this.attach_T_PROPERTY_VALUEs), new Action<T_PROPERTY_VALUE>(this.detach_T_PROPERTY_VALUEs));
			this._T_MINEMPLOYEE_PROPERTies = new EntitySet<T_MINEMPLOYEE_PROPERTY>(new Action<T_MINEMPLOYEE_PROPERTY>(this.attach_T_MINEMPLOYEE_PROPERTies), new Action<T_MINEMPLOYEE_PROPERTY>(this.detach_T_MINEMPLOYEE_PROPERTies));
			this._T_PROPERTY_TYPE = default(EntityRef<T_PROPERTY_TYPE>);
			this._T_PROPERTY_GROUP = default(EntityRef<T_PROPERTY_GROUP>);
		}
		
		/// <summary>
		/// The key here is named Id, not ID as in the lookup tables; it is a database identity
		/// copied back on insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// The equality check keeps same-value writes from raising events or marking the
				// row changed.
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultValue", DbType="VarChar(MAX)")]
		public string DefaultValue
		{
			get
			{
				return this._DefaultValue;
			}
			set
			{
				if ((this._DefaultValue != value))
				{
					this.SendPropertyChanging();
					this._DefaultValue = value;
					this.SendPropertyChanged("DefaultValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit NOT NULL")]
		public bool IsRemoved
		{
			get
			{
				return this._IsRemoved;
			}
			set
			{
				if ((this._IsRemoved != value))
				{
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		/// <summary>
		/// The inequality on Nullable&lt;bool&gt; treats null and false as different, so switching
		/// between them raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequired", DbType="Bit")]
		public System.Nullable<bool> IsRequired
		{
			get
			{
				return this._IsRequired;
			}
			set
			{
				if ((this._IsRequired != value))
				{
					this.SendPropertyChanging();
					this._IsRequired = value;
					this.SendPropertyChanged("IsRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyGroupId", DbType="BigInt")]
		public System.Nullable<long> PropertyGroupId
		{
			get
			{
				return this._PropertyGroupId;
			}
			set
			{
				if ((this._PropertyGroupId != value))
				{
					// Once T_PROPERTY_GROUP is loaded or assigned, the key must change through
					// that reference; a direct write throws so the two cannot diverge.
					if (this._T_PROPERTY_GROUP.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PropertyGroupId = value;
					this.SendPropertyChanged("PropertyGroupId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyTypeId", DbType="BigInt NOT NULL")]
		public long PropertyTypeId
		{
			get
			{
				return this._PropertyTypeId;
			}
			set
			{
				if ((this._PropertyTypeId != value))
				{
					// Same guard for the type key, tied to the T_PROPERTY_TYPE reference.
					if (this._T_PROPERTY_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PropertyTypeId = value;
					this.SendPropertyChanged("PropertyTypeId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyTypeTag", DbType="VarChar(MAX)")]
		public string PropertyTypeTag
		{
			get
			{
				return this._PropertyTypeTag;
			}
			set
			{
				if ((this._PropertyTypeTag != value))
				{
					this.SendPropertyChanging();
					this._PropertyTypeTag = value;
					this.SendPropertyChanged("PropertyTypeTag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tag", DbType="VarChar(MAX)")]
		public string Tag
		{
			get
			{
				return this._Tag;
			}
			set
			{
				if ((this._Tag != value))
				{
					this.SendPropertyChanging();
					this._Tag = value;
					this.SendPropertyChanged("Tag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyOrder", DbType="Int")]
		public System.Nullable<int> PropertyOrder
		{
			get
			{
				return this._PropertyOrder;
			}
			set
			{
				// Nullable comparison: setting null over 3, or 3 over null, counts as a change.
				if ((this._PropertyOrder != value))
				{
					this.SendPropertyChanging();
					this._PropertyOrder = value;
					this.SendPropertyChanged("PropertyOrder");
				}
			}
		}
		
		/// <summary>
		/// Dictionary that holds the values of a property of each reference type; every one of them is
		/// an IEnumeratorTable.
		/// </summary>
		public static Dictionary<PropertyType, Type> _DataTypes = new Dictionary<PropertyType, Type>
		{
			{ PropertyType.Court, typeof(T_COURT) },
			{ PropertyType.Department, typeof(T_MINISTRY_DEPARTMENT) },
			{ PropertyType.Organization, typeof(T_MINISTRY_DEPARTMENT) },
			{ PropertyType.Employee, typeof(T_MINISTRY_EMPLOYEE) },
			{ PropertyType.Persons, typeof(T_ACT_PERSON) }
		};
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_BIND_PROPERTY_OBJECT_TYPE", Storage="_T_BIND_PROPERTY_OBJECT_TYPEs", ThisKey="Id", OtherKey="PropertyId")]
		public EntitySet<T_BIND_PROPERTY_OBJECT_TYPE> T_BIND_PROPERTY_OBJECT_TYPEs
		{
			get
			{
				return this._T_BIND_PROPERTY_OBJECT_TYPEs;
			}
			set
			{
				// Assign replaces the bindings, passing each through the detach and attach
				// callbacks.
				this._T_BIND_PROPERTY_OBJECT_TYPEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_PROPERTY_ENUMERATOR", Storage="_T_PROPERTY_ENUMERATORs", ThisKey="Id", OtherKey="PropertyId")]
		public EntitySet<T_PROPERTY_ENUMERATOR> T_PROPERTY_ENUMERATORs
		{
			get
			{
				return this._T_PROPERTY_ENUMERATORs;
			}
			set
			{
				this._T_PROPERTY_ENUMERATORs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_PROPERTY_VALUE", Storage="_T_PROPERTY_VALUEs", ThisKey="Id", OtherKey="PropertyId")]
		public EntitySet<T_PROPERTY_VALUE> T_PROPERTY_VALUEs
		{
			get
			{
				return this._T_PROPERTY_VALUEs;
			}
			set
			{
				this._T_PROPERTY_VALUEs.Assign(value);
			}
		}
		
		/// <summary>
		/// This association uses OtherKey PROPERTY, unlike the three sets above that use
		/// PropertyId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_MINEMPLOYEE_PROPERTY", Storage="_T_MINEMPLOYEE_PROPERTies", ThisKey="Id", OtherKey="PROPERTY")]
		public EntitySet<T_MINEMPLOYEE_PROPERTY> T_MINEMPLOYEE_PROPERTies
		{
			get
			{
				return this._T_MINEMPLOYEE_PROPERTies;
			}
			set
			{
				this._T_MINEMPLOYEE_PROPERTies.Assign(value);
			}
		}
		
		/// <summary>
		/// Type link: ThisKey PropertyTypeId matches the type's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_TYPE_T_PROPERTY", Storage="_T_PROPERTY_TYPE", ThisKey="PropertyTypeId", OtherKey="Id", IsForeignKey=true)]
		public T_PROPERTY_TYPE T_PROPERTY_TYPE
		{
			get
			{
				return this._T_PROPERTY_TYPE.Entity;
			}
			set
			{
				T_PROPERTY_TYPE previousValue = this._T_PROPERTY_TYPE.Entity;
				// The setter proceeds on a different type, or when the reference was never loaded
				// or assigned, so even assigning null to a new field marks it assigned.
				if (((previousValue != value) 
						|| (this._T_PROPERTY_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removal means any nested call back into
						// this setter during Remove sees previousValue null and does nothing
						// further.
						this._T_PROPERTY_TYPE.Entity = null;
						previousValue.T_PROPERTies.Remove(this);
					}
					this._T_PROPERTY_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_PROPERTies.Add(this);
						// The backing field is written directly because the PropertyTypeId setter
						// would now throw. For example, a type with Id 4 leaves PropertyTypeId at
						// 4.
						this._PropertyTypeId = value.Id;
					}
					else
					{
						// With no type the non-null key falls back to 0.
						this._PropertyTypeId = default(long);
					}
					this.SendPropertyChanged("T_PROPERTY_TYPE");
				}
			}
		}
		
		/// <summary>
		/// Group link: ThisKey PropertyGroupId matches the group's ID, in capitals, unlike the
		/// type's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_GROUP_T_PROPERTY", Storage="_T_PROPERTY_GROUP", ThisKey="PropertyGroupId", OtherKey="ID", IsForeignKey=true)]
		public T_PROPERTY_GROUP T_PROPERTY_GROUP
		{
			get
			{
				return this._T_PROPERTY_GROUP.Entity;
			}
			set
			{
				T_PROPERTY_GROUP previousValue = this._T_PROPERTY_GROUP.Entity;
				if (((previousValue != value) 
						|| (this._T_PROPERTY_GROUP.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_PROPERTY_GROUP.Entity = null;
						// Any nested call back into this setter from the old group's Remove finds
						// previousValue null and stops.
						previousValue.T_PROPERTies.Remove(this);
					}
					this._T_PROPERTY_GROUP.Entity = value;
					if ((value != null))
					{
						value.T_PROPERTies.Add(this);
						// The key is copied from the new group, bypassing the PropertyGroupId
						// setter, which would now throw.
						this._PropertyGroupId = value.ID;
					}
					else
					{
						// The nullable column lets a cleared group drop the key to null rather
						// than 0.
						this._PropertyGroupId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_PROPERTY_GROUP");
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
		
		/// <summary>
		/// Raises this field's changing event before the binding's T_PROPERTY moves here.
		/// </summary>
		private void attach_T_BIND_PROPERTY_OBJECT_TYPEs(T_BIND_PROPERTY_OBJECT_TYPE entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = this;
		}
		
		private void detach_T_BIND_PROPERTY_OBJECT_TYPEs(T_BIND_PROPERTY_OBJECT_TYPE entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = null;
		}
		
		private void attach_T_PROPERTY_ENUMERATORs(T_PROPERTY_ENUMERATOR entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = this;
		}
		
		/// <summary>
		/// Clears the enumerator entry's link after raising this field's changing event.
		/// </summary>
		private void detach_T_PROPERTY_ENUMERATORs(T_PROPERTY_ENUMERATOR entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = null;
		}
		
		private void attach_T_PROPERTY_VALUEs(T_PROPERTY_VALUE entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = this;
		}
		
		private void detach_T_PROPERTY_VALUEs(T_PROPERTY_VALUE entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = null;
		}
		
		/// <summary>
		/// Same pattern for employee properties: changing event first, then the back-reference.
		/// </summary>
		private void attach_T_MINEMPLOYEE_PROPERTies(T_MINEMPLOYEE_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = this;
		}
		
		private void detach_T_MINEMPLOYEE_PROPERTies(T_MINEMPLOYEE_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY = null;
		}
	}
}

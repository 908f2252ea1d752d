/*
 * Maps a row of the property object type table to a LINQ to SQL entity holding a name, an integer
 * EnumNumber and two child collections. Each EntitySet is built with attach and detach callbacks.
 * Adding a bind row or a property value to a collection points that child back at this object, and
 * removing one clears the child's pointer. Scalar setters raise change events only on a real
 * change.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PROPERTY_OBJECT_TYPE")]
	public class T_PROPERTY_OBJECT_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Name;
		
		private int _EnumNumber;
		
		private EntitySet<T_BIND_PROPERTY_OBJECT_TYPE> _T_BIND_PROPERTY_OBJECT_TYPEs;
		
		private EntitySet<T_PROPERTY_VALUE> _T_PROPERTY_VALUEs;

		public T_PROPERTY_OBJECT_TYPE()
		{
			// The callbacks are wired here, at construction, because the EntitySet runs them for
			// items added to or removed from the set.
			this._T_BIND_PROPERTY_OBJECT_TYPEs = new EntitySet<T_BIND_PROPERTY_OBJECT_TYPE>(new Action<T_BIND_PROPERTY_OBJECT_TYPE>(this.attach_T_BIND_PROPERTY_OBJECT_TYPEs), new Action<T_BIND_PROPERTY_OBJECT_TYPE>(this.detach_T_BIND_PROPERTY_OBJECT_TYPEs));
			this._T_PROPERTY_VALUEs = new EntitySet<T_PROPERTY_VALUE>(new Action<T_PROPERTY_VALUE>(this.attach_T_PROPERTY_VALUEs), new Action<T_PROPERTY_VALUE>(this.detach_T_PROPERTY_VALUEs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnumNumber", DbType="Int NOT NULL")]
		public int EnumNumber
		{
			get
			{
				return this._EnumNumber;
			}
			set
			{
				if ((this._EnumNumber != value))
				{
					this.SendPropertyChanging();
					this._EnumNumber = value;
					this.SendPropertyChanged("EnumNumber");
				}
			}
		}
		
		/// <summary>
		/// Children belong here when their PropertyObjectTypeId equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_OBJECT_TYPE_T_BIND_PROPERTY_OBJECT_TYPE", Storage="_T_BIND_PROPERTY_OBJECT_TYPEs", ThisKey="Id", OtherKey="PropertyObjectTypeId")]
		public EntitySet<T_BIND_PROPERTY_OBJECT_TYPE> T_BIND_PROPERTY_OBJECT_TYPEs
		{
			get
			{
				return this._T_BIND_PROPERTY_OBJECT_TYPEs;
			}
			set
			{
				// Assign replaces the set's contents rather than the set object, so the callbacks
				// wired in the constructor stay in place for the items moved in and out.
				this._T_BIND_PROPERTY_OBJECT_TYPEs.Assign(value);
			}
		}
		
		/// <summary>
		/// Property values link here through their ObjectTypeId column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_OBJECT_TYPE_T_PROPERTY_VALUE", Storage="_T_PROPERTY_VALUEs", ThisKey="Id", OtherKey="ObjectTypeId")]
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
		
		private void attach_T_BIND_PROPERTY_OBJECT_TYPEs(T_BIND_PROPERTY_OBJECT_TYPE entity)
		{
			// Raises this object's changing event before the child's back-reference moves, so the
			// tracker sees the parent as affected too.
			this.SendPropertyChanging();
			entity.T_PROPERTY_OBJECT_TYPE = this;
		}
		
		private void detach_T_BIND_PROPERTY_OBJECT_TYPEs(T_BIND_PROPERTY_OBJECT_TYPE entity)
		{
			this.SendPropertyChanging();
			// Setting the back-reference to null is what unlinks the child when it leaves the
			// collection.
			entity.T_PROPERTY_OBJECT_TYPE = null;
		}
		
		private void attach_T_PROPERTY_VALUEs(T_PROPERTY_VALUE entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY_OBJECT_TYPE = this;
		}
		
		private void detach_T_PROPERTY_VALUEs(T_PROPERTY_VALUE entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY_OBJECT_TYPE = null;
		}
	}
}

/*
 * Maps a row of the property enumerator table to a LINQ to SQL entity with a name and an optional
 * link to one T_PROPERTY. Properties raise change events only when the value really changes. The
 * PropertyId key and the T_PROPERTY reference are kept consistent, and the reference setter also
 * updates the parent's T_PROPERTY_ENUMERATORs collection.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PROPERTY_ENUMERATOR")]
	public class T_PROPERTY_ENUMERATOR : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		/// <summary>
		/// Nullable VarChar(255) column; this setter stores any string, including null, and does no
		/// length check.
		/// </summary>
		private string _Name;
		
		private System.Nullable<long> _PropertyId;
		
		private EntityRef<T_PROPERTY> _T_PROPERTY;

		public T_PROPERTY_ENUMERATOR()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyId", DbType="BigInt")]
		public System.Nullable<long> PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				if ((this._PropertyId != value))
				{
					// Locked once T_PROPERTY is loaded or assigned: assigning a different key then
					// throws, while assigning the current key is a no-op.
					if (this._T_PROPERTY.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PropertyId = value;
					this.SendPropertyChanged("PropertyId");
				}
			}
		}
		
		/// <summary>
		/// Here the related key is Id. Assigning null removes this row from the old property's
		/// T_PROPERTY_ENUMERATORs and sets PropertyId to null. Assigning a property whose Id is 3
		/// adds this row to its collection and sets PropertyId to 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_T_PROPERTY_ENUMERATOR", Storage="_T_PROPERTY", ThisKey="PropertyId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.T_PROPERTY_ENUMERATORs.Remove(this);
					}
					this._T_PROPERTY.Entity = value;
					if ((value != null))
					{
						value.T_PROPERTY_ENUMERATORs.Add(this);
						// Updates the field, not PropertyId, because that setter throws once the
						// reference is assigned.
						this._PropertyId = value.Id;
					}
					else
					{
						this._PropertyId = default(Nullable<long>);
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

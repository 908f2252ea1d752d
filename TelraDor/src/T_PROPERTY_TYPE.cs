/*
 * Maps one row of dbo.T_PROPERTY_TYPE for LINQ to SQL, exposing its number both as the int
 * EnumNumber and as a PropertyType, and the T_PROPERTY rows that use the type as an EntitySet.
 * Each column setter raises PropertyChanging and PropertyChanged only when the new value differs,
 * so assigning an unchanged value leaves the entity untouched for change tracking. Adding or
 * removing a T_PROPERTY in T_PROPERTies runs the attach or detach callback, which sets or clears
 * that child's T_PROPERTY_TYPE.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PROPERTY_TYPE")]
	public class T_PROPERTY_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Name;
		
		private string _GroupName;
		
		private int _EnumNumber;
		
		/// <summary>
		/// Storage named by the EnumValue mapping for loading; the EnumValue getter reads
		/// _EnumNumber, not this field.
		/// </summary>
		private PropertyType _EnumValue;
		
		private EntitySet<T_PROPERTY> _T_PROPERTies;
		
		public override string ToString()
		{
			return Name;
		}
		
		public T_PROPERTY_TYPE()
		{
			this._T_PROPERTies = new EntitySet<T_PROPERTY>(new Action<T_PROPERTY>(this.attach_T_PROPERTies), new Action<T_PROPERTY>(this.detach_T_PROPERTies));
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
		
		/// <summary>
		/// Limited to 255 characters by its column type, unlike the VarChar(MAX) names of the other
		/// lookup tables here.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupName", DbType="VarChar(255)")]
		public string GroupName
		{
			get
			{
				return this._GroupName;
			}
			set
			{
				if ((this._GroupName != value))
				{
					this.SendPropertyChanging();
					this._GroupName = value;
					this.SendPropertyChanged("GroupName");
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
		/// EnumNumber as a PropertyType. It is mapped to the same column, read-only (IsDbGenerated),
		/// so that queries can use it; in memory it always follows EnumNumber.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="EnumNumber", Storage="_EnumValue", DbType="Int NOT NULL", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public PropertyType EnumValue
		{
			get
			{
				// A plain cast, so an EnumNumber that matches no PropertyType member gives an
				// undefined enum value instead of an error.
				return (PropertyType)this._EnumNumber;
			}
		}
		
		/// <summary>
		/// Holds the T_PROPERTY rows whose PropertyTypeId equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_TYPE_T_PROPERTY", Storage="_T_PROPERTies", ThisKey="Id", OtherKey="PropertyTypeId")]
		public EntitySet<T_PROPERTY> T_PROPERTies
		{
			get
			{
				return this._T_PROPERTies;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the field itself,
				// so the attach and detach callbacks stay in place.
				this._T_PROPERTies.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// One shared args object with an empty name serves every changing notification,
				// since this event only signals that some property is about to change.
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
		
		private void attach_T_PROPERTies(T_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY_TYPE = this;
		}
		
		private void detach_T_PROPERTies(T_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY_TYPE = null;
		}
	}
}

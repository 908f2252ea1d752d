/*
 * Maps dbo.T_ACT_PERSON_CONTACT rows for LINQ to SQL, each linking an optional person, through
 * PersonId, with an IsMain flag. PersonId and the T_ACT_PERSON reference describe the same link.
 * The reference setter keeps the raw key in step with the reference, while the key setter refuses
 * any change once the reference has been loaded or assigned.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_PERSON_CONTACT")]
	public class T_ACT_PERSON_CONTACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _PersonId;
		
		private bool _IsMain;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
		public T_ACT_PERSON_CONTACT()
		{
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonId", DbType="BigInt")]
		public System.Nullable<long> PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					// Once the reference is loaded or assigned, the key can change only through
					// T_ACT_PERSON; a direct change throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMain", DbType="Bit NOT NULL")]
		public bool IsMain
		{
			get
			{
				return this._IsMain;
			}
			set
			{
				if ((this._IsMain != value))
				{
					this.SendPropertyChanging();
					this._IsMain = value;
					this.SendPropertyChanged("IsMain");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACT_PERSON_CONTACT", Storage="_T_ACT_PERSON", ThisKey="PersonId", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON T_ACT_PERSON
		{
			get
			{
				return this._T_ACT_PERSON.Entity;
			}
			set
			{
				T_ACT_PERSON previousValue = this._T_ACT_PERSON.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment through even when it
				// equals the current value, such as null over null, so that the reference becomes
				// marked as assigned.
				if (((previousValue != value) 
						|| (this._T_ACT_PERSON.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this contact leaves the old person's
						// collection and set before it joins the new one. Any back-assignment made
						// during those calls therefore finds the value already in place and ends
						// without recursion.
						this._T_ACT_PERSON.Entity = null;
						previousValue.T_ACT_PERSON_CONTACTs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_ACT_PERSON_CONTACTs.Add(this);
						// The key is written to the field and not through PersonId, whose setter
						// would throw now that the reference holds a value; a null person leaves
						// PersonId null.
						this._PersonId = value.ID;
					}
					else
					{
						this._PersonId = default(Nullable<long>);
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

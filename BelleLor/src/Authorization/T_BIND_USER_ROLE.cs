/*
 * Maps one row of dbo.T_BIND_USER_ROLE for LINQ to SQL, linking a user to a role through two
 * foreign keys. Each key appears twice: as a raw long column and as an association property backed
 * by an EntityRef. The association setters keep both sides in step by removing this row from the
 * old parent's T_BIND_USER_ROLEs, adding it to the new parent's collection, and copying the
 * parent's ID into the key field. Once an association has been loaded or assigned, the raw key can
 * no longer be changed directly.
 */
namespace BelleLor.Authorization
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_USER_ROLE")]
	public class T_BIND_USER_ROLE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _UserID;
		
		private long _RoleID;
		
		private EntityRef<T_ROLE> _T_ROLE;

		private EntityRef<T_USER> _T_USER;

		public T_BIND_USER_ROLE()
		{
			// Default EntityRefs start with nothing loaded or assigned, which is why the raw key
			// setters may be used until an entity is attached.
			this._T_ROLE = default(EntityRef<T_ROLE>);
			this._T_USER = default(EntityRef<T_USER>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="BigInt NOT NULL")]
		public long UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					// Changing the key while a user entity is attached would let the two disagree,
					// so the setter throws instead. In that state the change must go through
					// T_USER.
					if (this._T_USER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoleID", DbType="BigInt NOT NULL")]
		public long RoleID
		{
			get
			{
				return this._RoleID;
			}
			set
			{
				if ((this._RoleID != value))
				{
					if (this._T_ROLE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RoleID = value;
					this.SendPropertyChanged("RoleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ROLE_T_BIND_USER_ROLE", Storage="_T_ROLE", ThisKey="RoleID", OtherKey="ID", IsForeignKey=true)]
		public T_ROLE T_ROLE
		{
			get
			{
				return this._T_ROLE.Entity;
			}
			set
			{
				T_ROLE previousValue = this._T_ROLE.Entity;
				// The block also runs when the same role is passed but nothing has been loaded
				// yet, so the first assignment always attaches the role and syncs the key.
				if (((previousValue != value) 
							|| (this._T_ROLE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old role's collection is updated, so
						// at that moment this row points at no role.
						this._T_ROLE.Entity = null;
						previousValue.T_BIND_USER_ROLEs.Remove(this);
					}
					this._T_ROLE.Entity = value;
					if ((value != null))
					{
						value.T_BIND_USER_ROLEs.Add(this);
						// For example, assigning a role whose ID is 7 writes 7 straight into
						// _RoleID, bypassing RoleID and its exception check.
						this._RoleID = value.ID;
					}
					else
					{
						// Passing null detaches the role and resets the key to 0.
						this._RoleID = default(long);
					}
					this.SendPropertyChanged("T_ROLE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_BIND_USER_ROLE", Storage="_T_USER", ThisKey="UserID", OtherKey="ID", IsForeignKey=true)]
		public T_USER T_USER
		{
			get
			{
				return this._T_USER.Entity;
			}
			set
			{
				T_USER previousValue = this._T_USER.Entity;
				// Mirrors the T_ROLE setter, keeping _UserID and the user's T_BIND_USER_ROLEs in
				// step.
				if (((previousValue != value) 
							|| (this._T_USER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_USER.Entity = null;
						previousValue.T_BIND_USER_ROLEs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_BIND_USER_ROLEs.Add(this);
						this._UserID = value.ID;
					}
					else
					{
						this._UserID = default(long);
					}
					this.SendPropertyChanged("T_USER");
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

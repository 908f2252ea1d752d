/*
 * Maps one row of dbo.T_PROPERTY_GROUP for LINQ to SQL and exposes the group's properties as a
 * child collection. Each column setter raises PropertyChanging before storing and PropertyChanged
 * after, but only when the value differs, so a DataContext tracking this object sees only real
 * edits. The T_PROPERTY children live in an EntitySet whose attach and detach callbacks point each
 * child at this group or clear that link. The object can also be handled through IEnumeratorTable,
 * whose members forward to the public properties.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PROPERTY_GROUP")]
	public class T_PROPERTY_GROUP : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Name;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private EntitySet<T_PROPERTY> _T_PROPERTies;
		
		#region IEnumeratorTable

		/// <summary>
		/// Forwards to the public property rather than the field, so writes made through the
		/// interface still raise the change notifications.
		/// </summary>
		long IEnumeratorTable.ID
		{
			get { return ID; }
			set { ID = value; }
		}

		string IEnumeratorTable.NAME
		{
			get { return Name; }
			set { Name = value; }
		}

		bool IEnumeratorTable.IsRemoved
		{
			get { return IsRemoved; }
			set { IsRemoved = value; }
		}

		string IEnumeratorTable.Description
		{
			get { return Description; }
			set { Description = value; }
		}

		public override string ToString()
		{
			// A removed group is still shown, with its Name passed through
			// VeltatecDataContext.GetRemovedStringFullName; otherwise the bare Name is returned,
			// which is null when Name is unset.
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(Name) : Name;
		}
		
		#endregion
		public T_PROPERTY_GROUP()
		{
			// The callbacks are wired before anything can be added, so adding a T_PROPERTY to
			// T_PROPERTies sets its T_PROPERTY_GROUP to this group and removing one sets it to
			// null.
			this._T_PROPERTies = new EntitySet<T_PROPERTY>(new Action<T_PROPERTY>(this.attach_T_PROPERTies), new Action<T_PROPERTY>(this.detach_T_PROPERTies));
		}
		
		/// <summary>
		/// The database assigns this identity on insert and it is copied back into the object
		/// afterwards, so a new, unsaved group has ID 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PROPERTY_GROUP_T_PROPERTY", Storage="_T_PROPERTies", ThisKey="ID", OtherKey="PropertyGroupId")]
		public EntitySet<T_PROPERTY> T_PROPERTies
		{
			get
			{
				return this._T_PROPERTies;
			}
			set
			{
				this._T_PROPERTies.Assign(value);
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
		
		private void attach_T_PROPERTies(T_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY_GROUP = this;
		}
		
		private void detach_T_PROPERTies(T_PROPERTY entity)
		{
			this.SendPropertyChanging();
			entity.T_PROPERTY_GROUP = null;
		}
	}
}

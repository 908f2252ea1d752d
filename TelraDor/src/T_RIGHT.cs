/*
 * Maps one row of dbo.T_RIGHT for LINQ to SQL and links it to the T_USER rows that carry it.
 * Setters notify only on a real change, and the T_USERs set's attach and detach callbacks point
 * each user's T_RIGHT at this row or clear it.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Old rights levels of T_USER.RIGHTS (1 none, 2 read, 3 read and write); the newer rights are
	/// T_R_RIGHT.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_RIGHT")]
	public class T_RIGHT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_USER> _T_USERs;
		
		public override string ToString()
		{
			// Returns NAME unchanged, so a null NAME gives null; there is no removed marker, as
			// this table has no IsRemoved column.
			return NAME;
		}
		
		public T_RIGHT()
		{
			this._T_USERs = new EntitySet<T_USER>(new Action<T_USER>(this.attach_T_USERs), new Action<T_USER>(this.detach_T_USERs));
		}
		
		/// <summary>
		/// The database assigns this identity on insert and it is copied back into the object
		/// afterwards.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(MAX)")]
		public string NAME
		{
			get
			{
				return this._NAME;
			}
			set
			{
				if ((this._NAME != value))
				{
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		/// <summary>
		/// A user belongs here when its RIGHTS value equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_RIGHT_T_USER", Storage="_T_USERs", ThisKey="ID", OtherKey="RIGHTS")]
		public EntitySet<T_USER> T_USERs
		{
			get
			{
				return this._T_USERs;
			}
			set
			{
				this._T_USERs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Raised before the field changes, so a listener can still read the old value; skipped
			// when there is no subscriber.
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
		
		private void attach_T_USERs(T_USER entity)
		{
			this.SendPropertyChanging();
			entity.T_RIGHT = this;
		}
		
		private void detach_T_USERs(T_USER entity)
		{
			this.SendPropertyChanging();
			entity.T_RIGHT = null;
		}
	}
}

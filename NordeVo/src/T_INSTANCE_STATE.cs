/*
 * Maps one row of dbo.T_INSTANCE_STATE, an ID and a Name, together with the T_INSTANCE rows whose
 * StateID points at it. Setters raise PropertyChanging and then PropertyChanged only on a real
 * change, and the child set's attach and detach callbacks assign or clear each instance's
 * T_INSTANCE_STATE reference.
 */
namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_INSTANCE_STATE")]
	public class T_INSTANCE_STATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private string _Name;

		private EntitySet<T_INSTANCE> _T_INSTANCEs;

		public T_INSTANCE_STATE()
		{
			this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
		}
		
		/// <summary>
		/// Unlike T_INSTANCE.ID this key is not generated by the database, so it must be set before
		/// the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// VarChar(MAX) without NOT NULL allows a null name; string inequality here compares by
		/// value, not by reference.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_STATE_T_INSTANCE", Storage="_T_INSTANCEs", ThisKey="ID", OtherKey="StateID")]
		public EntitySet<T_INSTANCE> T_INSTANCEs
		{
			get
			{
				return this._T_INSTANCEs;
			}
			set
			{
				this._T_INSTANCEs.Assign(value);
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
		/// Reached when an instance is added to T_INSTANCEs; setting its T_INSTANCE_STATE also
		/// copies this ID into the instance's StateID.
		/// </summary>
		private void attach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_STATE = this;
		}
		
		private void detach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_INSTANCE_STATE = null;
		}
	}
}

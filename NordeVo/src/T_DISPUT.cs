/*
 * Maps dbo.T_DISPUT for LINQ to SQL as an identity key, a name, and the set of T_ACT rows whose
 * DISPUT column refers to it. Setters notify PropertyChanging before each actual change and
 * PropertyChanged after it, so the change tracker can record it. The T_ACTs set is wired to
 * callbacks that set or clear the T_DISPUT reference of each T_ACT added or removed.
 */
namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_DISPUT")]
	public class T_DISPUT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_ACT> _T_ACTs;

		public T_DISPUT()
		{
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}
		
		/// <summary>
		/// The database assigns ID as an identity, and AutoSync.OnInsert copies the generated value
		/// back into _ID after an insert.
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
				// Comparing first means that assigning the same value raises no events and marks
				// nothing as changed.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DISPUT_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="DISPUT")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				this._T_ACTs.Assign(value);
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
		/// Raises only the changing event for this object, then points the child at this object.
		/// </summary>
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_DISPUT = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_DISPUT = null;
		}
	}
}

/*
 * Maps rows of dbo.T_MINEMPLOYEE_ACT_TYPE to objects holding an int key, a name and the
 * T_MINEMPLOYEE_ACT rows that point here through MINEMPLOYEE_TYPE. The EntitySet is built with
 * attach and detach callbacks, so adding or removing a row in T_MINEMPLOYEE_ACTs sets or clears
 * that row's T_MINEMPLOYEE_ACT_TYPE, which in turn updates its MINEMPLOYEE_TYPE key.
 */
#pragma warning disable 1591

namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_ACT_TYPE")]
	public class T_MINEMPLOYEE_ACT_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _NAME;
		
		private EntitySet<T_MINEMPLOYEE_ACT> _T_MINEMPLOYEE_ACTs;
		
		public T_MINEMPLOYEE_ACT_TYPE()
		{
			this._T_MINEMPLOYEE_ACTs = new EntitySet<T_MINEMPLOYEE_ACT>(new Action<T_MINEMPLOYEE_ACT>(this.attach_T_MINEMPLOYEE_ACTs), new Action<T_MINEMPLOYEE_ACT>(this.detach_T_MINEMPLOYEE_ACTs));
		}
		
		/// <summary>
		/// Not marked IsDbGenerated, so the key is whatever value is assigned before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ID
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACTs", ThisKey="ID", OtherKey="MINEMPLOYEE_TYPE")]
		public EntitySet<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
		{
			get
			{
				return this._T_MINEMPLOYEE_ACTs;
			}
			set
			{
				// Assign replaces the set's contents with the given items instead of swapping the
				// set object, so the attach and detach callbacks stay in place.
				this._T_MINEMPLOYEE_ACTs.Assign(value);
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
		/// Raises this type's changing event, then points the added row at this type; the row's
		/// setter copies this ID into its MINEMPLOYEE_TYPE.
		/// </summary>
		private void attach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = this;
		}
		
		/// <summary>
		/// Clearing the row's reference also sets its MINEMPLOYEE_TYPE to null.
		/// </summary>
		private void detach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = null;
		}
	}
}
#pragma warning restore 1591

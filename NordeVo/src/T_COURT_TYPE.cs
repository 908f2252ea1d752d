/*
 * Maps the dbo.T_COURT_TYPE table for LINQ to SQL. Each row has an identity key, a name, and the
 * set of T_COURT rows whose COURT_TYPE column points at it. Property setters raise
 * PropertyChanging before a real change and PropertyChanged after it, which the change tracker
 * relies on. Adding or removing a T_COURT through T_COURTs runs the attach and detach callbacks,
 * which set or clear that child's T_COURT_TYPE reference.
 */
namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT_TYPE")]
	public class T_COURT_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance is reused for every changing notification, so no object is
		/// allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_COURT> _T_COURTs;

		public T_COURT_TYPE()
		{
			// The callbacks are wired in here so that adds and removes on the set update the
			// child's back-reference.
			this._T_COURTs = new EntitySet<T_COURT>(new Action<T_COURT>(this.attach_T_COURTs), new Action<T_COURT>(this.detach_T_COURTs));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_TYPE_T_COURT", Storage="_T_COURTs", ThisKey="ID", OtherKey="COURT_TYPE")]
		public EntitySet<T_COURT> T_COURTs
		{
			get
			{
				return this._T_COURTs;
			}
			set
			{
				// Assign keeps this EntitySet instance, with its callbacks, and replaces its
				// contents instead of swapping the object.
				this._T_COURTs.Assign(value);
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
		
		private void attach_T_COURTs(T_COURT entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_TYPE = this;
		}
		
		private void detach_T_COURTs(T_COURT entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_TYPE = null;
		}
	}
}

/*
 * Maps a row of dbo.T_COURT_TYPE to an object whose setters raise PropertyChanging before a write
 * and PropertyChanged after, so a change tracker or bound view can follow edits. Courts of this
 * type are held in an EntitySet joined on ID to the courts' COURT_TYPE column. Adding or removing
 * a court there runs the attach or detach handler, which points the court's T_COURT_TYPE at this
 * type or clears it.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT_TYPE")]
	public class T_COURT_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument with an empty property name serves every changing event, since its
		/// content never varies.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_COURT> _T_COURTs;
		
		public override string ToString()
		{
			// Returns NAME as stored, so a type with no name gives null.
			return NAME;
		}
		
		public T_COURT_TYPE()
		{
			// The handlers passed here run on each Add and Remove of the set, which keeps each
			// court's back-reference in step with the collection.
			this._T_COURTs = new EntitySet<T_COURT>(new Action<T_COURT>(this.attach_T_COURTs), new Action<T_COURT>(this.detach_T_COURTs));
		}
		
		/// <summary>
		/// Identity column filled by the database. AutoSync.OnInsert reads it back after insert, so
		/// a new row reads 0 until it is submitted.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_TYPE_T_COURT", Storage="_T_COURTs", ThisKey="ID", OtherKey="COURT_TYPE")]
		public EntitySet<T_COURT> T_COURTs
		{
			get
			{
				return this._T_COURTs;
			}
			set
			{
				// Assign replaces the contents. Dropped courts go through detach_T_COURTs and new
				// ones through attach_T_COURTs.
				this._T_COURTs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Raised with no property name and before the field is written, so a listener can
			// record the old value first.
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

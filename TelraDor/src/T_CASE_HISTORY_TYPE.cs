/*
 * Maps dbo.T_CASE_HISTORY_TYPE rows for LINQ to SQL as a plain ID-and-name type for case history
 * entries. Unlike the lookup classes beside it, it has no IsRemoved flag and does not implement
 * IEnumeratorTable. History entries whose EVENT_TYPE_ID equals this ID form T_CASE_HISTORies, and
 * that set's callbacks set or clear each entry's T_CASE_HISTORY_TYPE reference.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CASE_HISTORY_TYPE")]
	public class T_CASE_HISTORY_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_CASE_HISTORY> _T_CASE_HISTORies;
		
		public override string ToString()
		{
			// With no removed state, ToString is just NAME, which is null when no name has been
			// set.
			return NAME;
		}
		
		public T_CASE_HISTORY_TYPE()
		{
			// Through the two callbacks passed here, adding a history entry to the set assigns
			// this type to it and removing one clears that reference.
			this._T_CASE_HISTORies = new EntitySet<T_CASE_HISTORY>(new Action<T_CASE_HISTORY>(this.attach_T_CASE_HISTORies), new Action<T_CASE_HISTORY>(this.detach_T_CASE_HISTORies));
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
				// String inequality here compares values, so writing an equal string raises no
				// notifications.
				if ((this._NAME != value))
				{
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_HISTORY_TYPE_T_CASE_HISTORY", Storage="_T_CASE_HISTORies", ThisKey="ID", OtherKey="EVENT_TYPE_ID")]
		public EntitySet<T_CASE_HISTORY> T_CASE_HISTORies
		{
			get
			{
				return this._T_CASE_HISTORies;
			}
			set
			{
				this._T_CASE_HISTORies.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write; the null check skips the call when nobody listens.
		/// </summary>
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
		
		private void attach_T_CASE_HISTORies(T_CASE_HISTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_CASE_HISTORY_TYPE = this;
		}
		
		private void detach_T_CASE_HISTORies(T_CASE_HISTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_CASE_HISTORY_TYPE = null;
		}
	}
}

/*
 * Maps dbo.T_CRIME_CASE_STATE, a row that holds only an identity key, together with the
 * one-to-many link from a state to the cases whose MainTab_StateId matches that key. The case set
 * is created in the constructor with callbacks. These set or clear each case's T_CRIME_CASE_STATE
 * reference when the set gains or loses a member, so both ends of the link stay in step.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_CASE_STATE")]
	public class T_CRIME_CASE_STATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs;
		
		public T_CRIME_CASE_STATE()
		{
			// Built in the constructor so the collection is never null; the two callbacks run as
			// cases are added to or removed from the set.
			this._T_CRIME_CASEs = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_STATE_T_CRIME_CASE", Storage="_T_CRIME_CASEs", ThisKey="ID", OtherKey="MainTab_StateId")]
		public EntitySet<T_CRIME_CASE> T_CRIME_CASEs
		{
			get
			{
				return this._T_CRIME_CASEs;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach callbacks below still run for each affected case.
				this._T_CRIME_CASEs.Assign(value);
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
		
		private void attach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			// Points the added case back at this state; detach below does the reverse by setting
			// the reference to null.
			entity.T_CRIME_CASE_STATE = this;
		}
		
		private void detach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_CASE_STATE = null;
		}
	}
}

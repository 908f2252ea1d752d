/*
 * Maps one row of dbo.T_TASK_OUTGOING_PRIORITY for LINQ to SQL together with the T_TASK_OUTGOING
 * rows that use the priority. Setters notify only when the value changes, and the EntitySet's
 * attach and detach callbacks set or clear each task's T_TASK_OUTGOING_PRIORITY as tasks are added
 * to or removed from T_TASK_OUTGOINGs.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_TASK_OUTGOING_PRIORITY")]
	public class T_TASK_OUTGOING_PRIORITY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _Name;
		
		private EntitySet<T_TASK_OUTGOING> _T_TASK_OUTGOINGs;
		
		public override string ToString()
		{
			// Returns Name as stored, with no removed marker, as the row has no IsRemoved column;
			// null when Name is unset.
			return Name;
		}
		
		public T_TASK_OUTGOING_PRIORITY()
		{
			this._T_TASK_OUTGOINGs = new EntitySet<T_TASK_OUTGOING>(new Action<T_TASK_OUTGOING>(this.attach_T_TASK_OUTGOINGs), new Action<T_TASK_OUTGOING>(this.detach_T_TASK_OUTGOINGs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// Strings compare by value here, so assigning an equal string raises no events and
				// does not count as an edit.
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// A task belongs here when its PriorityId equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_OUTGOING_PRIORITY_T_TASK_OUTGOING", Storage="_T_TASK_OUTGOINGs", ThisKey="ID", OtherKey="PriorityId")]
		public EntitySet<T_TASK_OUTGOING> T_TASK_OUTGOINGs
		{
			get
			{
				return this._T_TASK_OUTGOINGs;
			}
			set
			{
				this._T_TASK_OUTGOINGs.Assign(value);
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
				// Each call builds a new args object naming the changed property, unlike the
				// shared empty one used for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_TASK_OUTGOING_PRIORITY = this;
		}
		
		private void detach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
		{
			this.SendPropertyChanging();
			entity.T_TASK_OUTGOING_PRIORITY = null;
		}
	}
}

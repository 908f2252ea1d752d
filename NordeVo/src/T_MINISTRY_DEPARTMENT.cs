/*
 * Maps rows of dbo.T_MINISTRY_DEPARTMENT to objects with a database-generated long key, two text
 * columns and the T_MINISTRY_EMPLOYEE rows whose MINISTRY_DEPARTMENT key matches this ID. Property
 * setters raise PropertyChanging before and PropertyChanged after each real change, for LINQ to
 * SQL change tracking. The employee set is wired with attach and detach callbacks, so adding an
 * employee to it or removing one sets or clears that employee's T_MINISTRY_DEPARTMENT reference.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINISTRY_DEPARTMENT")]
	public class T_MINISTRY_DEPARTMENT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _ADDITIONAL;
		
		private EntitySet<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEEs;

		public T_MINISTRY_DEPARTMENT()
		{
			// The set keeps these callbacks for its lifetime; the property setter below reuses
			// this set through Assign rather than replacing it.
			this._T_MINISTRY_EMPLOYEEs = new EntitySet<T_MINISTRY_EMPLOYEE>(new Action<T_MINISTRY_EMPLOYEE>(this.attach_T_MINISTRY_EMPLOYEEs), new Action<T_MINISTRY_EMPLOYEE>(this.detach_T_MINISTRY_EMPLOYEEs));
		}
		
		/// <summary>
		/// Identity key assigned by the database; AutoSync.OnInsert copies it back after insert, so
		/// a new department's ID reads 0 until then.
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
				// String inequality compares values, so assigning an equal string raises no
				// events, while null and empty count as different values.
				if ((this._NAME != value))
				{
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITIONAL", DbType="VarChar(MAX)")]
		public string ADDITIONAL
		{
			get
			{
				return this._ADDITIONAL;
			}
			set
			{
				if ((this._ADDITIONAL != value))
				{
					this.SendPropertyChanging();
					this._ADDITIONAL = value;
					this.SendPropertyChanged("ADDITIONAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_MINISTRY_EMPLOYEE", Storage="_T_MINISTRY_EMPLOYEEs", ThisKey="ID", OtherKey="MINISTRY_DEPARTMENT")]
		public EntitySet<T_MINISTRY_EMPLOYEE> T_MINISTRY_EMPLOYEEs
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEEs;
			}
			set
			{
				// Assign fills the existing set from the given items, so added employees still
				// pass through the attach callback.
				this._T_MINISTRY_EMPLOYEEs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners are told a change is coming but not which property.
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
		
		/// <summary>
		/// Raises this department's changing event, then points the added employee at this
		/// department through its T_MINISTRY_DEPARTMENT property.
		/// </summary>
		private void attach_T_MINISTRY_EMPLOYEEs(T_MINISTRY_EMPLOYEE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		/// <summary>
		/// Clears the removed employee's department reference, again raising this department's
		/// changing event first.
		/// </summary>
		private void detach_T_MINISTRY_EMPLOYEEs(T_MINISTRY_EMPLOYEE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
	}
}
#pragma warning restore 1591

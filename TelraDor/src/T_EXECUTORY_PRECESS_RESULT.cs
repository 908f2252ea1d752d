/*
 * Maps one row of dbo.T_EXECUTORY_PRECESS_RESULT for LINQ to SQL: an identity key, a name, a
 * description and a removed flag, plus the set of T_CASE_EXECUTORY rows whose ResultId holds this
 * row's ID. The explicit IEnumeratorTable members forward to the public properties, so reads and
 * writes through the interface run the same change notices. Adding a child to the set or removing
 * one calls the attach or detach method, which points the child's back reference at this row or
 * clears it.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_EXECUTORY_PRECESS_RESULT")]
	public class T_EXECUTORY_PRECESS_RESULT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private EntitySet<T_CASE_EXECUTORY> _T_CASE_EXECUTORies;
		
		#region IEnumeratorTable

		/// <summary>
		/// Each explicit member forwards to the public property, so a write through the interface
		/// still goes through the setter's compare-and-notify steps.
		/// </summary>
		long IEnumeratorTable.ID
		{
			get { return ID; }
			set { ID = value; }
		}

		string IEnumeratorTable.NAME
		{
			get { return NAME; }
			set { NAME = value; }
		}

		bool IEnumeratorTable.IsRemoved
		{
			get { return IsRemoved; }
			set { IsRemoved = value; }
		}

		string IEnumeratorTable.Description
		{
			get { return Description; }
			set { Description = value; }
		}

		/// <summary>
		/// A row flagged as removed shows its name as passed through
		/// VeltatecDataContext.GetRemovedStringFullName; any other row shows NAME as it is, which
		/// may be null.
		/// </summary>
		public override string ToString()
		{
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		}
		
		#endregion
		public T_EXECUTORY_PRECESS_RESULT()
		{
			// Both callbacks are wired here, so every Add or Remove on the set runs
			// attach_T_CASE_EXECUTORies or detach_T_CASE_EXECUTORies.
			this._T_CASE_EXECUTORies = new EntitySet<T_CASE_EXECUTORY>(new Action<T_CASE_EXECUTORY>(this.attach_T_CASE_EXECUTORies), new Action<T_CASE_EXECUTORY>(this.detach_T_CASE_EXECUTORies));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// The column is Bit NOT NULL, matching the non-nullable bool, so a new object starts as
		/// false, not removed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit NOT NULL")]
		public bool IsRemoved
		{
			get
			{
				return this._IsRemoved;
			}
			set
			{
				if ((this._IsRemoved != value))
				{
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_EXECUTORY_PRECESS_RESULT_T_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORies", ThisKey="ID", OtherKey="ResultId")]
		public EntitySet<T_CASE_EXECUTORY> T_CASE_EXECUTORies
		{
			get
			{
				return this._T_CASE_EXECUTORies;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping in a new
				// set object, so the attach and detach callbacks stay wired.
				this._T_CASE_EXECUTORies.Assign(value);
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
		
		private void attach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			// Points the added child back at this row, so both sides of the association agree.
			this.SendPropertyChanging();
			entity.T_EXECUTORY_PRECESS_RESULT = this;
		}
		
		private void detach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			// Clears the removed child's reference, so it no longer points at this row.
			entity.T_EXECUTORY_PRECESS_RESULT = null;
		}
	}
}

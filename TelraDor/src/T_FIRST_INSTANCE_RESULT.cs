/*
 * Maps one row of dbo.T_FIRST_INSTANCE_RESULT for LINQ to SQL: an identity key, a RESULT text, a
 * description, a removed flag and a VarChar(50) KadId, plus the set of T_FIRST_INSTANCE rows whose
 * INSTANCE_RESULT column holds this row's ID. The explicit IEnumeratorTable members forward to the
 * public properties, and the interface's NAME reads and writes RESULT. Setters compare first, then
 * raise PropertyChanging and PropertyChanged around the write. The set's attach and detach
 * callbacks set or clear each child's back reference.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FIRST_INSTANCE_RESULT")]
	public class T_FIRST_INSTANCE_RESULT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument with an empty property name serves every change notice, so listeners
		/// cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _RESULT;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private string _KadId;
		
		private EntitySet<T_FIRST_INSTANCE> _T_FIRST_INSTANCEs;
		
		#region IEnumeratorTable

		long IEnumeratorTable.ID
		{
			get { return ID; }
			set { ID = value; }
		}

		/// <summary>
		/// This table has no NAME column, so the interface's NAME maps to RESULT; code working
		/// through the interface reads and writes RESULT.
		/// </summary>
		string IEnumeratorTable.NAME
		{
			get { return RESULT; }
			set { RESULT = value; }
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
		/// A row flagged as removed shows RESULT as passed through
		/// VeltatecDataContext.GetRemovedStringFullName; any other row shows RESULT as it is, which
		/// may be null.
		/// </summary>
		public override string ToString()
		{
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(RESULT) : RESULT;
		}
		
		#endregion
		public T_FIRST_INSTANCE_RESULT()
		{
			// Wiring both callbacks here means every Add or Remove on the set also updates the
			// child's T_FIRST_INSTANCE_RESULT.
			this._T_FIRST_INSTANCEs = new EntitySet<T_FIRST_INSTANCE>(new Action<T_FIRST_INSTANCE>(this.attach_T_FIRST_INSTANCEs), new Action<T_FIRST_INSTANCE>(this.detach_T_FIRST_INSTANCEs));
		}
		
		/// <summary>
		/// The database fills in the key on insert, and AutoSync copies it back into _ID
		/// afterwards.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RESULT", DbType="VarChar(MAX)")]
		public string RESULT
		{
			get
			{
				return this._RESULT;
			}
			set
			{
				if ((this._RESULT != value))
				{
					this.SendPropertyChanging();
					this._RESULT = value;
					this.SendPropertyChanged("RESULT");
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
		
		/// <summary>
		/// Holds up to 50 characters; the setter only compares and notifies and checks no format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadId", DbType="VarChar(50)")]
		public string KadId
		{
			get
			{
				return this._KadId;
			}
			set
			{
				if ((this._KadId != value))
				{
					this.SendPropertyChanging();
					this._KadId = value;
					this.SendPropertyChanged("KadId");
				}
			}
		}
		
		/// <summary>
		/// The association joins this row's ID to the child's INSTANCE_RESULT column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FIRST_INSTANCE_RESULT_T_FIRST_INSTANCE", Storage="_T_FIRST_INSTANCEs", ThisKey="ID", OtherKey="INSTANCE_RESULT")]
		public EntitySet<T_FIRST_INSTANCE> T_FIRST_INSTANCEs
		{
			get
			{
				return this._T_FIRST_INSTANCEs;
			}
			set
			{
				// Assign replaces the contents of the existing set, so the callbacks wired in the
				// constructor stay in place.
				this._T_FIRST_INSTANCEs.Assign(value);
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
		
		private void attach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity)
		{
			// Points the added child back at this row, so both sides of the association agree.
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE_RESULT = this;
		}
		
		private void detach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity)
		{
			// Clears the removed child's reference, so it no longer points at this row.
			this.SendPropertyChanging();
			entity.T_FIRST_INSTANCE_RESULT = null;
		}
	}
}

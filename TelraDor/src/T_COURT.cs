/*
 * Maps dbo.T_COURT rows for LINQ to SQL and offers each court as an IEnumeratorTable entry. A
 * court owns two child sets: instances, linked by their COURT column, and judges, linked by
 * CourtId. It also refers to one optional court type through COURT_TYPE and the T_COURT_TYPE
 * reference. The child sets' callbacks set or clear the children's T_COURT reference, while the
 * T_COURT_TYPE setter keeps the type's T_COURTs collection and the raw COURT_TYPE key in step.
 * Column setters notify only when the value really changes.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// A court. As a dictionary row its NAME is TITLE; its Description reads FullName and ignores
	/// writes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT")]
	public class T_COURT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _COURT_TYPE;
		
		private string _TITLE;
		
		private string _FullName;
		
		private string _Url;
		
		private string _KadId;
		
		private bool _IsRemoved;
		
		private EntitySet<T_INSTANCE> _T_INSTANCEs;
		
		private EntitySet<T_JUDGE> _T_JUDGEs;
		
		private EntityRef<T_COURT_TYPE> _T_COURT_TYPE;
		
		#region IEnumeratorTable

		long IEnumeratorTable.ID
		{
			get { return ID; }
			set { ID = value; }
		}

		string IEnumeratorTable.NAME
		{
			get { return TITLE; }
			set { TITLE = value; }
		}

		bool IEnumeratorTable.IsRemoved
		{
			get { return IsRemoved; }
			set { IsRemoved = value; }
		}

		string IEnumeratorTable.Description
		{
			get { return FullName; }
			// The empty setter drops the value without error or notification, so FullName can be
			// changed only through its own property.
			set { }
		}

		public override string ToString()
		{
			// TITLE, not FullName, is the text shown; a removed court's text comes from
			// GetRemovedStringFullName(TITLE).
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(TITLE) : TITLE;
		}
		
		#endregion
		public T_COURT()
		{
			this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
			this._T_JUDGEs = new EntitySet<T_JUDGE>(new Action<T_JUDGE>(this.attach_T_JUDGEs), new Action<T_JUDGE>(this.detach_T_JUDGEs));
			// The default leaves the reference neither loaded nor assigned, which lets a first
			// assignment to T_COURT_TYPE pass the setter's test even when the value is null.
			this._T_COURT_TYPE = default(EntityRef<T_COURT_TYPE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_COURT_TYPE", DbType="BigInt")]
		public System.Nullable<long> COURT_TYPE
		{
			get
			{
				return this._COURT_TYPE;
			}
			set
			{
				if ((this._COURT_TYPE != value))
				{
					// After the type reference has been loaded or assigned, changing the key
					// directly throws ForeignKeyReferenceAlreadyHasValueException; assign
					// T_COURT_TYPE instead, which also updates COURT_TYPE.
					if (this._T_COURT_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._COURT_TYPE = value;
					this.SendPropertyChanged("COURT_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TITLE", DbType="VarChar(MAX)")]
		public string TITLE
		{
			get
			{
				return this._TITLE;
			}
			set
			{
				if ((this._TITLE != value))
				{
					this.SendPropertyChanging();
					this._TITLE = value;
					this.SendPropertyChanged("TITLE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullName", DbType="VarChar(MAX)")]
		public string FullName
		{
			get
			{
				return this._FullName;
			}
			set
			{
				if ((this._FullName != value))
				{
					this.SendPropertyChanging();
					this._FullName = value;
					this.SendPropertyChanged("FullName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Url", DbType="VarChar(MAX)")]
		public string Url
		{
			get
			{
				return this._Url;
			}
			set
			{
				if ((this._Url != value))
				{
					this.SendPropertyChanging();
					this._Url = value;
					this.SendPropertyChanged("Url");
				}
			}
		}
		
		/// <summary>
		/// This column is mapped as VarChar(50) where the other text columns are VarChar(MAX), so
		/// its length is bounded by the database column and not by this setter.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_T_INSTANCE", Storage="_T_INSTANCEs", ThisKey="ID", OtherKey="COURT")]
		public EntitySet<T_INSTANCE> T_INSTANCEs
		{
			get
			{
				return this._T_INSTANCEs;
			}
			set
			{
				// Assign keeps the same set object and loads the given instances into it, so the
				// constructor's callbacks still handle each one.
				this._T_INSTANCEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_T_JUDGE", Storage="_T_JUDGEs", ThisKey="ID", OtherKey="CourtId")]
		public EntitySet<T_JUDGE> T_JUDGEs
		{
			get
			{
				return this._T_JUDGEs;
			}
			set
			{
				this._T_JUDGEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_TYPE_T_COURT", Storage="_T_COURT_TYPE", ThisKey="COURT_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_COURT_TYPE T_COURT_TYPE
		{
			get
			{
				return this._T_COURT_TYPE.Entity;
			}
			set
			{
				T_COURT_TYPE previousValue = this._T_COURT_TYPE.Entity;
				if (((previousValue != value) 
						|| (this._T_COURT_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before this court leaves the old type's
						// T_COURTs and filled before it joins the new type's, so a back-assignment
						// made during those calls finds nothing left to change.
						this._T_COURT_TYPE.Entity = null;
						previousValue.T_COURTs.Remove(this);
					}
					this._T_COURT_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_COURTs.Add(this);
						// The key is written to _COURT_TYPE directly, because the COURT_TYPE
						// setter would throw while the reference holds a value; for a null type
						// the key becomes null too.
						this._COURT_TYPE = value.ID;
					}
					else
					{
						this._COURT_TYPE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT_TYPE");
				}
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
		
		private void attach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT = this;
		}
		
		private void detach_T_INSTANCEs(T_INSTANCE entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT = null;
		}
		
		private void attach_T_JUDGEs(T_JUDGE entity)
		{
			this.SendPropertyChanging();
			// Judges use the same back-reference name as instances, but this callback rewrites a
			// judge's T_COURT, which is linked by CourtId rather than by COURT.
			entity.T_COURT = this;
		}
		
		private void detach_T_JUDGEs(T_JUDGE entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT = null;
		}
	}
}

#pragma warning disable 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_APPEAL_RESULT")]
	public class T_APPEAL_RESULT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private bool _IsRemoved;

		private string _KadId;

		private string _Description;

		private EntitySet<T_APPEAL> _T_APPEALs;
		
		private EntitySet<T_CASSATION> _T_CASSATIONs;
		
		#region IEnumeratorTable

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

		public override string ToString()
		{
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		} 
		
		#endregion
		public T_APPEAL_RESULT()
		{
			this._T_APPEALs = new EntitySet<T_APPEAL>(new Action<T_APPEAL>(this.attach_T_APPEALs), new Action<T_APPEAL>(this.detach_T_APPEALs));
			this._T_CASSATIONs = new EntitySet<T_CASSATION>(new Action<T_CASSATION>(this.attach_T_CASSATIONs), new Action<T_CASSATION>(this.detach_T_CASSATIONs));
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_APPEAL_RESULT_T_APPEAL", Storage="_T_APPEALs", ThisKey="ID", OtherKey="INSTANCE_RESULT")]
		public EntitySet<T_APPEAL> T_APPEALs
		{
			get
			{
				return this._T_APPEALs;
			}
			set
			{
				this._T_APPEALs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_APPEAL_RESULT_T_CASSATION", Storage="_T_CASSATIONs", ThisKey="ID", OtherKey="CASSATION_RESULT")]
		public EntitySet<T_CASSATION> T_CASSATIONs
		{
			get
			{
				return this._T_CASSATIONs;
			}
			set
			{
				this._T_CASSATIONs.Assign(value);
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
		
		private void attach_T_APPEALs(T_APPEAL entity)
		{
			this.SendPropertyChanging();
			entity.T_APPEAL_RESULT = this;
		}
		
		private void detach_T_APPEALs(T_APPEAL entity)
		{
			this.SendPropertyChanging();
			entity.T_APPEAL_RESULT = null;
		}
		
		private void attach_T_CASSATIONs(T_CASSATION entity)
		{
			this.SendPropertyChanging();
			entity.T_APPEAL_RESULT = this;
		}
		
		private void detach_T_CASSATIONs(T_CASSATION entity)
		{
			this.SendPropertyChanging();
			entity.T_APPEAL_RESULT = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PAYMENT_CATEGORY")]
	public class T_PAYMENT_CATEGORY : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private EntitySet<T_PAYMENT> _T_PAYMENTs;

		#region IEnumeratorTable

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

		public override string ToString()
		{
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		} 
		
		#endregion 
		
		public T_PAYMENT_CATEGORY()
		{
			this._T_PAYMENTs = new EntitySet<T_PAYMENT>(new Action<T_PAYMENT>(this.attach_T_PAYMENTs), new Action<T_PAYMENT>(this.detach_T_PAYMENTs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PAYMENT_CATEGORY_T_PAYMENT", Storage="_T_PAYMENTs", ThisKey="ID", OtherKey="PaymentCategoryId")]
		public EntitySet<T_PAYMENT> T_PAYMENTs
		{
			get
			{
				return this._T_PAYMENTs;
			}
			set
			{
				this._T_PAYMENTs.Assign(value);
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
		
		private void attach_T_PAYMENTs(T_PAYMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_PAYMENT_CATEGORY = this;
		}
		
		private void detach_T_PAYMENTs(T_PAYMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_PAYMENT_CATEGORY = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_WATCH_STAGE")]
	public class T_WATCH_STAGE : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private bool _IsRemoved;

		private string _KadId;

		private string _Description;
		
		private EntitySet<T_WATCH_SUP_COURT_RF> _T_WATCH_SUP_COURT_RFs;
		
		private EntitySet<T_WATCH_SUBJECT> _T_WATCH_SUBJECTs;

		#region IEnumeratorTable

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

		public override string ToString()
		{
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		}
		#endregion

		public T_WATCH_STAGE()
		{
			this._T_WATCH_SUP_COURT_RFs = new EntitySet<T_WATCH_SUP_COURT_RF>(new Action<T_WATCH_SUP_COURT_RF>(this.attach_T_WATCH_SUP_COURT_RFs), new Action<T_WATCH_SUP_COURT_RF>(this.detach_T_WATCH_SUP_COURT_RFs));
			this._T_WATCH_SUBJECTs = new EntitySet<T_WATCH_SUBJECT>(new Action<T_WATCH_SUBJECT>(this.attach_T_WATCH_SUBJECTs), new Action<T_WATCH_SUBJECT>(this.detach_T_WATCH_SUBJECTs));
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUP_COURT_RF", Storage="_T_WATCH_SUP_COURT_RFs", ThisKey="ID", OtherKey="WATCH_STAGE")]
		public EntitySet<T_WATCH_SUP_COURT_RF> T_WATCH_SUP_COURT_RFs
		{
			get
			{
				return this._T_WATCH_SUP_COURT_RFs;
			}
			set
			{
				this._T_WATCH_SUP_COURT_RFs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUBJECT", Storage="_T_WATCH_SUBJECTs", ThisKey="ID", OtherKey="WATCH_STAGE")]
		public EntitySet<T_WATCH_SUBJECT> T_WATCH_SUBJECTs
		{
			get
			{
				return this._T_WATCH_SUBJECTs;
			}
			set
			{
				this._T_WATCH_SUBJECTs.Assign(value);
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
		
		private void attach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = this;
		}
		
		private void detach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = null;
		}
		
		private void attach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = this;
		}
		
		private void detach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_DISPUT")]
	public class T_DISPUT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private bool _IsRemoved;

		private string _KadId;

		private string _Description;
		
		private EntitySet<T_CLAIM> _T_CLAIMs;
		
		private EntitySet<T_ACT> _T_ACTs;

		#region IEnumeratorTable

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

		public override string ToString()
		{
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		}
		#endregion

		public T_DISPUT()
		{
			this._T_CLAIMs = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(this.attach_T_CLAIMs), new Action<T_CLAIM>(this.detach_T_CLAIMs));
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DISPUT_T_CLAIM", Storage="_T_CLAIMs", ThisKey="ID", OtherKey="DisputId")]
		public EntitySet<T_CLAIM> T_CLAIMs
		{
			get
			{
				return this._T_CLAIMs;
			}
			set
			{
				this._T_CLAIMs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DISPUT_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="DISPUT")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				this._T_ACTs.Assign(value);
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
		
		private void attach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_DISPUT = this;
		}
		
		private void detach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_DISPUT = null;
		}
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_DISPUT = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_DISPUT = null;
		}
	}
}
#pragma warning restore 1591

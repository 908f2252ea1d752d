namespace NordeVo {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_USER")]
	public partial class T_USER : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private EntitySet<T_NOTICE> _T_NOTICEs;
		
		private EntitySet<T_LAST_ACT> _T_LAST_ACTs;
		
		public T_USER()
		{
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			this._T_LAST_ACTs = new EntitySet<T_LAST_ACT>(new Action<T_LAST_ACT>(this.attach_T_LAST_ACTs), new Action<T_LAST_ACT>(this.detach_T_LAST_ACTs));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="USER")]
		public EntitySet<T_NOTICE> T_NOTICEs
		{
			get
			{
				return this._T_NOTICEs;
			}
			set
			{
				this._T_NOTICEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_LAST_ACT", Storage="_T_LAST_ACTs", ThisKey="ID", OtherKey="USER")]
		public EntitySet<T_LAST_ACT> T_LAST_ACTs
		{
			get
			{
				return this._T_LAST_ACTs;
			}
			set
			{
				this._T_LAST_ACTs.Assign(value);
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
		
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = this;
		}
		
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = null;
		}
		
		private void attach_T_LAST_ACTs(T_LAST_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = this;
		}
		
		private void detach_T_LAST_ACTs(T_LAST_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_NOTICE_TYPE")]
	public partial class T_NOTICE_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private EntitySet<T_NOTICE> _T_NOTICEs;
		
		public T_NOTICE_TYPE()
		{
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_NOTICE_TYPE_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="NoticeType")]
		public EntitySet<T_NOTICE> T_NOTICEs
		{
			get
			{
				return this._T_NOTICEs;
			}
			set
			{
				this._T_NOTICEs.Assign(value);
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
		
		private void attach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_NOTICE_TYPE = this;
		}
		
		private void detach_T_NOTICEs(T_NOTICE entity)
		{
			this.SendPropertyChanging();
			entity.T_NOTICE_TYPE = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_RIGHT")]
	public partial class T_RIGHT
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_USER_TYPE")]
	public partial class T_USER_TYPE
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID { get; set; }
	}
}

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[Table(Name="dbo.T_USER")]
	public class T_USER : INotifyPropertyChanging, INotifyPropertyChanged, BelleLor.ILoggedInUser
	{
		private long _ID;

		private string _LOGIN;

		private string _PASSWORD;

		private long? _RIGHTS;

		private long? _TYPE;

		private string _GoogleLogin;

		private string _GooglePassword;

		private bool _GoogleSyncSessionsWithoutExecutor;

		private bool _IsSyncGoogleCalendar;

		private DateTime? _StartSyncDateTime;

		private long? _EmploeeId;

		private bool? _IsRemoved;

		private bool? _IsBlocked;

		private string _PasswordHash;

		private string _PasswordSalt;

		private EntitySet<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC> _T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs;

		private EntitySet<T_LAST_ACT> _T_LAST_ACTs;

		private EntitySet<T_NOTICE> _T_NOTICEs;

		private EntitySet<T_R_BIND_USER_RIGHT> _T_R_BIND_USER_RIGHTs;

		private EntityRef<T_RIGHT> _T_RIGHT;

		private EntityRef<T_USER_TYPE> _T_USER_TYPE;

		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;

		public void NotifyGooglePasswordPropertyChanged()
		{
			this.SendPropertyChanged("GooglePassword");
		}

		public T_USER()
		{
			this._T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs = new EntitySet<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>(new Action<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>(this.attach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs), new Action<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>(this.detach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs));
			this._T_LAST_ACTs = new EntitySet<T_LAST_ACT>(new Action<T_LAST_ACT>(this.attach_T_LAST_ACTs), new Action<T_LAST_ACT>(this.detach_T_LAST_ACTs));
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			this._T_R_BIND_USER_RIGHTs = new EntitySet<T_R_BIND_USER_RIGHT>(new Action<T_R_BIND_USER_RIGHT>(this.attach_T_R_BIND_USER_RIGHTs), new Action<T_R_BIND_USER_RIGHT>(this.detach_T_R_BIND_USER_RIGHTs));
			this._T_RIGHT = default(EntityRef<T_RIGHT>);
			this._T_USER_TYPE = default(EntityRef<T_USER_TYPE>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}

		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if (this._ID != value)
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[Column(Storage="_LOGIN", DbType="NChar(30) NOT NULL", CanBeNull=false)]
		public string LOGIN
		{
			get
			{
				return this._LOGIN;
			}
			set
			{
				if (this._LOGIN != value)
				{
					this.SendPropertyChanging();
					this._LOGIN = value;
					this.SendPropertyChanged("LOGIN");
				}
			}
		}

		[Column(Storage="_PASSWORD", DbType="NChar(20)")]
		public string PASSWORD
		{
			get
			{
				return this._PASSWORD;
			}
			set
			{
				if (this._PASSWORD != value)
				{
					this.SendPropertyChanging();
					this._PASSWORD = value;
					this.SendPropertyChanged("PASSWORD");
				}
			}
		}

		[Column(Storage="_RIGHTS", DbType="BigInt")]
		public long? RIGHTS
		{
			get
			{
				return this._RIGHTS;
			}
			set
			{
				if (this._RIGHTS != value)
				{
					if (this._T_RIGHT.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RIGHTS = value;
					this.SendPropertyChanged("RIGHTS");
				}
			}
		}

		[Column(Storage="_TYPE", DbType="BigInt")]
		public long? TYPE
		{
			get
			{
				return this._TYPE;
			}
			set
			{
				if (this._TYPE != value)
				{
					if (this._T_USER_TYPE.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TYPE = value;
					this.SendPropertyChanged("TYPE");
				}
			}
		}

		[Column(Storage="_GoogleLogin", DbType="VarChar(MAX)")]
		public string GoogleLogin
		{
			get
			{
				return this._GoogleLogin;
			}
			set
			{
				if (this._GoogleLogin != value)
				{
					this.SendPropertyChanging();
					this._GoogleLogin = value;
					this.SendPropertyChanged("GoogleLogin");
				}
			}
		}

		[Column(Storage="_GooglePassword", DbType="VarChar(MAX)")]
		public string GooglePassword
		{
			get
			{
				return this._GooglePassword;
			}
			set
			{
				if (this._GooglePassword != value)
				{
					this.SendPropertyChanging();
					this._GooglePassword = value;
					this.SendPropertyChanged("GooglePassword");
				}
			}
		}

		[Column(Storage="_GoogleSyncSessionsWithoutExecutor", DbType="Bit NOT NULL")]
		public bool GoogleSyncSessionsWithoutExecutor
		{
			get
			{
				return this._GoogleSyncSessionsWithoutExecutor;
			}
			set
			{
				if (this._GoogleSyncSessionsWithoutExecutor != value)
				{
					this.SendPropertyChanging();
					this._GoogleSyncSessionsWithoutExecutor = value;
					this.SendPropertyChanged("GoogleSyncSessionsWithoutExecutor");
				}
			}
		}

		[Column(Storage="_IsSyncGoogleCalendar", DbType="Bit NOT NULL")]
		public bool IsSyncGoogleCalendar
		{
			get
			{
				return this._IsSyncGoogleCalendar;
			}
			set
			{
				if (this._IsSyncGoogleCalendar != value)
				{
					this.SendPropertyChanging();
					this._IsSyncGoogleCalendar = value;
					this.SendPropertyChanged("IsSyncGoogleCalendar");
				}
			}
		}

		[Column(Storage="_StartSyncDateTime", DbType="DateTime")]
		public DateTime? StartSyncDateTime
		{
			get
			{
				return this._StartSyncDateTime;
			}
			set
			{
				if (this._StartSyncDateTime != value)
				{
					this.SendPropertyChanging();
					this._StartSyncDateTime = value;
					this.SendPropertyChanged("StartSyncDateTime");
				}
			}
		}

		[Column(Storage="_EmploeeId", DbType="BigInt")]
		public long? EmploeeId
		{
			get
			{
				return this._EmploeeId;
			}
			set
			{
				if (this._EmploeeId != value)
				{
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmploeeId = value;
					this.SendPropertyChanged("EmploeeId");
				}
			}
		}

		[Column(Storage="_IsRemoved", DbType="Bit")]
		public bool? IsRemoved
		{
			get
			{
				return this._IsRemoved;
			}
			set
			{
				if (this._IsRemoved != value)
				{
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}

		[Column(Storage="_IsBlocked", DbType="Bit")]
		public bool? IsBlocked
		{
			get
			{
				return this._IsBlocked;
			}
			set
			{
				if (this._IsBlocked != value)
				{
					this.SendPropertyChanging();
					this._IsBlocked = value;
					this.SendPropertyChanged("IsBlocked");
				}
			}
		}

		[Column(Storage="_PasswordHash", DbType="VarChar(MAX)")]
		public string PasswordHash
		{
			get
			{
				return this._PasswordHash;
			}
			set
			{
				if (this._PasswordHash != value)
				{
					this.SendPropertyChanging();
					this._PasswordHash = value;
					this.SendPropertyChanged("PasswordHash");
				}
			}
		}

		[Column(Storage="_PasswordSalt", DbType="VarChar(MAX)")]
		public string PasswordSalt
		{
			get
			{
				return this._PasswordSalt;
			}
			set
			{
				if (this._PasswordSalt != value)
				{
					this.SendPropertyChanging();
					this._PasswordSalt = value;
					this.SendPropertyChanged("PasswordSalt");
				}
			}
		}

		[Association(Name="T_USER_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC", Storage="_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs", ThisKey="ID", OtherKey="UserId")]
		public EntitySet<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC> T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs;
			}
			set
			{
				this._T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Assign(value);
			}
		}

		[Association(Name="T_USER_T_LAST_ACT", Storage="_T_LAST_ACTs", ThisKey="ID", OtherKey="USER")]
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

		[Association(Name="T_USER_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="USER")]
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

		[Association(Name="T_USER_T_R_BIND_USER_RIGHT", Storage="_T_R_BIND_USER_RIGHTs", ThisKey="ID", OtherKey="UserId")]
		public EntitySet<T_R_BIND_USER_RIGHT> T_R_BIND_USER_RIGHTs
		{
			get
			{
				return this._T_R_BIND_USER_RIGHTs;
			}
			set
			{
				this._T_R_BIND_USER_RIGHTs.Assign(value);
			}
		}

		[Association(Name="T_RIGHT_T_USER", Storage="_T_RIGHT", ThisKey="RIGHTS", OtherKey="ID", IsForeignKey=true)]
		public T_RIGHT T_RIGHT
		{
			get
			{
				return this._T_RIGHT.Entity;
			}
			set
			{
				T_RIGHT entity = this._T_RIGHT.Entity;
				if (entity != value || !this._T_RIGHT.HasLoadedOrAssignedValue)
				{
					this.SendPropertyChanging();
					if (entity != null)
					{
						this._T_RIGHT.Entity = null;
						entity.T_USERs.Remove(this);
					}
					this._T_RIGHT.Entity = value;
					if (value != null)
					{
						value.T_USERs.Add(this);
						this._RIGHTS = new long?(value.ID);
					}
					else
					{
						this._RIGHTS = default(long?);
					}
					this.SendPropertyChanged("T_RIGHT");
				}
			}
		}

		[Association(Name="T_USER_TYPE_T_USER", Storage="_T_USER_TYPE", ThisKey="TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_USER_TYPE T_USER_TYPE
		{
			get
			{
				return this._T_USER_TYPE.Entity;
			}
			set
			{
				T_USER_TYPE entity = this._T_USER_TYPE.Entity;
				if (entity != value || !this._T_USER_TYPE.HasLoadedOrAssignedValue)
				{
					this.SendPropertyChanging();
					if (entity != null)
					{
						this._T_USER_TYPE.Entity = null;
						entity.T_USERs.Remove(this);
					}
					this._T_USER_TYPE.Entity = value;
					if (value != null)
					{
						value.T_USERs.Add(this);
						this._TYPE = new long?(value.ID);
					}
					else
					{
						this._TYPE = default(long?);
					}
					this.SendPropertyChanged("T_USER_TYPE");
				}
			}
		}

		[Association(Name="T_MINISTRY_EMPLOYEE_T_USER", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="EmploeeId", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEE.Entity;
			}
			set
			{
				T_MINISTRY_EMPLOYEE entity = this._T_MINISTRY_EMPLOYEE.Entity;
				if (entity != value || !this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
				{
					this.SendPropertyChanging();
					if (entity != null)
					{
						this._T_MINISTRY_EMPLOYEE.Entity = null;
						entity.T_USERs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if (value != null)
					{
						value.T_USERs.Add(this);
						this._EmploeeId = new long?(value.ID);
					}
					else
					{
						this._EmploeeId = default(long?);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (this.PropertyChanging != null)
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs(T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = this;
		}

		private void detach_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs(T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC entity)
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

		private void attach_T_R_BIND_USER_RIGHTs(T_R_BIND_USER_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = this;
		}

		private void detach_T_R_BIND_USER_RIGHTs(T_R_BIND_USER_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_USER = null;
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
	}

	[Table(Name="dbo.T_USER_TYPE")]
	public class T_USER_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private long _ID;

		private string _NAME;

		private EntitySet<T_USER> _T_USERs;

		public override string ToString()
		{
			return this.NAME;
		}

		public T_USER_TYPE()
		{
			this._T_USERs = new EntitySet<T_USER>(new Action<T_USER>(this.attach_T_USERs), new Action<T_USER>(this.detach_T_USERs));
		}

		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if (this._ID != value)
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[Column(Storage="_NAME", DbType="NChar(20)")]
		public string NAME
		{
			get
			{
				return this._NAME;
			}
			set
			{
				if (this._NAME != value)
				{
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
				}
			}
		}

		[Association(Name="T_USER_TYPE_T_USER", Storage="_T_USERs", ThisKey="ID", OtherKey="TYPE")]
		public EntitySet<T_USER> T_USERs
		{
			get
			{
				return this._T_USERs;
			}
			set
			{
				this._T_USERs.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (this.PropertyChanging != null)
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_T_USERs(T_USER entity)
		{
			this.SendPropertyChanging();
			entity.T_USER_TYPE = this;
		}

		private void detach_T_USERs(T_USER entity)
		{
			this.SendPropertyChanging();
			entity.T_USER_TYPE = null;
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
	}
}

namespace TelraDor {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CASSATION")]
	public class T_CASSATION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private System.Nullable<long> _CASSATION_RESULT;
		
		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<decimal> _STATE_DUTY;
		
		private string _STATE_DUTY_DOC;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INFO;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _STATE_DUTY_DATE;
		
		private string _CASSATION_NAME;
		
		private System.Nullable<System.DateTime> _CASSATION_DATA;
		
		private string _CASSATION_NUMBER;
		
		private EntityRef<T_APPEAL_RESULT> _T_APPEAL_RESULT;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		public T_CASSATION()
		{
			this._T_APPEAL_RESULT = default(EntityRef<T_APPEAL_RESULT>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt NOT NULL")]
		public long INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				if ((this._INSTANCE != value))
				{
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CASSATION_RESULT", DbType="BigInt")]
		public System.Nullable<long> CASSATION_RESULT
		{
			get
			{
				return this._CASSATION_RESULT;
			}
			set
			{
				if ((this._CASSATION_RESULT != value))
				{
					if (this._T_APPEAL_RESULT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CASSATION_RESULT = value;
					this.SendPropertyChanged("CASSATION_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_RECOVERY", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> DEBT_RECOVERY
		{
			get
			{
				return this._DEBT_RECOVERY;
			}
			set
			{
				if ((this._DEBT_RECOVERY != value))
				{
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> STATE_DUTY
		{
			get
			{
				return this._STATE_DUTY;
			}
			set
			{
				if ((this._STATE_DUTY != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY = value;
					this.SendPropertyChanged("STATE_DUTY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DOC", DbType="VarChar(MAX)")]
		public string STATE_DUTY_DOC
		{
			get
			{
				return this._STATE_DUTY_DOC;
			}
			set
			{
				if ((this._STATE_DUTY_DOC != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY_DOC = value;
					this.SendPropertyChanged("STATE_DUTY_DOC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_START", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_START
		{
			get
			{
				return this._DT_START;
			}
			set
			{
				if ((this._DT_START != value))
				{
					this.SendPropertyChanging();
					this._DT_START = value;
					this.SendPropertyChanged("DT_START");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITION_INFO", DbType="VarChar(MAX)")]
		public string ADDITION_INFO
		{
			get
			{
				return this._ADDITION_INFO;
			}
			set
			{
				if ((this._ADDITION_INFO != value))
				{
					this.SendPropertyChanging();
					this._ADDITION_INFO = value;
					this.SendPropertyChanged("ADDITION_INFO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMBER", DbType="VarChar(MAX)")]
		public string NUMBER
		{
			get
			{
				return this._NUMBER;
			}
			set
			{
				if ((this._NUMBER != value))
				{
					this.SendPropertyChanging();
					this._NUMBER = value;
					this.SendPropertyChanged("NUMBER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> STATE_DUTY_DATE
		{
			get
			{
				return this._STATE_DUTY_DATE;
			}
			set
			{
				if ((this._STATE_DUTY_DATE != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY_DATE = value;
					this.SendPropertyChanged("STATE_DUTY_DATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CASSATION_NAME", DbType="VarChar(MAX)")]
		public string CASSATION_NAME
		{
			get
			{
				return this._CASSATION_NAME;
			}
			set
			{
				if ((this._CASSATION_NAME != value))
				{
					this.SendPropertyChanging();
					this._CASSATION_NAME = value;
					this.SendPropertyChanged("CASSATION_NAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CASSATION_DATA", DbType="DateTime")]
		public System.Nullable<System.DateTime> CASSATION_DATA
		{
			get
			{
				return this._CASSATION_DATA;
			}
			set
			{
				if ((this._CASSATION_DATA != value))
				{
					this.SendPropertyChanging();
					this._CASSATION_DATA = value;
					this.SendPropertyChanged("CASSATION_DATA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CASSATION_NUMBER", DbType="VarChar(MAX)")]
		public string CASSATION_NUMBER
		{
			get
			{
				return this._CASSATION_NUMBER;
			}
			set
			{
				if ((this._CASSATION_NUMBER != value))
				{
					this.SendPropertyChanging();
					this._CASSATION_NUMBER = value;
					this.SendPropertyChanged("CASSATION_NUMBER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_APPEAL_RESULT_T_CASSATION", Storage="_T_APPEAL_RESULT", ThisKey="CASSATION_RESULT", OtherKey="ID", IsForeignKey=true)]
		public T_APPEAL_RESULT T_APPEAL_RESULT
		{
			get
			{
				return this._T_APPEAL_RESULT.Entity;
			}
			set
			{
				T_APPEAL_RESULT previousValue = this._T_APPEAL_RESULT.Entity;
				if (((previousValue != value) 
							|| (this._T_APPEAL_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_APPEAL_RESULT.Entity = null;
						previousValue.T_CASSATIONs.Remove(this);
					}
					this._T_APPEAL_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_CASSATIONs.Add(this);
						this._CASSATION_RESULT = value.ID;
					}
					else
					{
						this._CASSATION_RESULT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_APPEAL_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_CASSATION", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE.Entity = null;
						previousValue.T_CASSATIONs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_CASSATIONs.Add(this);
						this._INSTANCE = value.ID;
					}
					else
					{
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC")]
	public class T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _UserId;
		
		private long _CourtSessionChronologyId;
		
		private string _GoogleCalendarEntryId;
		
		private System.Nullable<System.DateTime> _GoogleCalendarEntrySyncTime;
		
		private EntityRef<T_USER> _T_USER;
		
		private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY;
		
		public T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC()
		{
			this._T_USER = default(EntityRef<T_USER>);
			this._T_COURT_SESSION_CHRONOLOGY = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="BigInt NOT NULL")]
		public long UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					if (this._T_USER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourtSessionChronologyId", DbType="BigInt NOT NULL")]
		public long CourtSessionChronologyId
		{
			get
			{
				return this._CourtSessionChronologyId;
			}
			set
			{
				if ((this._CourtSessionChronologyId != value))
				{
					if (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CourtSessionChronologyId = value;
					this.SendPropertyChanged("CourtSessionChronologyId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoogleCalendarEntryId", DbType="VarChar(255)")]
		public string GoogleCalendarEntryId
		{
			get
			{
				return this._GoogleCalendarEntryId;
			}
			set
			{
				if ((this._GoogleCalendarEntryId != value))
				{
					this.SendPropertyChanging();
					this._GoogleCalendarEntryId = value;
					this.SendPropertyChanged("GoogleCalendarEntryId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoogleCalendarEntrySyncTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> GoogleCalendarEntrySyncTime
		{
			get
			{
				return this._GoogleCalendarEntrySyncTime;
			}
			set
			{
				if ((this._GoogleCalendarEntrySyncTime != value))
				{
					this.SendPropertyChanging();
					this._GoogleCalendarEntrySyncTime = value;
					this.SendPropertyChanged("GoogleCalendarEntrySyncTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC", Storage="_T_USER", ThisKey="UserId", OtherKey="ID", IsForeignKey=true)]
		public T_USER T_USER
		{
			get
			{
				return this._T_USER.Entity;
			}
			set
			{
				T_USER previousValue = this._T_USER.Entity;
				if (((previousValue != value) 
							|| (this._T_USER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_USER.Entity = null;
						previousValue.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Add(this);
						this._UserId = value.ID;
					}
					else
					{
						this._UserId = default(long);
					}
					this.SendPropertyChanged("T_USER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC", Storage="_T_COURT_SESSION_CHRONOLOGY", ThisKey="CourtSessionChronologyId", OtherKey="ID", IsForeignKey=true)]
		public T_COURT_SESSION_CHRONOLOGY T_COURT_SESSION_CHRONOLOGY
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY.Entity;
			}
			set
			{
				T_COURT_SESSION_CHRONOLOGY previousValue = this._T_COURT_SESSION_CHRONOLOGY.Entity;
				if (((previousValue != value) 
							|| (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_COURT_SESSION_CHRONOLOGY.Entity = null;
						previousValue.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Remove(this);
					}
					this._T_COURT_SESSION_CHRONOLOGY.Entity = value;
					if ((value != null))
					{
						value.T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs.Add(this);
						this._CourtSessionChronologyId = value.ID;
					}
					else
					{
						this._CourtSessionChronologyId = default(long);
					}
					this.SendPropertyChanged("T_COURT_SESSION_CHRONOLOGY");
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_DOCUMENT_TEMPLATE")]
	public class T_DOCUMENT_TEMPLATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _Category;
		
		private string _Name;
		
		private System.Data.Linq.Binary _FileBytes;
		
		private bool _IsRemoved;
		
		private string _FileName;
		
		private string _Description;
		
		private EntityRef<T_DOCUMENT_TEMPLATE_CATEGORY> _T_DOCUMENT_TEMPLATE_CATEGORY;
		
		public T_DOCUMENT_TEMPLATE()
		{
			this._T_DOCUMENT_TEMPLATE_CATEGORY = default(EntityRef<T_DOCUMENT_TEMPLATE_CATEGORY>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="BigInt")]
		public System.Nullable<long> Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					if (this._T_DOCUMENT_TEMPLATE_CATEGORY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Category = value;
					this.SendPropertyChanged("Category");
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
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileBytes", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary FileBytes
		{
			get
			{
				return this._FileBytes;
			}
			set
			{
				if ((this._FileBytes != value))
				{
					this.SendPropertyChanging();
					this._FileBytes = value;
					this.SendPropertyChanged("FileBytes");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileName", DbType="VarChar(MAX)")]
		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				if ((this._FileName != value))
				{
					this.SendPropertyChanging();
					this._FileName = value;
					this.SendPropertyChanged("FileName");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DOCUMENT_TEMPLATE_CATEGORY_T_DOCUMENT_TEMPLATE", Storage="_T_DOCUMENT_TEMPLATE_CATEGORY", ThisKey="Category", OtherKey="Id", IsForeignKey=true)]
		public T_DOCUMENT_TEMPLATE_CATEGORY T_DOCUMENT_TEMPLATE_CATEGORY
		{
			get
			{
				return this._T_DOCUMENT_TEMPLATE_CATEGORY.Entity;
			}
			set
			{
				T_DOCUMENT_TEMPLATE_CATEGORY previousValue = this._T_DOCUMENT_TEMPLATE_CATEGORY.Entity;
				if (((previousValue != value) 
							|| (this._T_DOCUMENT_TEMPLATE_CATEGORY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_DOCUMENT_TEMPLATE_CATEGORY.Entity = null;
						previousValue.T_DOCUMENT_TEMPLATEs.Remove(this);
					}
					this._T_DOCUMENT_TEMPLATE_CATEGORY.Entity = value;
					if ((value != null))
					{
						value.T_DOCUMENT_TEMPLATEs.Add(this);
						this._Category = value.Id;
					}
					else
					{
						this._Category = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_DOCUMENT_TEMPLATE_CATEGORY");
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_DOCUMENT_TEMPLATE_CATEGORY")]
	public class T_DOCUMENT_TEMPLATE_CATEGORY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Name;
		
		private EntitySet<T_DOCUMENT_TEMPLATE> _T_DOCUMENT_TEMPLATEs;
		
		public T_DOCUMENT_TEMPLATE_CATEGORY()
		{
			this._T_DOCUMENT_TEMPLATEs = new EntitySet<T_DOCUMENT_TEMPLATE>(new Action<T_DOCUMENT_TEMPLATE>(this.attach_T_DOCUMENT_TEMPLATEs), new Action<T_DOCUMENT_TEMPLATE>(this.detach_T_DOCUMENT_TEMPLATEs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DOCUMENT_TEMPLATE_CATEGORY_T_DOCUMENT_TEMPLATE", Storage="_T_DOCUMENT_TEMPLATEs", ThisKey="Id", OtherKey="Category")]
		public EntitySet<T_DOCUMENT_TEMPLATE> T_DOCUMENT_TEMPLATEs
		{
			get
			{
				return this._T_DOCUMENT_TEMPLATEs;
			}
			set
			{
				this._T_DOCUMENT_TEMPLATEs.Assign(value);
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
		
		private void attach_T_DOCUMENT_TEMPLATEs(T_DOCUMENT_TEMPLATE entity)
		{
			this.SendPropertyChanging();
			entity.T_DOCUMENT_TEMPLATE_CATEGORY = this;
		}
		
		private void detach_T_DOCUMENT_TEMPLATEs(T_DOCUMENT_TEMPLATE entity)
		{
			this.SendPropertyChanging();
			entity.T_DOCUMENT_TEMPLATE_CATEGORY = null;
		}
	}
}

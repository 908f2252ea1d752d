namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_STATE")]
	public class T_ACT_STATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _NAME;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		public T_ACT_STATE()
		{
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="ACT_STATE")]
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
		#region INotifyPropertyChanged
		public event PropertyChangingEventHandler PropertyChanging;
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATE = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_STATUS")]
	public class T_ACT_STATUS : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		public T_ACT_STATUS()
		{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATUS_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="ACT_STATUS")]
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
		#region INotifyPropertyChanged
		public event PropertyChangingEventHandler PropertyChanging;
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATUS = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_STATUS = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACTPERSON_ACT")]
	public class T_ACTPERSON_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _ACT_PERSON;
		
		private System.Nullable<long> _ACT;
		
		private System.Nullable<long> _ACT_PERSON_TYPE;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;
		
		private EntityRef<T_ACT_PERSON_TYPE> _T_ACT_PERSON_TYPE;
		
		public T_ACTPERSON_ACT()
		{
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
			this._T_ACT_PERSON_TYPE = default(EntityRef<T_ACT_PERSON_TYPE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_PERSON", DbType="BigInt")]
		public System.Nullable<long> ACT_PERSON
		{
			get
			{
				return this._ACT_PERSON;
			}
			set
			{
				if ((this._ACT_PERSON != value))
				{
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT_PERSON = value;
					this.SendPropertyChanged("ACT_PERSON");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt")]
		public System.Nullable<long> ACT
		{
			get
			{
				return this._ACT;
			}
			set
			{
				if ((this._ACT != value))
				{
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT = value;
					this.SendPropertyChanged("ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_PERSON_TYPE", DbType="BigInt")]
		public System.Nullable<long> ACT_PERSON_TYPE
		{
			get
			{
				return this._ACT_PERSON_TYPE;
			}
			set
			{
				if ((this._ACT_PERSON_TYPE != value))
				{
					if (this._T_ACT_PERSON_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT_PERSON_TYPE = value;
					this.SendPropertyChanged("ACT_PERSON_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_ACTPERSON_ACT", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT.Entity = null;
						previousValue.T_ACTPERSON_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_ACTPERSON_ACTs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						this._ACT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACTPERSON_ACT", Storage="_T_ACT_PERSON", ThisKey="ACT_PERSON", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON T_ACT_PERSON
		{
			get
			{
				return this._T_ACT_PERSON.Entity;
			}
			set
			{
				T_ACT_PERSON previousValue = this._T_ACT_PERSON.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_PERSON.Entity = null;
						previousValue.T_ACTPERSON_ACTs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_ACTPERSON_ACTs.Add(this);
						this._ACT_PERSON = value.ID;
					}
					else
					{
						this._ACT_PERSON = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_TYPE_T_ACTPERSON_ACT", Storage="_T_ACT_PERSON_TYPE", ThisKey="ACT_PERSON_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON_TYPE T_ACT_PERSON_TYPE
		{
			get
			{
				return this._T_ACT_PERSON_TYPE.Entity;
			}
			set
			{
				T_ACT_PERSON_TYPE previousValue = this._T_ACT_PERSON_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_PERSON_TYPE.Entity = null;
						previousValue.T_ACTPERSON_ACTs.Remove(this);
					}
					this._T_ACT_PERSON_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_ACTPERSON_ACTs.Add(this);
						this._ACT_PERSON_TYPE = value.ID;
					}
					else
					{
						this._ACT_PERSON_TYPE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON_TYPE");
				}
			}
		}
		#region INotifyPropertyChanged
		public event PropertyChangingEventHandler PropertyChanging;
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
#pragma warning restore 1591

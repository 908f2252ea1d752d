#pragma warning disable 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_PERSON_GROUP")]
	public class T_ACT_PERSON_GROUP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Name;
		
		private string _Description;
		
		private System.Nullable<long> _ParentGroupId;

        private bool _IsRemoved;
		private EntitySet<T_ACT_PERSON_GROUP> _T_ACT_PERSON_GROUPs;
		
		private EntitySet<T_ACT_PERSON> _T_ACT_PERSONs;
		
		private EntityRef<T_ACT_PERSON_GROUP> _T_ACT_PERSON_GROUP1;
		
		public override string ToString()
		{
			return Name;
		}

		public T_ACT_PERSON_GROUP()
		{
			this._T_ACT_PERSON_GROUPs = new EntitySet<T_ACT_PERSON_GROUP>(new Action<T_ACT_PERSON_GROUP>(this.attach_T_ACT_PERSON_GROUPs), new Action<T_ACT_PERSON_GROUP>(this.detach_T_ACT_PERSON_GROUPs));
			this._T_ACT_PERSONs = new EntitySet<T_ACT_PERSON>(new Action<T_ACT_PERSON>(this.attach_T_ACT_PERSONs), new Action<T_ACT_PERSON>(this.detach_T_ACT_PERSONs));
			this._T_ACT_PERSON_GROUP1 = default(EntityRef<T_ACT_PERSON_GROUP>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentGroupId", DbType="BigInt")]
		public System.Nullable<long> ParentGroupId
		{
			get
			{
				return this._ParentGroupId;
			}
			set
			{
				if ((this._ParentGroupId != value))
				{
					if (this._T_ACT_PERSON_GROUP1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentGroupId = value;
					this.SendPropertyChanged("ParentGroupId");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsRemoved", DbType = "Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_GROUP_T_ACT_PERSON_GROUP", Storage="_T_ACT_PERSON_GROUPs", ThisKey="Id", OtherKey="ParentGroupId")]
		public EntitySet<T_ACT_PERSON_GROUP> T_ACT_PERSON_GROUPs
		{
			get
			{
				return this._T_ACT_PERSON_GROUPs;
			}
			set
			{
				this._T_ACT_PERSON_GROUPs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_GROUP_T_ACT_PERSON", Storage="_T_ACT_PERSONs", ThisKey="Id", OtherKey="GroupId")]
		public EntitySet<T_ACT_PERSON> T_ACT_PERSONs
		{
			get
			{
				return this._T_ACT_PERSONs;
			}
			set
			{
				this._T_ACT_PERSONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_GROUP_T_ACT_PERSON_GROUP", Storage="_T_ACT_PERSON_GROUP1", ThisKey="ParentGroupId", OtherKey="Id", IsForeignKey=true)]
		public T_ACT_PERSON_GROUP T_ACT_PERSON_GROUP1
		{
			get
			{
				return this._T_ACT_PERSON_GROUP1.Entity;
			}
			set
			{
				T_ACT_PERSON_GROUP previousValue = this._T_ACT_PERSON_GROUP1.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON_GROUP1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_PERSON_GROUP1.Entity = null;
						previousValue.T_ACT_PERSON_GROUPs.Remove(this);
					}
					this._T_ACT_PERSON_GROUP1.Entity = value;
					if ((value != null))
					{
						value.T_ACT_PERSON_GROUPs.Add(this);
						this._ParentGroupId = value.Id;
					}
					else
					{
						this._ParentGroupId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON_GROUP1");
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
		
		private void attach_T_ACT_PERSON_GROUPs(T_ACT_PERSON_GROUP entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON_GROUP1 = this;
		}
		
		private void detach_T_ACT_PERSON_GROUPs(T_ACT_PERSON_GROUP entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON_GROUP1 = null;
		}
		
		private void attach_T_ACT_PERSONs(T_ACT_PERSON entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON_GROUP = this;
		}
		
		private void detach_T_ACT_PERSONs(T_ACT_PERSON entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON_GROUP = null;
		}
	}
}
#pragma warning restore 1591

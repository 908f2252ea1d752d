namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_DOCUMENT")]
	public class T_DOCUMENT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _CriminalCaseId;
		
		private EntityRef<T_CRIME_CASE> _T_CRIME_CASE;
		
		public T_DOCUMENT()
		{
			this._T_CRIME_CASE = default(EntityRef<T_CRIME_CASE>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CriminalCaseId", DbType="BigInt")]
		public System.Nullable<long> CriminalCaseId
		{
			get
			{
				return this._CriminalCaseId;
			}
			set
			{
				if ((this._CriminalCaseId != value))
				{
					if (this._T_CRIME_CASE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CriminalCaseId = value;
					this.SendPropertyChanged("CriminalCaseId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_DOCUMENT", Storage="_T_CRIME_CASE", ThisKey="CriminalCaseId", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_CASE T_CRIME_CASE
		{
			get
			{
				return this._T_CRIME_CASE.Entity;
			}
			set
			{
				T_CRIME_CASE previousValue = this._T_CRIME_CASE.Entity;
				if (((previousValue != value) 
						|| (this._T_CRIME_CASE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CRIME_CASE.Entity = null;
						previousValue.T_DOCUMENTs.Remove(this);
					}
					this._T_CRIME_CASE.Entity = value;
					if ((value != null))
					{
						value.T_DOCUMENTs.Add(this);
						this._CriminalCaseId = value.Id;
					}
					else
					{
						this._CriminalCaseId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_CASE");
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
}

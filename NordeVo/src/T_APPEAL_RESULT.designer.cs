namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_APPEAL_RESULT")]
	public partial class T_APPEAL_RESULT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private EntitySet<T_APPEAL> _T_APPEALs;
		
		private EntitySet<T_CASSATION> _T_CASSATIONs;
		
    #region Расширяемость метода
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnNAMEChanging(string value);
    partial void OnNAMEChanged();
    #endregion
		
		public T_APPEAL_RESULT()
		{
			this._T_APPEALs = new EntitySet<T_APPEAL>(new Action<T_APPEAL>(this.attach_T_APPEALs), new Action<T_APPEAL>(this.detach_T_APPEALs));
			this._T_CASSATIONs = new EntitySet<T_CASSATION>(new Action<T_CASSATION>(this.attach_T_CASSATIONs), new Action<T_CASSATION>(this.detach_T_CASSATIONs));
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					this.OnNAMEChanging(value);
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
					this.OnNAMEChanged();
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
}
#pragma warning restore 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_ACT_TYPE")]
	public partial class T_MINEMPLOYEE_ACT_TYPE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _NAME;

		private EntitySet<T_MINEMPLOYEE_ACT> _T_MINEMPLOYEE_ACTs;
		
		private EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY> _T_MINEMPLOYEE_CASE_EXECUTORies;
		
		private EntitySet<T_MINEMPLOYEE_CASE_INSPECTION> _T_MINEMPLOYEE_CASE_INSPECTIONs;
		
		private EntitySet<T_MINEMPLOYEE_CLAIM> _T_MINEMPLOYEE_CLAIMs;
		
	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnNAMEChanging(string value);
	partial void OnNAMEChanged();
	#endregion
		
		public T_MINEMPLOYEE_ACT_TYPE()
		{
			this._T_MINEMPLOYEE_ACTs = new EntitySet<T_MINEMPLOYEE_ACT>(new Action<T_MINEMPLOYEE_ACT>(this.attach_T_MINEMPLOYEE_ACTs), new Action<T_MINEMPLOYEE_ACT>(this.detach_T_MINEMPLOYEE_ACTs));
			this._T_MINEMPLOYEE_CASE_EXECUTORies = new EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY>(new Action<T_MINEMPLOYEE_CASE_EXECUTORY>(this.attach_T_MINEMPLOYEE_CASE_EXECUTORies), new Action<T_MINEMPLOYEE_CASE_EXECUTORY>(this.detach_T_MINEMPLOYEE_CASE_EXECUTORies));
			this._T_MINEMPLOYEE_CASE_INSPECTIONs = new EntitySet<T_MINEMPLOYEE_CASE_INSPECTION>(new Action<T_MINEMPLOYEE_CASE_INSPECTION>(this.attach_T_MINEMPLOYEE_CASE_INSPECTIONs), new Action<T_MINEMPLOYEE_CASE_INSPECTION>(this.detach_T_MINEMPLOYEE_CASE_INSPECTIONs));
			this._T_MINEMPLOYEE_CLAIMs = new EntitySet<T_MINEMPLOYEE_CLAIM>(new Action<T_MINEMPLOYEE_CLAIM>(this.attach_T_MINEMPLOYEE_CLAIMs), new Action<T_MINEMPLOYEE_CLAIM>(this.detach_T_MINEMPLOYEE_CLAIMs));
			OnCreated();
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACTs", ThisKey="ID", OtherKey="MINEMPLOYEE_TYPE")]
		public EntitySet<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
		{
			get
			{
				return this._T_MINEMPLOYEE_ACTs;
			}
			set
			{
				this._T_MINEMPLOYEE_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_CASE_EXECUTORY", Storage="_T_MINEMPLOYEE_CASE_EXECUTORies", ThisKey="ID", OtherKey="EmploeeTypeId")]
		public EntitySet<T_MINEMPLOYEE_CASE_EXECUTORY> T_MINEMPLOYEE_CASE_EXECUTORies
		{
			get
			{
				return this._T_MINEMPLOYEE_CASE_EXECUTORies;
			}
			set
			{
				this._T_MINEMPLOYEE_CASE_EXECUTORies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_CASE_INSPECTION", Storage="_T_MINEMPLOYEE_CASE_INSPECTIONs", ThisKey="ID", OtherKey="EmploeeTypeId")]
		public EntitySet<T_MINEMPLOYEE_CASE_INSPECTION> T_MINEMPLOYEE_CASE_INSPECTIONs
		{
			get
			{
				return this._T_MINEMPLOYEE_CASE_INSPECTIONs;
			}
			set
			{
				this._T_MINEMPLOYEE_CASE_INSPECTIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_CLAIM", Storage="_T_MINEMPLOYEE_CLAIMs", ThisKey="ID", OtherKey="EmploeeTypeId")]
		public EntitySet<T_MINEMPLOYEE_CLAIM> T_MINEMPLOYEE_CLAIMs
		{
			get
			{
				return this._T_MINEMPLOYEE_CLAIMs;
			}
			set
			{
				this._T_MINEMPLOYEE_CLAIMs.Assign(value);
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
		
		private void attach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = this;
		}
		
		private void detach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = null;
		}
		
		private void attach_T_MINEMPLOYEE_CASE_EXECUTORies(T_MINEMPLOYEE_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = this;
		}
		
		private void detach_T_MINEMPLOYEE_CASE_EXECUTORies(T_MINEMPLOYEE_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = null;
		}
		
		private void attach_T_MINEMPLOYEE_CASE_INSPECTIONs(T_MINEMPLOYEE_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = this;
		}
		
		private void detach_T_MINEMPLOYEE_CASE_INSPECTIONs(T_MINEMPLOYEE_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = null;
		}
		
		private void attach_T_MINEMPLOYEE_CLAIMs(T_MINEMPLOYEE_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = this;
		}
		
		private void detach_T_MINEMPLOYEE_CLAIMs(T_MINEMPLOYEE_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINEMPLOYEE_ACT_TYPE = null;
		}
	}
}
#pragma warning restore 1591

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINISTRY_DEPARTMENT")]
	public class T_MINISTRY_DEPARTMENT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _ADDITIONAL;
		
		private bool _IsRemoved;
		
		private System.Nullable<long> _ParentDepartment;
		
		private bool _IsJudicalWork;
		
		private string _ShortName;
		
		private bool _IsOrganization;
		
		private EntitySet<T_CASE_INSPECTION> _T_CASE_INSPECTIONs;
		
		private EntitySet<T_CLAIM> _T_CLAIMs;
		
		private EntitySet<T_CLAIM> _T_CLAIMs1;
		
		private EntitySet<T_EMPLOEE_CASE_ACCESS> _T_EMPLOEE_CASE_ACCESSes;
		
		private EntitySet<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENTs;
		
		private EntitySet<T_R_BIND_DEPARTMENT_RIGHT> _T_R_BIND_DEPARTMENT_RIGHTs;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs1;
		
		private EntitySet<T_CASE_EXECUTORY> _T_CASE_EXECUTORies;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		private EntitySet<T_ACT_PERSON> _T_ACT_PERSONs;

		private EntitySet<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEEs;

		private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT1;
		
		public override string ToString()
		{
			return string.IsNullOrWhiteSpace(ShortName) ? NAME : ShortName;
		}

		long IEnumeratorTable.ID
		{
			get => ID;
			set => ID = value;
		}

		string IEnumeratorTable.NAME
		{
			get => NAME;
			set => NAME = value;
		}

		bool IEnumeratorTable.IsRemoved
		{
			get => IsRemoved;
			set => IsRemoved = value;
		}

		string IEnumeratorTable.Description
		{
			get => NAME;
			set {}
		}

		private void OnIsOrganizationChanged()
		{
			if (IsOrganization) IsJudicalWork = false;
		}

		public T_MINISTRY_DEPARTMENT()
		{
			this._T_CASE_INSPECTIONs = new EntitySet<T_CASE_INSPECTION>(new Action<T_CASE_INSPECTION>(this.attach_T_CASE_INSPECTIONs), new Action<T_CASE_INSPECTION>(this.detach_T_CASE_INSPECTIONs));
			this._T_CLAIMs = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(this.attach_T_CLAIMs), new Action<T_CLAIM>(this.detach_T_CLAIMs));
			this._T_CLAIMs1 = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(this.attach_T_CLAIMs1), new Action<T_CLAIM>(this.detach_T_CLAIMs1));
			this._T_EMPLOEE_CASE_ACCESSes = new EntitySet<T_EMPLOEE_CASE_ACCESS>(new Action<T_EMPLOEE_CASE_ACCESS>(this.attach_T_EMPLOEE_CASE_ACCESSes), new Action<T_EMPLOEE_CASE_ACCESS>(this.detach_T_EMPLOEE_CASE_ACCESSes));
			this._T_MINISTRY_DEPARTMENTs = new EntitySet<T_MINISTRY_DEPARTMENT>(new Action<T_MINISTRY_DEPARTMENT>(this.attach_T_MINISTRY_DEPARTMENTs), new Action<T_MINISTRY_DEPARTMENT>(this.detach_T_MINISTRY_DEPARTMENTs));
			this._T_R_BIND_DEPARTMENT_RIGHTs = new EntitySet<T_R_BIND_DEPARTMENT_RIGHT>(new Action<T_R_BIND_DEPARTMENT_RIGHT>(this.attach_T_R_BIND_DEPARTMENT_RIGHTs), new Action<T_R_BIND_DEPARTMENT_RIGHT>(this.detach_T_R_BIND_DEPARTMENT_RIGHTs));
			this._T_CRIME_CASEs = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs));
			this._T_CRIME_CASEs1 = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs1), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs1));
			this._T_CASE_EXECUTORies = new EntitySet<T_CASE_EXECUTORY>(new Action<T_CASE_EXECUTORY>(this.attach_T_CASE_EXECUTORies), new Action<T_CASE_EXECUTORY>(this.detach_T_CASE_EXECUTORies));
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
			this._T_ACT_PERSONs = new EntitySet<T_ACT_PERSON>(new Action<T_ACT_PERSON>(this.attach_T_ACT_PERSONs), new Action<T_ACT_PERSON>(this.detach_T_ACT_PERSONs));
			this._T_MINISTRY_EMPLOYEEs = new EntitySet<T_MINISTRY_EMPLOYEE>(new Action<T_MINISTRY_EMPLOYEE>(this.attach_T_MINISTRY_EMPLOYEEs), new Action<T_MINISTRY_EMPLOYEE>(this.detach_T_MINISTRY_EMPLOYEEs));
			this._T_MINISTRY_DEPARTMENT1 = default(EntityRef<T_MINISTRY_DEPARTMENT>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITIONAL", DbType="VarChar(MAX)")]
		public string ADDITIONAL
		{
			get
			{
				return this._ADDITIONAL;
			}
			set
			{
				if ((this._ADDITIONAL != value))
				{
					this.SendPropertyChanging();
					this._ADDITIONAL = value;
					this.SendPropertyChanged("ADDITIONAL");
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

		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentDepartment", DbType="BigInt")]
		public System.Nullable<long> ParentDepartment
		{
			get
			{
				return this._ParentDepartment;
			}
			set
			{
				if ((this._ParentDepartment != value))
				{
					if (this._T_MINISTRY_DEPARTMENT1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentDepartment = value;
					this.SendPropertyChanged("ParentDepartment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsJudicalWork", DbType="Bit NOT NULL")]
		public bool IsJudicalWork
		{
			get
			{
				return this._IsJudicalWork;
			}
			set
			{
				if ((this._IsJudicalWork != value))
				{
					this.SendPropertyChanging();
					this._IsJudicalWork = value;
					this.SendPropertyChanged("IsJudicalWork");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortName", DbType="VarChar(100)")]
		public string ShortName
		{
			get
			{
				return this._ShortName;
			}
			set
			{
				if ((this._ShortName != value))
				{
					this.SendPropertyChanging();
					this._ShortName = value;
					this.SendPropertyChanged("ShortName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOrganization", DbType="Bit NOT NULL")]
		public bool IsOrganization
		{
			get
			{
				return this._IsOrganization;
			}
			set
			{
				if ((this._IsOrganization != value))
				{
					this.SendPropertyChanging();
					this._IsOrganization = value;
					this.SendPropertyChanged("IsOrganization");
					this.OnIsOrganizationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CASE_INSPECTION", Storage="_T_CASE_INSPECTIONs", ThisKey="ID", OtherKey="OrganizationId")]
		public EntitySet<T_CASE_INSPECTION> T_CASE_INSPECTIONs
		{
			get
			{
				return this._T_CASE_INSPECTIONs;
			}
			set
			{
				this._T_CASE_INSPECTIONs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CLAIM", Storage="_T_CLAIMs", ThisKey="ID", OtherKey="OrganizationId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CLAIM1", Storage="_T_CLAIMs1", ThisKey="ID", OtherKey="CardResponsibleMinistryDepartmentId")]
		public EntitySet<T_CLAIM> T_CLAIMs1
		{
			get
			{
				return this._T_CLAIMs1;
			}
			set
			{
				this._T_CLAIMs1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_EMPLOEE_CASE_ACCESS", Storage="_T_EMPLOEE_CASE_ACCESSes", ThisKey="ID", OtherKey="AccessDepartmentId")]
		public EntitySet<T_EMPLOEE_CASE_ACCESS> T_EMPLOEE_CASE_ACCESSes
		{
			get
			{
				return this._T_EMPLOEE_CASE_ACCESSes;
			}
			set
			{
				this._T_EMPLOEE_CASE_ACCESSes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_MINISTRY_DEPARTMENT", Storage="_T_MINISTRY_DEPARTMENTs", ThisKey="ID", OtherKey="ParentDepartment")]
		public EntitySet<T_MINISTRY_DEPARTMENT> T_MINISTRY_DEPARTMENTs
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENTs;
			}
			set
			{
				this._T_MINISTRY_DEPARTMENTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_R_BIND_DEPARTMENT_RIGHT", Storage="_T_R_BIND_DEPARTMENT_RIGHTs", ThisKey="ID", OtherKey="DepartmentId")]
		public EntitySet<T_R_BIND_DEPARTMENT_RIGHT> T_R_BIND_DEPARTMENT_RIGHTs
		{
			get
			{
				return this._T_R_BIND_DEPARTMENT_RIGHTs;
			}
			set
			{
				this._T_R_BIND_DEPARTMENT_RIGHTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CRIME_CASE", Storage="_T_CRIME_CASEs", ThisKey="ID", OtherKey="MainTab_Department")]
		public EntitySet<T_CRIME_CASE> T_CRIME_CASEs
		{
			get
			{
				return this._T_CRIME_CASEs;
			}
			set
			{
				this._T_CRIME_CASEs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CRIME_CASE1", Storage="_T_CRIME_CASEs1", ThisKey="ID", OtherKey="MainTab_Department")]
		public EntitySet<T_CRIME_CASE> T_CRIME_CASEs1
		{
			get
			{
				return this._T_CRIME_CASEs1;
			}
			set
			{
				this._T_CRIME_CASEs1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORies", ThisKey="ID", OtherKey="OrganizationId")]
		public EntitySet<T_CASE_EXECUTORY> T_CASE_EXECUTORies
		{
			get
			{
				return this._T_CASE_EXECUTORies;
			}
			set
			{
				this._T_CASE_EXECUTORies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="OrganizationId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_ACT_PERSON", Storage="_T_ACT_PERSONs", ThisKey="ID", OtherKey="OrganizationId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_MINISTRY_EMPLOYEE", Storage="_T_MINISTRY_EMPLOYEEs", ThisKey="ID", OtherKey="MINISTRY_DEPARTMENT")]
		public EntitySet<T_MINISTRY_EMPLOYEE> T_MINISTRY_EMPLOYEEs
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEEs;
			}
			set
			{
				this._T_MINISTRY_EMPLOYEEs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_MINISTRY_DEPARTMENT", Storage="_T_MINISTRY_DEPARTMENT1", ThisKey="ParentDepartment", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT1
		{
			get
			{
				return this._T_MINISTRY_DEPARTMENT1.Entity;
			}
			set
			{
				T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT1.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_DEPARTMENT1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINISTRY_DEPARTMENT1.Entity = null;
						previousValue.T_MINISTRY_DEPARTMENTs.Remove(this);
					}
					this._T_MINISTRY_DEPARTMENT1.Entity = value;
					if ((value != null))
					{
						value.T_MINISTRY_DEPARTMENTs.Add(this);
						this._ParentDepartment = value.ID;
					}
					else
					{
						this._ParentDepartment = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_DEPARTMENT1");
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

		private void attach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_CLAIMs(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_CLAIMs1(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT1 = this;
		}
		
		private void detach_T_CLAIMs1(T_CLAIM entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT1 = null;
		}
		
		private void attach_T_EMPLOEE_CASE_ACCESSes(T_EMPLOEE_CASE_ACCESS entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_EMPLOEE_CASE_ACCESSes(T_EMPLOEE_CASE_ACCESS entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_MINISTRY_DEPARTMENTs(T_MINISTRY_DEPARTMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT1 = this;
		}
		
		private void detach_T_MINISTRY_DEPARTMENTs(T_MINISTRY_DEPARTMENT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT1 = null;
		}
		
		private void attach_T_R_BIND_DEPARTMENT_RIGHTs(T_R_BIND_DEPARTMENT_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_R_BIND_DEPARTMENT_RIGHTs(T_R_BIND_DEPARTMENT_RIGHT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_CRIME_CASEs1(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT1 = this;
		}
		
		private void detach_T_CRIME_CASEs1(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT1 = null;
		}
		
		private void attach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_ACT_PERSONs(T_ACT_PERSON entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_ACT_PERSONs(T_ACT_PERSON entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}
		
		private void attach_T_MINISTRY_EMPLOYEEs(T_MINISTRY_EMPLOYEE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = this;
		}
		
		private void detach_T_MINISTRY_EMPLOYEEs(T_MINISTRY_EMPLOYEE entity)
		{
			this.SendPropertyChanging();
			entity.T_MINISTRY_DEPARTMENT = null;
		}

	}
}
#pragma warning restore 1591

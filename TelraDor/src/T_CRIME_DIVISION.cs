/*
 * Maps dbo.T_CRIME_DIVISION to an entity with an identity key, a title, an address, a description
 * and a nullable soft-delete flag, plus three one-to-many links. Cases refer to a division in two
 * separate roles: through ProceedingTab_Division, collected in T_CRIME_CASEs, and through
 * EnforcementTab_Division, collected in T_CRIME_CASEs1. Officers refer to it through DivisionId.
 * Each set gets its own attach and detach callbacks in the constructor, and these set or clear the
 * matching reference on the child. Column setters raise PropertyChanging before and
 * PropertyChanged after a real change.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_DIVISION")]
	public class T_CRIME_DIVISION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Title;
		
		private string _Address;
		
		private string _Description;
		
		/// <summary>
		/// Nullable, unlike the bool on the category table: the Bit column allows NULL, so null,
		/// false and true are three distinct values, and code testing for removal has to decide how
		/// to treat null.
		/// </summary>
		private System.Nullable<bool> _IsRemoved;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs;
		
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs1;
		
		private EntitySet<T_CRIME_LAW_OFFICER> _T_CRIME_LAW_OFFICERs;
		
		public T_CRIME_DIVISION()
		{
			this._T_CRIME_CASEs = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs));
			// A second set over the same case type with its own callbacks, because it matches a
			// different key on the case; sharing callbacks with the first set would set the wrong
			// reference.
			this._T_CRIME_CASEs1 = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs1), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs1));
			this._T_CRIME_LAW_OFFICERs = new EntitySet<T_CRIME_LAW_OFFICER>(new Action<T_CRIME_LAW_OFFICER>(this.attach_T_CRIME_LAW_OFFICERs), new Action<T_CRIME_LAW_OFFICER>(this.detach_T_CRIME_LAW_OFFICERs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(MAX)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="VarChar(MAX)")]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit")]
		public System.Nullable<bool> IsRemoved
		{
			get
			{
				return this._IsRemoved;
			}
			set
			{
				// Lifted comparison on the nullable: going from null to false counts as a change
				// and raises both events, while null to null does not.
				if ((this._IsRemoved != value))
				{
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_DIVISION_T_CRIME_CASE", Storage="_T_CRIME_CASEs", ThisKey="Id", OtherKey="ProceedingTab_Division")]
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
		
		/// <summary>
		/// Uses the same Id as T_CRIME_CASEs but matches it against EnforcementTab_Division, so a
		/// single case can appear in both sets of one division or in sets of two different
		/// divisions.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_DIVISION_T_CRIME_CASE1", Storage="_T_CRIME_CASEs1", ThisKey="Id", OtherKey="EnforcementTab_Division")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_DIVISION_T_CRIME_LAW_OFFICER", Storage="_T_CRIME_LAW_OFFICERs", ThisKey="Id", OtherKey="DivisionId")]
		public EntitySet<T_CRIME_LAW_OFFICER> T_CRIME_LAW_OFFICERs
		{
			get
			{
				return this._T_CRIME_LAW_OFFICERs;
			}
			set
			{
				this._T_CRIME_LAW_OFFICERs.Assign(value);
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
		
		private void attach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			// Sets the case's T_CRIME_DIVISION reference, which pairs with the
			// ProceedingTab_Division set; detach below clears it to null.
			entity.T_CRIME_DIVISION = this;
		}
		
		private void detach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_DIVISION = null;
		}
		
		private void attach_T_CRIME_CASEs1(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			// Sets T_CRIME_DIVISION1 rather than T_CRIME_DIVISION, tying this set to the case's
			// second division reference; swapping the two would move the case's other role
			// instead.
			entity.T_CRIME_DIVISION1 = this;
		}
		
		private void detach_T_CRIME_CASEs1(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_DIVISION1 = null;
		}
		
		private void attach_T_CRIME_LAW_OFFICERs(T_CRIME_LAW_OFFICER entity)
		{
			this.SendPropertyChanging();
			// Officers have a single link to a division, so attaching sets only T_CRIME_DIVISION
			// on the officer, and detach below clears it.
			entity.T_CRIME_DIVISION = this;
		}
		
		private void detach_T_CRIME_LAW_OFFICERs(T_CRIME_LAW_OFFICER entity)
		{
			this.SendPropertyChanging();
			entity.T_CRIME_DIVISION = null;
		}
	}
}

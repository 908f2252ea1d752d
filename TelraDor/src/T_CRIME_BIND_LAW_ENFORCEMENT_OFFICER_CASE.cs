/*
 * Maps a row of dbo.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE, which links one crime case to one
 * law officer through two BigInt key columns. Each key is paired with an EntityRef. Setting the
 * reference updates both the key and the other side's T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs
 * collection. Setting the raw key is allowed only while its reference has not been loaded or
 * assigned. Setters raise PropertyChanging before writing and PropertyChanged after, so a change
 * tracker sees old values first.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE")]
	public class T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _CrimeCaseId;
		
		private long _LawOfficerId;
		
		private EntityRef<T_CRIME_CASE> _T_CRIME_CASE;
		
		private EntityRef<T_CRIME_LAW_OFFICER> _T_CRIME_LAW_OFFICER;
		
		public T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE()
		{
			// Default references count as neither loaded nor assigned, which keeps CrimeCaseId and
			// LawOfficerId writable until a reference is first read or set.
			this._T_CRIME_CASE = default(EntityRef<T_CRIME_CASE>);
			this._T_CRIME_LAW_OFFICER = default(EntityRef<T_CRIME_LAW_OFFICER>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CrimeCaseId", DbType="BigInt NOT NULL")]
		public long CrimeCaseId
		{
			get
			{
				return this._CrimeCaseId;
			}
			set
			{
				if ((this._CrimeCaseId != value))
				{
					// Once the case reference is loaded or assigned, the raw key is locked and
					// this throws ForeignKeyReferenceAlreadyHasValueException. After that, change
					// the case through T_CRIME_CASE.
					if (this._T_CRIME_CASE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CrimeCaseId = value;
					this.SendPropertyChanged("CrimeCaseId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LawOfficerId", DbType="BigInt NOT NULL")]
		public long LawOfficerId
		{
			get
			{
				return this._LawOfficerId;
			}
			set
			{
				if ((this._LawOfficerId != value))
				{
					if (this._T_CRIME_LAW_OFFICER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._LawOfficerId = value;
					this.SendPropertyChanged("LawOfficerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE", Storage="_T_CRIME_CASE", ThisKey="CrimeCaseId", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_CASE T_CRIME_CASE
		{
			get
			{
				return this._T_CRIME_CASE.Entity;
			}
			set
			{
				T_CRIME_CASE previousValue = this._T_CRIME_CASE.Entity;
				// The second test lets even a null assignment run on a never-loaded reference.
				// Doing so marks the reference as assigned and zeroes the key.
				if (((previousValue != value) 
						|| (this._T_CRIME_CASE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old case's collection is changed. If
						// that collection's remove handler sets this property to null, this setter
						// then sees null on a loaded reference and returns without recursing.
						this._T_CRIME_CASE.Entity = null;
						previousValue.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Remove(this);
					}
					this._T_CRIME_CASE.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Add(this);
						// Writes the backing field, which skips the CrimeCaseId lock check and its
						// event. A case not yet submitted still has Id 0, and that 0 is what gets
						// copied here.
						this._CrimeCaseId = value.Id;
					}
					else
					{
						// The column is NOT NULL, so clearing the reference sets the key to 0
						// instead of null.
						this._CrimeCaseId = default(long);
					}
					this.SendPropertyChanged("T_CRIME_CASE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_LAW_OFFICER_T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE", Storage="_T_CRIME_LAW_OFFICER", ThisKey="LawOfficerId", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_LAW_OFFICER T_CRIME_LAW_OFFICER
		{
			get
			{
				return this._T_CRIME_LAW_OFFICER.Entity;
			}
			set
			{
				T_CRIME_LAW_OFFICER previousValue = this._T_CRIME_LAW_OFFICER.Entity;
				if (((previousValue != value) 
						|| (this._T_CRIME_LAW_OFFICER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CRIME_LAW_OFFICER.Entity = null;
						previousValue.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Remove(this);
					}
					this._T_CRIME_LAW_OFFICER.Entity = value;
					if ((value != null))
					{
						value.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Add(this);
						// Same steps for the officer. The officer's Id goes straight into the key
						// field with no LawOfficerId event, and this row joins that officer's
						// T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.
						this._LawOfficerId = value.Id;
					}
					else
					{
						this._LawOfficerId = default(long);
					}
					this.SendPropertyChanged("T_CRIME_LAW_OFFICER");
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

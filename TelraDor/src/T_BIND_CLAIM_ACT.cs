/*
 * Maps dbo.T_BIND_CLAIM_ACT for LINQ to SQL, a row binding one T_CLAIM to one T_ACT through the
 * non-nullable keys ClaimId and ActId. The association setters keep each key, its EntityRef and
 * the parent's T_BIND_CLAIM_ACTs collection in step, and the key setters throw once the matching
 * reference is loaded or assigned. Because both key columns are NOT NULL, clearing an association
 * leaves its key at 0 rather than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelraDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_CLAIM_ACT")]
	public class T_BIND_CLAIM_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		/// <summary>
		/// This is non-nullable like its column, so a binding created without a claim reads ClaimId
		/// as 0.
		/// </summary>
		private long _ClaimId;
		
		private long _ActId;
		
		private EntityRef<T_CLAIM> _T_CLAIM;
		
		private EntityRef<T_ACT> _T_ACT;
		
		public T_BIND_CLAIM_ACT()
		{
			this._T_CLAIM = default(EntityRef<T_CLAIM>);
			this._T_ACT = default(EntityRef<T_ACT>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimId", DbType="BigInt NOT NULL")]
		public long ClaimId
		{
			get
			{
				return this._ClaimId;
			}
			set
			{
				if ((this._ClaimId != value))
				{
					// After T_CLAIM is set to a claim with ID 3, writing 4 here throws
					// ForeignKeyReferenceAlreadyHasValueException, while writing 3 is skipped as
					// no change.
					if (this._T_CLAIM.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ClaimId = value;
					this.SendPropertyChanged("ClaimId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActId", DbType="BigInt NOT NULL")]
		public long ActId
		{
			get
			{
				return this._ActId;
			}
			set
			{
				if ((this._ActId != value))
				{
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActId = value;
					this.SendPropertyChanged("ActId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_BIND_CLAIM_ACT", Storage="_T_CLAIM", ThisKey="ClaimId", OtherKey="ID", IsForeignKey=true)]
		public T_CLAIM T_CLAIM
		{
			get
			{
				return this._T_CLAIM.Entity;
			}
			set
			{
				T_CLAIM previousValue = this._T_CLAIM.Entity;
				// This runs on a real change, or on the first assignment while the reference is
				// still unloaded, which then arms the ClaimId guard.
				if (((previousValue != value) 
							|| (this._T_CLAIM.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old claim's collection drops this
						// binding.
						this._T_CLAIM.Entity = null;
						previousValue.T_BIND_CLAIM_ACTs.Remove(this);
					}
					this._T_CLAIM.Entity = value;
					if ((value != null))
					{
						value.T_BIND_CLAIM_ACTs.Add(this);
						this._ClaimId = value.ID;
					}
					else
					{
						// The column cannot be NULL, so clearing T_CLAIM sets ClaimId to 0.
						this._ClaimId = default(long);
					}
					this.SendPropertyChanged("T_CLAIM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_CLAIM_ACT", Storage="_T_ACT", ThisKey="ActId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_BIND_CLAIM_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_BIND_CLAIM_ACTs.Add(this);
						// The act's ID is written straight into the field, skipping the ActId
						// guard; only T_ACT is announced.
						this._ActId = value.ID;
					}
					else
					{
						// Like ClaimId, ActId falls back to 0 when the act is cleared, since the
						// column cannot hold NULL.
						this._ActId = default(long);
					}
					this.SendPropertyChanged("T_ACT");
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

/*
 * Maps one row of the payment table to an object that LINQ to SQL can track, query and save.
 * Scalar columns sit in private fields behind properties that raise PropertyChanging before a real
 * change and PropertyChanged after it, and the change tracker relies on these events to notice
 * edits. Four nullable key columns each pair with an EntityRef: to a claim, a category, an act and
 * an act person. The reference setters keep the key, the reference and the other side's T_PAYMENTs
 * collection in step. Once a reference is loaded or assigned, its key can only change through that
 * reference.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_PAYMENT")]
	public class T_PAYMENT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging call, so no property name is reported
		/// before a change and no new args object is built per edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _CaseId;
		
		private System.Nullable<long> _ClaimId;
		
		private System.Nullable<long> _ActPersonId;
		
		private bool _IsOutgoing;
		
		private decimal _PaymentSum;
		
		private System.Nullable<long> _PaymentCategoryId;
		
		private bool _IsRemoved;
		
		private System.Nullable<System.DateTime> _PaymentDate;
		
		private EntityRef<T_CLAIM> _T_CLAIM;
		
		private EntityRef<T_PAYMENT_CATEGORY> _T_PAYMENT_CATEGORY;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;

		/// <summary>
		/// Starts all four references empty, so HasLoadedOrAssignedValue is false and the key
		/// setters accept raw key values until a related entity is loaded or assigned.
		/// </summary>
		public T_PAYMENT()
		{
			this._T_CLAIM = default(EntityRef<T_CLAIM>);
			this._T_PAYMENT_CATEGORY = default(EntityRef<T_PAYMENT_CATEGORY>);
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
		}

		/// <summary>
		/// Identity key: the database assigns the value on insert, and AutoSync.OnInsert copies it
		/// back into this property after the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality test makes assigning the current value a no-op that raises no
				// events, so the tracker records only real changes.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CaseId", DbType="BigInt")]
		public System.Nullable<long> CaseId
		{
			get
			{
				return this._CaseId;
			}
			set
			{
				if ((this._CaseId != value))
				{
					// Once the act reference is loaded or assigned, the raw key is locked so the
					// two cannot disagree, and the act must be changed through T_ACT instead.
					// Because the equality test runs first, re-assigning the same key, such as 5
					// over 5, still succeeds.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CaseId = value;
					this.SendPropertyChanged("CaseId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimId", DbType="BigInt")]
		public System.Nullable<long> ClaimId
		{
			get
			{
				return this._ClaimId;
			}
			set
			{
				if ((this._ClaimId != value))
				{
					if (this._T_CLAIM.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ClaimId = value;
					this.SendPropertyChanged("ClaimId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActPersonId", DbType="BigInt")]
		public System.Nullable<long> ActPersonId
		{
			get
			{
				return this._ActPersonId;
			}
			set
			{
				if ((this._ActPersonId != value))
				{
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActPersonId = value;
					this.SendPropertyChanged("ActPersonId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOutgoing", DbType="Bit NOT NULL")]
		public bool IsOutgoing
		{
			get
			{
				return this._IsOutgoing;
			}
			set
			{
				if ((this._IsOutgoing != value))
				{
					this.SendPropertyChanging();
					this._IsOutgoing = value;
					this.SendPropertyChanged("IsOutgoing");
				}
			}
		}
		
		/// <summary>
		/// The column keeps two decimal places and up to thirteen digits before the point; this
		/// setter does no range or scale check of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentSum", DbType="Decimal(15,2) NOT NULL")]
		public decimal PaymentSum
		{
			get
			{
				return this._PaymentSum;
			}
			set
			{
				if ((this._PaymentSum != value))
				{
					this.SendPropertyChanging();
					this._PaymentSum = value;
					this.SendPropertyChanged("PaymentSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentCategoryId", DbType="BigInt")]
		public System.Nullable<long> PaymentCategoryId
		{
			get
			{
				return this._PaymentCategoryId;
			}
			set
			{
				if ((this._PaymentCategoryId != value))
				{
					if (this._T_PAYMENT_CATEGORY.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PaymentCategoryId = value;
					this.SendPropertyChanged("PaymentCategoryId");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PaymentDate
		{
			get
			{
				return this._PaymentDate;
			}
			set
			{
				if ((this._PaymentDate != value))
				{
					this.SendPropertyChanging();
					this._PaymentDate = value;
					this.SendPropertyChanged("PaymentDate");
				}
			}
		}
		
		/// <summary>
		/// ClaimId holds the key that matches the claim's ID. Example: the payment is under claim
		/// A, and B.ID is 7. Setting T_CLAIM to B removes the payment from A's T_PAYMENTs, adds it
		/// to B's, sets the key to 7 and raises one changing and one changed event. A later ClaimId
		/// = 8 then throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_PAYMENT", Storage="_T_CLAIM", ThisKey="ClaimId", OtherKey="ID", IsForeignKey=true)]
		public T_CLAIM T_CLAIM
		{
			get
			{
				return this._T_CLAIM.Entity;
			}
			set
			{
				T_CLAIM previousValue = this._T_CLAIM.Entity;
				// The second condition lets the first assignment go through even when it equals
				// the current empty value, such as null on a never-loaded reference, so the
				// reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._T_CLAIM.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old claim's collection is touched,
						// so anything reading T_CLAIM during the removal sees null rather than the
						// old claim.
						this._T_CLAIM.Entity = null;
						previousValue.T_PAYMENTs.Remove(this);
					}
					this._T_CLAIM.Entity = value;
					if ((value != null))
					{
						value.T_PAYMENTs.Add(this);
						// Writes the field directly, since the ClaimId setter would throw now that
						// a claim is assigned.
						this._ClaimId = value.ID;
					}
					else
					{
						// Clearing the reference also clears the key, leaving the payment with no
						// claim.
						this._ClaimId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CLAIM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_PAYMENT_CATEGORY_T_PAYMENT", Storage="_T_PAYMENT_CATEGORY", ThisKey="PaymentCategoryId", OtherKey="ID", IsForeignKey=true)]
		public T_PAYMENT_CATEGORY T_PAYMENT_CATEGORY
		{
			get
			{
				return this._T_PAYMENT_CATEGORY.Entity;
			}
			set
			{
				T_PAYMENT_CATEGORY previousValue = this._T_PAYMENT_CATEGORY.Entity;
				if (((previousValue != value) 
							|| (this._T_PAYMENT_CATEGORY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_PAYMENT_CATEGORY.Entity = null;
						previousValue.T_PAYMENTs.Remove(this);
					}
					this._T_PAYMENT_CATEGORY.Entity = value;
					if ((value != null))
					{
						value.T_PAYMENTs.Add(this);
						this._PaymentCategoryId = value.ID;
					}
					else
					{
						this._PaymentCategoryId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_PAYMENT_CATEGORY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_PAYMENT", Storage="_T_ACT", ThisKey="CaseId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_PAYMENTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_PAYMENTs.Add(this);
						this._CaseId = value.ID;
					}
					else
					{
						this._CaseId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_PAYMENT", Storage="_T_ACT_PERSON", ThisKey="ActPersonId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_PAYMENTs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_PAYMENTs.Add(this);
						this._ActPersonId = value.ID;
					}
					else
					{
						this._ActPersonId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Fired before every real change with an empty property name, so listeners learn only that
		/// the object is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the name of the property that changed; reference setters report the reference
		/// name such as T_CLAIM, not the key column they also update.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

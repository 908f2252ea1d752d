/*
 * Maps two LINQ to SQL link tables to entity classes: one row ties a claim to a case inspection,
 * the other ties a judge, a court-session chronology and an instance together with a free-text
 * role. Each scalar setter compares the new value with the stored one and, only when they differ,
 * raises PropertyChanging, stores the value, then raises PropertyChanged. A foreign-key column and
 * its EntityRef association share one stored id. Assigning an entity copies its key into that id
 * and updates the parent's child collection. Once an entity is loaded or assigned, writing the id
 * directly is refused.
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

	/// <summary>
	/// Link row with two BigInt NOT NULL keys, so a detached side leaves its key at 0 rather than
	/// null.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_CLAIM_INSPECTION")]
	public class T_BIND_CLAIM_INSPECTION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging
		/// event, so that notification never names the property and nothing is allocated per
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _ClaimId;
		
		private long _InspectionId;

		/// <summary>
		/// Holders for the two parent rows; each starts with no loaded or assigned value, the only
		/// state in which the matching id setter may still be written directly.
		/// </summary>
		private EntityRef<T_CASE_INSPECTION> _T_CASE_INSPECTION;

		private EntityRef<T_CLAIM> _T_CLAIM;

		public T_BIND_CLAIM_INSPECTION()
		{
			this._T_CASE_INSPECTION = default(EntityRef<T_CASE_INSPECTION>);
			this._T_CLAIM = default(EntityRef<T_CLAIM>);
		}

		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert has LINQ to SQL read the
		/// generated value back into this property after an insert, so a new unsaved row holds 0.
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
				// An equal value returns early, so assigning the same number raises no events.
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
					// Once T_CLAIM holds an entity the id belongs to that reference: after T_CLAIM
					// is set to a claim with ID 42, ClaimId = 7 throws
					// ForeignKeyReferenceAlreadyHasValueException, while ClaimId = 42 passes
					// silently because the equality check comes first.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectionId", DbType="BigInt NOT NULL")]
		public long InspectionId
		{
			get
			{
				return this._InspectionId;
			}
			set
			{
				if ((this._InspectionId != value))
				{
					if (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InspectionId = value;
					this.SendPropertyChanged("InspectionId");
				}
			}
		}

		/// <summary>
		/// Parent side of InspectionId, matched against the inspection's ID column; the setter
		/// keeps this reference, InspectionId and the inspection's T_BIND_CLAIM_INSPECTIONs
		/// collection consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_INSPECTION_T_BIND_CLAIM_INSPECTION", Storage="_T_CASE_INSPECTION", ThisKey="InspectionId", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_INSPECTION T_CASE_INSPECTION
		{
			get
			{
				return this._T_CASE_INSPECTION.Entity;
			}
			set
			{
				T_CASE_INSPECTION previousValue = this._T_CASE_INSPECTION.Entity;
				// Runs when the reference changes or has never been loaded or assigned, so even
				// assigning null to an untouched reference goes through once and from then on
				// counts as assigned.
				if (((previousValue != value) 
							|| (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection removes this
						// row, so any re-entry into this setter during that removal finds no
						// previous parent to detach again.
						this._T_CASE_INSPECTION.Entity = null;
						previousValue.T_BIND_CLAIM_INSPECTIONs.Remove(this);
					}
					this._T_CASE_INSPECTION.Entity = value;
					if ((value != null))
					{
						value.T_BIND_CLAIM_INSPECTIONs.Add(this);
						// The key is written to the field rather than through InspectionId, whose
						// guard would now throw; no separate InspectionId event is raised. An
						// inspection with ID 15 leaves InspectionId at 15.
						this._InspectionId = value.ID;
					}
					else
					{
						// Detaching resets the key to 0, since this column cannot hold null.
						this._InspectionId = default(long);
					}
					this.SendPropertyChanged("T_CASE_INSPECTION");
				}
			}
		}
		
		/// <summary>
		/// Same detach, attach and key-copy sequence as T_CASE_INSPECTION, here for ClaimId and the
		/// claim's T_BIND_CLAIM_INSPECTIONs collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_BIND_CLAIM_INSPECTION", Storage="_T_CLAIM", ThisKey="ClaimId", OtherKey="ID", IsForeignKey=true)]
		public T_CLAIM T_CLAIM
		{
			get
			{
				return this._T_CLAIM.Entity;
			}
			set
			{
				T_CLAIM previousValue = this._T_CLAIM.Entity;
				if (((previousValue != value) 
							|| (this._T_CLAIM.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CLAIM.Entity = null;
						previousValue.T_BIND_CLAIM_INSPECTIONs.Remove(this);
					}
					this._T_CLAIM.Entity = value;
					if ((value != null))
					{
						value.T_BIND_CLAIM_INSPECTIONs.Add(this);
						this._ClaimId = value.ID;
					}
					else
					{
						this._ClaimId = default(long);
					}
					this.SendPropertyChanged("T_CLAIM");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each field write so listeners see the object while it still holds its old
		/// values; nothing happens when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write; association setters pass the association's name, not that of the
		/// key column they also updated.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Link row whose three keys are nullable BigInt columns, so each association can be cleared
	/// back to null, plus a Role text column that belongs to no association.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY")]
	public class T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _JudgeId;
		
		private System.Nullable<long> _ChronologyId;
		
		private string _Role;

		private System.Nullable<long> _InstanceId;

		private EntityRef<T_INSTANCE> _T_INSTANCE;

		private EntityRef<T_JUDGE> _T_JUDGE;

		private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY;

		public T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY()
		{
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			this._T_JUDGE = default(EntityRef<T_JUDGE>);
			this._T_COURT_SESSION_CHRONOLOGY = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JudgeId", DbType="BigInt")]
		public System.Nullable<long> JudgeId
		{
			get
			{
				return this._JudgeId;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and raises nothing, while
				// null against a value counts as a change.
				if ((this._JudgeId != value))
				{
					if (this._T_JUDGE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._JudgeId = value;
					this.SendPropertyChanged("JudgeId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyId", DbType="BigInt")]
		public System.Nullable<long> ChronologyId
		{
			get
			{
				return this._ChronologyId;
			}
			set
			{
				if ((this._ChronologyId != value))
				{
					if (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ChronologyId = value;
					this.SendPropertyChanged("ChronologyId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="VarChar(MAX)")]
		public string Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				// Strings compare by value, so assigning an equal copy raises no events; Role has
				// no association and therefore no guard.
				if ((this._Role != value))
				{
					this.SendPropertyChanging();
					this._Role = value;
					this.SendPropertyChanged("Role");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceId", DbType="BigInt")]
		public System.Nullable<long> InstanceId
		{
			get
			{
				return this._InstanceId;
			}
			set
			{
				if ((this._InstanceId != value))
				{
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InstanceId = value;
					this.SendPropertyChanged("InstanceId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY", Storage="_T_INSTANCE", ThisKey="InstanceId", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE.Entity = null;
						previousValue.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(this);
						this._InstanceId = value.ID;
					}
					else
					{
						// Clearing the instance sets InstanceId to null, which this nullable
						// column can store.
						this._InstanceId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		/// <summary>
		/// Judge side via JudgeId, kept in step with the judge's
		/// T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JUDGE_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY", Storage="_T_JUDGE", ThisKey="JudgeId", OtherKey="ID", IsForeignKey=true)]
		public T_JUDGE T_JUDGE
		{
			get
			{
				return this._T_JUDGE.Entity;
			}
			set
			{
				T_JUDGE previousValue = this._T_JUDGE.Entity;
				if (((previousValue != value) 
							|| (this._T_JUDGE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_JUDGE.Entity = null;
						previousValue.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_JUDGE.Entity = value;
					if ((value != null))
					{
						value.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(this);
						// The judge's long ID becomes the nullable key; a judge with ID 3 gives
						// JudgeId 3.
						this._JudgeId = value.ID;
					}
					else
					{
						this._JudgeId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_JUDGE");
				}
			}
		}
		
		/// <summary>
		/// Chronology side via ChronologyId; assigning null clears ChronologyId to null rather than
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGY", ThisKey="ChronologyId", OtherKey="ID", IsForeignKey=true)]
		public T_COURT_SESSION_CHRONOLOGY T_COURT_SESSION_CHRONOLOGY
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGY.Entity;
			}
			set
			{
				T_COURT_SESSION_CHRONOLOGY previousValue = this._T_COURT_SESSION_CHRONOLOGY.Entity;
				if (((previousValue != value) 
							|| (this._T_COURT_SESSION_CHRONOLOGY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_COURT_SESSION_CHRONOLOGY.Entity = null;
						previousValue.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Remove(this);
					}
					this._T_COURT_SESSION_CHRONOLOGY.Entity = value;
					if ((value != null))
					{
						value.T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Add(this);
						this._ChronologyId = value.ID;
					}
					else
					{
						this._ChronologyId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT_SESSION_CHRONOLOGY");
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
#pragma warning restore 1591

/*
 * LINQ to SQL entity for one row of dbo.T_FILES: a stored file or web link with its name,
 * description, remove flag and optional binary data, tied by nullable keys to up to seven parent
 * rows. Every mapped setter raises PropertyChanging before writing and PropertyChanged after,
 * which lets a change tracker record original values. Each parent has a key property and an
 * association property over one shared backing field. The association setter keeps the key, this
 * object and the parent's T_FILEs collection in step. Once a parent reference is loaded or
 * assigned, that parent's key setter throws, so from then on the key changes only through the
 * association.
 */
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


	/// <summary>
	/// Binds the class to the dbo.T_FILES table; the ColumnAttribute and AssociationAttribute
	/// entries below map each property to a column or relation.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_FILES")]
	public class T_FILE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event,
		/// since the changing signal here does not say which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _FILE_NAME;
		
		private System.Nullable<long> _ACT;
		
		private System.Nullable<long> _INSTANCE;
		
		private string _DESCRIPTION;
		
		private bool _REMOVE;
		
		/// <summary>
		/// Link wraps the binary column so its value can be loaded on demand instead of with the
		/// rest of the row.
		/// </summary>
		private System.Data.Linq.Link<System.Data.Linq.Binary> _Data;
		
		private System.Nullable<long> _ClaimId;
		
		private string _KadGuid;
		
		private System.Nullable<System.DateTime> _KadImportDateTime;
		
		private System.Nullable<bool> _IsWebLink;
		
		private string _WebUrl;
		
		private System.Nullable<long> _ChronologyId;
		
		private System.Nullable<long> _TaskOutgoingId;
		
		private System.Nullable<long> _InspectionId;
		
		private string _FieldIdentifier;
		
		private System.Nullable<long> _CaseExecutoryId;
		
		/// <summary>
		/// Each EntityRef holds one parent entity and tracks whether it has been loaded or
		/// assigned; the key setters and association setters below read that state.
		/// </summary>
		private EntityRef<T_CASE_INSPECTION> _T_CASE_INSPECTION;
		
		private EntityRef<T_CLAIM> _T_CLAIM;

		private EntityRef<T_INSTANCE> _T_INSTANCE;

		private EntityRef<T_TASK_OUTGOING> _T_TASK_OUTGOING;

		private EntityRef<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGY;

		private EntityRef<T_CASE_EXECUTORY> _T_CASE_EXECUTORY;

		private EntityRef<T_ACT> _T_ACT;

		/// <summary>
		/// Called by the REMOVE setter after its PropertyChanged event and only when the value
		/// really changed; its body is empty, so it has no effect as shown.
		/// </summary>
		private void OnREMOVEChanged()
		{
		}

		/// <summary>
		/// default(EntityRef) leaves each reference neither loaded nor assigned, which is what lets
		/// the key properties accept a value until an association is set.
		/// </summary>
		public T_FILE()
		{
			this._T_CASE_INSPECTION = default(EntityRef<T_CASE_INSPECTION>);
			this._T_CLAIM = default(EntityRef<T_CLAIM>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			this._T_TASK_OUTGOING = default(EntityRef<T_TASK_OUTGOING>);
            this._T_COURT_SESSION_CHRONOLOGY = default(EntityRef<T_COURT_SESSION_CHRONOLOGY>);
			this._T_CASE_EXECUTORY = default(EntityRef<T_CASE_EXECUTORY>);
			this._T_ACT = default(EntityRef<T_ACT>);
		}
		
		/// <summary>
		/// The database generates this identity value and AutoSync.OnInsert copies it back after an
		/// insert, so a new row reads 0 here until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the current value is a no-op that raises no events, so listeners see
				// only real changes.
				if ((this._ID != value))
				{
					// Changing fires before the field is written so a tracker can still read the
					// old value.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FILE_NAME", DbType="VarChar(MAX)")]
		public string FILE_NAME
		{
			get
			{
				return this._FILE_NAME;
			}
			set
			{
				if ((this._FILE_NAME != value))
				{
					this.SendPropertyChanging();
					this._FILE_NAME = value;
					this.SendPropertyChanged("FILE_NAME");
				}
			}
		}
		
		/// <summary>
		/// Nullable key to the T_ACT parent, kept in step with the T_ACT association property
		/// below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt")]
		public System.Nullable<long> ACT
		{
			get
			{
				return this._ACT;
			}
			set
			{
				if ((this._ACT != value))
				{
					// With the parent already loaded or assigned, writing the key alone would
					// leave it disagreeing with the referenced entity, so only the association
					// setter may change it then.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT = value;
					this.SendPropertyChanged("ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt")]
		public System.Nullable<long> INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				if ((this._INSTANCE != value))
				{
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DESCRIPTION", DbType="VarChar(MAX)")]
		public string DESCRIPTION
		{
			get
			{
				return this._DESCRIPTION;
			}
			set
			{
				if ((this._DESCRIPTION != value))
				{
					this.SendPropertyChanging();
					this._DESCRIPTION = value;
					this.SendPropertyChanged("DESCRIPTION");
				}
			}
		}
		
		/// <summary>
		/// Mapped to a non-null bit, so unlike the nullable flags it always holds true or false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REMOVE", DbType="Bit NOT NULL")]
		public bool REMOVE
		{
			get
			{
				return this._REMOVE;
			}
			set
			{
				if ((this._REMOVE != value))
				{
					this.SendPropertyChanging();
					this._REMOVE = value;
					this.SendPropertyChanged("REMOVE");
					this.OnREMOVEChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this large binary column out of the concurrency check when the
		/// row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Data
		{
			get
			{
				// Reading Value goes through the Link, so the first read may be what triggers
				// loading of the data.
				return this._Data.Value;
			}
			set
			{
				if ((this._Data.Value != value))
				{
					this.SendPropertyChanging();
					this._Data.Value = value;
					this.SendPropertyChanged("Data");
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
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ClaimId = value;
					this.SendPropertyChanged("ClaimId");
				}
			}
		}
		
		/// <summary>
		/// A 36-character column, enough for a GUID written as text with hyphens.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadGuid", DbType="VarChar(36)")]
		public string KadGuid
		{
			get
			{
				return this._KadGuid;
			}
			set
			{
				if ((this._KadGuid != value))
				{
					this.SendPropertyChanging();
					this._KadGuid = value;
					this.SendPropertyChanged("KadGuid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadImportDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> KadImportDateTime
		{
			get
			{
				return this._KadImportDateTime;
			}
			set
			{
				if ((this._KadImportDateTime != value))
				{
					this.SendPropertyChanging();
					this._KadImportDateTime = value;
					this.SendPropertyChanged("KadImportDateTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so besides true and false a row can leave this unset.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsWebLink", DbType="Bit")]
		public System.Nullable<bool> IsWebLink
		{
			get
			{
				return this._IsWebLink;
			}
			set
			{
				if ((this._IsWebLink != value))
				{
					this.SendPropertyChanging();
					this._IsWebLink = value;
					this.SendPropertyChanged("IsWebLink");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebUrl", DbType="VarChar(MAX)")]
		public string WebUrl
		{
			get
			{
				return this._WebUrl;
			}
			set
			{
				if ((this._WebUrl != value))
				{
					this.SendPropertyChanging();
					this._WebUrl = value;
					this.SendPropertyChanged("WebUrl");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskOutgoingId", DbType="BigInt")]
		public System.Nullable<long> TaskOutgoingId
		{
			get
			{
				return this._TaskOutgoingId;
			}
			set
			{
				if ((this._TaskOutgoingId != value))
				{
					if (this._T_TASK_OUTGOING.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaskOutgoingId = value;
					this.SendPropertyChanged("TaskOutgoingId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InspectionId", DbType="BigInt")]
		public System.Nullable<long> InspectionId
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FieldIdentifier", DbType="VarChar(1000)")]
		public string FieldIdentifier
		{
			get
			{
				return this._FieldIdentifier;
			}
			set
			{
				if ((this._FieldIdentifier != value))
				{
					this.SendPropertyChanging();
					this._FieldIdentifier = value;
					this.SendPropertyChanged("FieldIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CaseExecutoryId", DbType="BigInt")]
		public System.Nullable<long> CaseExecutoryId
		{
			get
			{
				return this._CaseExecutoryId;
			}
			set
			{
				if ((this._CaseExecutoryId != value))
				{
					if (this._T_CASE_EXECUTORY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CaseExecutoryId = value;
					this.SendPropertyChanged("CaseExecutoryId");
				}
			}
		}

		/// <summary>
		/// The same pattern repeats for every parent: ThisKey names the key property on this class
		/// and OtherKey names the parent's key that is copied into it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_INSPECTION_T_FILE", Storage="_T_CASE_INSPECTION", ThisKey="InspectionId", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_INSPECTION T_CASE_INSPECTION
		{
			get
			{
				return this._T_CASE_INSPECTION.Entity;
			}
			set
			{
				T_CASE_INSPECTION previousValue = this._T_CASE_INSPECTION.Entity;
				// The second clause lets the first assignment through even when both sides are
				// null. Example: on a new T_FILE, setting T_CASE_INSPECTION = null finds previous
				// null and value null, but the reference is not yet assigned, so it runs, marks it
				// assigned and clears InspectionId; a later InspectionId = 7 then throws.
				if (((previousValue != value) 
							|| (this._T_CASE_INSPECTION.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a call back into this setter
						// from Remove finds null as the previous value, equal to the null it
						// assigns, and does nothing instead of looping.
						this._T_CASE_INSPECTION.Entity = null;
						previousValue.T_FILEs.Remove(this);
					}
					this._T_CASE_INSPECTION.Entity = value;
					if ((value != null))
					{
						// Adds this file to the new parent's collection, then copies the parent's
						// ID into the backing field directly, since the public key setter would
						// throw now that the reference is assigned.
						value.T_FILEs.Add(this);
						this._InspectionId = value.ID;
					}
					else
					{
						// Clearing the parent also clears the key, so key and reference stay in
						// agreement.
						this._InspectionId = default(Nullable<long>);
					}
					// Only the association's name is reported here, although the key field may
					// have changed as well.
					this.SendPropertyChanged("T_CASE_INSPECTION");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_FILE", Storage="_T_CLAIM", ThisKey="ClaimId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FILEs.Remove(this);
					}
					this._T_CLAIM.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						this._ClaimId = value.ID;
					}
					else
					{
						this._ClaimId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CLAIM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_FILE", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FILEs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						this._INSTANCE = value.ID;
					}
					else
					{
						this._INSTANCE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		/// <summary>
		/// This parent's key is Id rather than ID, which matches OtherKey and the value.Id read
		/// below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TASK_OUTGOING_T_FILE", Storage="_T_TASK_OUTGOING", ThisKey="TaskOutgoingId", OtherKey="Id", IsForeignKey=true)]
		public T_TASK_OUTGOING T_TASK_OUTGOING
		{
			get
			{
				return this._T_TASK_OUTGOING.Entity;
			}
			set
			{
				T_TASK_OUTGOING previousValue = this._T_TASK_OUTGOING.Entity;
				if (((previousValue != value) 
							|| (this._T_TASK_OUTGOING.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_TASK_OUTGOING.Entity = null;
						previousValue.T_FILEs.Remove(this);
					}
					this._T_TASK_OUTGOING.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						// The copied value is whatever Id the task holds at assignment; an unsaved
						// parent with a generated key would pass its unsaved value.
						this._TaskOutgoingId = value.Id;
					}
					else
					{
						this._TaskOutgoingId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_TASK_OUTGOING");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_CHRONOLOGY_T_FILE", Storage="_T_COURT_SESSION_CHRONOLOGY", ThisKey="ChronologyId", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FILEs.Remove(this);
					}
					this._T_COURT_SESSION_CHRONOLOGY.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CASE_EXECUTORY_T_FILE", Storage="_T_CASE_EXECUTORY", ThisKey="CaseExecutoryId", OtherKey="ID", IsForeignKey=true)]
		public T_CASE_EXECUTORY T_CASE_EXECUTORY
		{
			get
			{
				return this._T_CASE_EXECUTORY.Entity;
			}
			set
			{
				T_CASE_EXECUTORY previousValue = this._T_CASE_EXECUTORY.Entity;
				if (((previousValue != value) 
							|| (this._T_CASE_EXECUTORY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_CASE_EXECUTORY.Entity = null;
						previousValue.T_FILEs.Remove(this);
					}
					this._T_CASE_EXECUTORY.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						this._CaseExecutoryId = value.ID;
					}
					else
					{
						this._CaseExecutoryId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CASE_EXECUTORY");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the act parent: setting T_ACT to an act with ID 12 writes 12 into ACT,
		/// adds this file to that act's T_FILEs, and from then on assigning ACT directly throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_FILE", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_FILEs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_FILEs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						this._ACT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped property changes, always with an empty property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a mapped property changes, with the name of the property that was set.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add work; it does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is created for each event so it carries the changed
		/// property's name.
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
#pragma warning restore 1591

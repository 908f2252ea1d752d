/*
 * A LINQ to SQL entity for rows of dbo.T_INSTANCE. Each scalar column keeps a backing field, and
 * property setters raise PropertyChanging before a write and PropertyChanged after it, so a
 * DataContext can track edits. Each foreign-key column is paired with an EntityRef to its parent
 * row, and the reference setters keep both the id column and the parent's T_INSTANCEs collection
 * in step. Child collections are EntitySets whose attach and detach callbacks point each child's
 * T_INSTANCE at this object or clear it. Saving runs before a save and makes sure the related act
 * is resolved and handed to the context.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using BelviRo;

namespace TelraDor {
	/// <summary>
	/// The Table attribute maps the class to dbo.T_INSTANCE; every Column and Association below is
	/// read by LINQ to SQL from this mapping.
	/// </summary>
	[Table(Name="dbo.T_INSTANCE")]
	public class T_INSTANCE : EntityBaseModel, INotifyPropertyChanging, INotifyPropertyChanged {

        #region ObjectName

        /// <summary>
        /// Builds a display name as the court text followed by the instance-type name in square
        /// brackets: court "A" with a type whose name is "B" gives "A [B]". string.Format renders a
        /// null court as an empty string, giving " [B]".
        /// </summary>
        public static string GetInstanceName(string court, InstanceType instanceType) {
            return string.Format("{0} [{1}]", court, Common.GetNameInstance(instanceType));
        }

        #endregion
        
        /// <summary>
        /// One shared args object with an empty property name is reused for every changing
        /// notification, so listeners learn that the object is about to change but not which
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

		private long _ID;

		private long _ACT;

		/// <summary>
		/// Nullable backing field for the court id; the T_COURT setter writes it directly so it
		/// stays equal to the loaded court's ID.
		/// </summary>
		private System.Nullable<long> _COURT;

		private long _INSTANCE_TYPE;

		private System.Nullable<bool> _DUTY_RETURN;

		private System.Nullable<long> _StateID;

		private string _KadGuid;

		private System.Nullable<System.DateTime> _KadImportDateTime;

		/// <summary>
		/// Child collections hold rows whose key column matches this ID; the constructor creates
		/// each one with attach and detach callbacks.
		/// </summary>
		private EntitySet<T_WATCH_SUP_COURT_RF> _T_WATCH_SUP_COURT_RFs;

		private EntitySet<T_APPEAL> _T_APPEALs;

		private EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> _T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies;

		private EntitySet<T_CASSATION> _T_CASSATIONs;

		private EntitySet<T_EXECUTION> _T_EXECUTIONs;

		private EntitySet<T_FILE> _T_FILEs;

		private EntitySet<T_FIRST_INSTANCE> _T_FIRST_INSTANCEs;

		private EntitySet<T_NOTICE> _T_NOTICEs;

		private EntitySet<T_TASK_OUTGOING> _T_TASK_OUTGOINGs;

		private EntitySet<T_WATCH_SUBJECT> _T_WATCH_SUBJECTs;

		private EntitySet<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGies;

		/// <summary>
		/// Parent references start at their default, with HasLoadedOrAssignedValue false. Until one
		/// is loaded or assigned, the matching id property may be changed freely.
		/// </summary>
		private EntityRef<T_COURT> _T_COURT;

		private EntityRef<T_INSTANCE_STATE> _T_INSTANCE_STATE;

		private EntityRef<T_INSTANCE_TYPE> _T_INSTANCE_TYPE;

		private EntityRef<T_ACT> _T_ACT;

    #region Конструкторы

		/// <summary>
		/// Wires every EntitySet to its attach and detach pair, so adding a child to a collection
		/// also sets that child's back-reference to this instance.
		/// </summary>
		public T_INSTANCE() {
			this._T_WATCH_SUP_COURT_RFs = new EntitySet<T_WATCH_SUP_COURT_RF>(new Action<T_WATCH_SUP_COURT_RF>(this.attach_T_WATCH_SUP_COURT_RFs), new Action<T_WATCH_SUP_COURT_RF>(this.detach_T_WATCH_SUP_COURT_RFs));
			this._T_APPEALs = new EntitySet<T_APPEAL>(new Action<T_APPEAL>(this.attach_T_APPEALs), new Action<T_APPEAL>(this.detach_T_APPEALs));
			this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies = new EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(new Action<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(this.attach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies), new Action<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(this.detach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies));
			this._T_CASSATIONs = new EntitySet<T_CASSATION>(new Action<T_CASSATION>(this.attach_T_CASSATIONs), new Action<T_CASSATION>(this.detach_T_CASSATIONs));
			this._T_EXECUTIONs = new EntitySet<T_EXECUTION>(new Action<T_EXECUTION>(this.attach_T_EXECUTIONs), new Action<T_EXECUTION>(this.detach_T_EXECUTIONs));
			this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
			this._T_FIRST_INSTANCEs = new EntitySet<T_FIRST_INSTANCE>(new Action<T_FIRST_INSTANCE>(this.attach_T_FIRST_INSTANCEs), new Action<T_FIRST_INSTANCE>(this.detach_T_FIRST_INSTANCEs));
			this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
			this._T_TASK_OUTGOINGs = new EntitySet<T_TASK_OUTGOING>(new Action<T_TASK_OUTGOING>(this.attach_T_TASK_OUTGOINGs), new Action<T_TASK_OUTGOING>(this.detach_T_TASK_OUTGOINGs));
			this._T_WATCH_SUBJECTs = new EntitySet<T_WATCH_SUBJECT>(new Action<T_WATCH_SUBJECT>(this.attach_T_WATCH_SUBJECTs), new Action<T_WATCH_SUBJECT>(this.detach_T_WATCH_SUBJECTs));
			this._T_COURT_SESSION_CHRONOLOGies = new EntitySet<T_COURT_SESSION_CHRONOLOGY>(new Action<T_COURT_SESSION_CHRONOLOGY>(this.attach_T_COURT_SESSION_CHRONOLOGies), new Action<T_COURT_SESSION_CHRONOLOGY>(this.detach_T_COURT_SESSION_CHRONOLOGies));
			this._T_COURT = default(EntityRef<T_COURT>);
			this._T_INSTANCE_STATE = default(EntityRef<T_INSTANCE_STATE>);
			this._T_INSTANCE_TYPE = default(EntityRef<T_INSTANCE_TYPE>);
			this._T_ACT = default(EntityRef<T_ACT>);
		}

    #endregion

		/// <summary>
		/// Database-generated identity; AutoSync.OnInsert copies the generated key back into this
		/// property after an insert.
		/// </summary>
		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID {
			get {
				return this._ID;
			}
			set {
				// The equality check stops repeat assignments from raising events;
				// PropertyChanging fires before the field changes so the tracker sees the old
				// state first.
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[Column(Storage="_ACT", DbType="BigInt NOT NULL")]
		public long ACT {
			get {
				return this._ACT;
			}
			set {
				if ((this._ACT != value)) {
					// Once the T_ACT reference is loaded or assigned, changing the raw id throws
					// ForeignKeyReferenceAlreadyHasValueException; change the act through T_ACT
					// instead. COURT, INSTANCE_TYPE and StateID follow the same rule.
					if (this._T_ACT.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT = value;
					this.SendPropertyChanged("ACT");
				}
			}
		}

		[Column(Storage="_COURT", DbType="BigInt")]
		public System.Nullable<long> COURT {
			get {
				return this._COURT;
			}
			set {
				// Lifted nullable comparison: null against a value counts as a change, null
				// against null does not.
				if ((this._COURT != value)) {
					if (this._T_COURT.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._COURT = value;
					this.SendPropertyChanged("COURT");
				}
			}
		}

		[Column(Storage="_INSTANCE_TYPE", DbType="BigInt NOT NULL")]
		public long INSTANCE_TYPE {
			get {
				return this._INSTANCE_TYPE;
			}
			set {
				if ((this._INSTANCE_TYPE != value)) {
					if (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE_TYPE = value;
					this.SendPropertyChanged("INSTANCE_TYPE");
				}
			}
		}

		/// <summary>
		/// A plain nullable bit column with no parent reference, so its setter has no foreign-key
		/// guard.
		/// </summary>
		[Column(Storage="_DUTY_RETURN", DbType="Bit")]
		public System.Nullable<bool> DUTY_RETURN {
			get {
				return this._DUTY_RETURN;
			}
			set {
				if ((this._DUTY_RETURN != value)) {
					this.SendPropertyChanging();
					this._DUTY_RETURN = value;
					this.SendPropertyChanged("DUTY_RETURN");
				}
			}
		}

		[Column(Storage="_StateID", DbType="BigInt")]
		public System.Nullable<long> StateID {
			get {
				return this._StateID;
			}
			set {
				if ((this._StateID != value)) {
					if (this._T_INSTANCE_STATE.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateID = value;
					this.SendPropertyChanged("StateID");
				}
			}
		}

		/// <summary>
		/// The != here compares string contents, not references; the 36-character column limit is
		/// not checked in this setter.
		/// </summary>
		[Column(Storage="_KadGuid", DbType="VarChar(36)")]
		public string KadGuid {
			get {
				return this._KadGuid;
			}
			set {
				if ((this._KadGuid != value)) {
					this.SendPropertyChanging();
					this._KadGuid = value;
					this.SendPropertyChanged("KadGuid");
				}
			}
		}

		[Column(Storage="_KadImportDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> KadImportDateTime {
			get {
				return this._KadImportDateTime;
			}
			set {
				if ((this._KadImportDateTime != value)) {
					this.SendPropertyChanging();
					this._KadImportDateTime = value;
					this.SendPropertyChanged("KadImportDateTime");
				}
			}
		}

		/// <summary>
		/// ThisKey ID is matched to the child's INSTANCE column. The setter calls Assign, which
		/// replaces the contents of the existing set, so the attach and detach callbacks still
		/// fire.
		/// </summary>
		[Association(Name="T_INSTANCE_T_WATCH_SUP_COURT_RF", Storage="_T_WATCH_SUP_COURT_RFs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_WATCH_SUP_COURT_RF> T_WATCH_SUP_COURT_RFs {
			get {
				return this._T_WATCH_SUP_COURT_RFs;
			}
			set {
				this._T_WATCH_SUP_COURT_RFs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_APPEAL", Storage="_T_APPEALs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_APPEAL> T_APPEALs {
			get {
				return this._T_APPEALs;
			}
			set {
				this._T_APPEALs.Assign(value);
			}
		}

		/// <summary>
		/// Unlike most child sets, this association matches ID to the child's InstanceId column.
		/// </summary>
		[Association(Name="T_INSTANCE_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY", Storage="_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="InstanceId")]
		public EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies {
			get {
				return this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies;
			}
			set {
				this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_CASSATION", Storage="_T_CASSATIONs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_CASSATION> T_CASSATIONs {
			get {
				return this._T_CASSATIONs;
			}
			set {
				this._T_CASSATIONs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_EXECUTION", Storage="_T_EXECUTIONs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_EXECUTION> T_EXECUTIONs {
			get {
				return this._T_EXECUTIONs;
			}
			set {
				this._T_EXECUTIONs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_FILE> T_FILEs {
			get {
				return this._T_FILEs;
			}
			set {
				this._T_FILEs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_FIRST_INSTANCE", Storage="_T_FIRST_INSTANCEs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_FIRST_INSTANCE> T_FIRST_INSTANCEs {
			get {
				return this._T_FIRST_INSTANCEs;
			}
			set {
				this._T_FIRST_INSTANCEs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_NOTICE> T_NOTICEs {
			get {
				return this._T_NOTICEs;
			}
			set {
				this._T_NOTICEs.Assign(value);
			}
		}

		/// <summary>
		/// This set is also keyed on the child's InstanceId column rather than INSTANCE.
		/// </summary>
		[Association(Name="T_INSTANCE_T_TASK_OUTGOING", Storage="_T_TASK_OUTGOINGs", ThisKey="ID", OtherKey="InstanceId")]
		public EntitySet<T_TASK_OUTGOING> T_TASK_OUTGOINGs {
			get {
				return this._T_TASK_OUTGOINGs;
			}
			set {
				this._T_TASK_OUTGOINGs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_WATCH_SUBJECT", Storage="_T_WATCH_SUBJECTs", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_WATCH_SUBJECT> T_WATCH_SUBJECTs {
			get {
				return this._T_WATCH_SUBJECTs;
			}
			set {
				this._T_WATCH_SUBJECTs.Assign(value);
			}
		}

		[Association(Name="T_INSTANCE_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="INSTANCE")]
		public EntitySet<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies {
			get {
				return this._T_COURT_SESSION_CHRONOLOGies;
			}
			set {
				this._T_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}

		/// <summary>
		/// Foreign-key side of the court relation: COURT holds the id and this property holds the
		/// loaded court row.
		/// </summary>
		[Association(Name="T_COURT_T_INSTANCE", Storage="_T_COURT", ThisKey="COURT", OtherKey="ID", IsForeignKey=true)]
		public T_COURT T_COURT {
			get {
				return this._T_COURT.Entity;
			}
			set {
				T_COURT previousValue = this._T_COURT.Entity;
				// The block runs when the value differs, or when the reference has never been
				// loaded or assigned. Assigning null to an untouched reference therefore still
				// runs and marks it as assigned.
				if (((previousValue != value) 
							|| (this._T_COURT.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// The reference is cleared before this object is removed from the old court's
					// collection. Any callback from that collection that sets this property to
					// null then finds nothing left to change.
					if ((previousValue != null)) {
						this._T_COURT.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					// The new court is stored before the Add for the same reason: a callback that
					// sets this property back to the same court fails the change check and stops.
					this._T_COURT.Entity = value;
					if ((value != null)) {
						value.T_INSTANCEs.Add(this);
						// The id is written to the field, not through COURT, because the COURT
						// setter would now throw with the reference assigned.
						this._COURT = value.ID;
					}
					else {
						this._COURT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT");
				}
			}
		}

		[Association(Name="T_INSTANCE_STATE_T_INSTANCE", Storage="_T_INSTANCE_STATE", ThisKey="StateID", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE_STATE T_INSTANCE_STATE {
			get {
				return this._T_INSTANCE_STATE.Entity;
			}
			set {
				T_INSTANCE_STATE previousValue = this._T_INSTANCE_STATE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE_STATE.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._T_INSTANCE_STATE.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					this._T_INSTANCE_STATE.Entity = value;
					if ((value != null)) {
						value.T_INSTANCEs.Add(this);
						this._StateID = value.ID;
					}
					else {
						// Clearing the state reference sets the nullable StateID back to null.
						this._StateID = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE_STATE");
				}
			}
		}

		[Association(Name="T_INSTANCE_TYPE_T_INSTANCE", Storage="_T_INSTANCE_TYPE", ThisKey="INSTANCE_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE_TYPE T_INSTANCE_TYPE {
			get {
				return this._T_INSTANCE_TYPE.Entity;
			}
			set {
				T_INSTANCE_TYPE previousValue = this._T_INSTANCE_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._T_INSTANCE_TYPE.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					this._T_INSTANCE_TYPE.Entity = value;
					if ((value != null)) {
						value.T_INSTANCEs.Add(this);
						this._INSTANCE_TYPE = value.ID;
					}
					else {
						// INSTANCE_TYPE is not nullable, so clearing the reference leaves 0 rather
						// than null.
						this._INSTANCE_TYPE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE_TYPE");
				}
			}
		}

		[Association(Name="T_ACT_T_INSTANCE", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT {
			get {
				return this._T_ACT.Entity;
			}
			set {
				T_ACT previousValue = this._T_ACT.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._T_ACT.Entity = null;
						previousValue.T_INSTANCEs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null)) {
						value.T_INSTANCEs.Add(this);
						this._ACT = value.ID;
					}
					else {
						// Clearing the act sets ACT to 0; Saving treats 0 as meaning no act.
						this._ACT = default(long);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}

		/// <summary>
		/// Virtual so derived types can change how notifications are raised; it passes the shared
		/// empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this creates new args on each call carrying the property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a row is added to T_WATCH_SUP_COURT_RFs; it raises PropertyChanging on this
		/// instance, then points the child's T_INSTANCE here.
		/// </summary>
		private void attach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		/// <summary>
		/// Runs when a row leaves the set; it clears the child's T_INSTANCE. Every attach and
		/// detach pair below follows this pattern for its own collection.
		/// </summary>
		private void detach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_APPEALs(T_APPEAL entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_APPEALs(T_APPEAL entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies(T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies(T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_CASSATIONs(T_CASSATION entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_CASSATIONs(T_CASSATION entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_EXECUTIONs(T_EXECUTION entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_EXECUTIONs(T_EXECUTION entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_FILEs(T_FILE entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_FILEs(T_FILE entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_FIRST_INSTANCEs(T_FIRST_INSTANCE entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_NOTICEs(T_NOTICE entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_NOTICEs(T_NOTICE entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		/// <summary>
		/// Outgoing tasks join on InstanceId, but the callback still sets the child's T_INSTANCE
		/// reference like the others.
		/// </summary>
		private void attach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		private void attach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

		/// <summary>
		/// Last collection pair; adding a session chronology through T_COURT_SESSION_CHRONOLOGies
		/// sets its T_INSTANCE here.
		/// </summary>
		private void attach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = this;
		}

		private void detach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity) {
			this.SendPropertyChanging();
			entity.T_INSTANCE = null;
		}

        #region Saving

		/// <summary>
		/// Save hook from EntityBaseModel, called with the context and the pending change action;
		/// the action is not used. It resolves the related act and registers it with the context.
		/// </summary>
		public override void Saving(VeltatecDataContext dataContext, ChangeAction changeAction) {
            // Starts from the act held in the reference; a lookup happens only when that is null
            // but an act id is set.
            var act = T_ACT;
            // ACT of 0 means no act id, so the database lookup is skipped.
            if (act == null && ACT != 0) {
                act = dataContext.T_ACTs.FirstOrDefault(x => x.ID == ACT);
                // The Contains check keeps this instance from being added to the act's collection
                // twice.
                if (!act.T_INSTANCEs.Contains(this)) act.T_INSTANCEs.Add(this);
            }
            // Whether it came from the reference or the lookup, the act is passed to
            // AddAdditionalChanges so it is included with this save.
            if (act != null)
                dataContext.AddAdditionalChanges(act);
		}

        #endregion

	}
}

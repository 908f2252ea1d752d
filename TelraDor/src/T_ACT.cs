/*
 * Maps one row of dbo.T_ACT to a LINQ to SQL entity and adds computed display properties and
 * save-time summary columns on top of the mapped columns. Column setters skip unchanged values.
 * They raise PropertyChanging before the write so the data context can snapshot originals, and
 * PropertyChanged after it for bindings. Association setters keep the parent reference, the
 * parent's reverse collection and the raw id field in step, and EntitySet attach and detach
 * callbacks set each child's back-reference. Computed properties such as NextSessionDate,
 * NameCourt and the party lists read the loaded collections on every access and raise no events
 * themselves, so callers announce changes through Refresh and the other Refresh methods. Saving is
 * called with the data context during a save and rewrites the stored summary columns from the same
 * loaded graph, skipping rows queued for deletion.
 */
namespace TelraDor
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Иск
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT")]
    public class T_ACT : EntityBaseModel,
        IObjectWithId, INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Shared by SendPropertyChanging so that change notifications allocate nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// DateTime?    Дата следующего судебного заседания
        /// </summary>
        private DateTime? _NextSessionDate = null;

        /// <summary>
        /// First non-blank abonent number among the linked persons, in collection order, whatever
        /// their party type. Null when none has one.
        /// </summary>
        public string AbonentNumber
        {
            // There is no backing field. The value is rebuilt from T_ACTPERSON_ACTs on each read,
            // so code that reads it directly always sees the current links, whatever events have
            // or have not been raised.
            get
            {
                // Each link must carry a non-null T_ACT_PERSON, because both the filter and the
                // projection read its AbonentNumber without a null test. A link without a person
                // makes the query throw NullReferenceException when it is enumerated. Unlike the
                // party-name columns that Saving writes, this query does not skip ignored links or
                // links pending deletion.
                IEnumerable<string> names = this.T_ACTPERSON_ACTs
                    .Where(x => !string.IsNullOrWhiteSpace(x.T_ACT_PERSON.AbonentNumber))
                    .Select(x => x.T_ACT_PERSON.AbonentNumber);
                // The query is deferred until this call, and FirstOrDefault stops at the first
                // match. Example: links in order with numbers null, "   " and "123" give "123",
                // since whitespace-only values are skipped. With no links, or with only blank
                // numbers, the result is null rather than an empty string.
                return names.FirstOrDefault();
            }
        }

        /// <summary>
        /// DateTime?    Дата следующего судебного заседания
        /// </summary>
        public DateTime? NextSessionDate
        {
            // Both accessors search the same loaded chronology with the same filter, so a value
            // set here is read back as long as it lies after the current time and its entry sits
            // under an instance in T_INSTANCEs.
            get
            {
                // Recomputed on every read. It walks the chronology of every loaded instance and
                // takes the earliest entry with the fixed KadId dated strictly after DateTime.Now.
                IEnumerable<DateTime?> nextSessions = this.T_INSTANCEs
                    .SelectMany(x => x.T_COURT_SESSION_CHRONOLOGies)
                    .Where(x => x.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && x.DT_DATE > DateTime.Now)
                    .OrderBy(x => x.DT_DATE)
                    .Select(x => x.DT_DATE);
                // The lifted > comparison is false when DT_DATE is null, so undated entries never
                // qualify, and FirstOrDefault gives null when nothing matches. Every entry reached
                // must have T_COURT_SESSION_RESULT loaded, because its KadId is read without the
                // null test that Saving applies. Example: future entries dated the 10th and the
                // 3rd, both with the fixed KadId, give the 3rd.
                DateTime? dt = nextSessions.FirstOrDefault();
                // The cached value is used only when no such entry exists; a found entry always
                // wins over it.
                if(!dt.HasValue && this._NextSessionDate.HasValue)
                {
                    // The cached field is returned as it is and is never compared with the current
                    // time. A cached date that has already passed therefore still comes back
                    // whenever the loaded chronology holds no later qualifying entry.
                    dt = this._NextSessionDate;
                }
                return dt;
            }
            // The search repeats the getter's filter, so the entry it overwrites is the one the
            // getter would have returned. Entries dated in the past, including earlier today, are
            // never reused; a new entry is created beside them instead.
            set
            {
                // When a future entry with the fixed KadId already exists, its date is overwritten
                // in place and no new entry is created.
                T_COURT_SESSION_CHRONOLOGY nextSession = this.T_INSTANCEs
                        .SelectMany(x => x.T_COURT_SESSION_CHRONOLOGies)
                        .Where(x => x.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && x.DT_DATE > DateTime.Now)
                        .OrderBy(x => x.DT_DATE)
                        .FirstOrDefault();
                // No future entry exists, so a new one must be created. This path reads
                // m_VeltatecDataContext, which only Refresh assigns. The query takes the
                // non-cancelled instance with the highest ID. The explicit StateID == null test
                // keeps instances that have no state at all, because SQL's <> comparison is never
                // true against NULL.
                if (nextSession == null)
                {
                    //контроль введения корректной даты
                    T_INSTANCE instance = this.m_VeltatecDataContext.T_INSTANCEs
                        .Where(x => x.ACT == this.ID && (x.StateID == null
                            || (x.StateID != (long?)BelviRo.InstanceState.Deleted)))
                        .OrderByDescending(x => x.ID)
                        .FirstOrDefault();
                    // With no usable instance, the user is warned and the setter returns before
                    // _NextSessionDate is touched. The getter then keeps reporting the previous
                    // value.
                    if (instance == null)
                    {
                        // The dialog is raised from inside a property setter, so any code path
                        // that assigns NextSessionDate can open it, including a data binding. Its
                        // text, caption, single OK button and exclamation icon are fixed here.
                        BelleLor.WELVOLORMessageBox.Show("Перед тем как редактировать дату судебного заседания, необходимо добавить в дело хотя бы одну карточку инстанции", "Дата судебного заседания", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                        // The return leaves the chronology, the cached field and the data context
                        // untouched, and no change event is raised. The assignment has no effect
                        // beyond the dialog.
                        return;
                    }
                    // The new entry copies the instance's type and links to the first non-removed
                    // session result with the fixed KadId. It joins the instance graph before any
                    // save.
                    nextSession = new T_COURT_SESSION_CHRONOLOGY() { T_INSTANCE = instance,
                        T_COURT_SESSION_RESULT = this.m_VeltatecDataContext.T_COURT_SESSION_RESULTs.Where(x => x.IsRemoved != true && x.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827").FirstOrDefault(), T_INSTANCE_TYPE = instance.T_INSTANCE_TYPE };
                    // InsertOnSubmit only queues the row. It reaches the database on the next
                    // SubmitChanges of this same context.
                    this.m_VeltatecDataContext.T_COURT_SESSION_CHRONOLOGies.InsertOnSubmit(nextSession);
                }
                // On an existing tracked entry this write marks the entry modified; on a newly
                // created one it sets the value that InsertOnSubmit will write. Assigning null or
                // a past date stores that value too. The entry then no longer passes the
                // future-date filter, so the next read falls back to another qualifying entry or
                // to the cached field, which holds the same value.
                nextSession.DT_DATE = value;
                // The cached value is what the getter falls back to when no entry with the fixed
                // KadId dated after now is found in the loaded instances.
                this._NextSessionDate = value;
            }
        }

        /// <summary>
        /// Код для выделения цветом в грриде
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("BackgroundColorCode")]
        public uint HighLightColorCode
        {
            // ACT_STATE must have a value, since the explicit cast of a null int? throws
            // InvalidOperationException. No event for this property is raised when ACT_STATE
            // changes.
            get
            {
                // Example: ACT_STATE 2 yields 0xFFD3D3D3, while 1 or any unlisted state yields
                // 0xFFFFFFFF.
                return GetColorCode((int)ACT_STATE);
            }
        }
        /// <summary>
        /// State 1 and any state not listed keep the default 0xFFFFFFFF; only states 2 and 3 change
        /// it. Example: GetColorCode(3) returns 0xFFFFB6C1 and GetColorCode(7) returns 0xFFFFFFFF.
        /// </summary>
        public static uint GetColorCode(int state)
        {
            // The start value is returned for state 1 and for every value the switch does not
            // list, including zero and negative numbers.
            uint cellColor = 0xFFFFFFFF;
            switch (state)
            {
                case 1:
                    break;
                case 2:
                    cellColor = 0xFFD3D3D3;
                    break;
                case 3:
                    cellColor = 0xFFFFB6C1;
                    break;
            }
            return cellColor; ;
        }

        /// <summary>
        /// Claimant short names joined with ", " in collection order; for example "Alpha" and
        /// "Beta" give "Alpha, Beta". Returns "" when there are none. Unlike ClaimantPersonNames in
        /// Saving, ignored links count and there is no length cut.
        /// </summary>
        public string NameHeadPerson
        {
            // This value is neither mapped nor cached; every read walks T_ACTPERSON_ACTs. No
            // method in this class raises a changed event under this name, so bindings are never
            // told that it changed.
            get
            {
                // Starting from "" rather than null lets the ternary below detect the first name.
                // A null or empty SHORT_NAME leaves the accumulator at "", so the next name is
                // also written without a leading separator. Example: null then "Beta" gives
                // "Beta", and "" then "Beta" gives "Beta".
                string nameHeadPerson = "";
                // On a new entity ID is 0, so only links whose ACT is also 0 pass. The filter
                // drops any link in this collection whose ACT differs from ID, including one whose
                // ACT is still null, because a lifted comparison of null with a number is false.
                long idAct = this.ID;
                foreach (var zz in T_ACTPERSON_ACTs.Where(q => (q.ACT == idAct && q.ACT_PERSON_TYPE == (int)BelviRo.PersonType.Claimant)))
                {
                    nameHeadPerson += nameHeadPerson == "" ? zz.T_ACT_PERSON.SHORT_NAME : ", " + zz.T_ACT_PERSON.SHORT_NAME;
                }
                return nameHeadPerson;
            }
        }

        /// <summary>
        /// The court of an instance with the highest INSTANCE_TYPE value. Returns "" when there is
        /// no instance or that instance has no court.
        /// </summary>
        public string NameCourt
        {
            get
            {
                string nameCourt = "";
                // instID receives an INSTANCE_TYPE value, not an instance id. The lookups that
                // follow match it against each instance's T_INSTANCE_TYPE.ID, so in the in-memory
                // branch every instance examined must have T_INSTANCE_TYPE set, or the lambda
                // throws.
                long instID = 0;
                T_INSTANCE inst = null;
                // Before Refresh supplies a context, only instances already loaded into
                // T_INSTANCEs are considered. Afterwards the database is queried, so on that path
                // instances added in memory but not yet submitted are not seen.
                if (m_VeltatecDataContext == null)
                {
                    // The count check keeps Max from running on an empty set of instances.
                    if (T_INSTANCEs.Count != 0)
                    {
                        // Max picks the largest type value. Example: instances with INSTANCE_TYPE
                        // 1, 3 and 2 give 3, and the first instance whose type ID is 3 is chosen.
                        // Instances are not filtered by StateID here, so an instance in any state
                        // can be chosen.
                        instID = T_INSTANCEs.Select(q => q.INSTANCE_TYPE).Max();
                        // Several instances can share the highest type. FirstOrDefault takes
                        // whichever comes first.
                        inst = T_INSTANCEs.Where(q => instID == q.T_INSTANCE_TYPE.ID).FirstOrDefault();
                    }
                }
                else
                {
                    // Same guard against calling Max with no rows for this case.
                    if (m_VeltatecDataContext.T_INSTANCEs.Count(q => ID == q.ACT) != 0)
                    {
                        // This branch runs three database queries on each read: the count above,
                        // this Max and the lookup below. Max is computed over this case's
                        // instances only, because the Where repeats the ID filter.
                        instID = m_VeltatecDataContext.T_INSTANCEs.Where(q => ID == q.ACT).Select(q => q.INSTANCE_TYPE).Max();
                        // The ID test is repeated so that an instance of another case with the
                        // winning type is not returned. Among this case's instances of that type,
                        // the database decides which row comes first, since no order is given.
                        inst = m_VeltatecDataContext.T_INSTANCEs.Where(q => (ID == q.ACT && instID == q.T_INSTANCE_TYPE.ID)).FirstOrDefault();
                    }
                }
                if (inst != null && inst.T_COURT != null)
                {
                    // TITLE is returned as stored. When it is null the result is null rather than
                    // "", even though the method starts from "".
                    nameCourt = inst.T_COURT.TITLE;
                }
                return nameCourt;
            }
        }

        /// <summary>
        /// Stores the context used by NameCourt and the NextSessionDate setter, then tells bindings
        /// to re-read NameCourt, which now takes the database branch. The entity keeps this
        /// reference until the next call.
        /// </summary>
        public void Refresh(VeltatecDataContext dataContext)
        {
            // The entity keeps this reference from now on. Later NameCourt reads query it, and the
            // NextSessionDate setter inserts through it when it has to create an entry. Passing
            // null sends NameCourt back to the in-memory branch. The context is not mapped, and it
            // is neither copied nor disposed here.
            this.m_VeltatecDataContext = dataContext;
            // Only NameCourt is announced. AbonentNumber, NextSessionDate and the four party lists
            // are announced by their own Refresh methods, and NameHeadPerson by none.
            this.SendPropertyChanged("NameCourt");
        }

        /// <summary>
        /// Three cases, for example: isClaim true with claimNumber "12" gives "Претензия №12".
        /// Otherwise a blank caseNumber with caseId 5 and actDisput "X" gives "Дело №5 (X)".
        /// Otherwise caseNumber is returned unchanged. When isClaim is true, caseNumber is ignored.
        /// </summary>
        public static string GetCaseName(bool isClaim, string claimNumber, string caseNumber, long caseId, string actDisput)
        {
            // isClaim == true on a non-nullable bool means the same as isClaim. string.Format
            // prints a null argument as empty text. A null claimNumber therefore gives "Претензия
            // №", and a null actDisput with caseId 5 gives "Дело №5 ()". A caseNumber made only of
            // spaces counts as blank.
            return isClaim == true ? string.Format("Претензия №{0}", claimNumber) : String.IsNullOrWhiteSpace(caseNumber) ? string.Format("Дело №{0} ({1})", caseId, actDisput) : caseNumber;
        }

        /// <summary>
        /// The computed AbonentNumber is re-read by bindings only after this event.
        /// </summary>
        public void RefreshAbonentNumber()
        {
            this.SendPropertyChanged("AbonentNumber");
        }

        /// <summary>
        /// Bindings re-read the computed NextSessionDate only when this event is raised. No code in
        /// this class raises it, the setter included.
        /// </summary>
        public void RefreshNextSessionDate()
        {
            this.SendPropertyChanged("NextSessionDate");
        }

        /// <summary>
        /// This field is not mapped, so LINQ to SQL neither loads nor saves it. It stays null until
        /// Refresh. NameCourt tests it for null to pick its branch, while the NextSessionDate
        /// setter reads it without a test when it must create an entry, so Refresh has to come
        /// first on that path.
        /// </summary>
        private VeltatecDataContext m_VeltatecDataContext = null;

        /// <summary>
        /// Each of the four party lists calls GetPersonNames with one PersonType and returns its
        /// deferred query. Every read, and every enumeration of the same result, runs the filter
        /// again and yields new ActPersonElement objects, so elements from two enumerations are
        /// never the same references.
        /// </summary>
        public IEnumerable<ActPersonElement> ClaimantNames
        {
            get
            {
                return this.GetPersonNames(BelviRo.PersonType.Claimant);
            }
        }

        public IEnumerable<ActPersonElement> DefendantNames
        {
            get
            {
                return this.GetPersonNames(BelviRo.PersonType.Defendant);
            }
        }

        public IEnumerable<ActPersonElement> InterestedNames
        {
            get
            {
                return this.GetPersonNames(BelviRo.PersonType.Interested);
            }
        }

        public IEnumerable<ActPersonElement> ThirdPartyNames
        {
            get
            {
                return this.GetPersonNames(BelviRo.PersonType.ThirdParty);
            }
        }

        /// <summary>
        /// The query is deferred. It runs against T_ACTPERSON_ACTs on every enumeration and builds
        /// new ActPersonElement objects each time. ACT_PERSON_TYPE.Value cannot be null here
        /// because the filter matched it against an int. ACT_PERSON.Value requires every link of
        /// this type to carry a person id.
        /// </summary>
        private IEnumerable<ActPersonElement> GetPersonNames(BelviRo.PersonType personType)
        {
            // Name takes LONG_NAME, whereas NameHeadPerson and the stored party-name columns use
            // SHORT_NAME. Ignored links and links pending deletion are included. Each matching
            // link must have T_ACT_PERSON loaded for the Name read.
            IEnumerable<ActPersonElement> names = this.T_ACTPERSON_ACTs
                .Where(x => x.ACT_PERSON_TYPE == (int)personType)
                .Select(x => new ActPersonElement(x.ACT_PERSON.Value, (BelviRo.PersonType)x.ACT_PERSON_TYPE.Value) { Name = x.T_ACT_PERSON.LONG_NAME });
            return names;
        }

        /// <summary>
        /// Bindings on the four party lists re-enumerate only after these events. Call this after
        /// links are added or removed.
        /// </summary>
        public void RefreshActPersonElements()
        {
            // The names are plain strings, so each must match its property name exactly. A renamed
            // property would stop being refreshed with no compile error.
            this.SendPropertyChanged("ClaimantNames");
            this.SendPropertyChanged("DefendantNames");
            this.SendPropertyChanged("InterestedNames");
            this.SendPropertyChanged("ThirdPartyNames");
        }

        /// <summary>
        /// LINQ to SQL calls a parameterless OnLoaded after materialising the entity. A row with no
        /// CreateDateTime gets the local time of loading.
        /// </summary>
        private void OnLoaded()
        {
            // The stamp comes from the local DateTime.Now, not from the data context's
            // GetSystemDate that Saving uses, so it follows the client machine's clock and time
            // zone. A new entity created in code is not loaded, does not pass through here, and
            // keeps a null CreateDateTime unless a caller sets it.
            if(!this.CreateDateTime.HasValue) this.CreateDateTime = DateTime.Now;
        }

        /// <summary>
        /// Called after MajorEmloee changes through its column property. An entity not yet inserted
        /// (ID still 0) always gets a fresh timestamp. An inserted one is stamped only when it has
        /// none, so reassigning the employee on an existing case keeps the first stamp.
        /// </summary>
        private void OnMajorEmloeeChanged()
        {
            // Example: a new case assigned employee 7 and then employee 9 gets a fresh stamp on
            // each assignment, so the last assignment before insert wins.
            if(this.ID == 0) this.MajorExecutorSetDateTime = DateTime.Now;
            // This line matters only for an inserted case. On a new case the line above has just
            // set a value, so this test is false.
            if(!this.MajorExecutorSetDateTime.HasValue) this.MajorExecutorSetDateTime = DateTime.Now;
        }

        /// <summary>
        /// These are the backing fields named by each Column attribute's Storage. LINQ to SQL
        /// writes these fields directly when it materialises a row, so the setters, their
        /// foreign-key checks and the MajorEmloee hook do not run on load.
        /// </summary>
        private long _ID;
        private string _NUMBER;
        private DateTime? _DT_SRC_DOC;
        private long? _JURISDICTION;
        private long? _MINISTRY_STATUS;
        private long? _DISPUT;
        private string _DEMAND;
        private decimal? _PRICE;
        private decimal? _ACTUAL_PRICE;
        private long? _ACT_STATUS;
        private DateTime? _DT_START;
        private long? _MAJOR_EXECUTOR;
        private DateTime? _DT_END;
        private int? _ACT_STATE;
        private DateTime? _DT_RESOLUTION;
        private long? _ACT_ISSUE;
        private int? _ACT_ISSUE_REGISTER;
        private string _CounterClaimCaseNumber;
        private DateTime? _CounterClaimCaseDate;
        private decimal? _CounterClaimSum;
        private string _CounterClaimComment;
        private long? _ClaimId;
        private bool? _ActCreated;
        private long? _PREVIOUS_MAJOR_EXECUTOR;
        private long? _MajorEmloee;
        private long? _PreviousMajorEmploee;
        private string _KadGuid;
        private DateTime? _KadImportDateTime;
        private DateTime? _CreateDateTime;
        private DateTime? _MajorExecutorSetDateTime;
        private string _Comment;
        private long? _OrganizationId;
        private string _ImpactAssessment;
        private DateTime? _AppealDeadlineDate;
        private string _MeasureDescription;
        private decimal? _DAMAGE;
        private DateTime? _LastChronologyDate;
        private string _ClaimantPersonNames;
        private string _DefendantPersonNames;
        private string _CurrentCourtName;
        private string _CurrentInstanceTypeName;
        private DateTime? _NextCourtSession;
        private long? _CurrentInstanceId;
        private DateTime? _ChangesDateTime;
        private long? _ChangesEmploeeId;
        private DateTime? _FirtsExecutorSetDate;
        private bool? _IsBankruptcy;
        private long? _BankruptcyCaseStateId;
        private string _BancruptcyProcedureInitiator;
        private decimal? _BancruptcyManagerBonus;
        private decimal? _BancruptcyCreditorsClaims;
        private string _BancruptcyManagerName;
        private decimal? _BancruptcySumClaimed;

        /// <summary>
        /// Each child collection is created once in the constructor with its callbacks and is never
        /// replaced; the public setters only Assign into it. The two T_BIND_CASE2CASE sets hold the
        /// same link type from opposite ends.
        /// </summary>
        private EntitySet<T_ACTPERSON_ACT> _T_ACTPERSON_ACTs;
        private EntitySet<T_BIND_CLAIM_ACT> _T_BIND_CLAIM_ACTs;
        private EntitySet<T_BIND_INSPECTION_ACT> _T_BIND_INSPECTION_ACTs;
        private EntitySet<T_CASE_HISTORY> _T_CASE_HISTORies;
        private EntitySet<T_FILE> _T_FILEs;
        private EntitySet<T_INSTANCE> _T_INSTANCEs;
        private EntitySet<T_LAST_ACT> _T_LAST_ACTs;
        private EntitySet<T_MINEMPLOYEE_ACT> _T_MINEMPLOYEE_ACTs;
        private EntitySet<T_NOTICE> _T_NOTICEs;
        private EntitySet<T_PAYMENT> _T_PAYMENTs;
        private EntitySet<T_TASK_OUTGOING> _T_TASK_OUTGOINGs;
        private EntitySet<T_CASE_EXECUTORY> _T_CASE_EXECUTORies;
        private EntitySet<T_BIND_CASE2CASE> _T_BIND_CASE2CASEs;
        private EntitySet<T_BIND_CASE2CASE> _T_BIND_CASE2CASEs1;
        /// <summary>
        /// Each parent reference is paired with one id field above. _T_MINISTRY_EMPLOYEE and
        /// _T_MINISTRY_EMPLOYEE1 both point to the employee table, through MajorEmloee and
        /// PreviousMajorEmploee respectively.
        /// </summary>
        private EntityRef<T_DISPUT> _T_DISPUT;
        private EntityRef<T_JURISDICTION> _T_JURISDICTION;
        private EntityRef<T_MINISTRY_STATUS> _T_MINISTRY_STATUS;
        private EntityRef<T_ACT_STATUS> _T_ACT_STATUS;
        private EntityRef<T_BANCRUPTCY_CASE_STATE> _T_BANCRUPTCY_CASE_STATE;
        private EntityRef<T_MAJOR_EXECUTOR> _T_MAJOR_EXECUTOR;
        private EntityRef<T_ACT_ISSUE> _T_ACT_ISSUE;
        private EntityRef<T_ACT_ISSUE_REGISTER> _T_ACT_ISSUE_REGISTER;
        private EntityRef<T_ACT_STATE> _T_ACT_STATE;
        private EntityRef<T_CLAIM> _T_CLAIM;
        private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;
        private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
        private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE1;

        /// <summary>
        /// Each EntitySet gets attach/detach callbacks, so adding or removing a child updates the
        /// child's back-reference. The EntityRefs start unloaded, which the id setters check before
        /// allowing a raw id change.
        /// </summary>
        public T_ACT()
        {
            // Each callback is bound to this instance, so a child added to any set is pointed back
            // at this case. The sets start empty; LINQ to SQL fills them from the database when
            // they are first enumerated if deferred loading is enabled.
            this._T_ACTPERSON_ACTs = new EntitySet<T_ACTPERSON_ACT>(new Action<T_ACTPERSON_ACT>(this.attach_T_ACTPERSON_ACTs), new Action<T_ACTPERSON_ACT>(this.detach_T_ACTPERSON_ACTs));
            this._T_BIND_CLAIM_ACTs = new EntitySet<T_BIND_CLAIM_ACT>(new Action<T_BIND_CLAIM_ACT>(this.attach_T_BIND_CLAIM_ACTs), new Action<T_BIND_CLAIM_ACT>(this.detach_T_BIND_CLAIM_ACTs));
            this._T_BIND_INSPECTION_ACTs = new EntitySet<T_BIND_INSPECTION_ACT>(new Action<T_BIND_INSPECTION_ACT>(this.attach_T_BIND_INSPECTION_ACTs), new Action<T_BIND_INSPECTION_ACT>(this.detach_T_BIND_INSPECTION_ACTs));
            this._T_CASE_HISTORies = new EntitySet<T_CASE_HISTORY>(new Action<T_CASE_HISTORY>(this.attach_T_CASE_HISTORies), new Action<T_CASE_HISTORY>(this.detach_T_CASE_HISTORies));
            this._T_FILEs = new EntitySet<T_FILE>(new Action<T_FILE>(this.attach_T_FILEs), new Action<T_FILE>(this.detach_T_FILEs));
            this._T_INSTANCEs = new EntitySet<T_INSTANCE>(new Action<T_INSTANCE>(this.attach_T_INSTANCEs), new Action<T_INSTANCE>(this.detach_T_INSTANCEs));
            this._T_LAST_ACTs = new EntitySet<T_LAST_ACT>(new Action<T_LAST_ACT>(this.attach_T_LAST_ACTs), new Action<T_LAST_ACT>(this.detach_T_LAST_ACTs));
            this._T_MINEMPLOYEE_ACTs = new EntitySet<T_MINEMPLOYEE_ACT>(new Action<T_MINEMPLOYEE_ACT>(this.attach_T_MINEMPLOYEE_ACTs), new Action<T_MINEMPLOYEE_ACT>(this.detach_T_MINEMPLOYEE_ACTs));
            this._T_NOTICEs = new EntitySet<T_NOTICE>(new Action<T_NOTICE>(this.attach_T_NOTICEs), new Action<T_NOTICE>(this.detach_T_NOTICEs));
            this._T_PAYMENTs = new EntitySet<T_PAYMENT>(new Action<T_PAYMENT>(this.attach_T_PAYMENTs), new Action<T_PAYMENT>(this.detach_T_PAYMENTs));
            this._T_TASK_OUTGOINGs = new EntitySet<T_TASK_OUTGOING>(new Action<T_TASK_OUTGOING>(this.attach_T_TASK_OUTGOINGs), new Action<T_TASK_OUTGOING>(this.detach_T_TASK_OUTGOINGs));
            this._T_CASE_EXECUTORies = new EntitySet<T_CASE_EXECUTORY>(new Action<T_CASE_EXECUTORY>(this.attach_T_CASE_EXECUTORies), new Action<T_CASE_EXECUTORY>(this.detach_T_CASE_EXECUTORies));
            this._T_BIND_CASE2CASEs = new EntitySet<T_BIND_CASE2CASE>(new Action<T_BIND_CASE2CASE>(this.attach_T_BIND_CASE2CASEs), new Action<T_BIND_CASE2CASE>(this.detach_T_BIND_CASE2CASEs));
            this._T_BIND_CASE2CASEs1 = new EntitySet<T_BIND_CASE2CASE>(new Action<T_BIND_CASE2CASE>(this.attach_T_BIND_CASE2CASEs1), new Action<T_BIND_CASE2CASE>(this.detach_T_BIND_CASE2CASEs1));
            // EntityRef is a struct, and its default holds nothing loaded or assigned. In that
            // state the raw id setters accept changes, and the association setters run their block
            // even when the same value is passed again.
            this._T_DISPUT = default(EntityRef<T_DISPUT>);
            this._T_JURISDICTION = default(EntityRef<T_JURISDICTION>);
            this._T_MINISTRY_STATUS = default(EntityRef<T_MINISTRY_STATUS>);
            this._T_ACT_STATUS = default(EntityRef<T_ACT_STATUS>);
            this._T_BANCRUPTCY_CASE_STATE = default(EntityRef<T_BANCRUPTCY_CASE_STATE>);
            this._T_MAJOR_EXECUTOR = default(EntityRef<T_MAJOR_EXECUTOR>);
            this._T_ACT_ISSUE = default(EntityRef<T_ACT_ISSUE>);
            this._T_ACT_ISSUE_REGISTER = default(EntityRef<T_ACT_ISSUE_REGISTER>);
            this._T_ACT_STATE = default(EntityRef<T_ACT_STATE>);
            this._T_CLAIM = default(EntityRef<T_CLAIM>);
            this._T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
            this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
            this._T_MINISTRY_EMPLOYEE1 = default(EntityRef<T_MINISTRY_EMPLOYEE>);
        }

        /// <summary>
        /// Database identity. It stays 0 on a new entity until the insert, after which AutoSync
        /// copies the generated value back. OnMajorEmloeeChanged treats 0 as "not yet inserted".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long ID
        {
            get { return this._ID; }
            set
            {
                if ((this._ID != value))
                {
                    // SendPropertyChanging must precede the field write, because the LINQ to SQL
                    // change tracker snapshots original values on this event. The equality test
                    // keeps assigning an unchanged value from marking the entity modified.
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The setter checks no length. VarChar(50) is enforced only by the database when the row
        /// is written.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMBER", DbType="VarChar(50)")]
        public string NUMBER
        {
            get { return this._NUMBER; }
            set
            {
                if ((this._NUMBER != value))
                {
                    this.SendPropertyChanging();
                    this._NUMBER = value;
                    this.SendPropertyChanged("NUMBER");
                }
            }
        }

        /// <summary>
        /// SQL Server DateTime holds years 1753 to 9999, so a DateTime.MinValue set here cannot be
        /// stored when the row is written. The same range applies to every DateTime column in this
        /// class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_SRC_DOC", DbType="DateTime")]
        public DateTime? DT_SRC_DOC
        {
            get { return this._DT_SRC_DOC; }
            set
            {
                if ((this._DT_SRC_DOC != value))
                {
                    this.SendPropertyChanging();
                    this._DT_SRC_DOC = value;
                    this.SendPropertyChanged("DT_SRC_DOC");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JURISDICTION", DbType="BigInt")]
        public long? JURISDICTION
        {
            get { return this._JURISDICTION; }
            set
            {
                if ((this._JURISDICTION != value))
                {
                    // Once the T_JURISDICTION reference has been loaded or assigned, the raw id
                    // can no longer be set. Change it through the association property, which
                    // keeps both ends in step. The same rule holds for every id column below that
                    // has an association.
                    if (this._T_JURISDICTION.HasLoadedOrAssignedValue)
                    {
                        // The exception is thrown before PropertyChanging, so a rejected
                        // assignment leaves the field, the change tracker and any bindings
                        // unchanged.
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._JURISDICTION = value;
                    this.SendPropertyChanged("JURISDICTION");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINISTRY_STATUS", DbType="BigInt")]
        public long? MINISTRY_STATUS
        {
            get { return this._MINISTRY_STATUS; }
            set
            {
                if ((this._MINISTRY_STATUS != value))
                {
                    if (this._T_MINISTRY_STATUS.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._MINISTRY_STATUS = value;
                    this.SendPropertyChanged("MINISTRY_STATUS");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DISPUT", DbType="BigInt")]
        public long? DISPUT
        {
            get { return this._DISPUT; }
            set
            {
                if ((this._DISPUT != value))
                {
                    if (this._T_DISPUT.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DISPUT = value;
                    this.SendPropertyChanged("DISPUT");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEMAND", DbType="VarChar(MAX)")]
        public string DEMAND
        {
            get { return this._DEMAND; }
            set
            {
                if ((this._DEMAND != value))
                {
                    this.SendPropertyChanging();
                    this._DEMAND = value;
                    this.SendPropertyChanged("DEMAND");
                }
            }
        }

        /// <summary>
        /// Decimal(15,2) holds up to 13 digits before the point and 2 after; the largest value is
        /// 9999999999999.99.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRICE", DbType="Decimal(15,2)")]
        public decimal? PRICE
        {
            get { return this._PRICE; }
            set
            {
                if ((this._PRICE != value))
                {
                    this.SendPropertyChanging();
                    this._PRICE = value;
                    this.SendPropertyChanged("PRICE");
                }
            }
        }

        /// <summary>
        /// This column has the same Decimal(15,2) type as PRICE. The setter stores whatever decimal
        /// it receives and does no rounding or range check of its own.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACTUAL_PRICE", DbType="Decimal(15,2)")]
        public decimal? ACTUAL_PRICE
        {
            get { return this._ACTUAL_PRICE; }
            set
            {
                if ((this._ACTUAL_PRICE != value))
                {
                    this.SendPropertyChanging();
                    this._ACTUAL_PRICE = value;
                    this.SendPropertyChanged("ACTUAL_PRICE");
                }
            }
        }

        /// <summary>
        /// ACT_STATUS is a long id for T_ACT_STATUS. It is distinct from the int ACT_STATE, which
        /// points to T_ACT_STATE and drives HighLightColorCode.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_STATUS", DbType="BigInt")]
        public long? ACT_STATUS
        {
            get { return this._ACT_STATUS; }
            set
            {
                if ((this._ACT_STATUS != value))
                {
                    if (this._T_ACT_STATUS.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ACT_STATUS = value;
                    this.SendPropertyChanged("ACT_STATUS");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_START", DbType="DateTime")]
        public DateTime? DT_START
        {
            get { return this._DT_START; }
            set
            {
                if ((this._DT_START != value))
                {
                    this.SendPropertyChanging();
                    this._DT_START = value;
                    this.SendPropertyChanged("DT_START");
                }
            }
        }

        /// <summary>
        /// MAJOR_EXECUTOR points to T_MAJOR_EXECUTOR and is independent of MajorEmloee. Changing it
        /// does not run OnMajorEmloeeChanged and stamps no date.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MAJOR_EXECUTOR", DbType="BigInt")]
        public long? MAJOR_EXECUTOR
        {
            get { return this._MAJOR_EXECUTOR; }
            set
            {
                if ((this._MAJOR_EXECUTOR != value))
                {
                    if (this._T_MAJOR_EXECUTOR.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._MAJOR_EXECUTOR = value;
                    this.SendPropertyChanged("MAJOR_EXECUTOR");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_END", DbType="DateTime")]
        public DateTime? DT_END
        {
            get { return this._DT_END; }
            set
            {
                if ((this._DT_END != value))
                {
                    this.SendPropertyChanging();
                    this._DT_END = value;
                    this.SendPropertyChanged("DT_END");
                }
            }
        }

        /// <summary>
        /// HighLightColorCode casts this to int, so a null state cannot be shown with a colour.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_STATE", DbType="Int")]
        public int? ACT_STATE
        {
            get { return this._ACT_STATE; }
            set
            {
                if ((this._ACT_STATE != value))
                {
                    if (this._T_ACT_STATE.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ACT_STATE = value;
                    this.SendPropertyChanged("ACT_STATE");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_RESOLUTION", DbType="DateTime")]
        public DateTime? DT_RESOLUTION
        {
            get { return this._DT_RESOLUTION; }
            set
            {
                if ((this._DT_RESOLUTION != value))
                {
                    this.SendPropertyChanging();
                    this._DT_RESOLUTION = value;
                    this.SendPropertyChanged("DT_RESOLUTION");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_ISSUE", DbType="BigInt")]
        public long? ACT_ISSUE
        {
            get { return this._ACT_ISSUE; }
            set
            {
                if ((this._ACT_ISSUE != value))
                {
                    if (this._T_ACT_ISSUE.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ACT_ISSUE = value;
                    this.SendPropertyChanged("ACT_ISSUE");
                }
            }
        }

        /// <summary>
        /// Unlike most ids in this class this one is an int?, and the T_ACT_ISSUE_REGISTER
        /// association copies that entity's ID into it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT_ISSUE_REGISTER", DbType="Int")]
        public int? ACT_ISSUE_REGISTER
        {
            get { return this._ACT_ISSUE_REGISTER; }
            set
            {
                if ((this._ACT_ISSUE_REGISTER != value))
                {
                    if (this._T_ACT_ISSUE_REGISTER.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ACT_ISSUE_REGISTER = value;
                    this.SendPropertyChanged("ACT_ISSUE_REGISTER");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CounterClaimCaseNumber", DbType="VarChar(MAX)")]
        public string CounterClaimCaseNumber
        {
            get { return this._CounterClaimCaseNumber; }
            set
            {
                if ((this._CounterClaimCaseNumber != value))
                {
                    this.SendPropertyChanging();
                    this._CounterClaimCaseNumber = value;
                    this.SendPropertyChanged("CounterClaimCaseNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CounterClaimCaseDate", DbType="DateTime")]
        public DateTime? CounterClaimCaseDate
        {
            get { return this._CounterClaimCaseDate; }
            set
            {
                if ((this._CounterClaimCaseDate != value))
                {
                    this.SendPropertyChanging();
                    this._CounterClaimCaseDate = value;
                    this.SendPropertyChanged("CounterClaimCaseDate");
                }
            }
        }

        /// <summary>
        /// Unlike the other amounts, this column is Decimal(19,5): 14 digits before the point and 5
        /// after.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CounterClaimSum", DbType="Decimal(19,5)")]
        public decimal? CounterClaimSum
        {
            get { return this._CounterClaimSum; }
            set
            {
                if ((this._CounterClaimSum != value))
                {
                    this.SendPropertyChanging();
                    this._CounterClaimSum = value;
                    this.SendPropertyChanged("CounterClaimSum");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CounterClaimComment", DbType="VarChar(MAX)")]
        public string CounterClaimComment
        {
            get { return this._CounterClaimComment; }
            set
            {
                if ((this._CounterClaimComment != value))
                {
                    this.SendPropertyChanging();
                    this._CounterClaimComment = value;
                    this.SendPropertyChanged("CounterClaimComment");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimId", DbType="BigInt")]
        public long? ClaimId
        {
            get { return this._ClaimId; }
            set
            {
                if ((this._ClaimId != value))
                {
                    if (this._T_CLAIM.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ClaimId = value;
                    this.SendPropertyChanged("ClaimId");
                }
            }
        }

        /// <summary>
        /// A nullable Bit keeps null, false and true apart. A change from null to false counts as a
        /// change and raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActCreated", DbType="Bit")]
        public bool? ActCreated
        {
            get { return this._ActCreated; }
            set
            {
                if ((this._ActCreated != value))
                {
                    this.SendPropertyChanging();
                    this._ActCreated = value;
                    this.SendPropertyChanged("ActCreated");
                }
            }
        }

        /// <summary>
        /// This is a plain id with no association, so it can be set at any time without the
        /// loaded-reference check. Nothing in this class fills it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PREVIOUS_MAJOR_EXECUTOR", DbType="BigInt")]
        public long? PREVIOUS_MAJOR_EXECUTOR
        {
            get { return this._PREVIOUS_MAJOR_EXECUTOR; }
            set
            {
                if ((this._PREVIOUS_MAJOR_EXECUTOR != value))
                {
                    this.SendPropertyChanging();
                    this._PREVIOUS_MAJOR_EXECUTOR = value;
                    this.SendPropertyChanged("PREVIOUS_MAJOR_EXECUTOR");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorEmloee", DbType="BigInt")]
        public long? MajorEmloee
        {
            get { return this._MajorEmloee; }
            set
            {
                if ((this._MajorEmloee != value))
                {
                    if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._MajorEmloee = value;
                    this.SendPropertyChanged("MajorEmloee");
                    // Runs after this property's own change events, so the timestamp it may set
                    // raises a separate pair of events. Assigning through T_MINISTRY_EMPLOYEE
                    // writes _MajorEmloee directly and does not run this hook.
                    this.OnMajorEmloeeChanged();
                }
            }
        }

        /// <summary>
        /// Nothing in this class copies MajorEmloee into this field. The two are set independently,
        /// and changing this one does not run OnMajorEmloeeChanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousMajorEmploee", DbType="BigInt")]
        public long? PreviousMajorEmploee
        {
            get { return this._PreviousMajorEmploee; }
            set
            {
                if ((this._PreviousMajorEmploee != value))
                {
                    if (this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PreviousMajorEmploee = value;
                    this.SendPropertyChanged("PreviousMajorEmploee");
                }
            }
        }

        /// <summary>
        /// VarChar(36) fits the 36-character hyphenated text form of a GUID.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadGuid", DbType="VarChar(36)")]
        public string KadGuid
        {
            get { return this._KadGuid; }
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
        public DateTime? KadImportDateTime
        {
            get { return this._KadImportDateTime; }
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
        /// Apart from direct assignment, only OnLoaded writes this value, and only when a loaded
        /// row has none.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDateTime", DbType="DateTime")]
        public DateTime? CreateDateTime
        {
            get { return this._CreateDateTime; }
            set
            {
                if ((this._CreateDateTime != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDateTime = value;
                    this.SendPropertyChanged("CreateDateTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorExecutorSetDateTime", DbType="DateTime")]
        public DateTime? MajorExecutorSetDateTime
        {
            get { return this._MajorExecutorSetDateTime; }
            set
            {
                if ((this._MajorExecutorSetDateTime != value))
                {
                    this.SendPropertyChanging();
                    this._MajorExecutorSetDateTime = value;
                    this.SendPropertyChanged("MajorExecutorSetDateTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="VarChar(MAX)")]
        public string Comment
        {
            get { return this._Comment; }
            set
            {
                if ((this._Comment != value))
                {
                    this.SendPropertyChanging();
                    this._Comment = value;
                    this.SendPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// This is the id behind the T_MINISTRY_DEPARTMENT association. The column name and the
        /// association name differ, so both have to be followed when tracing a change of
        /// organisation.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationId", DbType="BigInt")]
        public long? OrganizationId
        {
            get { return this._OrganizationId; }
            set
            {
                if ((this._OrganizationId != value))
                {
                    if (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._OrganizationId = value;
                    this.SendPropertyChanged("OrganizationId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImpactAssessment", DbType="VarChar(MAX)")]
        public string ImpactAssessment
        {
            get { return this._ImpactAssessment; }
            set
            {
                if ((this._ImpactAssessment != value))
                {
                    this.SendPropertyChanging();
                    this._ImpactAssessment = value;
                    this.SendPropertyChanged("ImpactAssessment");
                }
            }
        }

        /// <summary>
        /// This is a plain date column. No code in this class reads it or derives it from other
        /// values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppealDeadlineDate", DbType="DateTime")]
        public DateTime? AppealDeadlineDate
        {
            get { return this._AppealDeadlineDate; }
            set
            {
                if ((this._AppealDeadlineDate != value))
                {
                    this.SendPropertyChanging();
                    this._AppealDeadlineDate = value;
                    this.SendPropertyChanged("AppealDeadlineDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasureDescription", DbType="VarChar(MAX)")]
        public string MeasureDescription
        {
            get { return this._MeasureDescription; }
            set
            {
                if ((this._MeasureDescription != value))
                {
                    this.SendPropertyChanging();
                    this._MeasureDescription = value;
                    this.SendPropertyChanged("MeasureDescription");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DAMAGE", DbType="Decimal(15,2)")]
        public decimal? DAMAGE
        {
            get { return this._DAMAGE; }
            set
            {
                if ((this._DAMAGE != value))
                {
                    this.SendPropertyChanging();
                    this._DAMAGE = value;
                    this.SendPropertyChanged("DAMAGE");
                }
            }
        }

        /// <summary>
        /// Maintained by Saving as the latest chronology date of the case.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChronologyDate", DbType="DateTime")]
        public DateTime? LastChronologyDate
        {
            get { return this._LastChronologyDate; }
            set
            {
                if ((this._LastChronologyDate != value))
                {
                    this.SendPropertyChanging();
                    this._LastChronologyDate = value;
                    this.SendPropertyChanged("LastChronologyDate");
                }
            }
        }

        /// <summary>
        /// Written by Saving with at most 100 characters. VarChar is non-Unicode, so stored text is
        /// limited to the column collation's code page.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimantPersonNames", DbType="VarChar(1000)")]
        public string ClaimantPersonNames
        {
            get { return this._ClaimantPersonNames; }
            set
            {
                if ((this._ClaimantPersonNames != value))
                {
                    this.SendPropertyChanging();
                    this._ClaimantPersonNames = value;
                    this.SendPropertyChanged("ClaimantPersonNames");
                }
            }
        }

        /// <summary>
        /// Saving overwrites this column with the joined defendant names each time it runs. A value
        /// assigned directly lasts only until the next save that calls Saving.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefendantPersonNames", DbType="VarChar(1000)")]
        public string DefendantPersonNames
        {
            get { return this._DefendantPersonNames; }
            set
            {
                if ((this._DefendantPersonNames != value))
                {
                    this.SendPropertyChanging();
                    this._DefendantPersonNames = value;
                    this.SendPropertyChanged("DefendantPersonNames");
                }
            }
        }

        /// <summary>
        /// Saving fills this from the court of the instance with the latest chronology date.
        /// NameCourt picks the instance with the highest type instead, so the two can name
        /// different courts for the same case.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentCourtName", DbType="VarChar(255)")]
        public string CurrentCourtName
        {
            get { return this._CurrentCourtName; }
            set
            {
                if ((this._CurrentCourtName != value))
                {
                    this.SendPropertyChanging();
                    this._CurrentCourtName = value;
                    this.SendPropertyChanged("CurrentCourtName");
                }
            }
        }

        /// <summary>
        /// Saving projects NAME in a query, so this value comes from the database row, not from a
        /// T_INSTANCE_TYPE object modified in memory and not yet submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentInstanceTypeName", DbType="VarChar(255)")]
        public string CurrentInstanceTypeName
        {
            get { return this._CurrentInstanceTypeName; }
            set
            {
                if ((this._CurrentInstanceTypeName != value))
                {
                    this.SendPropertyChanging();
                    this._CurrentInstanceTypeName = value;
                    this.SendPropertyChanged("CurrentInstanceTypeName");
                }
            }
        }

        /// <summary>
        /// Stored copy kept by Saving, separate from the computed NextSessionDate property, which
        /// does not read it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextCourtSession", DbType="DateTime")]
        public DateTime? NextCourtSession
        {
            get { return this._NextCourtSession; }
            set
            {
                if ((this._NextCourtSession != value))
                {
                    this.SendPropertyChanging();
                    this._NextCourtSession = value;
                    this.SendPropertyChanged("NextCourtSession");
                }
            }
        }

        /// <summary>
        /// Not mapped as an association; Saving sets it to the chosen current instance's id or
        /// null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentInstanceId", DbType="BigInt")]
        public long? CurrentInstanceId
        {
            get { return this._CurrentInstanceId; }
            set
            {
                if ((this._CurrentInstanceId != value))
                {
                    this.SendPropertyChanging();
                    this._CurrentInstanceId = value;
                    this.SendPropertyChanged("CurrentInstanceId");
                }
            }
        }

        /// <summary>
        /// No code in this class writes ChangesDateTime or ChangesEmploeeId; both change only by
        /// direct assignment.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangesDateTime", DbType="DateTime")]
        public DateTime? ChangesDateTime
        {
            get { return this._ChangesDateTime; }
            set
            {
                if ((this._ChangesDateTime != value))
                {
                    this.SendPropertyChanging();
                    this._ChangesDateTime = value;
                    this.SendPropertyChanged("ChangesDateTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangesEmploeeId", DbType="BigInt")]
        public long? ChangesEmploeeId
        {
            get { return this._ChangesEmploeeId; }
            set
            {
                if ((this._ChangesEmploeeId != value))
                {
                    this.SendPropertyChanging();
                    this._ChangesEmploeeId = value;
                    this.SendPropertyChanged("ChangesEmploeeId");
                }
            }
        }

        /// <summary>
        /// This is separate from MajorExecutorSetDateTime. OnMajorEmloeeChanged stamps only that
        /// one and leaves this field as it is.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirtsExecutorSetDate", DbType="DateTime")]
        public DateTime? FirtsExecutorSetDate
        {
            get { return this._FirtsExecutorSetDate; }
            set
            {
                if ((this._FirtsExecutorSetDate != value))
                {
                    this.SendPropertyChanging();
                    this._FirtsExecutorSetDate = value;
                    this.SendPropertyChanged("FirtsExecutorSetDate");
                }
            }
        }

        /// <summary>
        /// Nothing here ties this flag to BankruptcyCaseStateId or to the other bankruptcy columns;
        /// each can be set without the others.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsBankruptcy", DbType="Bit")]
        public bool? IsBankruptcy
        {
            get { return this._IsBankruptcy; }
            set
            {
                if ((this._IsBankruptcy != value))
                {
                    this.SendPropertyChanging();
                    this._IsBankruptcy = value;
                    this.SendPropertyChanged("IsBankruptcy");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankruptcyCaseStateId", DbType="BigInt")]
        public long? BankruptcyCaseStateId
        {
            get { return this._BankruptcyCaseStateId; }
            set
            {
                if ((this._BankruptcyCaseStateId != value))
                {
                    if (this._T_BANCRUPTCY_CASE_STATE.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._BankruptcyCaseStateId = value;
                    this.SendPropertyChanged("BankruptcyCaseStateId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BancruptcyProcedureInitiator", DbType="VarChar(MAX)")]
        public string BancruptcyProcedureInitiator
        {
            get { return this._BancruptcyProcedureInitiator; }
            set
            {
                if ((this._BancruptcyProcedureInitiator != value))
                {
                    this.SendPropertyChanging();
                    this._BancruptcyProcedureInitiator = value;
                    this.SendPropertyChanged("BancruptcyProcedureInitiator");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BancruptcyManagerBonus", DbType="Decimal(15,2)")]
        public decimal? BancruptcyManagerBonus
        {
            get { return this._BancruptcyManagerBonus; }
            set
            {
                if ((this._BancruptcyManagerBonus != value))
                {
                    this.SendPropertyChanging();
                    this._BancruptcyManagerBonus = value;
                    this.SendPropertyChanged("BancruptcyManagerBonus");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BancruptcyCreditorsClaims", DbType="Decimal(15,2)")]
        public decimal? BancruptcyCreditorsClaims
        {
            get { return this._BancruptcyCreditorsClaims; }
            set
            {
                if ((this._BancruptcyCreditorsClaims != value))
                {
                    this.SendPropertyChanging();
                    this._BancruptcyCreditorsClaims = value;
                    this.SendPropertyChanged("BancruptcyCreditorsClaims");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BancruptcyManagerName", DbType="VarChar(MAX)")]
        public string BancruptcyManagerName
        {
            get { return this._BancruptcyManagerName; }
            set
            {
                if ((this._BancruptcyManagerName != value))
                {
                    this.SendPropertyChanging();
                    this._BancruptcyManagerName = value;
                    this.SendPropertyChanged("BancruptcyManagerName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BancruptcySumClaimed", DbType="Decimal(15,2)")]
        public decimal? BancruptcySumClaimed
        {
            get { return this._BancruptcySumClaimed; }
            set
            {
                if ((this._BancruptcySumClaimed != value))
                {
                    this.SendPropertyChanging();
                    this._BancruptcySumClaimed = value;
                    this.SendPropertyChanged("BancruptcySumClaimed");
                }
            }
        }

        /// <summary>
        /// Assign replaces the contents of the existing set while keeping the same EntitySet
        /// instance and its callbacks.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_ACTPERSON_ACT", Storage="_T_ACTPERSON_ACTs", ThisKey="ID", OtherKey="ACT")]
        public EntitySet<T_ACTPERSON_ACT> T_ACTPERSON_ACTs
        {
            get { return this._T_ACTPERSON_ACTs; }
            set { this._T_ACTPERSON_ACTs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_CLAIM_ACT", Storage="_T_BIND_CLAIM_ACTs", ThisKey="ID", OtherKey="ActId")]
        public EntitySet<T_BIND_CLAIM_ACT> T_BIND_CLAIM_ACTs
        {
            get { return this._T_BIND_CLAIM_ACTs; }
            set { this._T_BIND_CLAIM_ACTs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_INSPECTION_ACT", Storage="_T_BIND_INSPECTION_ACTs", ThisKey="ID", OtherKey="ActId")]
        public EntitySet<T_BIND_INSPECTION_ACT> T_BIND_INSPECTION_ACTs
        {
            get { return this._T_BIND_INSPECTION_ACTs; }
            set { this._T_BIND_INSPECTION_ACTs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_CASE_HISTORY", Storage="_T_CASE_HISTORies", ThisKey="ID", OtherKey="CASE_ID")]
        public EntitySet<T_CASE_HISTORY> T_CASE_HISTORies
        {
            get { return this._T_CASE_HISTORies; }
            set { this._T_CASE_HISTORies.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_FILE", Storage="_T_FILEs", ThisKey="ID", OtherKey="ACT")]
        public EntitySet<T_FILE> T_FILEs
        {
            get { return this._T_FILEs; }
            set { this._T_FILEs.Assign(value); }
        }

        /// <summary>
        /// NextSessionDate, NameCourt's in-memory branch and Saving all read this collection. With
        /// LINQ to SQL's deferred loading, the first enumeration queries the database, so those
        /// getters can issue a query on first use.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_INSTANCE", Storage="_T_INSTANCEs", ThisKey="ID", OtherKey="ACT")]
        public EntitySet<T_INSTANCE> T_INSTANCEs
        {
            get { return this._T_INSTANCEs; }
            set { this._T_INSTANCEs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_LAST_ACT", Storage="_T_LAST_ACTs", ThisKey="ID", OtherKey="ACT")]
        public EntitySet<T_LAST_ACT> T_LAST_ACTs
        {
            get { return this._T_LAST_ACTs; }
            set { this._T_LAST_ACTs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACTs", ThisKey="ID", OtherKey="ACT")]
        public EntitySet<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
        {
            get { return this._T_MINEMPLOYEE_ACTs; }
            set { this._T_MINEMPLOYEE_ACTs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_NOTICE", Storage="_T_NOTICEs", ThisKey="ID", OtherKey="ACT")]
        public EntitySet<T_NOTICE> T_NOTICEs
        {
            get { return this._T_NOTICEs; }
            set { this._T_NOTICEs.Assign(value); }
        }

        /// <summary>
        /// The child key here is CaseId, as it is for T_TASK_OUTGOINGs and T_CASE_EXECUTORies.
        /// Several other sets use ACT instead.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_PAYMENT", Storage="_T_PAYMENTs", ThisKey="ID", OtherKey="CaseId")]
        public EntitySet<T_PAYMENT> T_PAYMENTs
        {
            get { return this._T_PAYMENTs; }
            set { this._T_PAYMENTs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_TASK_OUTGOING", Storage="_T_TASK_OUTGOINGs", ThisKey="ID", OtherKey="CaseId")]
        public EntitySet<T_TASK_OUTGOING> T_TASK_OUTGOINGs
        {
            get { return this._T_TASK_OUTGOINGs; }
            set { this._T_TASK_OUTGOINGs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORies", ThisKey="ID", OtherKey="CaseId")]
        public EntitySet<T_CASE_EXECUTORY> T_CASE_EXECUTORies
        {
            get { return this._T_CASE_EXECUTORies; }
            set { this._T_CASE_EXECUTORies.Assign(value); }
        }

        /// <summary>
        /// A case can sit on either side of a case-to-case link. This set holds links where it is
        /// Case1Id; T_BIND_CASE2CASEs1 holds those where it is Case2Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_CASE2CASE", Storage="_T_BIND_CASE2CASEs", ThisKey="ID", OtherKey="Case1Id")]
        public EntitySet<T_BIND_CASE2CASE> T_BIND_CASE2CASEs
        {
            get { return this._T_BIND_CASE2CASEs; }
            set { this._T_BIND_CASE2CASEs.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_BIND_CASE2CASE1", Storage="_T_BIND_CASE2CASEs1", ThisKey="ID", OtherKey="Case2Id")]
        public EntitySet<T_BIND_CASE2CASE> T_BIND_CASE2CASEs1
        {
            get { return this._T_BIND_CASE2CASEs1; }
            set { this._T_BIND_CASE2CASEs1.Assign(value); }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_DISPUT_T_ACT", Storage="_T_DISPUT", ThisKey="DISPUT", OtherKey="ID", IsForeignKey=true)]
        public T_DISPUT T_DISPUT
        {
            get { return this._T_DISPUT.Entity; }
            set
            {
                T_DISPUT previousValue = this._T_DISPUT.Entity;
                // The block also runs when the same entity is assigned while the reference is
                // still unloaded, so the reference becomes marked as assigned.
                if (((object)previousValue != (object)value) || (this._T_DISPUT.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the case leaves the old parent's
                        // collection. If the parent's detach handler assigns null back, the nested
                        // call then finds nothing to undo.
                        this._T_DISPUT.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    // Entity is set before the parent's collection is updated. If the parent's
                    // attach callback assigns this reference back, the identity test above sees
                    // the same entity already set and skips the block, so the exchange does not
                    // recurse.
                    this._T_DISPUT.Entity = value;
                    if ((value != null))
                    {
                        // The parent's collection is updated first. The id field is then written
                        // directly, so the ForeignKeyReferenceAlreadyHasValueException check in
                        // DISPUT's setter is not hit.
                        value.T_ACTs.Add(this);
                        this._DISPUT = value.ID;
                    }
                    else
                    {
                        this._DISPUT = default(long?);
                    }
                    // Only the association name is announced. The DISPUT field changed as well,
                    // but no DISPUT event is raised. Every reference setter below follows the same
                    // pattern, so bindings on raw id columns are not told when a reference
                    // assignment changes them.
                    this.SendPropertyChanged("T_DISPUT");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JURISDICTION_T_ACT", Storage="_T_JURISDICTION", ThisKey="JURISDICTION", OtherKey="ID", IsForeignKey=true)]
        public T_JURISDICTION T_JURISDICTION
        {
            get { return this._T_JURISDICTION.Entity; }
            set
            {
                T_JURISDICTION previousValue = this._T_JURISDICTION.Entity;
                if (((object)previousValue != (object)value) || (this._T_JURISDICTION.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_JURISDICTION.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_JURISDICTION.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._JURISDICTION = value.ID;
                    }
                    else
                    {
                        this._JURISDICTION = default(long?);
                    }
                    this.SendPropertyChanged("T_JURISDICTION");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_STATUS_T_ACT", Storage="_T_MINISTRY_STATUS", ThisKey="MINISTRY_STATUS", OtherKey="ID", IsForeignKey=true)]
        public T_MINISTRY_STATUS T_MINISTRY_STATUS
        {
            get { return this._T_MINISTRY_STATUS.Entity; }
            set
            {
                T_MINISTRY_STATUS previousValue = this._T_MINISTRY_STATUS.Entity;
                if (((object)previousValue != (object)value) || (this._T_MINISTRY_STATUS.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_MINISTRY_STATUS.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_MINISTRY_STATUS.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._MINISTRY_STATUS = value.ID;
                    }
                    else
                    {
                        this._MINISTRY_STATUS = default(long?);
                    }
                    this.SendPropertyChanged("T_MINISTRY_STATUS");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATUS_T_ACT", Storage="_T_ACT_STATUS", ThisKey="ACT_STATUS", OtherKey="ID", IsForeignKey=true)]
        public T_ACT_STATUS T_ACT_STATUS
        {
            get { return this._T_ACT_STATUS.Entity; }
            set
            {
                T_ACT_STATUS previousValue = this._T_ACT_STATUS.Entity;
                if (((object)previousValue != (object)value) || (this._T_ACT_STATUS.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_ACT_STATUS.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_ACT_STATUS.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._ACT_STATUS = value.ID;
                    }
                    else
                    {
                        this._ACT_STATUS = default(long?);
                    }
                    this.SendPropertyChanged("T_ACT_STATUS");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_BANCRUPTCY_CASE_STATE_T_ACT", Storage="_T_BANCRUPTCY_CASE_STATE", ThisKey="BankruptcyCaseStateId", OtherKey="ID", IsForeignKey=true)]
        public T_BANCRUPTCY_CASE_STATE T_BANCRUPTCY_CASE_STATE
        {
            get { return this._T_BANCRUPTCY_CASE_STATE.Entity; }
            set
            {
                T_BANCRUPTCY_CASE_STATE previousValue = this._T_BANCRUPTCY_CASE_STATE.Entity;
                if (((object)previousValue != (object)value) || (this._T_BANCRUPTCY_CASE_STATE.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_BANCRUPTCY_CASE_STATE.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_BANCRUPTCY_CASE_STATE.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._BankruptcyCaseStateId = value.ID;
                    }
                    else
                    {
                        this._BankruptcyCaseStateId = default(long?);
                    }
                    this.SendPropertyChanged("T_BANCRUPTCY_CASE_STATE");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MAJOR_EXECUTOR_T_ACT", Storage="_T_MAJOR_EXECUTOR", ThisKey="MAJOR_EXECUTOR", OtherKey="ID", IsForeignKey=true)]
        public T_MAJOR_EXECUTOR T_MAJOR_EXECUTOR
        {
            get { return this._T_MAJOR_EXECUTOR.Entity; }
            set
            {
                T_MAJOR_EXECUTOR previousValue = this._T_MAJOR_EXECUTOR.Entity;
                if (((object)previousValue != (object)value) || (this._T_MAJOR_EXECUTOR.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_MAJOR_EXECUTOR.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_MAJOR_EXECUTOR.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._MAJOR_EXECUTOR = value.ID;
                    }
                    else
                    {
                        this._MAJOR_EXECUTOR = default(long?);
                    }
                    this.SendPropertyChanged("T_MAJOR_EXECUTOR");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_ISSUE_T_ACT", Storage="_T_ACT_ISSUE", ThisKey="ACT_ISSUE", OtherKey="ID", IsForeignKey=true)]
        public T_ACT_ISSUE T_ACT_ISSUE
        {
            get { return this._T_ACT_ISSUE.Entity; }
            set
            {
                T_ACT_ISSUE previousValue = this._T_ACT_ISSUE.Entity;
                if (((object)previousValue != (object)value) || (this._T_ACT_ISSUE.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_ACT_ISSUE.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_ACT_ISSUE.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._ACT_ISSUE = value.ID;
                    }
                    else
                    {
                        this._ACT_ISSUE = default(long?);
                    }
                    this.SendPropertyChanged("T_ACT_ISSUE");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_ISSUE_REGISTER_T_ACT", Storage="_T_ACT_ISSUE_REGISTER", ThisKey="ACT_ISSUE_REGISTER", OtherKey="ID", IsForeignKey=true)]
        public T_ACT_ISSUE_REGISTER T_ACT_ISSUE_REGISTER
        {
            get { return this._T_ACT_ISSUE_REGISTER.Entity; }
            set
            {
                T_ACT_ISSUE_REGISTER previousValue = this._T_ACT_ISSUE_REGISTER.Entity;
                if (((object)previousValue != (object)value) || (this._T_ACT_ISSUE_REGISTER.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_ACT_ISSUE_REGISTER.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_ACT_ISSUE_REGISTER.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._ACT_ISSUE_REGISTER = value.ID;
                    }
                    else
                    {
                        this._ACT_ISSUE_REGISTER = default(int?);
                    }
                    this.SendPropertyChanged("T_ACT_ISSUE_REGISTER");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_STATE_T_ACT", Storage="_T_ACT_STATE", ThisKey="ACT_STATE", OtherKey="ID", IsForeignKey=true)]
        public T_ACT_STATE T_ACT_STATE
        {
            get { return this._T_ACT_STATE.Entity; }
            set
            {
                T_ACT_STATE previousValue = this._T_ACT_STATE.Entity;
                if (((object)previousValue != (object)value) || (this._T_ACT_STATE.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_ACT_STATE.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_ACT_STATE.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._ACT_STATE = value.ID;
                    }
                    else
                    {
                        this._ACT_STATE = default(int?);
                    }
                    // HighLightColorCode reads ACT_STATE, so it gets no notification when the
                    // state is changed through T_ACT_STATE.
                    this.SendPropertyChanged("T_ACT_STATE");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CLAIM_T_ACT", Storage="_T_CLAIM", ThisKey="ClaimId", OtherKey="ID", IsForeignKey=true)]
        public T_CLAIM T_CLAIM
        {
            get { return this._T_CLAIM.Entity; }
            set
            {
                T_CLAIM previousValue = this._T_CLAIM.Entity;
                if (((object)previousValue != (object)value) || (this._T_CLAIM.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_CLAIM.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_CLAIM.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._ClaimId = value.ID;
                    }
                    else
                    {
                        this._ClaimId = default(long?);
                    }
                    this.SendPropertyChanged("T_CLAIM");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_ACT", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="OrganizationId", OtherKey="ID", IsForeignKey=true)]
        public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT
        {
            get { return this._T_MINISTRY_DEPARTMENT.Entity; }
            set
            {
                T_MINISTRY_DEPARTMENT previousValue = this._T_MINISTRY_DEPARTMENT.Entity;
                if (((object)previousValue != (object)value) || (this._T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_MINISTRY_DEPARTMENT.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_MINISTRY_DEPARTMENT.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._OrganizationId = value.ID;
                    }
                    else
                    {
                        this._OrganizationId = default(long?);
                    }
                    this.SendPropertyChanged("T_MINISTRY_DEPARTMENT");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_ACT", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MajorEmloee", OtherKey="ID", IsForeignKey=true)]
        public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE
        {
            get { return this._T_MINISTRY_EMPLOYEE.Entity; }
            set
            {
                T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE.Entity;
                if (((object)previousValue != (object)value) || (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_MINISTRY_EMPLOYEE.Entity = null;
                        previousValue.T_ACTs.Remove(this);
                    }
                    this._T_MINISTRY_EMPLOYEE.Entity = value;
                    if ((value != null))
                    {
                        value.T_ACTs.Add(this);
                        this._MajorEmloee = value.ID;
                    }
                    else
                    {
                        this._MajorEmloee = default(long?);
                    }
                    this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
                }
            }
        }

        /// <summary>
        /// Second association to the employee table, keyed on PreviousMajorEmploee, with its own
        /// reverse collection T_ACTs1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_ACT1", Storage="_T_MINISTRY_EMPLOYEE1", ThisKey="PreviousMajorEmploee", OtherKey="ID", IsForeignKey=true)]
        public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE1
        {
            get { return this._T_MINISTRY_EMPLOYEE1.Entity; }
            set
            {
                T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE1.Entity;
                if (((object)previousValue != (object)value) || (this._T_MINISTRY_EMPLOYEE1.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._T_MINISTRY_EMPLOYEE1.Entity = null;
                        // This reference is the previous major employee, so it uses the employee's
                        // T_ACTs1 collection, not T_ACTs.
                        previousValue.T_ACTs1.Remove(this);
                    }
                    this._T_MINISTRY_EMPLOYEE1.Entity = value;
                    if ((value != null))
                    {
                        // The add also uses the employee's second collection. One employee can
                        // therefore appear in T_ACTs through MajorEmloee and in T_ACTs1 through
                        // PreviousMajorEmploee, for the same case or for different ones.
                        value.T_ACTs1.Add(this);
                        this._PreviousMajorEmploee = value.ID;
                    }
                    else
                    {
                        this._PreviousMajorEmploee = default(long?);
                    }
                    this.SendPropertyChanged("T_MINISTRY_EMPLOYEE1");
                }
            }
        }

        /// <summary>
        /// The data context subscribes to this event when it tracks the entity and uses it to take
        /// original values before a change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// This event is raised after each change with the property name, including the computed
        /// properties announced by the Refresh methods.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One shared args object with an empty name is sent for every change. The tracker needs
        /// only to know that a change is about to happen, not which property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers nothing happens, so an entity outside any data context runs its
            // setters without change tracking.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Every column setter calls this after its write, as do the reference setters and the
        /// Refresh methods, each with a literal property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new args object is built on each call because it carries the property name,
                // unlike the shared changing args.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// EntitySet calls these when a child is added or removed. PropertyChanging is raised first
        /// so the tracker records this case, then the child's back-reference is pointed here or
        /// cleared.
        /// </summary>
        private void attach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_BIND_CLAIM_ACTs(T_BIND_CLAIM_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_BIND_CLAIM_ACTs(T_BIND_CLAIM_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_BIND_INSPECTION_ACTs(T_BIND_INSPECTION_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_BIND_INSPECTION_ACTs(T_BIND_INSPECTION_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_CASE_HISTORies(T_CASE_HISTORY entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_CASE_HISTORies(T_CASE_HISTORY entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_FILEs(T_FILE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_FILEs(T_FILE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_INSTANCEs(T_INSTANCE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_INSTANCEs(T_INSTANCE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_LAST_ACTs(T_LAST_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_LAST_ACTs(T_LAST_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_MINEMPLOYEE_ACTs(T_MINEMPLOYEE_ACT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_NOTICEs(T_NOTICE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_NOTICEs(T_NOTICE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_PAYMENTs(T_PAYMENT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_PAYMENTs(T_PAYMENT entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_TASK_OUTGOINGs(T_TASK_OUTGOING entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = this;
        }

        private void detach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        private void attach_T_BIND_CASE2CASEs(T_BIND_CASE2CASE entity)
        {
            this.SendPropertyChanging();
            // Links in this set reference this case through Case1Id, so the back-reference set
            // here is T_ACT.
            entity.T_ACT = this;
        }

        private void detach_T_BIND_CASE2CASEs(T_BIND_CASE2CASE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT = null;
        }

        /// <summary>
        /// Links in T_BIND_CASE2CASEs1 reference this case through Case2Id, so the back-reference
        /// is T_ACT1 rather than T_ACT.
        /// </summary>
        private void attach_T_BIND_CASE2CASEs1(T_BIND_CASE2CASE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT1 = this;
        }

        private void detach_T_BIND_CASE2CASEs1(T_BIND_CASE2CASE entity)
        {
            this.SendPropertyChanging();
            entity.T_ACT1 = null;
        }

        /// <summary>
        /// Called with the data context during a save. It recomputes the stored summary columns
        /// from the loaded graph so they match the related rows: NextCourtSession,
        /// LastChronologyDate, the two party-name strings, CurrentCourtName,
        /// CurrentInstanceTypeName and CurrentInstanceId.
        /// </summary>
        public override void Saving(VeltatecDataContext dataContext, ChangeAction changeAction)
        {
            // Rows queued for deletion stay in the loaded collections until the submit finishes.
            // Every summary below therefore excludes them by hand; otherwise a deleted hearing,
            // party or instance would still shape the stored values.
            IList<object> deletes = dataContext.GetChangeSet().Deletes;
            // The cut-off comes from the data context's GetSystemDate, not from the DateTime.Now
            // clock that the NextSessionDate getter reads.
            DateTime dtNow = dataContext.GetSystemDate();

            // Only entries whose session result is present, whose KadId equals the fixed value,
            // and whose date is at or after the cut-off count here. An entry dated exactly at
            // dtNow is included, while the live getter requires a date strictly after now. Removed
            // entries and entries pending deletion are skipped. When nothing qualifies,
            // FirstOrDefault yields null and the column is cleared.
            this.NextCourtSession = this.T_INSTANCEs
                .SelectMany(x => x.T_COURT_SESSION_CHRONOLOGies)
                .Where(x => !x.IsRemoved && !deletes.Contains(x))
                .Where(c => c.T_COURT_SESSION_RESULT != null && c.T_COURT_SESSION_RESULT.KadId == "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827" && c.DT_DATE >= dtNow)
                .OrderBy(c => c.DT_DATE)
                .Select(c => c.DT_DATE)
                .FirstOrDefault();

            // Latest date across all entries that are neither removed nor pending deletion,
            // whatever their result. Null when the case has none.
            this.LastChronologyDate = this.T_INSTANCEs
                .SelectMany(x => x.T_COURT_SESSION_CHRONOLOGies)
                .Where(x => !x.IsRemoved && !deletes.Contains(x))
                .OrderByDescending(c => c.DT_DATE)
                .Select(c => c.DT_DATE)
                .FirstOrDefault();

            // Joins claimant short names (type 1) with ", " and keeps only the first 100
            // characters of the joined text. Take counts characters, so a name can be cut
            // mid-word. Example: three 40-character names give 40+2+40+2+40 = 124 characters, and
            // only the first 100 are stored. Ignored links and links pending deletion are skipped.
            // With no claimants the result is an empty string, not null.
            this.ClaimantPersonNames = new string(string.Join(", ", this.T_ACTPERSON_ACTs
                .Where(y => y.ACT_PERSON_TYPE == 1 && !y.IsIgnored && !deletes.Contains(y) && y.T_ACT_PERSON != null)
                .Select(p => p.T_ACT_PERSON.SHORT_NAME)).Take(100).ToArray());

            // Same rule for defendants (type 2): the same skipped links and the same 100-character
            // cut.
            this.DefendantPersonNames = new string(string.Join(", ", this.T_ACTPERSON_ACTs
                .Where(y => y.ACT_PERSON_TYPE == 2 && !y.IsIgnored && !deletes.Contains(y) && y.T_ACT_PERSON != null)
                .Select(p => p.T_ACT_PERSON.SHORT_NAME)).Take(100).ToArray());

            // Instances are ranked by the latest date among their chronology entries that are not
            // pending deletion. Max over DateTime? returns null for an instance with no entries,
            // and null sorts below any date, so such instances come last. OrderByDescending is
            // stable, so ties keep collection order. If the case has no instances, instance is
            // null and the three current-instance columns are cleared.
            T_INSTANCE instance = this.T_INSTANCEs
                .Where(x => !deletes.Contains(x))
                .OrderByDescending(i => i.T_COURT_SESSION_CHRONOLOGies.Where(c => !deletes.Contains(c)).Max(c => c.DT_DATE))
                .FirstOrDefault();

            // The court comes from the loaded instance's T_COURT. When the chosen instance has no
            // court, the column becomes null, not the empty string that NameCourt returns.
            if (instance != null && instance.T_COURT != null)
            {
                this.CurrentCourtName = instance.T_COURT.TITLE;
            }
            else
            {
                this.CurrentCourtName = null;
            }

            if (instance != null)
            {
                // The type name is read by querying the data context with the instance's
                // INSTANCE_TYPE, not through the loaded instance.
                this.CurrentInstanceTypeName = dataContext.T_INSTANCE_TYPEs
                    .Where(x => x.ID == instance.INSTANCE_TYPE)
                    .Select(x => x.NAME)
                    .FirstOrDefault();
            }
            else
            {
                this.CurrentInstanceTypeName = null;
            }

            // CurrentInstanceId takes whatever instance.ID holds when Saving runs. An instance
            // that is itself waiting to be inserted may not yet hold its generated value.
            if (instance != null)
            {
                // Plain id copy, no association; null when no instance was chosen.
                this.CurrentInstanceId = instance.ID;
            }
            else
            {
                this.CurrentInstanceId = null;
            }
        }
    }

}

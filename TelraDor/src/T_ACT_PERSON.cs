/*
 * A LINQ to SQL entity for one row of dbo.T_ACT_PERSON that also builds display names and looks
 * for likely duplicate persons. Every column setter raises PropertyChanging and PropertyChanged,
 * and the eight name and identifier setters also mark the duplicate list stale and schedule
 * RefreshPersonUniqueness through Deferred.Execute. RefreshPersonUniqueness opens its own
 * VeltatecDataContext, loads other rows of the same person type, keeps those whose names score
 * STRONG_SIMILARITY or COMPLETE_MATCH, stores them for FoundAnalogs and raises
 * PersonUniquenessChanged. The association properties keep foreign-key fields and the children's
 * back-references in step through attach and detach callbacks. Saving stamps CreationDate on
 * insert, and after a SHORT_NAME edit it rebuilds the joined name strings on every linked T_ACT.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using BelleLor;
using WELVOLOR.Core;

namespace TelraDor
{
	/// <summary>
	/// Maps a row of dbo.T_ACT_PERSON. PERSON_TYPE picks between two shapes of data: true takes the
	/// branch that GetFullName documents as a legal entity (SHORT_NAME, LONG_NAME, OGRN, INN), and
	/// false takes the individual branch (Surname, Name, Patronomyc).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_PERSON")]
	public class T_ACT_PERSON : EntityBaseModel, IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// One shared instance is passed on every PropertyChanging event, so listeners never learn
        /// from it which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private long _ID;
        private string _SHORT_NAME;
        private string _LONG_NAME;
        private string _ADDRESS;
        private decimal? _INN;
        private bool _PERSON_TYPE;
        private bool _IsRemoved;
        private string _OGRN;
        private string _KPP;
        private DateTime? _RegisterDate;
        private string _Surname;
        private string _Name;
        private string _Patronomyc;
        private DateTime? _BirthDate;
        private string _PassportNumber;
        private string _PassportCode;
        private string _PassportWhoIssued;
        private string _PassportDateIssued;
        private string _Comment;
        private DateTime? _LastUseDate;
        private string _KadGuid;
        private DateTime? _KadImportDateTime;
        private long? _GroupId;
        private string _EIO;
        private string _AbonentNumber;
        private string _WorkAddress;
        private bool? _IsOurPerson;
        private long? _MergedToPersonId;
        private bool? _PrivateHousehold;
        private decimal? _DebtSum;
        private decimal? _FeeSum;
        private DateTime? _PassedToCollectorsDate;
        private DateTime? _PassedToCourtDate;
        private DateTime? _ExecutiveDocumentsDate;
        private DateTime? _ReturnedByCourtDate;
        private DateTime? _RejectedDate;
        private long? _OrganizationId;
        private DateTime? _CreationDate;
        private int? _RegionCode;
        /// <summary>
        /// Child collections whose rows point back to this person. Each one is wired in the
        /// constructor to an attach and a detach callback, which set or clear the child's
        /// T_ACT_PERSON reference.
        /// </summary>
        private EntitySet<T_ACT_PERSON_CONTACT> _T_ACT_PERSON_CONTACTs;
        private EntitySet<T_ACTPERSON_ACT> _T_ACTPERSON_ACTs;
        private EntitySet<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY> _T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies;
        private EntitySet<T_CLAIM> _T_CLAIMs;
        private EntitySet<T_FIRST_INSTANCE_DEPTOR> _T_FIRST_INSTANCE_DEPTORs;
        private EntitySet<T_PAYMENT> _T_PAYMENTs;
        private EntitySet<T_BIND_ACTPERSON_TRIGRAM> _T_BIND_ACTPERSON_TRIGRAMs;
        private EntitySet<T_CRIME_BIND_ACTPERSON_CASE> _T_CRIME_BIND_ACTPERSON_CASEs;
        private EntitySet<T_CASE_EXECUTORY> _T_CASE_EXECUTORies;
        /// <summary>
        /// Self-reference through MergedToPersonId: _T_ACT_PERSONs holds the persons merged into
        /// this one, and _T_ACT_PERSON1 holds the person this one is merged into.
        /// </summary>
        private EntitySet<T_ACT_PERSON> _T_ACT_PERSONs;
        private EntityRef<T_ACT_PERSON> _T_ACT_PERSON1;
        private EntityRef<T_ACT_PERSON_GROUP> _T_ACT_PERSON_GROUP;
        private EntityRef<T_MINISTRY_DEPARTMENT> _T_MINISTRY_DEPARTMENT;

        /// <summary>
        /// ФИО в зависимости от типа лица
        /// </summary>
        /// <param name="personType">Тип лица</param>
        /// <param name="LongName">Наименование для юр. лиц</param>
        /// <param name="Surname">Фамилия для физ.лиц</param>
        /// <param name="Name">Имя для физ.лиц</param>
        /// <param name="Patronomyc">Отчество для физ.лиц</param>
        public static string GetFullName(bool personType, string LongName, string Surname, string Name, string Patronomyc)
        {
            // When personType is true, LongName is returned unchanged, even if it is null or
            // blank.
            if (personType)
                return LongName;
            // Builds the surname followed by initials, e.g. Surname "Smith", Name "John",
            // Patronomyc "Paul" gives "Smith J. P.". With a blank Name the result is "Smith " with
            // a trailing space, and with a blank patronymic it is "Smith J. ". With no surname it
            // falls back to LongName.
            if (!string.IsNullOrWhiteSpace(Surname))
                return Surname + " " + (string.IsNullOrWhiteSpace(Name) ? "" : $"{Name[0]}. " + (string.IsNullOrWhiteSpace(Patronomyc) ? "" : Patronomyc[0] + "."));
            else
                return LongName;
        }


        /// <summary>
        /// Display name for lists and for ToString. It delegates to GetFullName, so a legal entity
        /// shows LONG_NAME, never SHORT_NAME.
        /// </summary>
        public string FullName
        {
            get
            {
                return GetFullName(PERSON_TYPE, LONG_NAME, Surname, Name, Patronomyc);
            }
        }
        /// <summary>
        /// Same initials format as FullName, but a legal entity returns SHORT_NAME. An individual
        /// with no surname falls back first to LONG_NAME and then to SHORT_NAME, so the result is
        /// null only when all of these are blank or missing.
        /// </summary>
        public string ShortName
        {
            get
            {
                if (PERSON_TYPE)
                    return SHORT_NAME;
                if (!string.IsNullOrWhiteSpace(Surname))
                    return Surname + " " + (string.IsNullOrWhiteSpace(Name) ? "" : $"{Name[0]}. " + (string.IsNullOrWhiteSpace(Patronomyc) ? "" : Patronomyc[0] + "."));
                else
                    if(!string.IsNullOrWhiteSpace(LONG_NAME))
                    return LONG_NAME;
                else
                    return SHORT_NAME;
            }
        }

        public override string ToString()
        {

            return FullName;
        }

		/// <summary>
		/// A name-only projection of another person row. RefreshPersonUniqueness fills it: legal
		/// entities use Name and LongName, individuals use Name, Surname and Patronymic.
		/// </summary>
		public class ActPersonNameItem
		{
			public string Name { get; set; }
			public string Surname { get; set; }
			public string Patronymic { get; set; }
			public string LongName { get; set; }
			/// <summary>
			/// Builds the text shown for a found analog. Worked cases: Name "Alpha" and LongName
			/// "Alpha Holding" give "Alpha (Alpha Holding)"; Surname "Smith" and Name "John" with
			/// no patronymic give "Smith John " with a trailing space; LongName alone gives just
			/// LongName.
			/// </summary>
			public override string ToString()
			{
				string result = "";
				if (!string.IsNullOrWhiteSpace(Name))
				{
					result = Name;
				}

				// A surname or patronymic switches to the three-part format and replaces a
				// Name-only result. string.Format prints null parts as empty, so gaps become extra
				// spaces.
				if (!string.IsNullOrWhiteSpace(Patronymic) || !string.IsNullOrWhiteSpace(Surname))
				{
					result = string.Format("{0} {1} {2}", Surname, Name, Patronymic);
				}

                // LongName is appended in parentheses when there is already text, and is used
                // alone otherwise.
                if (!string.IsNullOrWhiteSpace(LongName))
                {
                    if (!string.IsNullOrWhiteSpace(result))
                        result = string.Format("{0} ({1})", result, LongName);
                    else
                        result = LongName;
                }

                return result;
			}
		}

        /// <summary>
        /// Dirty flag for FoundAnalogs. It starts true, so the first read runs a search. The
        /// tracked name setters set it back to true, and it is cleared only after a refresh
        /// succeeds.
        /// </summary>
        private bool m_NeedCalcIsUnique = true;

        /// <summary>
        /// Result of the last successful search. RefreshPersonUniqueness replaces it with a new
        /// list and never changes it in place.
        /// </summary>
        private List<ActPersonNameItem> m_FoundAnalogs = new List<ActPersonNameItem>();

        /// <summary>
        /// Reading this while the flag is set runs the database search on the caller's thread
        /// before returning. A search that throws leaves the flag set, so the next read tries
        /// again.
        /// </summary>
        public List<ActPersonNameItem> FoundAnalogs
        {
            get
            {
                if (m_NeedCalcIsUnique)
                    RefreshPersonUniqueness();
                return m_FoundAnalogs;
            }
            private set
            {
                m_FoundAnalogs = value;
            }
        }

        /// <summary>
        /// Called by every tracked setter. It hands a refresh to Deferred.Execute with 700 instead
        /// of querying at once, so several quick edits do not each run a query on the setter's
        /// thread.
        /// </summary>
        void RefreshPersonUniquenessDeferred()
        {
            Deferred.Execute(() =>
            {
                RefreshPersonUniqueness();
            }, 700);
        }

        /// <summary>
        /// Raised after a search has replaced the analog list, on whichever thread ran that search:
        /// the getter's thread or the one Deferred.Execute uses.
        /// </summary>
        public event Action PersonUniquenessChanged;

        /// <summary>
        /// Serializes refreshes per instance, so a deferred refresh and a getter-triggered refresh
        /// never query at the same time.
        /// </summary>
        object m_RefreshPersonUniquenessLocker = new object();

        /// <summary>
        /// Recomputes m_FoundAnalogs from the database, compares names in memory, then clears
        /// m_NeedCalcIsUnique and raises PersonUniquenessChanged. Any exception is logged and
        /// rethrown, and the flag stays set.
        /// </summary>
        void RefreshPersonUniqueness()
        {
            L.Debug($"");
            L.Debug($"Enter method:");
            try
            {
                // Cheap check without the lock. The same check repeats inside the lock because
                // another thread may have finished a refresh while this one was waiting.
                if (!m_NeedCalcIsUnique)
                    return;
                lock (m_RefreshPersonUniquenessLocker)
                {
                    if (!m_NeedCalcIsUnique)
                        return;
                    List<ActPersonNameItem> foundAnalogs = new List<ActPersonNameItem>();
                    // Uses its own short-lived context from the configured connection string, not
                    // the context that loaded this entity, so it reads what is committed in the
                    // database.
                    using (var context = new VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                    {
                        var analogsQuery = context.T_ACT_PERSONs
                            .Where(x => x.IsRemoved != true && x.PERSON_TYPE == PERSON_TYPE);

                        analogsQuery = analogsQuery.Where(x => x.ID != ID);

                        // For legal entities OGRN and INN narrow the search only when they are
                        // filled. Both filled means both must match. Neither filled means every
                        // same-type row is loaded and compared by name.
                        if (PERSON_TYPE)
                        {
                            if (!string.IsNullOrWhiteSpace(OGRN))
                                analogsQuery = analogsQuery.Where(x => x.OGRN == OGRN);

                            if (INN != null)
                                analogsQuery = analogsQuery.Where(x => x.INN == INN);

                            // Only the two name columns are fetched. ToList runs the SQL, and the
                            // mapping after it runs in memory, where null names become "".
                            foundAnalogs = analogsQuery.Select(x => new { x.SHORT_NAME, x.LONG_NAME })
								.ToList()
								.Select(x => new ActPersonNameItem()
								{
									Name = x.SHORT_NAME == null ? "" : x.SHORT_NAME.ReplaceSpacesToSingle().Trim(),
									LongName = x.LONG_NAME == null ? "" : x.LONG_NAME.ReplaceSpacesToSingle().Trim()
								})
								.ToList();
						}
                        else
                        {
                            // Individuals are not narrowed by any identifier, so every non-removed
                            // individual except this one is loaded and its three name parts are
                            // compared in memory.
                            foundAnalogs = analogsQuery.Select(x => new { x.Name, x.Surname, x.Patronomyc })
								.ToList()
								.Select(x => new ActPersonNameItem()
								{
									Name = x.Name.ReplaceSpacesToSingle(),
									Surname = x.Surname.ReplaceSpacesToSingle(),
									Patronymic = x.Patronomyc.ReplaceSpacesToSingle()
								})
								.ToList();
						}
                        string name = "";
                        string surname = "";
                        string patronymic = "";
                        string longName = "";
                        // This person's own name parts go through the same ReplaceSpacesToSingle
                        // step and are then trimmed. The ?. operator keeps a null part null
                        // instead of throwing.
                        if (!PERSON_TYPE)
                        {
                            name = Name.ReplaceSpacesToSingle();
                            surname = Surname.ReplaceSpacesToSingle();
                            patronymic = Patronomyc.ReplaceSpacesToSingle();
                            name = name?.Trim();
                            surname = surname?.Trim();
                            patronymic = patronymic?.Trim();
                        }
                        else
                        {
                            name = SHORT_NAME.ReplaceSpacesToSingle();
                            longName = LONG_NAME.ReplaceSpacesToSingle();
                            name = name?.Trim();
                            longName = longName?.Trim();
                        }


						// Keeps only candidates that pass the similarity rule for the current
						// person type and stores them as the new analog list.
						m_FoundAnalogs = foundAnalogs.Where(x=> 
						{
                            bool result = false;
                            if (PERSON_TYPE)
                            {
                                // A legal entity is compared four ways: short with short, long
                                // with long, and each name against the other's opposite name. A
                                // firm stored under SHORT_NAME in one row and under LONG_NAME in
                                // another can still match.
                                var similarityByShortName = name.GetSimilarity(x.Name, true);
                                var similarityByLongName = longName.GetSimilarity(x.LongName, true);
                                var similarityShortWithLongname = name.GetSimilarity(x.LongName, true);
                                var similarityLongNameWithShortname = longName.GetSimilarity(x.Name, true);

                                // Any one of the four comparisons reaching STRONG_SIMILARITY or
                                // COMPLETE_MATCH is enough to count as an analog.
                                result = similarityByShortName.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityByShortName.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH ||
                                    similarityByLongName.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityByLongName.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH ||
                                    similarityShortWithLongname.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityShortWithLongname.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH ||
                                    similarityLongNameWithShortname.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityLongNameWithShortname.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH;
                            }
                            else
                            {
                                // Individuals pass false to GetSimilarity where legal entities
                                // pass true.
                                var similarityByName = name.GetSimilarity(x.Name, false);
                                var similarityBySurname = surname.GetSimilarity(x.Surname, false);
                                var similarityByPatronymic = patronymic.GetSimilarity(x.Patronymic, false);

                                // Unlike legal entities, an individual is an analog only when
                                // name, surname and patronymic all reach STRONG_SIMILARITY or
                                // COMPLETE_MATCH.
                                result = (similarityByName.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityByName.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH) &&
                                    (similarityBySurname.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityBySurname.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH) &&
                                    (similarityByPatronymic.Similarity == StringExtensions.SimilarityResultEnum.STRONG_SIMILARITY || similarityByPatronymic.Similarity == StringExtensions.SimilarityResultEnum.COMPLETE_MATCH);
                            }
                            return result;
                        }).ToList();
                        // Cleared only after the new list is stored, still inside the lock. A
                        // concurrent reader then either waits on the lock or returns early with
                        // the finished list.
                        m_NeedCalcIsUnique = false;
                        PersonUniquenessChanged?.Invoke();
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs and rethrows. The finally block still writes the leave-method debug line on
                // both paths.
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug($"Leave method");
                L.Debug($"");
            }
        }


        /// <summary>
        /// Exposes the entity through IEnumeratorTable: ID and IsRemoved map one to one, NAME reads
        /// and writes SHORT_NAME, and Description reads LONG_NAME.
        /// </summary>
        long IEnumeratorTable.ID { get => ID; set => ID = value; }
        string IEnumeratorTable.NAME { get => SHORT_NAME; set=> SHORT_NAME = value; }
        bool IEnumeratorTable.IsRemoved { get => IsRemoved; set=> IsRemoved = value; }
        string IEnumeratorTable.Description
		{ 
			get => LONG_NAME; 
			set
			{
				
			}
		}

		/// <summary>
		/// These eight handlers, for SHORT_NAME, LONG_NAME, INN, PERSON_TYPE, OGRN, Surname, Name
		/// and Patronomyc, each mark the analogs stale and schedule a refresh. Edits to other
		/// columns such as KPP or ID do not trigger a new search.
		/// </summary>
		private void OnSHORT_NAMEChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnLONG_NAMEChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnINNChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnPERSON_TYPEChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnOGRNChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnSurnameChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnNameChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		private void OnPatronomycChanged()
		{
			m_NeedCalcIsUnique = true;
			RefreshPersonUniquenessDeferred();
		}

		/// <summary>
		/// Creates each child collection with callbacks that LINQ to SQL calls when an item is
		/// added or removed, so the child's reference to this person stays in step with the
		/// collection.
		/// </summary>
		public T_ACT_PERSON()
		{
			_T_ACT_PERSON_CONTACTs = new EntitySet<T_ACT_PERSON_CONTACT>(new Action<T_ACT_PERSON_CONTACT>(attach_T_ACT_PERSON_CONTACTs), new Action<T_ACT_PERSON_CONTACT>(detach_T_ACT_PERSON_CONTACTs));
			_T_ACTPERSON_ACTs = new EntitySet<T_ACTPERSON_ACT>(new Action<T_ACTPERSON_ACT>(attach_T_ACTPERSON_ACTs), new Action<T_ACTPERSON_ACT>(detach_T_ACTPERSON_ACTs));
			_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies = new EntitySet<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>(new Action<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>(attach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies), new Action<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>(detach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies));
			_T_CLAIMs = new EntitySet<T_CLAIM>(new Action<T_CLAIM>(attach_T_CLAIMs), new Action<T_CLAIM>(detach_T_CLAIMs));
			_T_FIRST_INSTANCE_DEPTORs = new EntitySet<T_FIRST_INSTANCE_DEPTOR>(new Action<T_FIRST_INSTANCE_DEPTOR>(attach_T_FIRST_INSTANCE_DEPTORs), new Action<T_FIRST_INSTANCE_DEPTOR>(detach_T_FIRST_INSTANCE_DEPTORs));
			_T_PAYMENTs = new EntitySet<T_PAYMENT>(new Action<T_PAYMENT>(attach_T_PAYMENTs), new Action<T_PAYMENT>(detach_T_PAYMENTs));
			_T_BIND_ACTPERSON_TRIGRAMs = new EntitySet<T_BIND_ACTPERSON_TRIGRAM>(new Action<T_BIND_ACTPERSON_TRIGRAM>(attach_T_BIND_ACTPERSON_TRIGRAMs), new Action<T_BIND_ACTPERSON_TRIGRAM>(detach_T_BIND_ACTPERSON_TRIGRAMs));
			_T_CRIME_BIND_ACTPERSON_CASEs = new EntitySet<T_CRIME_BIND_ACTPERSON_CASE>(new Action<T_CRIME_BIND_ACTPERSON_CASE>(attach_T_CRIME_BIND_ACTPERSON_CASEs), new Action<T_CRIME_BIND_ACTPERSON_CASE>(detach_T_CRIME_BIND_ACTPERSON_CASEs));
			_T_CASE_EXECUTORies = new EntitySet<T_CASE_EXECUTORY>(new Action<T_CASE_EXECUTORY>(attach_T_CASE_EXECUTORies), new Action<T_CASE_EXECUTORY>(detach_T_CASE_EXECUTORies));
			_T_ACT_PERSONs = new EntitySet<T_ACT_PERSON>(new Action<T_ACT_PERSON>(attach_T_ACT_PERSONs), new Action<T_ACT_PERSON>(detach_T_ACT_PERSONs));
			// Default EntityRef values start as not loaded and not assigned. That keeps the
			// foreign-key setters for MergedToPersonId, GroupId and OrganizationId usable until an
			// entity is put into the matching reference.
			_T_ACT_PERSON1 = default(EntityRef<T_ACT_PERSON>);
			_T_ACT_PERSON_GROUP = default(EntityRef<T_ACT_PERSON_GROUP>);
			_T_MINISTRY_DEPARTMENT = default(EntityRef<T_MINISTRY_DEPARTMENT>);
		}

		/// <summary>
		/// The key is generated by the database identity. AutoSync.OnInsert copies the new value
		/// back into ID after an insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return _ID;
			}
			set
			{
				// The pattern used by every column setter: an equal value raises no events;
				// otherwise PropertyChanging fires before the field changes and PropertyChanged
				// fires after it.
				if ((_ID != value))
				{
					SendPropertyChanging();
					_ID = value;
					SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHORT_NAME", DbType="VarChar(MAX)")]
		public string SHORT_NAME
		{
			get
			{
				return _SHORT_NAME;
			}
			set
			{
				if ((_SHORT_NAME != value))
				{
					SendPropertyChanging();
					_SHORT_NAME = value;
					SendPropertyChanged("SHORT_NAME");
					// Runs after PropertyChanged, so listeners already see the new SHORT_NAME when
					// the analog refresh is scheduled.
					OnSHORT_NAMEChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LONG_NAME", DbType="VarChar(MAX)")]
		public string LONG_NAME
		{
			get
			{
				return _LONG_NAME;
			}
			set
			{
				if ((_LONG_NAME != value))
				{
					SendPropertyChanging();
					_LONG_NAME = value;
					SendPropertyChanged("LONG_NAME");
					OnLONG_NAMEChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS", DbType="VarChar(MAX)")]
		public string ADDRESS
		{
			get
			{
				return _ADDRESS;
			}
			set
			{
				if ((_ADDRESS != value))
				{
					SendPropertyChanging();
					_ADDRESS = value;
					SendPropertyChanged("ADDRESS");
				}
			}
		}

		/// <summary>
		/// Stored as Decimal(25,0), so INN holds whole numbers only. Comparison and the search
		/// filter use the nullable value, and null disables the INN filter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INN", DbType="Decimal(25,0)")]
		public decimal? INN
		{
			get
			{
				return _INN;
			}
			set
			{
				if ((_INN != value))
				{
					SendPropertyChanging();
					_INN = value;
					SendPropertyChanged("INN");
					OnINNChanged();
				}
			}
		}

		/// <summary>
		/// Changing the type also changes which columns the search filters and compares, so it
		/// resets the analog flag like the name setters do.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PERSON_TYPE", DbType="Bit NOT NULL")]
		public bool PERSON_TYPE
		{
			get
			{
				return _PERSON_TYPE;
			}
			set
			{
				if ((_PERSON_TYPE != value))
				{
					SendPropertyChanging();
					_PERSON_TYPE = value;
					SendPropertyChanged("PERSON_TYPE");
					OnPERSON_TYPEChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit NOT NULL")]
		public bool IsRemoved
		{
			get
			{
				return _IsRemoved;
			}
			set
			{
				if ((_IsRemoved != value))
				{
					SendPropertyChanging();
					_IsRemoved = value;
					SendPropertyChanged("IsRemoved");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OGRN", DbType="VarChar(50)")]
		public string OGRN
		{
			get
			{
				return _OGRN;
			}
			set
			{
				if ((_OGRN != value))
				{
					SendPropertyChanging();
					_OGRN = value;
					SendPropertyChanged("OGRN");
					OnOGRNChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KPP", DbType="VarChar(50)")]
		public string KPP
		{
			get
			{
				return _KPP;
			}
			set
			{
				if ((_KPP != value))
				{
					SendPropertyChanging();
					_KPP = value;
					SendPropertyChanged("KPP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterDate", DbType="DateTime")]
		public DateTime? RegisterDate
		{
			get
			{
				return _RegisterDate;
			}
			set
			{
				if ((_RegisterDate != value))
				{
					SendPropertyChanging();
					_RegisterDate = value;
					SendPropertyChanged("RegisterDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Surname", DbType="VarChar(MAX)")]
		public string Surname
		{
			get
			{
				return _Surname;
			}
			set
			{
				if ((_Surname != value))
				{
					SendPropertyChanging();
					_Surname = value;
					SendPropertyChanged("Surname");
					OnSurnameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if ((_Name != value))
				{
					SendPropertyChanging();
					_Name = value;
					SendPropertyChanged("Name");
					OnNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Patronomyc", DbType="VarChar(MAX)")]
		public string Patronomyc
		{
			get
			{
				return _Patronomyc;
			}
			set
			{
				if ((_Patronomyc != value))
				{
					SendPropertyChanging();
					_Patronomyc = value;
					SendPropertyChanged("Patronomyc");
					OnPatronomycChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BirthDate", DbType="DateTime")]
		public DateTime? BirthDate
		{
			get
			{
				return _BirthDate;
			}
			set
			{
				if ((_BirthDate != value))
				{
					SendPropertyChanging();
					_BirthDate = value;
					SendPropertyChanged("BirthDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassportNumber", DbType="VarChar(250)")]
		public string PassportNumber
		{
			get
			{
				return _PassportNumber;
			}
			set
			{
				if ((_PassportNumber != value))
				{
					SendPropertyChanging();
					_PassportNumber = value;
					SendPropertyChanged("PassportNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassportCode", DbType="VarChar(250)")]
		public string PassportCode
		{
			get
			{
				return _PassportCode;
			}
			set
			{
				if ((_PassportCode != value))
				{
					SendPropertyChanging();
					_PassportCode = value;
					SendPropertyChanged("PassportCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassportWhoIssued", DbType="VarChar(250)")]
		public string PassportWhoIssued
		{
			get
			{
				return _PassportWhoIssued;
			}
			set
			{
				if ((_PassportWhoIssued != value))
				{
					SendPropertyChanging();
					_PassportWhoIssued = value;
					SendPropertyChanged("PassportWhoIssued");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassportDateIssued", DbType="VarChar(250)")]
		public string PassportDateIssued
		{
			get
			{
				return _PassportDateIssued;
			}
			set
			{
				if ((_PassportDateIssued != value))
				{
					SendPropertyChanging();
					_PassportDateIssued = value;
					SendPropertyChanged("PassportDateIssued");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="VarChar(MAX)")]
		public string Comment
		{
			get
			{
				return _Comment;
			}
			set
			{
				if ((_Comment != value))
				{
					SendPropertyChanging();
					_Comment = value;
					SendPropertyChanged("Comment");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUseDate", DbType="DateTime")]
		public DateTime? LastUseDate
		{
			get
			{
				return _LastUseDate;
			}
			set
			{
				if ((_LastUseDate != value))
				{
					SendPropertyChanging();
					_LastUseDate = value;
					SendPropertyChanged("LastUseDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadGuid", DbType="VarChar(36)")]
		public string KadGuid
		{
			get
			{
				return _KadGuid;
			}
			set
			{
				if ((_KadGuid != value))
				{
					SendPropertyChanging();
					_KadGuid = value;
					SendPropertyChanged("KadGuid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadImportDateTime", DbType="DateTime")]
		public DateTime? KadImportDateTime
		{
			get
			{
				return _KadImportDateTime;
			}
			set
			{
				if ((_KadImportDateTime != value))
				{
					SendPropertyChanging();
					_KadImportDateTime = value;
					SendPropertyChanged("KadImportDateTime");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupId", DbType="BigInt")]
		public long? GroupId
		{
			get
			{
				return _GroupId;
			}
			set
			{
				if ((_GroupId != value))
				{
					// Once T_ACT_PERSON_GROUP has been loaded or assigned, the raw key can no
					// longer be set and this throws ForeignKeyReferenceAlreadyHasValueException.
					// Change the group through the T_ACT_PERSON_GROUP property instead.
					if (_T_ACT_PERSON_GROUP.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_GroupId = value;
					SendPropertyChanged("GroupId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EIO", DbType="VarChar(MAX)")]
		public string EIO
		{
			get
			{
				return _EIO;
			}
			set
			{
				if ((_EIO != value))
				{
					SendPropertyChanging();
					_EIO = value;
					SendPropertyChanged("EIO");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbonentNumber", DbType="VarChar(MAX)")]
		public string AbonentNumber
		{
			get
			{
				return _AbonentNumber;
			}
			set
			{
				if ((_AbonentNumber != value))
				{
					SendPropertyChanging();
					_AbonentNumber = value;
					SendPropertyChanged("AbonentNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkAddress", DbType="VarChar(MAX)")]
		public string WorkAddress
		{
			get
			{
				return _WorkAddress;
			}
			set
			{
				if ((_WorkAddress != value))
				{
					SendPropertyChanging();
					_WorkAddress = value;
					SendPropertyChanged("WorkAddress");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOurPerson", DbType="Bit")]
		public bool? IsOurPerson
		{
			get
			{
				return _IsOurPerson;
			}
			set
			{
				if ((_IsOurPerson != value))
				{
					SendPropertyChanging();
					_IsOurPerson = value;
					SendPropertyChanged("IsOurPerson");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MergedToPersonId", DbType="BigInt")]
		public long? MergedToPersonId
		{
			get
			{
				return _MergedToPersonId;
			}
			set
			{
				if ((_MergedToPersonId != value))
				{
					// Same guard for the merge target: after T_ACT_PERSON1 is loaded or assigned,
					// move the merge through that property, not through this key.
					if (_T_ACT_PERSON1.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_MergedToPersonId = value;
					SendPropertyChanged("MergedToPersonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrivateHousehold", DbType="Bit")]
		public bool? PrivateHousehold
		{
			get
			{
				return _PrivateHousehold;
			}
			set
			{
				if ((_PrivateHousehold != value))
				{
					SendPropertyChanging();
					_PrivateHousehold = value;
					SendPropertyChanged("PrivateHousehold");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebtSum", DbType="Decimal(12,2)")]
		public decimal? DebtSum
		{
			get
			{
				return _DebtSum;
			}
			set
			{
				if ((_DebtSum != value))
				{
					SendPropertyChanging();
					_DebtSum = value;
					SendPropertyChanged("DebtSum");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeeSum", DbType="Decimal(12,2)")]
		public decimal? FeeSum
		{
			get
			{
				return _FeeSum;
			}
			set
			{
				if ((_FeeSum != value))
				{
					SendPropertyChanging();
					_FeeSum = value;
					SendPropertyChanged("FeeSum");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassedToCollectorsDate", DbType="DateTime")]
		public DateTime? PassedToCollectorsDate
		{
			get
			{
				return _PassedToCollectorsDate;
			}
			set
			{
				if ((_PassedToCollectorsDate != value))
				{
					SendPropertyChanging();
					_PassedToCollectorsDate = value;
					SendPropertyChanged("PassedToCollectorsDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassedToCourtDate", DbType="DateTime")]
		public DateTime? PassedToCourtDate
		{
			get
			{
				return _PassedToCourtDate;
			}
			set
			{
				if ((_PassedToCourtDate != value))
				{
					SendPropertyChanging();
					_PassedToCourtDate = value;
					SendPropertyChanged("PassedToCourtDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecutiveDocumentsDate", DbType="DateTime")]
		public DateTime? ExecutiveDocumentsDate
		{
			get
			{
				return _ExecutiveDocumentsDate;
			}
			set
			{
				if ((_ExecutiveDocumentsDate != value))
				{
					SendPropertyChanging();
					_ExecutiveDocumentsDate = value;
					SendPropertyChanged("ExecutiveDocumentsDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnedByCourtDate", DbType="DateTime")]
		public DateTime? ReturnedByCourtDate
		{
			get
			{
				return _ReturnedByCourtDate;
			}
			set
			{
				if ((_ReturnedByCourtDate != value))
				{
					SendPropertyChanging();
					_ReturnedByCourtDate = value;
					SendPropertyChanged("ReturnedByCourtDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RejectedDate", DbType="DateTime")]
		public DateTime? RejectedDate
		{
			get
			{
				return _RejectedDate;
			}
			set
			{
				if ((_RejectedDate != value))
				{
					SendPropertyChanging();
					_RejectedDate = value;
					SendPropertyChanged("RejectedDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationId", DbType="BigInt")]
		public long? OrganizationId
		{
			get
			{
				return _OrganizationId;
			}
			set
			{
				if ((_OrganizationId != value))
				{
					// Same guard for OrganizationId once T_MINISTRY_DEPARTMENT has been loaded or
					// assigned.
					if (_T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					_OrganizationId = value;
					SendPropertyChanged("OrganizationId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime")]
		public DateTime? CreationDate
		{
			get
			{
				return _CreationDate;
			}
			set
			{
				if ((_CreationDate != value))
				{
					SendPropertyChanging();
					_CreationDate = value;
					SendPropertyChanged("CreationDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegionCode", DbType="Int NULL")]
		public int? RegionCode
		{
			get
			{
				return _RegionCode;
			}
			set
			{
				if ((_RegionCode != value))
				{
					SendPropertyChanging();
					_RegionCode = value;
					SendPropertyChanged("RegionCode");
				}
			}
		}

		/// <summary>
		/// Contacts whose PersonId equals this ID. Assigning a sequence goes through
		/// EntitySet.Assign, which replaces the contents of the existing set rather than the set
		/// object itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACT_PERSON_CONTACT", Storage="_T_ACT_PERSON_CONTACTs", ThisKey="ID", OtherKey="PersonId")]
		public EntitySet<T_ACT_PERSON_CONTACT> T_ACT_PERSON_CONTACTs
		{
			get
			{
				return _T_ACT_PERSON_CONTACTs;
			}
			set
			{
				_T_ACT_PERSON_CONTACTs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACTPERSON_ACT", Storage="_T_ACTPERSON_ACTs", ThisKey="ID", OtherKey="ACT_PERSON")]
		public EntitySet<T_ACTPERSON_ACT> T_ACTPERSON_ACTs
		{
			get
			{
				return _T_ACTPERSON_ACTs;
			}
			set
			{
				_T_ACTPERSON_ACTs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY", Storage="_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="ActPersonId")]
		public EntitySet<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY> T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return _T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_CLAIM", Storage="_T_CLAIMs", ThisKey="ID", OtherKey="CardActPersonId")]
		public EntitySet<T_CLAIM> T_CLAIMs
		{
			get
			{
				return _T_CLAIMs;
			}
			set
			{
				_T_CLAIMs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_FIRST_INSTANCE_DEPTOR", Storage="_T_FIRST_INSTANCE_DEPTORs", ThisKey="ID", OtherKey="DEBTOR")]
		public EntitySet<T_FIRST_INSTANCE_DEPTOR> T_FIRST_INSTANCE_DEPTORs
		{
			get
			{
				return _T_FIRST_INSTANCE_DEPTORs;
			}
			set
			{
				_T_FIRST_INSTANCE_DEPTORs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_PAYMENT", Storage="_T_PAYMENTs", ThisKey="ID", OtherKey="ActPersonId")]
		public EntitySet<T_PAYMENT> T_PAYMENTs
		{
			get
			{
				return _T_PAYMENTs;
			}
			set
			{
				_T_PAYMENTs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_BIND_ACTPERSON_TRIGRAM", Storage="_T_BIND_ACTPERSON_TRIGRAMs", ThisKey="ID", OtherKey="ActPersonid")]
		public EntitySet<T_BIND_ACTPERSON_TRIGRAM> T_BIND_ACTPERSON_TRIGRAMs
		{
			get
			{
				return _T_BIND_ACTPERSON_TRIGRAMs;
			}
			set
			{
				_T_BIND_ACTPERSON_TRIGRAMs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_CRIME_BIND_ACTPERSON_CASE", Storage="_T_CRIME_BIND_ACTPERSON_CASEs", ThisKey="ID", OtherKey="PersonId")]
		public EntitySet<T_CRIME_BIND_ACTPERSON_CASE> T_CRIME_BIND_ACTPERSON_CASEs
		{
			get
			{
				return _T_CRIME_BIND_ACTPERSON_CASEs;
			}
			set
			{
				_T_CRIME_BIND_ACTPERSON_CASEs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_CASE_EXECUTORY", Storage="_T_CASE_EXECUTORies", ThisKey="ID", OtherKey="ContractorId")]
		public EntitySet<T_CASE_EXECUTORY> T_CASE_EXECUTORies
		{
			get
			{
				return _T_CASE_EXECUTORies;
			}
			set
			{
				_T_CASE_EXECUTORies.Assign(value);
			}
		}

		/// <summary>
		/// Persons whose MergedToPersonId equals this ID. It shares the association name with
		/// T_ACT_PERSON1, which is the opposite end of the same link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACT_PERSON", Storage="_T_ACT_PERSONs", ThisKey="ID", OtherKey="MergedToPersonId")]
		public EntitySet<T_ACT_PERSON> T_ACT_PERSONs
		{
			get
			{
				return _T_ACT_PERSONs;
			}
			set
			{
				_T_ACT_PERSONs.Assign(value);
			}
		}

		/// <summary>
		/// The person this one is merged into. Setting it updates both ends: it leaves the old
		/// target's T_ACT_PERSONs, joins the new one's, and rewrites _MergedToPersonId directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACT_PERSON", Storage="_T_ACT_PERSON1", ThisKey="MergedToPersonId", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON T_ACT_PERSON1
		{
			get
			{
				return _T_ACT_PERSON1.Entity;
			}
			set
			{
				// The body runs when the target changes, or when the reference was never loaded,
				// so a first explicit assignment of null is still recorded.
				T_ACT_PERSON previousValue = _T_ACT_PERSON1.Entity;
				if (((previousValue != value)
							|| (_T_ACT_PERSON1.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					// The reference is cleared before Remove. Remove triggers
					// detach_T_ACT_PERSONs, which sets T_ACT_PERSON1 to null; with the reference
					// already null and marked assigned, that nested call does nothing instead of
					// repeating this work.
					if ((previousValue != null))
					{
						_T_ACT_PERSON1.Entity = null;
						previousValue.T_ACT_PERSONs.Remove(this);
					}
					// The reference is stored before Add for the same reason: attach_T_ACT_PERSONs
					// then assigns the same value back, and that nested call does nothing.
					_T_ACT_PERSON1.Entity = value;
					if ((value != null))
					{
						value.T_ACT_PERSONs.Add(this);
						// The key field is written directly, bypassing the MergedToPersonId setter
						// and its guard. No PropertyChanged is raised for MergedToPersonId itself,
						// only for T_ACT_PERSON1. A target that is not yet inserted supplies its
						// current ID, 0.
						_MergedToPersonId = value.ID;
					}
					else
					{
						_MergedToPersonId = default(long?);
					}
					SendPropertyChanged("T_ACT_PERSON1");
				}
			}
		}

		/// <summary>
		/// The owning group. Like T_ACT_PERSON1, it moves this person between the groups'
		/// T_ACT_PERSONs collections and writes _GroupId from the group's Id, or null when cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_GROUP_T_ACT_PERSON", Storage="_T_ACT_PERSON_GROUP", ThisKey="GroupId", OtherKey="Id", IsForeignKey=true)]
		public T_ACT_PERSON_GROUP T_ACT_PERSON_GROUP
		{
			get
			{
				return _T_ACT_PERSON_GROUP.Entity;
			}
			set
			{
				T_ACT_PERSON_GROUP previousValue = _T_ACT_PERSON_GROUP.Entity;
				if (((previousValue != value)
							|| (_T_ACT_PERSON_GROUP.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						_T_ACT_PERSON_GROUP.Entity = null;
						previousValue.T_ACT_PERSONs.Remove(this);
					}
					_T_ACT_PERSON_GROUP.Entity = value;
					if ((value != null))
					{
						value.T_ACT_PERSONs.Add(this);
						_GroupId = value.Id;
					}
					else
					{
						_GroupId = default(long?);
					}
					SendPropertyChanged("T_ACT_PERSON_GROUP");
				}
			}
		}

		/// <summary>
		/// The linked organization. It keeps _OrganizationId equal to the department's ID, or null
		/// when cleared, and moves this person between the departments' T_ACT_PERSONs collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_DEPARTMENT_T_ACT_PERSON", Storage="_T_MINISTRY_DEPARTMENT", ThisKey="OrganizationId", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_DEPARTMENT T_MINISTRY_DEPARTMENT
		{
			get
			{
				return _T_MINISTRY_DEPARTMENT.Entity;
			}
			set
			{
				T_MINISTRY_DEPARTMENT previousValue = _T_MINISTRY_DEPARTMENT.Entity;
				if (((previousValue != value)
							|| (_T_MINISTRY_DEPARTMENT.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						_T_MINISTRY_DEPARTMENT.Entity = null;
						previousValue.T_ACT_PERSONs.Remove(this);
					}
					_T_MINISTRY_DEPARTMENT.Entity = value;
					if ((value != null))
					{
						value.T_ACT_PERSONs.Add(this);
						_OrganizationId = value.ID;
					}
					else
					{
						_OrganizationId = default(long?);
					}
					SendPropertyChanged("T_MINISTRY_DEPARTMENT");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by every setter and by every attach and detach callback before anything changes,
		/// always with the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Creates new arguments with the property name each time. The name strings are the literal
		/// property names passed by the setters.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Add and remove callbacks for the child sets. Each raises PropertyChanging on this person
		/// and then points the child's T_ACT_PERSON at this person, or clears it on removal.
		/// </summary>
		private void attach_T_ACT_PERSON_CONTACTs(T_ACT_PERSON_CONTACT entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_ACT_PERSON_CONTACTs(T_ACT_PERSON_CONTACT entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies(T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies(T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_CLAIMs(T_CLAIM entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_CLAIMs(T_CLAIM entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_PAYMENTs(T_PAYMENT entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_PAYMENTs(T_PAYMENT entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_BIND_ACTPERSON_TRIGRAMs(T_BIND_ACTPERSON_TRIGRAM entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_BIND_ACTPERSON_TRIGRAMs(T_BIND_ACTPERSON_TRIGRAM entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_CRIME_BIND_ACTPERSON_CASEs(T_CRIME_BIND_ACTPERSON_CASE entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_CRIME_BIND_ACTPERSON_CASEs(T_CRIME_BIND_ACTPERSON_CASE entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		private void attach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}

		private void detach_T_CASE_EXECUTORies(T_CASE_EXECUTORY entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}

		/// <summary>
		/// For the self-reference the callback sets the child's T_ACT_PERSON1, whose setter in turn
		/// moves the child's MergedToPersonId.
		/// </summary>
		private void attach_T_ACT_PERSONs(T_ACT_PERSON entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON1 = this;
		}

		private void detach_T_ACT_PERSONs(T_ACT_PERSON entity)
		{
			SendPropertyChanging();
			entity.T_ACT_PERSON1 = null;
		}

		/// <summary>
		/// Hook the data context calls with this entity and the kind of change being saved. It
		/// fills CreationDate on insert and refreshes the cached name lists of linked acts.
		/// </summary>
		public override void Saving(VeltatecDataContext dataContext, ChangeAction changeAction)
		{
			// Uses DateTime.Now, local time, and only for inserts. Updates leave an existing
			// CreationDate as it is.
			if (changeAction == ChangeAction.Insert)
				CreationDate = DateTime.Now;

			// Returns early when the change set reports no update list; otherwise the link rows
			// are loaded at once.
			if (dataContext.GetChangeSet().Updates == null)
				return;

			// Loads every act link for this person. The query runs before the SHORT_NAME check, so
			// it runs on every save that gets this far.
			var personActs = dataContext.T_ACTPERSON_ACTs.Where(x => x.ACT_PERSON.Value == ID).ToList();

			// GetModifiedMembers compares the tracked original values with the current ones. The
			// names are rebuilt only when SHORT_NAME itself differs, not when other columns do.
			if (dataContext.T_ACT_PERSONs.GetModifiedMembers(this).Any(x => x.Member.Name == "SHORT_NAME"))
			{
				foreach (var personAct in personActs)
				{
					// Links whose act is missing are skipped.
					if (personAct.T_ACT == null)
						continue;

					// Joins the SHORT_NAMEs of non-ignored type-1 parties with a non-null person,
					// separated by ", ", then keeps at most the first 100 characters. "Alpha,
					// Beta" stays whole; a 150-character join is cut at character 100, which can
					// fall inside a name.
					personAct.T_ACT.ClaimantPersonNames = new string(string.Join(", ", personAct.T_ACT.T_ACTPERSON_ACTs
						.Where(y => y.ACT_PERSON_TYPE == 1 && !y.IsIgnored && y.T_ACT_PERSON != null)
						.Select(p => p.T_ACT_PERSON.SHORT_NAME)).Take(100).ToArray());

					// The same rebuild for type-2 parties, stored in DefendantPersonNames with the
					// same 100-character limit.
					personAct.T_ACT.DefendantPersonNames = new string(string.Join(", ", personAct.T_ACT.T_ACTPERSON_ACTs
						.Where(y => y.ACT_PERSON_TYPE == 2 && !y.IsIgnored && y.T_ACT_PERSON != null)
						.Select(p => p.T_ACT_PERSON.SHORT_NAME)).Take(100).ToArray());
				}
			}
		}
	}
}

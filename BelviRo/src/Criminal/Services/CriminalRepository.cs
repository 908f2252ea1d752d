/*
 * Maps criminal cases between LINQ to SQL rows and the view models of the case editor and its
 * lists, and does the same for law-enforcement divisions and officers. Every public method opens a
 * fresh data context, does its work and disposes it, so view models never hold tracked entities
 * and a save matches them to rows by id. GetCase fills every tab of a CriminalEditorViewModel from
 * the case row and its linked tables. CreateOrUpdateCase walks the same tabs back: it matches list
 * items to existing rows, inserts new ones, removes leftovers, submits once and writes the new ids
 * into the view models. Cases, divisions and officers are hidden by flags, while some rows of a
 * case's lists are deleted outright.
 */
using Autofac;
using BelleLor;
using BelviRo.Criminal.ViewModels;
using BelviRo.Dictionaries;
using Caliburn.Micro;
using TelraDor;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using CriminalListMode = BelviRo.Criminal.ViewModels.CriminalListViewModel.CriminalListMode;

namespace BelviRo.Criminal.Services
{
    /// <summary>
    /// Reads and writes criminal cases with every tab of their editor, the law-enforcement
    /// divisions and their officers. Each call opens its own data context on the connection
    /// string from the settings; an editor is saved back as a whole.
    /// </summary>
    public class CriminalRepository
    {
        /// <summary>
        /// A new context for each call; callers dispose it with using, so no entity outlives the
        /// call.
        /// </summary>
        private static VeltatecDataContext NewDataContext()
        {
            return new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
        }

        /// <summary>
        /// The editors built here open their pickers through the application's window manager.
        /// </summary>
        private static IWindowManager WindowManager
        {
            // Resolved from the container on each access.
            get { return JudBootstrapper.Container.Resolve<IWindowManager>(); }
        }

        #region *** Cases ***

        /// <summary>
        /// The list a case shows in: a purged case shows in none, a removed one only among the
        /// removed (archived or not), an archived one only in the archive.
        /// </summary>
        public static IQueryable<T_CRIME_CASE> InList(IQueryable<T_CRIME_CASE> cases, CriminalListMode mode)
        {
            // A null flag counts as false in every test here, so a case with IsPurged null is
            // kept, and a purged case is gone from every mode.
            cases = cases.Where(x => x.IsPurged != true);
            switch (mode)
            {
                case CriminalListMode.Archived:
                    // Archived mode lists cases that are archived and not removed.
                    return cases.Where(x => x.IsRemoved != true && x.IsArchived == true);
                case CriminalListMode.Removed:
                    // The archive flag is not checked here, so a removed archived case shows among
                    // the removed and not in the archive.
                    return cases.Where(x => x.IsRemoved == true);
                default:
                    // Any other mode lists active cases, neither removed nor archived, with nulls
                    // counting as neither.
                    return cases.Where(x => x.IsRemoved != true && x.IsArchived != true);
            }
        }

        public IEnumerable<CriminalListItemViewModel> GetAllCases(CriminalListMode mode)
        {
            using (var db = NewDataContext())
            {
                // ToList reads the rows while the context is open; the mapping to view models then
                // runs in memory, and the second ToList finishes it before the context is
                // disposed.
                return InList(db.T_CRIME_CASEs, mode).OrderByDescending(x => x.Id).ToList()
                    .Select(x => new CriminalListItemViewModel
                    {
                        Id = x.Id,
                        MainTab_ActName = x.MainTab_ActName,
                        MainTab_ActDate = x.MainTab_ActDate,
                        MainTab_InfoLizing = x.MainTab_InfoLizing,
                        MainTab_Problem = x.MainTab_Problem,
                        ProceedingTab_Number = x.ProceedingTab_Number,
                        ProceedingTab_Date = x.ProceedingTab_Date,
                        ProceedingTab_CrimCode = x.ProceedingTab_CrimCode,
                        ProceedingTab_Reason = x.ProceedingTab_Reason,
                        ProceedingTab_Basis = x.ProceedingTab_Basis,
                        ProceedingTab_Comment = x.ProceedingTab_Comment,
                        ProceedingTab_More = x.ProceedingTab_More,
                        EnforcementTab_Number = x.EnforcementTab_Number,
                        EnforcementTab_Date = x.EnforcementTab_Date,
                        EnforcementTab_CrimCode = x.EnforcementTab_CrimCode,
                        EnforcementTab_Comment = x.EnforcementTab_Comment,
                        EnforcementTab_More = x.EnforcementTab_More,
                        HearingTab_Number = x.HearingTab_Number,
                        HearingTab_Date = x.HearingTab_Date,
                        HearingTab_Result = x.HearingTab_Result,
                        HearingTab_Resume = x.HearingTab_Resume,
                        HearingTab_Comment = x.HearingTab_Comment,
                        HearingTab_More = x.HearingTab_More,
                        DocumentsTab_Comment = x.DocumentsTab_Comment,
                        DocumentsTab_More = x.DocumentsTab_More
                    }).ToList();
            }
        }

        public void Delete(CriminalListItemViewModel item)
        {
            ChangeCase(item.Id, x => x.IsRemoved = true);
        }

        /// <summary>
        /// Purging also only sets a flag. ReturnToActive clears the archive and remove flags but
        /// not this one, so these methods never bring a purged case back.
        /// </summary>
        public void Purge(CriminalListItemViewModel item)
        {
            ChangeCase(item.Id, x => x.IsPurged = true);
        }

        public void Archive(CriminalListItemViewModel item)
        {
            ChangeCase(item.Id, x => x.IsArchived = true);
        }

        public void ReturnToActive(CriminalListItemViewModel item)
        {
            ChangeCase(item.Id, x => { x.IsArchived = false; x.IsRemoved = false; });
        }

        private static void ChangeCase(long id, Action<T_CRIME_CASE> change)
        {
            using (var db = NewDataContext())
            {
                // Single throws when no case has the id, and then nothing is submitted.
                change(db.T_CRIME_CASEs.Single(x => x.Id == id));
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Builds the editor of a stored case with the data of all its tabs.
        /// </summary>
        public CriminalEditorViewModel GetCase(long id)
        {
            // The editor gets this repository and the window manager for its pickers.
            var editor = new CriminalEditorViewModel(this, WindowManager);
            using (var db = NewDataContext())
            {
                var row = db.T_CRIME_CASEs.Single(x => x.Id == id);
                editor.Id = row.Id;

                var main = editor.MainTab;
                main.Id = row.Id;
                main.ActName = row.MainTab_ActName;
                main.ActDate = row.MainTab_ActDate;
                main.InfoLizing = row.MainTab_InfoLizing;
                main.Problem = row.MainTab_Problem;
                // Employee, department and judge are looked up by id. ToList reads the match
                // before the mapping runs in memory, and when no row matches, a null id included,
                // the field stays null.
                main.MajorExecutor = db.T_MINISTRY_EMPLOYEEs.Where(x => x.ID == row.MainTab_Executer).ToList()
                    .Select(x => new EmploeeElement(x.ID) { Name = x.NAME, Surname = x.SURNAME, Patronymic = x.PATRONYMIC }).FirstOrDefault();
                main.Department = db.T_MINISTRY_DEPARTMENTs.Where(x => x.ID == row.MainTab_Department).ToList()
                    .Select(x => new DepartmentElement(x.ID) { Name = x.NAME }).FirstOrDefault();
                // Only the id of the state is set, without a name.
                if (row.MainTab_StateId.HasValue)
                    main.StateId = new EnumeratorElement { Id = row.MainTab_StateId.Value };
                if (row.MainTab_CategoryId.HasValue)
                    main.CriminalCategory = GetEnumeratorElement<T_CRIME_CASE_CATEGORY>(db, row.MainTab_CategoryId.Value);
                // With no stored direction the editor keeps its own default.
                if (row.MainTab_IsOutgoing.HasValue)
                    main.IsOutgoingCriminal = row.MainTab_IsOutgoing.Value;
                // A null sum shows as 0, and CreateOrUpdateCase stores 0 back.
                main.CriminalSum = row.MainTab_CriminalSum ?? 0;
                // Each binding comes with its person in one query. Id is the binding row's id,
                // which the save uses to match it; a missing person gives a null name.
                foreach (var x in db.T_CRIME_BIND_ACTPERSON_CASEs.Where(x => x.CaseId == id).Select(x => new { Bind = x, Person = x.T_ACT_PERSON }).ToList())
                {
                    // Figurant tabs pick up the members of their role as these are added.
                    main.Members.Items.Add(new MembersItemViewModel
                    {
                        Id = x.Bind.Id,
                        PersonId = x.Bind.PersonId,
                        FullName = x.Person != null ? x.Person.FullName : null,
                        ActPersonRole = (CrimeMemberRole?)x.Bind.Role
                    });
                }
                // Contracts marked removed are not loaded, which matches the save marking dropped
                // contracts removed.
                foreach (var x in db.T_CRIME_CONTRACTs.Where(x => x.CrimeCaseId == id && !x.IsRemoved).ToList())
                {
                    main.Contracts.Items.Add(new ContractsEditorViewModel(this)
                    {
                        Id = x.Id,
                        ContractDate = x.ContractDate,
                        ContractNumber = x.ContractNumber,
                        ContractSum = x.ContractSum,
                        ContractKind = GetEnumeratorElement<T_CRIME_CONTRACT_KIND>(db, x.ContractKindId)
                    });
                }

                var proceeding = editor.ProceedingTab;
                proceeding.Number = row.ProceedingTab_Number;
                proceeding.Date = row.ProceedingTab_Date;
                proceeding.CrimCode = row.ProceedingTab_CrimCode;
                proceeding.Reason = row.ProceedingTab_Reason;
                proceeding.Basis = row.ProceedingTab_Basis;
                proceeding.Comment = row.ProceedingTab_Comment;
                proceeding.More = row.ProceedingTab_More;
                // The CaseBindingId of each officer item holds the binding row's id, so the save
                // can tell kept bindings from new ones.
                proceeding.Division.Division = GetDivisionItem(db, row.ProceedingTab_Division);
                proceeding.Division.Items.AddRange(db.T_CRIME_BIND_PROCEEDING_OFFICER_CASEs.Where(x => x.CrimeCaseId == id)
                    .Select(x => new { x.Id, Officer = x.T_CRIME_LAW_OFFICER, Division = x.T_CRIME_LAW_OFFICER.T_CRIME_DIVISION }).ToList()
                    .Select(x => ToLawOfficerItem(x.Officer, x.Division, x.Id)).ToList());

                var enforcement = editor.LawEnforcementTab;
                enforcement.Number = row.EnforcementTab_Number;
                enforcement.Date = row.EnforcementTab_Date;
                enforcement.CrimCode = row.EnforcementTab_CrimCode;
                enforcement.Comment = row.EnforcementTab_Comment;
                enforcement.More = row.EnforcementTab_More;
                enforcement.Division.Division = GetDivisionItem(db, row.EnforcementTab_Division);
                // Same loading for the enforcement division and its officers, from their own
                // binding table.
                enforcement.Division.Items.AddRange(db.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Where(x => x.CrimeCaseId == id)
                    .Select(x => new { x.Id, Officer = x.T_CRIME_LAW_OFFICER, Division = x.T_CRIME_LAW_OFFICER.T_CRIME_DIVISION }).ToList()
                    .Select(x => ToLawOfficerItem(x.Officer, x.Division, x.Id)).ToList());

                var hearing = editor.HearingTab;
                hearing.Number = row.HearingTab_Number;
                hearing.Date = row.HearingTab_Date;
                hearing.Result = row.HearingTab_Result;
                hearing.Resume = row.HearingTab_Resume;
                hearing.Comment = row.HearingTab_Comment;
                hearing.More = row.HearingTab_More;
                hearing.Judge = db.T_JUDGEs.Where(x => x.ID == row.HearingTab_Judge).ToList()
                    .Select(x => new Dictionary_Court_List.ListItem { Id = x.ID, Name = x.Name }).FirstOrDefault();

                // Chronology entries that are not removed, oldest date first; the save matches
                // them by Id.
                editor.HistoryTab.Items.AddRange(db.T_COURT_SESSION_CHRONOLOGies.Where(x => x.CriminalCaseId == id && !x.IsRemoved)
                    .OrderBy(x => x.DT_DATE).ToList()
                    .Select(x => new HistoryEditorViewModel { Id = x.ID, EventDate = x.DT_DATE, Comment = x.Comment }).ToList());

                editor.DocumentsTab.Comment = row.DocumentsTab_Comment;
                editor.DocumentsTab.More = row.DocumentsTab_More;
                // One file view service serves every document of the case.
                var fileViewService = new DocumentFileViewService(new FileViewerService());
                foreach (var x in db.T_DOCUMENTs.Where(x => x.CriminalCaseId == id)
                    .Select(x => new { x.Id, x.Title, x.Description, x.DocumentDate, x.Kind, x.T_FILE.FILE_NAME }).ToList())
                {
                    DocumentsListViewModel.DocumentType kind;
                    // A Kind that is not a DocumentType name, null included, is read as Common.
                    if (!Enum.TryParse(x.Kind, out kind))
                        kind = DocumentsListViewModel.DocumentType.Common;
                    var document = new DocumentEditorViewModel(kind, fileViewService)
                    {
                        Id = x.Id,
                        Title = x.Title,
                        Description = x.Description,
                        DocumentDate = x.DocumentDate,
                        FileName = x.FILE_NAME
                    };
                    // The documents tab lists the documents of every tab, as the editor keeps it.
                    editor.DocumentsTab.Documents.Items.Add(document);
                    // Proceeding and enforcement documents also go into their tab's list. For any
                    // other kind DocumentsList returns the documents tab's own list, and this
                    // check keeps the document from being added there twice.
                    var list = DocumentsList(editor, kind);
                    if (list != editor.DocumentsTab.Documents)
                        list.Items.Add(document);
                }
            }
            return editor;
        }

        /// <summary>
        /// The list a document kind shows in besides the documents tab; any kind not named here
        /// maps to the documents tab itself.
        /// </summary>
        private static DocumentsListViewModel DocumentsList(CriminalEditorViewModel editor, DocumentsListViewModel.DocumentType kind)
        {
            switch (kind)
            {
                case DocumentsListViewModel.DocumentType.ProceedingIngoing: return editor.ProceedingTab.IngoingDocuments;
                case DocumentsListViewModel.DocumentType.ProceedingOutgoing: return editor.ProceedingTab.OutgoingDocuments;
                case DocumentsListViewModel.DocumentType.LawEnforcementIngoing: return editor.LawEnforcementTab.IngoingDocuments;
                case DocumentsListViewModel.DocumentType.LawEnforcementOutgoing: return editor.LawEnforcementTab.OutgoingDocuments;
                default: return editor.DocumentsTab.Documents;
            }
        }

        /// <summary>
        /// Inserts a new case (Id 0) or updates the stored one with the data of all tabs; rows of
        /// the case's lists that the editor no longer holds are removed. The new keys are written
        /// back, so applying again updates the same rows.
        /// </summary>
        public void CreateOrUpdateCase(CriminalEditorViewModel editor)
        {
            using (var db = NewDataContext())
            {
                T_CRIME_CASE row;
                // Single throws for an id above 0 with no row, before anything is submitted.
                if (editor.Id > 0)
                {
                    row = db.T_CRIME_CASEs.Single(x => x.Id == editor.Id);
                }
                else
                {
                    // InsertOnSubmit queues the row; its Id is known only after SubmitChanges.
                    row = new T_CRIME_CASE();
                    db.T_CRIME_CASEs.InsertOnSubmit(row);
                }

                var main = editor.MainTab;
                row.MainTab_ActName = main.ActName;
                row.MainTab_ActDate = main.ActDate;
                row.MainTab_InfoLizing = main.InfoLizing;
                row.MainTab_Problem = main.Problem;
                // A cleared reference stores null.
                row.MainTab_Executer = main.MajorExecutor != null ? main.MajorExecutor.Id : (long?)null;
                row.MainTab_Department = main.Department != null ? main.Department.Id : null;
                row.MainTab_StateId = main.StateId != null ? main.StateId.Id : (long?)null;
                row.MainTab_CategoryId = main.CriminalCategory != null ? main.CriminalCategory.Id : (long?)null;
                // Three states in one column: true for outgoing, false for ingoing only, null when
                // neither is set; when both are set, true is stored.
                row.MainTab_IsOutgoing = main.IsOutgoingCriminal || main.IsIngoingCriminal ? main.IsOutgoingCriminal : (bool?)null;
                row.MainTab_CriminalSum = main.CriminalSum;

                var proceeding = editor.ProceedingTab;
                row.ProceedingTab_Number = proceeding.Number;
                row.ProceedingTab_Date = proceeding.Date;
                row.ProceedingTab_CrimCode = proceeding.CrimCode;
                row.ProceedingTab_Reason = proceeding.Reason;
                row.ProceedingTab_Basis = proceeding.Basis;
                row.ProceedingTab_Comment = proceeding.Comment;
                row.ProceedingTab_More = proceeding.More;
                row.ProceedingTab_Division = proceeding.Division.Division != null ? proceeding.Division.Division.Id : null;

                var enforcement = editor.LawEnforcementTab;
                row.EnforcementTab_Number = enforcement.Number;
                row.EnforcementTab_Date = enforcement.Date;
                row.EnforcementTab_CrimCode = enforcement.CrimCode;
                row.EnforcementTab_Comment = enforcement.Comment;
                row.EnforcementTab_More = enforcement.More;
                row.EnforcementTab_Division = enforcement.Division.Division != null ? enforcement.Division.Division.Id : null;

                var hearing = editor.HearingTab;
                row.HearingTab_Number = hearing.Number;
                row.HearingTab_Date = hearing.Date;
                row.HearingTab_Result = hearing.Result;
                row.HearingTab_Resume = hearing.Resume;
                row.HearingTab_Comment = hearing.Comment;
                row.HearingTab_More = hearing.More;
                row.HearingTab_Judge = hearing.Judge != null ? hearing.Judge.Id : (long?)null;

                row.DocumentsTab_Comment = editor.DocumentsTab.Comment;
                row.DocumentsTab_More = editor.DocumentsTab.More;

                // Ids of new rows exist only after SubmitChanges, so the assignments to the view
                // models wait in this list until then.
                var keys = new List<System.Action>();

                // Bindings still in this list after the loop are the ones the editor dropped.
                var members = row.T_CRIME_BIND_ACTPERSON_CASEs.ToList();
                foreach (var item in main.Members.Items.ToList())
                {
                    // Items with Id 0 are new and never match. A match is taken off the list so it
                    // is kept, and its fields are then updated.
                    var bind = members.FirstOrDefault(x => item.Id > 0 && x.Id == item.Id);
                    if (bind == null)
                    {
                        bind = new T_CRIME_BIND_ACTPERSON_CASE();
                        row.T_CRIME_BIND_ACTPERSON_CASEs.Add(bind);
                        // bind and item are new in each pass, so each delegate later writes the id
                        // of its own row.
                        keys.Add(() => item.Id = bind.Id);
                    }
                    members.Remove(bind);
                    bind.PersonId = item.PersonId;
                    bind.Role = (int?)item.ActPersonRole;
                }
                // Dropped member bindings are deleted, not flagged.
                db.T_CRIME_BIND_ACTPERSON_CASEs.DeleteAllOnSubmit(members);

                var proceedingOfficers = row.T_CRIME_BIND_PROCEEDING_OFFICER_CASEs.ToList();
                foreach (var item in proceeding.Division.Items.ToList())
                {
                    // A kept binding is left as it is, officer included. Any other item, such as
                    // an officer just picked with CaseBindingId 0, gets a new binding to its
                    // officer.
                    if (proceedingOfficers.RemoveAll(x => item.CaseBindingId > 0 && x.Id == item.CaseBindingId) > 0) continue;
                    var bind = new T_CRIME_BIND_PROCEEDING_OFFICER_CASE { LawOfficerId = item.Id };
                    row.T_CRIME_BIND_PROCEEDING_OFFICER_CASEs.Add(bind);
                    keys.Add(() => item.CaseBindingId = bind.Id);
                }
                // Dropped proceeding officer bindings are deleted.
                db.T_CRIME_BIND_PROCEEDING_OFFICER_CASEs.DeleteAllOnSubmit(proceedingOfficers);

                var enforcementOfficers = row.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.ToList();
                foreach (var item in enforcement.Division.Items.ToList())
                {
                    // Same matching for the enforcement officers.
                    if (enforcementOfficers.RemoveAll(x => item.CaseBindingId > 0 && x.Id == item.CaseBindingId) > 0) continue;
                    var bind = new T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE { LawOfficerId = item.Id };
                    row.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.Add(bind);
                    keys.Add(() => item.CaseBindingId = bind.Id);
                }
                db.T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs.DeleteAllOnSubmit(enforcementOfficers);

                // Only contracts not removed take part; contracts removed earlier stay as they
                // are.
                var contracts = row.T_CRIME_CONTRACTs.Where(x => !x.IsRemoved).ToList();
                foreach (var item in main.Contracts.Items.ToList())
                {
                    var contract = contracts.FirstOrDefault(x => item.Id > 0 && x.Id == item.Id);
                    if (contract == null)
                    {
                        contract = new T_CRIME_CONTRACT();
                        row.T_CRIME_CONTRACTs.Add(contract);
                        keys.Add(() => item.Id = contract.Id);
                    }
                    contracts.Remove(contract);
                    contract.ContractDate = item.ContractDate;
                    contract.ContractNumber = item.ContractNumber;
                    contract.ContractSum = item.ContractSum;
                    // ContractKind must be set on every contract item.
                    contract.ContractKindId = item.ContractKind.Id;
                }
                // Dropped contracts are marked removed, not deleted, so GetCase no longer loads
                // them.
                contracts.ForEach(x => x.IsRemoved = true);

                // History entries follow the same pattern as contracts: matched by Id, new ones
                // added, dropped ones marked removed.
                var events = row.T_COURT_SESSION_CHRONOLOGies.Where(x => !x.IsRemoved).ToList();
                foreach (var item in editor.HistoryTab.Items.ToList())
                {
                    var chronology = events.FirstOrDefault(x => item.Id > 0 && x.ID == item.Id);
                    if (chronology == null)
                    {
                        chronology = new T_COURT_SESSION_CHRONOLOGY();
                        row.T_COURT_SESSION_CHRONOLOGies.Add(chronology);
                        keys.Add(() => item.Id = chronology.ID);
                    }
                    events.Remove(chronology);
                    chronology.DT_DATE = item.EventDate;
                    chronology.Comment = item.Comment;
                }
                events.ForEach(x => x.IsRemoved = true);

                // All documents of the case take part, since they have no removed flag; those left
                // after the loop are deleted below.
                var documents = row.T_DOCUMENTs.ToList();
                foreach (var item in editor.DocumentsTab.Documents.Items.ToList())
                {
                    var document = documents.FirstOrDefault(x => item.Id > 0 && x.Id == item.Id);
                    if (document == null)
                    {
                        document = new T_DOCUMENT();
                        row.T_DOCUMENTs.Add(document);
                        keys.Add(() => item.Id = document.Id);
                    }
                    documents.Remove(document);
                    document.Title = item.Title;
                    document.Description = item.Description;
                    document.DocumentDate = item.DocumentDate;
                    document.Kind = item.Kind;
                    // A file is written only when an upload path is set; otherwise the stored file
                    // stays as it is. An existing file row is overwritten, or else a new one is
                    // inserted and linked.
                    if (!String.IsNullOrEmpty(item.FilePathForUpload))
                    {
                        var file = document.T_FILE;
                        if (file == null)
                        {
                            file = new T_FILE();
                            db.T_FILEs.InsertOnSubmit(file);
                            document.T_FILE = file;
                        }
                        file.FILE_NAME = item.FileName;
                        file.DESCRIPTION = item.Title;
                        // The whole file is read into memory. If reading fails, the exception
                        // leaves before SubmitChanges, so nothing of this save is stored.
                        file.Data = new Binary(File.ReadAllBytes(item.FilePathForUpload));
                    }
                }
                // Files of dropped documents are deleted with them in the same submit.
                db.T_FILEs.DeleteAllOnSubmit(documents.Where(x => x.T_FILE != null).Select(x => x.T_FILE).ToList());
                db.T_DOCUMENTs.DeleteAllOnSubmit(documents);

                // One SubmitChanges writes the case and every list change together; LINQ to SQL
                // runs it in one transaction when none is open.
                db.SubmitChanges();

                // Written only after the submit succeeds; if it throws, the view models keep Id 0
                // for their new items.
                editor.Id = row.Id;
                main.Id = row.Id;
                keys.ForEach(x => x());
            }
        }

        /// <summary>
        /// A lookup entry (category, contract kind, ...) as the pickers show it, or null when the
        /// row does not exist.
        /// </summary>
        public EnumeratorElement GetEnumeratorElement<T>(long id) where T : class, IEnumeratorTable
        {
            // Opens its own context for callers outside this class.
            using (var db = NewDataContext())
            {
                return GetEnumeratorElement<T>(db, id);
            }
        }

        private static EnumeratorElement GetEnumeratorElement<T>(VeltatecDataContext db, long id) where T : class, IEnumeratorTable
        {
            // ToList reads the row before the mapping runs in memory; with no row the result is
            // null.
            return db.GetTable<T>().Where(x => x.ID == id).ToList()
                .Select(x => new EnumeratorElement { Id = x.ID, Name = x.NAME, Description = x.Description, IsRemoved = x.IsRemoved })
                .FirstOrDefault();
        }

        #endregion

        #region *** Divisions ***

        public IEnumerable<DivisionListItemViewModel> GetAllDivisions()
        {
            using (var db = NewDataContext())
            {
                // Divisions not removed, a null flag counting as not removed, ordered by title.
                return db.T_CRIME_DIVISIONs.Where(x => x.IsRemoved != true).OrderBy(x => x.Title).ToList()
                    .Select(ToDivisionItem).ToList();
            }
        }

        public DivisionEditorViewModel GetDivision(long id)
        {
            using (var db = NewDataContext())
            {
                // Single throws when no division has the id.
                var row = db.T_CRIME_DIVISIONs.Single(x => x.Id == id);
                // A null IsRemoved reads as false.
                return new DivisionEditorViewModel(this)
                {
                    Id = row.Id,
                    Title = row.Title,
                    Address = row.Address,
                    Description = row.Description,
                    IsRemoved = row.IsRemoved == true
                };
            }
        }

        public void CreateOrUpdateDivision(DivisionEditorViewModel viewModel)
        {
            using (var db = NewDataContext())
            {
                T_CRIME_DIVISION row;
                // An Id above 0 updates the row; otherwise a new row is inserted.
                if (viewModel.Id > 0)
                {
                    row = db.T_CRIME_DIVISIONs.Single(x => x.Id == viewModel.Id);
                }
                else
                {
                    row = new T_CRIME_DIVISION();
                    db.T_CRIME_DIVISIONs.InsertOnSubmit(row);
                }
                row.Title = viewModel.Title;
                row.Address = viewModel.Address;
                row.Description = viewModel.Description;
                row.IsRemoved = viewModel.IsRemoved;
                db.SubmitChanges();
                // The new id is written back, so a second save updates this row.
                viewModel.Id = row.Id;
            }
        }

        /// <summary>
        /// A division is only marked removed: cases and officers keep pointing at it.
        /// </summary>
        public void Delete(DivisionListItemViewModel item)
        {
            using (var db = NewDataContext())
            {
                // item.Id must have a value, and Single throws when no division has it.
                db.T_CRIME_DIVISIONs.Single(x => x.Id == item.Id.Value).IsRemoved = true;
                db.SubmitChanges();
            }
        }

        private static DivisionListItemViewModel GetDivisionItem(VeltatecDataContext db, long? id)
        {
            // A null id, or one with no row, gives null.
            return db.T_CRIME_DIVISIONs.Where(x => x.Id == id).ToList().Select(ToDivisionItem).FirstOrDefault();
        }

        private static DivisionListItemViewModel ToDivisionItem(T_CRIME_DIVISION row)
        {
            // A null row gives null, so an officer or case without a division shows none.
            return row == null ? null : new DivisionListItemViewModel
            {
                Id = row.Id,
                Title = row.Title,
                Address = row.Address,
                Description = row.Description
            };
        }

        #endregion

        #region *** Law officers ***

        public IEnumerable<LawOfficerItemViewModel> GetAllLawOfficers()
        {
            using (var db = NewDataContext())
            {
                // Officers not removed, by surname then name, each with its division from the same
                // query. CaseBindingId is 0 because these items are not bound to a case, so an
                // officer picked from this list gets a new binding when the case is saved.
                return db.T_CRIME_LAW_OFFICERs.Where(x => x.IsRemoved != true)
                    .OrderBy(x => x.Surname).ThenBy(x => x.Name)
                    .Select(x => new { Officer = x, Division = x.T_CRIME_DIVISION }).ToList()
                    .Select(x => ToLawOfficerItem(x.Officer, x.Division, 0)).ToList();
            }
        }

        public LawOfficerEditorViewModel GetLawOfficer(long id)
        {
            using (var db = NewDataContext())
            {
                // Single throws when no officer has the id.
                var row = db.T_CRIME_LAW_OFFICERs.Single(x => x.Id == id);
                return new LawOfficerEditorViewModel(this, WindowManager)
                {
                    Id = row.Id,
                    Name = row.Name,
                    Patronymic = row.Patronymic,
                    Surname = row.Surname,
                    Division = GetDivisionItem(db, row.DivisionId),
                    MobilePhone = row.MobilePhone,
                    WorkPhone = row.WorkPhone,
                    Email = row.Email,
                    Comment = row.Comment
                };
            }
        }

        public void CreateOrUpdate(LawOfficerEditorViewModel viewModel)
        {
            using (var db = NewDataContext())
            {
                T_CRIME_LAW_OFFICER row;
                // Same insert-or-update pattern as for divisions; the new id is written back after
                // the submit.
                if (viewModel.Id > 0)
                {
                    row = db.T_CRIME_LAW_OFFICERs.Single(x => x.Id == viewModel.Id);
                }
                else
                {
                    row = new T_CRIME_LAW_OFFICER();
                    db.T_CRIME_LAW_OFFICERs.InsertOnSubmit(row);
                }
                row.Name = viewModel.Name;
                row.Patronymic = viewModel.Patronymic;
                row.Surname = viewModel.Surname;
                // A cleared division stores null.
                row.DivisionId = viewModel.Division != null ? viewModel.Division.Id : null;
                row.MobilePhone = viewModel.MobilePhone;
                row.WorkPhone = viewModel.WorkPhone;
                row.Email = viewModel.Email;
                row.Comment = viewModel.Comment;
                db.SubmitChanges();
                viewModel.Id = row.Id;
            }
        }

        /// <summary>
        /// An officer is only marked removed: the cases that name the officer keep the binding.
        /// </summary>
        public void Delete(LawOfficerItemViewModel item)
        {
            using (var db = NewDataContext())
            {
                // Single throws when no officer has the id.
                db.T_CRIME_LAW_OFFICERs.Single(x => x.Id == item.Id).IsRemoved = true;
                db.SubmitChanges();
            }
        }

        private static LawOfficerItemViewModel ToLawOfficerItem(T_CRIME_LAW_OFFICER row, T_CRIME_DIVISION division, long caseBindingId)
        {
            // row must not be null; division may be, which gives an officer item without a
            // division.
            return new LawOfficerItemViewModel
            {
                Id = row.Id,
                CaseBindingId = caseBindingId,
                Name = row.Name,
                Patronymic = row.Patronymic,
                Surname = row.Surname,
                Division = ToDivisionItem(division),
                MobilePhone = row.MobilePhone,
                WorkPhone = row.WorkPhone,
                Email = row.Email,
                Comment = row.Comment
            };
        }

        #endregion
    }
}

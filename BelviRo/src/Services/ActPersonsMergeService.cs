/*
 * Merges duplicate act-person records into one kept record, and picks which of a set of twins
 * should be kept. MergeActPersons fills the kept row's empty fields from the twins, points rows in
 * several related tables at the kept id, deletes the act links this duplicates, flags the twins as
 * removed and saves everything with one SubmitChanges call. GetPrimaryPerson only chooses an id
 * from twin summaries and touches no data. It prefers a record that already absorbed the most
 * merges, then a live grouped record, then any live record.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using TelraDor;
using BelleLor;

namespace BelviRo.Services
{
    public class ActPersonsMergeService
    {
        /// <summary>
        /// Folds every id in actPersonsToRemove into actualActPersonId. Failures, including a null
        /// list or an unknown kept id, are logged and shown in a message box but not rethrown, so
        /// the caller cannot tell success from failure by the return.
        /// </summary>
        public void MergeActPersons(long actualActPersonId, IEnumerable<long> actPersonsToRemove)
        {
            L.Debug("Enter method: actualActPersonId={0}", actualActPersonId);
            try
            {
                if (actPersonsToRemove == null) throw new ArgumentNullException("actPersonsToRemove");
                // Dropping the kept id keeps it from being flagged removed and merged into itself.
                // ToList enumerates the caller's sequence once and gives LINQ to SQL a fixed list
                // to translate into an IN clause in each query below.
                actPersonsToRemove = actPersonsToRemove.Where(x => x != actualActPersonId).ToList();

                // Every read and edit below goes through this one context, so the tracked changes
                // are only written at the SubmitChanges call; an exception earlier leaves the
                // database untouched.
                using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    var actualActPerson = dc.T_ACT_PERSONs.Where(x => x.ID == actualActPersonId).FirstOrDefault();
                    if (actualActPerson == null)
                        throw new ApplicationException(string.Format("Could not find act person with Id == {0}", actualActPersonId));
                    // Each text field is filled only when it is null, empty or whitespace on the
                    // kept row. The value comes from whichever matching twin the query returns
                    // first. No ordering is given, so when several twins have a value, which one
                    // wins is not fixed.
                    if (string.IsNullOrWhiteSpace(actualActPerson.AbonentNumber))
                    {
                        var twinWithAbonentNumber = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.AbonentNumber != null && x.AbonentNumber != "");
                        if (twinWithAbonentNumber != null)
                            actualActPerson.AbonentNumber = twinWithAbonentNumber.AbonentNumber;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.ADDRESS))
                    {
                        var twinWithAddress = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.ADDRESS != null && x.ADDRESS != "");
                        if (twinWithAddress != null)
                            actualActPerson.ADDRESS = twinWithAddress.ADDRESS;
                    }
                    // Non-text fields such as dates, ids and flags count as missing only when
                    // null.
                    if (actualActPerson.BirthDate == null)
                    {
                        var twinWithBirthDate = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.BirthDate != null);
                        if (twinWithBirthDate != null)
                            actualActPerson.BirthDate = twinWithBirthDate.BirthDate;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.Comment))
                    {
                        // Unlike the single-value fields, comments from all twins are collected,
                        // with exact repeats removed by Distinct.
                        var comments = dc.T_ACT_PERSONs.Where(x => actPersonsToRemove.Contains(x.ID) && x.Comment != null && x.Comment != "").Select(x => x.Comment).Distinct().ToList();
                        if (comments.Count > 0)
                        {
                            // Joins the comments with line breaks, e.g. "a" and "b" become "a",
                            // newline, "b". The Count check matters because Aggregate without a
                            // seed throws on an empty list.
                            actualActPerson.Comment = comments.Aggregate((c, v) => string.Format("{0}{1}{2}", c, Environment.NewLine, v));
                        }
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.EIO))
                    {
                        var twinWithEIO = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.EIO != null && x.EIO != "");
                        if (twinWithEIO != null)
                            actualActPerson.EIO = twinWithEIO.EIO;
                    }
                    if (actualActPerson.GroupId == null)
                    {
                        var twinWithGroupId = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.GroupId != null);
                        if (twinWithGroupId != null)
                            actualActPerson.GroupId = twinWithGroupId.GroupId;
                    }
                    if (actualActPerson.INN == null)
                    {
                        var twinWINN = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.INN != null);
                        if (twinWINN != null)
                            actualActPerson.INN = twinWINN.INN;
                    }
                    if (actualActPerson.IsOurPerson == null)
                    {
                        var twinWithIsOurPerson = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.IsOurPerson != null);
                        if (twinWithIsOurPerson != null)
                            actualActPerson.IsOurPerson = twinWithIsOurPerson.IsOurPerson;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.KPP))
                    {
                        var twinWithKPP = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.KPP != null);
                        if (twinWithKPP != null)
                            actualActPerson.KPP = twinWithKPP.KPP;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.LONG_NAME))
                    {
                        var twinWithLONGNAME = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.LONG_NAME != null && x.LONG_NAME != "");
                        if (twinWithLONGNAME != null)
                            actualActPerson.LONG_NAME = twinWithLONGNAME.LONG_NAME;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.Name))
                    {
                        var twinWithName = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.Name != null && x.Name != "");
                        if (twinWithName != null)
                            actualActPerson.Name = twinWithName.Name;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.OGRN))
                    {
                        var twin = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.OGRN != null && x.OGRN != "");
                        if (twin != null)
                            actualActPerson.OGRN = twin.OGRN;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.PassportCode))
                    {
                        var twin = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.PassportCode != null && x.PassportCode != "");
                        if (twin != null)
                            actualActPerson.PassportCode = twin.PassportCode;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.PassportDateIssued))
                    {
                        var twin = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.PassportDateIssued != null && x.PassportDateIssued != "");
                        if (twin != null)
                            actualActPerson.PassportDateIssued = twin.PassportDateIssued;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.PassportNumber))
                    {
                        var twin = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.PassportNumber != null && x.PassportNumber != "");
                        if (twin != null)
                            actualActPerson.PassportNumber = twin.PassportNumber;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.PassportWhoIssued))
                    {
                        var twin = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.PassportWhoIssued != null && x.PassportWhoIssued != "");
                        if (twin != null)
                            actualActPerson.PassportWhoIssued = twin.PassportWhoIssued;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.Patronomyc))
                    {
                        var twin = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.Patronomyc != null && x.Patronomyc != "");
                        if (twin != null)
                            actualActPerson.Patronomyc = twin.Patronomyc;
                    }
                    if (actualActPerson.RegisterDate == null)
                    {
                        var twinWithRegisterDate = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.RegisterDate != null);
                        if (twinWithRegisterDate != null)
                            actualActPerson.RegisterDate = twinWithRegisterDate.RegisterDate;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.SHORT_NAME))
                    {
                        var twinWithSHORTNAME = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.SHORT_NAME != null && x.SHORT_NAME != "");
                        if (twinWithSHORTNAME != null)
                            actualActPerson.SHORT_NAME = twinWithSHORTNAME.SHORT_NAME;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.Surname))
                    {
                        var twinWithSurname = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.Surname != null && x.Surname != "");
                        if (twinWithSurname != null)
                            actualActPerson.Surname = twinWithSurname.Surname;
                    }
                    if (string.IsNullOrWhiteSpace(actualActPerson.WorkAddress))
                    {
                        var twinWithWorkAddress = dc.T_ACT_PERSONs.FirstOrDefault(x => actPersonsToRemove.Contains(x.ID) && x.WorkAddress != null && x.WorkAddress != "");
                        if (twinWithWorkAddress != null)
                            actualActPerson.WorkAddress = twinWithWorkAddress.WorkAddress;
                    }

                    // The kept person's own link rows are loaded too, not just the twins', so that
                    // clashes between existing and moved links show up in the grouping below.
                    var temp = dc.T_ACTPERSON_ACTs.Where(x => x.ACT_PERSON.Value == actualActPersonId || actPersonsToRemove.Contains(x.ACT_PERSON.Value)).ToList();
                    temp.ForEach(x => x.ACT_PERSON = actualActPersonId);

                    // After reassignment every row has the same ACT_PERSON, so rows now differ
                    // only by act and person type. E.g. kept and twin both linked to act 5 as type
                    // 1 give one group of two rows. The group's first row stays and the second is
                    // deleted. Duplicates already present among the kept person's own links are
                    // removed the same way, even when no twins are given.
                    var duplicates = temp.GroupBy(x => new { x.ACT, x.ACT_PERSON, x.ACT_PERSON_TYPE }).ToList();
                    foreach (var duplicate in duplicates)
                    {
                        var toRemove = duplicate.Skip(1).ToList();
                        toRemove.ForEach(x => dc.T_ACTPERSON_ACTs.DeleteOnSubmit(x));
                    }

                    // These tables are repointed without duplicate removal, so a row from a twin
                    // is kept even if the kept person already has an equivalent one.
                    dc.T_ACT_PERSON_CONTACTs.Where(x => actPersonsToRemove.Contains(x.PersonId.Value)).ToList().ForEach(x => x.PersonId = actualActPersonId);
                    dc.T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies.Where(x => actPersonsToRemove.Contains(x.ActPersonId.Value)).ToList().ForEach(x => x.ActPersonId = actualActPersonId);
                    dc.T_CASE_EXECUTORies.Where(x => actPersonsToRemove.Contains(x.ContractorId.Value)).ToList().ForEach(x => x.ContractorId = actualActPersonId);
                    dc.T_CLAIMs.Where(x => actPersonsToRemove.Contains(x.CardActPersonId.Value)).ToList().ForEach(x => x.CardActPersonId = actualActPersonId);
                    dc.T_FIRST_INSTANCE_DEPTORs.Where(x => actPersonsToRemove.Contains(x.DEBTOR)).ToList().ForEach(x => x.DEBTOR = actualActPersonId);
                    dc.T_PAYMENTs.Where(x => actPersonsToRemove.Contains(x.ActPersonId.Value)).ToList().ForEach(x => x.ActPersonId = actualActPersonId);

                    // Twins already flagged removed are skipped, so they keep their earlier
                    // MergedToPersonId. Rows are flagged rather than deleted, which keeps them
                    // available to GetPrimaryPerson's merge counts.
                    dc.T_ACT_PERSONs.Where(x => x.IsRemoved != true && actPersonsToRemove.Contains(x.ID)).ToList().ForEach(x => { x.IsRemoved = true; x.MergedToPersonId = actualActPersonId; });
                    // LINQ to SQL sends all queued updates and deletes in one transaction when
                    // none is open, so a failure rolls back the whole merge.
                    dc.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging and display. This includes errors
                // thrown by SubmitChanges.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// Returns the id to keep for a twin set. The rules are tried in order, and the first one
        /// that yields an id wins. Unlike MergeActPersons, errors are rethrown.
        /// </summary>
        public long? GetPrimaryPerson(IEnumerable<ActPersonsTwinsLookupService.ActPerson> actPersons)
        {
            L.Debug("Enter method:");
            try
            {
                if (actPersons == null) throw new ArgumentNullException("actPersons");

                long? result = null;
                long? maxMergedCount = null;

                // if any of twins has maximal joined twins count, choose it
                var maxJoinedPersonsCount1 = actPersons.Max(x => x.MergedToThisCount);
                // Math.Max has no nullable overloads, so these maxima are plain numbers. Max on an
                // empty sequence therefore throws InvalidOperationException, which is logged and
                // rethrown.
                var maxJoinedPersonsCount2 = actPersons.Max(x => x.MergedToThatCount);
                maxMergedCount = Math.Max(maxJoinedPersonsCount1, maxJoinedPersonsCount2);

                // A max of zero means no twin has any merge history, so selection falls through to
                // the group and live-record rules.
                if (maxMergedCount > 0)
                {
                    // A twin that was merged into another record carries the count of that record.
                    // If it reaches the max, the target id is returned even though it may not be
                    // the Id of any entry passed in. E.g. twins B with MergedToThatCount 4 and
                    // MergedToPersonId 42, and A with MergedToThisCount 3, give a max of 4 and
                    // return 42.
                    result = actPersons.Where(x => x.MergedToPersonId != null && x.MergedToThatCount >= maxMergedCount).Select(x => x.MergedToPersonId).FirstOrDefault();
                    if (result == null)
                    {
                        // Used when the max came from MergedToThisCount. E.g. A with
                        // MergedToThisCount 3 and B with MergedToThatCount 1 give a max of 3; B
                        // does not reach it, so A's Id is returned.
                        result = actPersons.Where(x => x.MergedToThisCount >= maxMergedCount).Select(x => (long?)x.Id).FirstOrDefault();
                    }
                }

                // Removed twins are excluded here so a flagged record is not chosen again as the
                // keeper.
                if (result == null)
                {
                    // if any not removed person belongs to a group, choose it as primary twin
                    result = actPersons.Where(x => !x.IsRemoved && x.GroupId != null).Select(x => (long?)x.Id).FirstOrDefault();
                }

                if (result == null)
                {
                    // if any person is not deleted, choose first as primary
                    result = actPersons.Where(x => !x.IsRemoved).Select(x => x.Id).FirstOrDefault();
                }

                return result;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                // Rethrowing lets the caller decide how to handle a failed choice, for example an
                // empty twin list.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

    }
}

using BelviRo.PrivatePersons.ViewModels;
using BelleLor;
using TelraDor;
using WELVOLOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using static BelviRo.TemplatedReports.Models.ObjectSelectorFilterParameter;

namespace BelviRo.PrivatePersons.Services
{
    /// <summary>
    /// Data access for the private persons tab: the natural persons (PERSON_TYPE false) of
    /// T_ACT_PERSON that are not removed. Every method opens its own data context and disposes it
    /// before returning.
    /// </summary>
    public class PrivatePersonsRepository : IPrivatePersonsRepository
    {
        IViewManager _ViewManager = null;
        PrivatePersonsListViewModel _PrivatePersonsListViewModel = null;

        /// <summary>
        /// The view manager and the list are handed on to the rows this repository builds.
        /// </summary>
        public PrivatePersonsRepository(IViewManager viewManager, PrivatePersonsListViewModel privatePersonsListViewModel)
        {
            _ViewManager = viewManager;
            _PrivatePersonsListViewModel = privatePersonsListViewModel;
        }

        /// <summary>
        /// One page of persons ordered by surname, name, patronymic and key. The search text is
        /// looked for in the name parts, the full name and the address. Without a right over any
        /// organisation's persons only those of the user's own organisations are listed.
        /// </summary>
        public IEnumerable<PrivatePersonListItemViewModel> GetList(string searchText = null, int skip = 0, int take = 100)
        {
            L.Debug();
            L.Debug("Enter method: searchText={0}, skip={1}, take={2}", searchText, skip, take);
            try
            {
                using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    var persons = dc.T_ACT_PERSONs.Where(x => !x.IsRemoved && !x.PERSON_TYPE);

                    if (!AccessControl.HasAnyRight(AccessControl.Right.ViewAnyPrivatePerson, AccessControl.Right.AddRemoveEditAnyPrivatePerson))
                    {
                        var organizationIds = GetOwnOrganizationIds();
                        persons = persons.Where(x => x.OrganizationId != null && organizationIds.Contains(x.OrganizationId.Value));
                    }

                    if (!string.IsNullOrWhiteSpace(searchText))
                    {
                        var text = searchText.Trim();
                        persons = persons.Where(x => x.Surname.Contains(text) || x.Name.Contains(text) || x.Patronomyc.Contains(text)
                            || x.LONG_NAME.Contains(text) || x.ADDRESS.Contains(text));
                    }

                    return persons.OrderBy(x => x.Surname).ThenBy(x => x.Name).ThenBy(x => x.Patronomyc).ThenBy(x => x.ID)
                        .Skip(skip).Take(take)
                        .Select(x => new PrivatePersonListItemViewModel(_ViewManager, _PrivatePersonsListViewModel)
                        {
                            Id = x.ID,
                            Surname = x.Surname,
                            Name = x.Name,
                            Patronymic = x.Patronomyc,
                            Address = x.ADDRESS,
                            PrivateHousehold = x.PrivateHousehold,
                            DebtSum = x.DebtSum,
                            FeeSum = x.FeeSum,
                            PassedToCollectorsDate = x.PassedToCollectorsDate,
                            PassedToCourtDate = x.PassedToCourtDate,
                            Organization = x.OrganizationId == null ? null : new ObjectDefinition { Id = x.OrganizationId.Value, DisplayName = x.T_MINISTRY_DEPARTMENT.NAME },
                            ExecutiveDocumentsDate = x.ExecutiveDocumentsDate,
                            ReturnedByCourtDate = x.ReturnedByCourtDate,
                            RejectedDate = x.RejectedDate,
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Soft delete: only IsRemoved is set. A row never saved (Id 0) has nothing to remove.
        /// </summary>
        public void Remove(PrivatePersonListItemViewModel person)
        {
            L.Debug();
            L.Debug("Enter method: person={0}", person);
            try
            {
                if (person == null)
                    throw new ArgumentNullException("person");
                if (person.Id <= 0)
                    return;

                using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    var p = dc.T_ACT_PERSONs.Where(x => x.ID == person.Id).FirstOrDefault();
                    if (p == null)
                        throw new UserErrorException("Физическое лицо не найдено в базе данных");

                    p.IsRemoved = true;
                    dc.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Id zero or below inserts a new natural person, created now; a positive Id updates that
        /// row. The full and short names are the surname, name and patronymic joined, as the XLSX
        /// import writes them. The assigned key is written back into vm.Id, so the next cell edit
        /// of a new row updates it.
        /// </summary>
        public void CreateOrUpdate(PrivatePersonListItemViewModel vm)
        {
            L.Debug();
            L.Debug("Enter method: vm={0}", vm);
            try
            {
                if (vm == null)
                    throw new ArgumentNullException("vm");

                using (var dc = new VeltatecDataContext(WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    T_ACT_PERSON p = null;
                    if (vm.Id <= 0)
                    {
                        p = new T_ACT_PERSON { CreationDate = DateTime.Now, PERSON_TYPE = false };
                        dc.T_ACT_PERSONs.InsertOnSubmit(p);
                    }
                    else
                    {
                        p = dc.T_ACT_PERSONs.Where(x => x.ID == vm.Id).FirstOrDefault();
                        if (p == null)
                            throw new UserErrorException("Физическое лицо не найдено в базе данных");
                    }

                    p.Surname = vm.Surname;
                    p.Name = vm.Name;
                    p.Patronomyc = vm.Patronymic;
                    p.LONG_NAME = p.SHORT_NAME = Strings.Agregate(" ", vm.Surname, vm.Name, vm.Patronymic);
                    p.ADDRESS = vm.Address;
                    p.PrivateHousehold = vm.PrivateHousehold;
                    p.DebtSum = vm.DebtSum;
                    p.FeeSum = vm.FeeSum;
                    p.PassedToCollectorsDate = vm.PassedToCollectorsDate;
                    p.PassedToCourtDate = vm.PassedToCourtDate;
                    p.OrganizationId = vm.Organization == null ? (long?)null : vm.Organization.Id;
                    p.ExecutiveDocumentsDate = vm.ExecutiveDocumentsDate;
                    p.ReturnedByCourtDate = vm.ReturnedByCourtDate;
                    p.RejectedDate = vm.RejectedDate;

                    dc.SubmitChanges();
                    vm.Id = p.ID;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// The organisations counted as the logged-in user's own: the user's department and up to
        /// three levels of its parents, as the rows' edit rights and the Excel report count them.
        /// </summary>
        internal static List<long> GetOwnOrganizationIds()
        {
            var employee = LoginCtrl.m_LoggedInUser.T_MINISTRY_EMPLOYEE;
            var department = employee?.T_MINISTRY_DEPARTMENT;
            return new[]
            {
                employee?.MINISTRY_DEPARTMENT,
                department?.ParentDepartment,
                department?.T_MINISTRY_DEPARTMENT1?.ParentDepartment,
                department?.T_MINISTRY_DEPARTMENT1?.T_MINISTRY_DEPARTMENT1?.ParentDepartment,
            }.Where(x => x.HasValue).Select(x => x.Value).Distinct().ToList();
        }
    }
}

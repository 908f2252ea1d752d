/*
 * Loads the active cases (acts in state 1) that the logged-in user may see and turns each one into
 * a flat row for a list screen. Refresh works out the visible employee IDs from the user's access
 * entries (whole departments and single employees) and the user's own employee record. It filters
 * acts by those IDs, replaces the case list, restores the selection by ID and raises change
 * notifications. Errors are logged and passed to the view manager.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.Tasks.ViewModels
{
	public class CaseListViewModel : ViewModelBase<CaseListViewModel>
	{
		public class CaseElement : ViewModelBaseObject<CaseElement>
		{
			public CaseElement(long id) : base(id)
			{
			}

			/// <summary>
			/// The row's title is its act number, and the setter discards any value assigned to it.
			/// </summary>
			public override string Title { get => ActNumber; set { } }

			public string ClaimNumber { get; set; }

			public DateTime? ClaimDate { get; set; }

			public string ActNumber { get; set; }

			public string NameDisput { get; set; }

			public string NameState { get; set; }

			public int ActState { get; set; }

			public string ActStatus { get; set; }

			public string NameHeadPerson { get; set; }

			public string NameCourt { get; set; }

			public bool ActCreated { get; set; }

			public string MainExecutor { get; set; }

			public string Defendants { get; set; }

			public decimal? SumDispute { get; set; }

			public DateTime? LastChronology { get; set; }

			public override bool IsReadOnly => false;
		}

		/// <summary>
		/// This list is replaced wholesale on each Refresh rather than changed in place, and Cases
		/// exposes it only as an enumerable.
		/// </summary>
		IList<CaseElement> _Cases;
		private readonly IViewManager _viewManager;
		private CaseElement _SelectedCase;

		public CaseListViewModel(IViewManager viewManager)
		{
			_Cases = new List<CaseElement>();
			_viewManager = viewManager;
		}

		public IEnumerable<CaseElement> Cases => _Cases;

		public CaseElement SelectedCase
		{
			get => _SelectedCase;
			set
			{
				_SelectedCase = value;
				OnPropertyChanged(x => x.SelectedCase);
			}
		}

		public void Refresh(long? selectedId = null)
		{
			L.Debug();
			L.Debug("Enter method");
			try
			{
				using (var dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
				{
					var acts = dc.T_ACTs
					.Where(x => x.ACT_STATE == 1);
					var employeeList = new List<long>();
                    // This finds the ministry employee linked to the logged-in user. If there is
                    // none, the case list is cleared and the method returns early, and the finally
                    // block still logs the exit.
                    var listUsers = dc.T_USERs.Where(x => x.ID == LoginCtrl.m_LoggedInUser.ID).Select(t => t.T_MINISTRY_EMPLOYEE).FirstOrDefault();
                    if (listUsers == null)
                    {
                        _Cases = new List<CaseElement>();
                        return;
                    }
                    foreach (var users in listUsers.T_EMPLOEE_CASE_ACCESSes)
					{
						//если в доступе есть отдел - то наполняем список сотрудниками этого отдела
						if (users.T_MINISTRY_DEPARTMENT != null && users.T_MINISTRY_DEPARTMENT.T_MINISTRY_EMPLOYEEs.Any())
						{
							foreach (var employeeOnAccess in users.T_MINISTRY_DEPARTMENT.T_MINISTRY_EMPLOYEEs)
							{
								// The Contains check keeps the IDs unique, so an employee
								// reachable through several access entries is listed only once.
								if (!employeeList.Contains(employeeOnAccess.ID))
									employeeList.Add(employeeOnAccess.ID);
							}
						}
						if (users.AccessEmploeeId != null && !employeeList.Contains(users.AccessEmploeeId.Value))
							employeeList.Add(users.AccessEmploeeId.Value);
					}

					// The user's own employee ID is added so that their own cases show up even
					// when they have no access entries.
					if (LoginCtrl.m_LoggedInUser.EmploeeId != null && !employeeList.Contains(LoginCtrl.m_LoggedInUser.EmploeeId.Value))
						employeeList.Add(LoginCtrl.m_LoggedInUser.EmploeeId.Value);
					acts = acts.Where(x => x.ACT_STATE == 1);
					
					// Since && binds tighter than ||, an act passes if its main executor is in the
					// list, or any linked employee is in the list, or it has no main executor at
					// all. An unassigned act therefore passes for every user.
					acts = acts.Where(x => x.MajorEmloee != null && employeeList.Contains(x.MajorEmloee.Value) ||
											x.T_MINEMPLOYEE_ACTs.Select(y => y.MINISTRY_EMPLOYEE.Value).Any(y => employeeList.Contains(y)) ||
											x.MajorEmloee == null);

					// Head persons are the act persons of type 1 and defendants those of type 2,
					// each joined with ", ". The court comes from the instance with the latest
					// session date. A null ActCreated counts as true.
					_Cases = acts.Select(x => new CaseElement(x.ID)
					{
						ClaimNumber = x.T_CLAIM.ClaimNumber,
						ClaimDate = x.T_CLAIM.ClaimDate,
						ActNumber = x.NUMBER,
						NameDisput = x.T_DISPUT.NAME,
						NameState = x.T_ACT_STATE.NAME,
						ActState = x.T_ACT_STATE.ID,
						ActStatus = x.T_ACT_STATUS.NAME,
						NameHeadPerson = string.Join(", ", x.T_ACTPERSON_ACTs.Where(y => y.ACT_PERSON_TYPE == 1).Select(p => p.T_ACT_PERSON.SHORT_NAME)),
						NameCourt = x.T_INSTANCEs.OrderByDescending(i => i.T_COURT_SESSION_CHRONOLOGies.Max(c => c.DT_DATE)).FirstOrDefault().T_COURT.TITLE,
						ActCreated = x.ActCreated == null || x.ActCreated.Value,
						MainExecutor = VeltatecDataContext.GetPersonShortName(x.T_MINISTRY_EMPLOYEE.SURNAME,
						x.T_MINISTRY_EMPLOYEE.NAME,
						x.T_MINISTRY_EMPLOYEE.PATRONYMIC),
						Defendants = string.Join(", ", x.T_ACTPERSON_ACTs.Where(y => y.ACT_PERSON_TYPE == 2).Select(p => p.T_ACT_PERSON.SHORT_NAME)),
						SumDispute = x.PRICE,
						LastChronology = dc.T_COURT_SESSION_CHRONOLOGies.Where(c => c.T_INSTANCE.ACT == x.ID).OrderByDescending(c => c.DT_DATE).Select(c => c.DT_DATE).FirstOrDefault()
					}).ToList();
					// If the ID is no longer in the new list, the selection becomes null.
					if (selectedId.HasValue)
						SelectedCase = _Cases.Where(x => x.Id == selectedId.Value).FirstOrDefault();
					OnPropertyChanged(x => x.Cases);
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				// If the query fails, the previous case list stays in place.
				_viewManager.ShowException(this, ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// This is a fixed screen caption, and the setter discards any value assigned to it.
		/// </summary>
		public override string Title
		{
			get{return "Список дел";}
			set{}
		}
	}
}

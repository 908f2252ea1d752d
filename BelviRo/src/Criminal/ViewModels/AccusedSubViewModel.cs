namespace BelviRo.Criminal.ViewModels
{
    /// <summary>
    /// The accused named by the law-enforcement bodies: members of the shared list whose role is
    /// AccusedLaw.
    /// </summary>
    public class AccusedSubViewModel : FigurantsViewModelBase
    {
        public AccusedSubViewModel(MembersViewModel membersViewModel) : base(CrimeMemberRole.AccusedLaw, membersViewModel)
        {
        }
    }
}

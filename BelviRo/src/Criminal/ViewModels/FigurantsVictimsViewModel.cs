/*
 * Figurants tab preset to CrimeMemberRole.Victim over a shared MembersViewModel.
 */
namespace BelviRo.Criminal.ViewModels
{
    public class FigurantsVictimsViewModel:FigurantsViewModelBase
    {
        public FigurantsVictimsViewModel(MembersViewModel membersViewModel) : base(CrimeMemberRole.Victim, membersViewModel)
        {
        }
    }
}

/*
 * Figurants tab preset to CrimeMemberRole.Suspect over a shared MembersViewModel.
 */
namespace BelviRo.Criminal.ViewModels
{
    public class FigurantsSuspectsViewModel: FigurantsViewModelBase
    {
        public FigurantsSuspectsViewModel(MembersViewModel membersViewModel) : base(CrimeMemberRole.Suspect, membersViewModel)
        {
        }
    }
}

/*
 * Figurants tab preset to CrimeMemberRole.Accused over a shared MembersViewModel.
 */
namespace BelviRo.Criminal.ViewModels
{
    public class FigurantsAccusedViewModel:FigurantsViewModelBase
    {
        public FigurantsAccusedViewModel(MembersViewModel membersViewModel) : base(CrimeMemberRole.Accused, membersViewModel)
        {
        }
    }
}

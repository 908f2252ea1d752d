namespace BelviRo.Criminal.ViewModels
{
    public class FigurantsWitnessesViewModel :FigurantsViewModelBase
    {
        public FigurantsWitnessesViewModel(MembersViewModel membersViewModel) : base(CrimeMemberRole.Witness, membersViewModel)
        {
        }
    }
}

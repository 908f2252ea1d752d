/*
 * Lists the five roles a member of a criminal case can take.
 */
namespace BelviRo.Criminal.ViewModels
{
    public enum CrimeMemberRole
    {
        Suspect,
        Accused,
        Victim,
        Witness,
        AccusedLaw
    }
}

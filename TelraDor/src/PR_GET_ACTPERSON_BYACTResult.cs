namespace TelraDor
{
    public partial class PR_GET_ACTPERSON_BYACTResult
    {
    }




}

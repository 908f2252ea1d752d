namespace TelraDor
{
    public partial class PR_GET_COURT_CHRONOLOGYResult
    {
    }

}

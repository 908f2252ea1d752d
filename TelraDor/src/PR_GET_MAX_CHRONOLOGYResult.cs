namespace TelraDor
{
    public partial class PR_GET_MAX_CHRONOLOGYResult
    {
    }

}

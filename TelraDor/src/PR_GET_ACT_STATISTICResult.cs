namespace TelraDor
{
    public partial class PR_GET_ACT_STATISTICResult
    {
    }


}

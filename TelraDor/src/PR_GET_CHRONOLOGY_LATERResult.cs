namespace TelraDor
{
    public partial class PR_GET_CHRONOLOGY_LATERResult
    {
    }





}

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// This decides how a filter joins the one before it.
    /// </summary>
    public enum ReportFilterLogic
    {
        And,
        Or,
    }
}

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// This decides how a filter joins the one after it (the last filter has no logic); And binds
    /// closer than Or.
    /// </summary>
    public enum ReportFilterLogic
    {
        And,
        Or,
    }
}

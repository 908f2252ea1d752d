/*
 * Subjects a templated report can cover, with explicit values 0 to 3.
 */
namespace BelviRo.TemplatedReports.Models
{
    public enum ReportType
    {
        Cases = 0,
        Claims = 1,
        Inspections = 2,
        Executions = 3,
    }
}

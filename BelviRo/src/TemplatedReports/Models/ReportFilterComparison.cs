namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// Contains and NotContains apply to text. The other comparisons apply to ordered values.
    /// </summary>
    public enum ReportFilterComparison
    {
        Equal = 0,
        NotEqual = 1,
        LessThan = 2,
        GreaterThan = 3,
        LessThanOrEqual = 4,
        GreaterThanOrEqual = 5,
        Contains = 6,
        NotContains = 7,
        /// <summary>
        /// Between two sums, both included (CostFilterParameter).
        /// </summary>
        Between = 8,
    }
}

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// Parameter of a money filter (CurrencyBox): GreaterThanOrEqual reads FromSum,
    /// LessThanOrEqual reads ToSum, Between and Equal read both.
    /// </summary>
    public class CostFilterParameter
    {
        public decimal? FromSum { get; set; }

        public decimal? ToSum { get; set; }

        public override string ToString()
        {
            if (FromSum == ToSum)
                return string.Format("{0:N2}", FromSum);
            return string.Format("{0:N2} - {1:N2}", FromSum, ToSum);
        }
    }
}

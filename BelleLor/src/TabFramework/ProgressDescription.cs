/*
 * Pairs an operation name with an optional progress value.
 */
namespace BelleLor.TabFramework
{
    public class ProgressDescription
    {
        public string OperationName { get; set; }
        public decimal? ProgressValue { get; set; }

        /// <summary>
        /// Returns only the name, which may be null.
        /// </summary>
        public override string ToString()
        {
            return OperationName;
        }
    }
}

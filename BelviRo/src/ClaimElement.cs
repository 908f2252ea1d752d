namespace BelviRo
{
    /// <summary>
    /// A claim (T_CLAIM) as a payment refers to it: its key and its number. The claim picker
    /// returns one, and the payment editor shows it by its number.
    /// </summary>
    public class ClaimElement
    {
        public ClaimElement(long id)
        {
            Id = id;
        }

        public long Id { get; set; }

        public string ClaimNumber { get; set; }

        public override string ToString()
        {
            return ClaimNumber;
        }
    }
}

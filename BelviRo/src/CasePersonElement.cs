namespace BelviRo
{
    /// <summary>
    /// A participant (T_ACT_PERSON) as the participants list shows and returns it.
    /// </summary>
    public class CasePersonElement
    {
        public long Id { get; set; }

        /// <summary>
        /// Full name of an individual (surname and initials) or name of a legal entity.
        /// </summary>
        public string Name { get; set; }

        public string Inn { get; set; }

        public string Ogrn { get; set; }

        public string Address { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

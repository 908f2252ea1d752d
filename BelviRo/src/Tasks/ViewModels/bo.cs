namespace BelviRo.Tasks.ViewModels
{
    /// <summary>
    /// An item the message panel counts: its id and whether it was viewed.
    /// </summary>
    public class bo<T1, T2>
    {
        public bo(T1 id, T2 viewed)
        {
            Id = id;
            Viewed = viewed;
        }

        public T1 Id { get; private set; }

        public T2 Viewed { get; private set; }

        public bool IsViewed
        {
            get { return Equals(Viewed, true); }
        }
    }
}

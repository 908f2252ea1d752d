namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// Критерий включения тек. и архивных дел в выборку
    /// </summary>
    public enum ArchMode
    {
        /// <summary>
        /// The explicit numbers may be persisted, so they must not change.
        /// </summary>
        CurrentOnly = 0,
        CurrentAndArchive = 1,
        ArchiveOnly = 2
    }
}

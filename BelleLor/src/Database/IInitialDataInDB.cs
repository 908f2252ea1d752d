namespace BelleLor.Database
{
    /// <summary>
    ///     Создание начальных данных в базе данных
    /// </summary>
    public interface IInitialDataInDB
    {
        /// <summary>
        /// The database type arrives as a plain string; each implementer decides which values it
        /// accepts.
        /// </summary>
        void CreateInitialDataInDB(string databaseType, string connectionString);
    }
}

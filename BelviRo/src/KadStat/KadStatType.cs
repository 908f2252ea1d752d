namespace BelviRo.KadStat
{
    /// <summary>
    /// Тип записи статистики
    /// </summary>
    public enum KadStatType
    {
        /// <summary>
        /// Members are stored by their position, so new members go at the end.
        /// </summary>
        SyncButtonClicked,
        NewImportClicked,
        WebRequestForSync,
        WebRequestForNewImport,        
    }
}

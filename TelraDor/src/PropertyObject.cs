namespace TelraDor
{
    /// <summary>
    /// Объект, для которого производится поиск свойств
    /// </summary>
    public enum PropertyObjectType
    {
        /// <summary>
        /// Дело
        /// </summary>
        Case = 1,
        /// <summary>
        /// Первая инстанция
        /// </summary>
        FirstInstance = 2,
        /// <summary>
        /// Апелляция
        /// </summary>
        Appeal = 3,
        /// <summary>
        /// Кассация
        /// </summary>
        Cassation = 4,
        /// <summary>
        /// Исполнительное производство
        /// </summary>
        Executary = 5,
        /// <summary>
        /// Надзор (субъект)
        /// </summary>
        Supervision = 6,
        /// <summary>
        /// Надзор (Верховный Суд РФ)
        /// </summary>
        SupervisionSupCourt = 7,
        /// <summary>
        /// Проверка.
        /// </summary>
        Inspection = 8,
        /// <summary>
        /// Претензия
        /// </summary>
        Claim = 9
    }
    
    /// <summary>
    /// Интерфейс для определения объекта по идентификатору
    /// </summary>
    public interface IObjectWithId
    {
        /// <summary>
        /// Identifier used to find the object that property lookups are made for.
        /// </summary>
        long ID { get; }
    }


}

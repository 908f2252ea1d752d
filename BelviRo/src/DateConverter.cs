namespace BelviRo
{
    /// <summary>
    /// Конвертер даты списков программы: длинная дата, со временем, если оно не полночь.
    /// </summary>
    public class DateConverter : BelleLor.DateToLongDateTime
    {
    }
}

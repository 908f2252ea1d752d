namespace BelviRo.Services
{
    /// <summary>
    /// Marks a data-access class of the view models (payments, private persons).
    /// </summary>
    public interface IRepository
    {
    }
}

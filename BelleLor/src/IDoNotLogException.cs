namespace BelleLor
{
    /// <summary>
    /// Marks exceptions that L.Exception writes to the log only while Debug logging is on.
    /// </summary>
    public interface IDoNotLogException
    {
    }
}

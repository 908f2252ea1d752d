namespace BelleLor.Enums
{
    /// <summary>
    /// States of a task as stored in its StateId column; 0 is a task not yet sent.
    /// </summary>
    public enum TaskState : long
    {
        INACTIVE = 0
    }
}

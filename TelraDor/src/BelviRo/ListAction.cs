/*
 * Kind of change to a list: Add is 0, Edit 1, Remove 2.
 */
namespace BelviRo
{
    public enum ListAction
    {
        Add,

        Edit,

        Remove
    }
}

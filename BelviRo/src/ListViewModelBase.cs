/*
 * ViewListParam holds All, My and Subscription; RecordsToLoad holds fixed record counts from 10 to
 * 1000, or All.
 */
namespace BelviRo
{
    public enum ViewListParam
    {
        All,
        My,
        Subscription
    }
}

namespace BelviRo.ViewModels
{
    public enum RecordsToLoad
    {
        Number10,
        Number20,
        Number50,
        Number100,
        Number500,
        Number1000,
        All
    }
}

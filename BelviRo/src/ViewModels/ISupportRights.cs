/*
 * Gives, for adding, editing, removing and viewing, the set of AccessControl Right values tied to
 * each action.
 */
using static BelviRo.AccessControl;
using System.Collections.Generic;

namespace BelviRo.ViewModels
{
    public interface ISupportRights 
    {
        IEnumerable<Right> AddAnyRight { get; }
        IEnumerable<Right> EditAnyRight { get; }
        IEnumerable<Right> RemoveAnyRight { get; }
        IEnumerable<Right> ViewAnyRight { get; }
    }
}

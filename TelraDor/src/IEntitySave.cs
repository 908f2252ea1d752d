/*
 * Two save hooks that take the data context; only Saving also receives the ChangeAction.
 */
using BelviRo;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Security.Cryptography;

namespace TelraDor
{
    public partial interface IEntitySave
    {
        void Saving(VeltatecDataContext dataContext, ChangeAction changeAction);

        void Saved(VeltatecDataContext dataContext);
    }
}

/*
 * Base entity whose save hooks only write debug log lines, one naming the change action before the
 * save and one after it.
 */
using BelleLor;
using System;
using System.Data.Linq;
using System.Windows.Threading;

namespace TelraDor
{
    public abstract partial class EntityBaseModel : IEntitySave
    {

        /// <summary>
        /// An override replaces this log line unless it calls base.Saving.
        /// </summary>
        public virtual void Saving(VeltatecDataContext dataContext, ChangeAction changeAction)
        {
            L.Debug("This object: {0} saving... Action: {1}", this, changeAction);
        }

        public virtual void Saved(VeltatecDataContext dataContext)
        {
            L.Debug("This object: {0} saved.", this);
        }
    }
}

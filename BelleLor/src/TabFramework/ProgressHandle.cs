/*
 * Identifies a progress operation by a Guid drawn at construction; equality and hashing use only
 * that Guid, while the description can be set only from within the same assembly.
 */
using System;

namespace BelleLor.TabFramework
{
    public class ProgressHandle
    {
        public ProgressHandle()
        {
            Guid = Guid.NewGuid();
        }
        public Guid Guid { get; private set; }
        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Any ProgressHandle, including a derived one, with the same Guid counts as equal.
            return obj is ProgressHandle && (obj as ProgressHandle).Guid == Guid;
        }


        public override string ToString()
        {
            // Requires CurrentProgressDescription to be set; otherwise this call throws.
            return CurrentProgressDescription.ToString() + " (" + Guid.ToString() + ")";
        }

        public ProgressDescription CurrentProgressDescription { get; internal set; }
    }
}

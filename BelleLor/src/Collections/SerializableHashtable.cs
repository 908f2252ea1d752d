using System;
using System.Collections;
using System.Runtime.Serialization;

namespace BelleLor.Collections
{
    /// <summary>
    /// A Hashtable that the user settings can store (Settings.Properties is saved in binary form),
    /// so its keys and values must be serializable.
    /// </summary>
    [Serializable]
    public class SerializableHashtable : Hashtable
    {
        public SerializableHashtable()
        {
        }

        protected SerializableHashtable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

using System.Linq;
using System.Data.Linq;
using TelraDor;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// The file list of the instance cards and of the hearing editor, over NewFileEditor.
    /// ContentObject is the case, Instance the card's instance and, in ChronologyMode, ChronologyId
    /// the hearing. Files added to or removed from the list are written when the card is stored:
    /// when CardApplied is set with the card's instance, or when a hearing gets its ChronologyId.
    /// </summary>
    public class FileEditor : NewFileEditor
    {
        long m_Instance;
        long m_ChronologyId;
        bool m_CardApplied;

        /// <summary>
        /// The instance or hearing whose files the list holds; 0 while it holds only the files
        /// added to a card that is not stored yet, null before anything is loaded.
        /// </summary>
        long? m_LoadedKey;

        public bool ChronologyMode { get; set; }

        /// <summary>
        /// The case the files of an instance also belong to; 0 for none.
        /// </summary>
        public long ContentObject { get; set; }

        public long Instance
        {
            get { return m_Instance; }
            set { m_Instance = value; KeyChanged(value); }
        }

        public long ChronologyId
        {
            get { return m_ChronologyId; }
            set { m_ChronologyId = value; KeyChanged(value); }
        }

        public bool CardApplied
        {
            get { return m_CardApplied; }
            set { m_CardApplied = value; Sync(); }
        }

        void KeyChanged(long key)
        {
            if (key == 0 && m_LoadedKey == null) m_LoadedKey = 0;
            Sync();
        }

        /// <summary>
        /// Once the card is stored, the list either is written to it (the list was loaded for it,
        /// or holds the files added before its first save) or is loaded from it.
        /// </summary>
        void Sync()
        {
            long key = ChronologyMode ? ChronologyId : Instance;
            if (key <= 0 || (!ChronologyMode && !CardApplied)) return;

            if (m_LoadedKey == key || m_LoadedKey == 0)
            {
                using (VeltatecDataContext dc = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    EntitySet<T_FILE> files = ChronologyMode
                        ? dc.T_COURT_SESSION_CHRONOLOGies.Single(x => x.ID == key).T_FILEs
                        : dc.T_INSTANCEs.Single(x => x.ID == key).T_FILEs;
                    Save(files);
                    foreach (T_FILE file in files.Where(x => x.ID == default(long)))
                        file.ACT = ContentObject > 0 ? (long?)ContentObject : null;
                    dc.SubmitChanges();
                }
            }

            ObjectType = ChronologyMode ? FileElement.FileObjectType.Chronology : FileElement.FileObjectType.Instance;
            ObjectId = key;
            Load();
            m_LoadedKey = key;
        }
    }
}

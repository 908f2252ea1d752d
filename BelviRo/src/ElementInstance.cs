/*
 * Represents one instance entry of an act, with its own INotifyPropertyChanged implementation in
 * which only Name and Number notify, and only when the new value differs. The two colour
 * properties are computed on each read. The foreground separates the act's last instance from
 * earlier ones, and the background passes the act state to T_ACT.GetColorCode.
 */
using TelraDor;
using System;
using System.ComponentModel;

namespace BelviRo
{

    public class ElementInstance : INotifyPropertyChanged
    {
        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string m_Number;
        public string Number
        {
            get { return m_Number; }
            set
            {
                if (m_Number != value)
                {
                    m_Number = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        public long ActId { get; set; }
        public CaseState ActState { get; set; }
        public long? LastInstanceId { get; set; }
        
        [Description("ForegroundColorCode")]
        public UInt32 ForegroundColorCode
        {
            get 
            {
                // When LastInstanceId is null, CaseEditor.GetLastInstance(ActId) is called on
                // every read. The entry whose ID matches gets 0xFF000000 and every other entry
                // gets 0xFFA9A9A9.
                var lastInstanceId = LastInstanceId ?? CaseEditor.GetLastInstance(ActId);
                return lastInstanceId == ID ? (UInt32)0xFF000000 : (UInt32)0xFFA9A9A9;
            }
        }

        [Description("BackgroundColorCode")]
        public UInt32 HighLightColorCode
        {
            get
            {
                return T_ACT.GetColorCode((int)ActState);
            }
        }

        public InstanceType InstanceType;
        public long ID;
        
        public string FullDescription
        {
            // A null part concatenates as empty, so a title of 'Appeal' with no Description1 gives
            // 'Appeal '.
            get { return TitleDescription1 + " " + Description1; }
        }

        public string TitleDescription1 { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }

        private void OnPropertyChanged(string PropName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public object CourtName
        {
            get;
            set;
        }
    }
}

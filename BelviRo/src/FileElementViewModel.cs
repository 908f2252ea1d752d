using System.ComponentModel;

namespace BelviRo
{
    /// <summary>
    /// A web link to attach as a file: its address, the name it is listed under and a description.
    /// </summary>
    public class FileElementViewModel : INotifyPropertyChanged
    {
        string m_WebUrl;
        string m_FILE_NAME;
        string m_DESCRIPTION;

        public string WebUrl
        {
            get { return m_WebUrl; }
            set { m_WebUrl = value; OnPropertyChanged("WebUrl"); }
        }

        public string FILE_NAME
        {
            get { return m_FILE_NAME; }
            set { m_FILE_NAME = value; OnPropertyChanged("FILE_NAME"); }
        }

        public string DESCRIPTION
        {
            get { return m_DESCRIPTION; }
            set { m_DESCRIPTION = value; OnPropertyChanged("DESCRIPTION"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

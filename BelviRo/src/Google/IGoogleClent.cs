using Google.Apis.Auth.OAuth2;
using BelleLor;

using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using System.Data.SqlTypes;
using System.Windows.Interop;
using System.DirectoryServices.ActiveDirectory;

namespace Google
{
    /// <summary>
    /// Базовый интерфейс сервисов работы с Google API
    /// </summary>
    public interface IGoogleClent
    {

        /// <summary>
        /// This is how many entries are requested from the service per retrieval.
        /// </summary>
        int EntryToRetrieveCount { get; }

        /// <summary>
        /// Для проверки соединения с сервисом
        /// </summary>
        void TestServiceConnection();

    }
}

using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Util.Store;

namespace Google
{
    /// <summary>
    /// Base of the clients of one Google API service for one Google account (the login). The
    /// account is signed in by OAuth as an installed application with the client secret given (a
    /// client_secret JSON file); its tokens are kept under the login in the user's application data
    /// (folder DataStoreFolder), so the browser sign-in is asked only the first time. The service
    /// (ServiceType) is created at the base URI of the setting GoogleCalendarApiUri, or at its own
    /// when the setting is empty.
    /// </summary>
    public abstract class GoogleClent : IGoogleClent
    {
        public const string DataStoreFolder = "BelviRo.Google";

        private readonly string _login;
        private readonly byte[] _secret;

        protected GoogleClent(string login, byte[] secret)
        {
            _login = login;
            _secret = secret;
        }

        protected abstract string[] Scopes { get; }

        /// <summary>
        /// A BaseClientService with a constructor taking BaseClientService.Initializer.
        /// </summary>
        protected abstract Type ServiceType { get; }

        public int EntryToRetrieveCount
        {
            get { return 250; }
        }

        /// <summary>
        /// Signs the account in and creates the service; the caller disposes it.
        /// </summary>
        public IClientService Connect()
        {
            var baseUri = BelviRo.Properties.Settings.Default.GoogleCalendarApiUri;
            var initializer = new BaseClientService.Initializer
            {
                HttpClientInitializer = Authorize(),
                ApplicationName = "BelviRo",
                BaseUri = string.IsNullOrWhiteSpace(baseUri) ? null : baseUri
            };
            return (IClientService)Activator.CreateInstance(ServiceType, initializer);
        }

        /// <summary>
        /// Signs the account in and gets an access token for it (refreshed at Google when the
        /// stored one is old); throws when that fails.
        /// </summary>
        public void TestServiceConnection()
        {
            var credential = Authorize();
            Task.Run(() => credential.GetAccessTokenForRequestAsync()).GetAwaiter().GetResult();
        }

        private UserCredential Authorize()
        {
            ClientSecrets secrets;
            using (var stream = new MemoryStream(_secret))
                secrets = GoogleClientSecrets.FromStream(stream).Secrets;
            // Run on the pool: waiting on the UI thread for a continuation posted to it would
            // deadlock.
            return Task.Run(() => GoogleWebAuthorizationBroker.AuthorizeAsync(secrets, Scopes, _login,
                CancellationToken.None, new FileDataStore(DataStoreFolder))).GetAwaiter().GetResult();
        }
    }
}

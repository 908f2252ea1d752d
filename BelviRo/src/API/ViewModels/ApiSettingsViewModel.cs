/*
 * Holds the FSSP API key for editing. The constructor loads it from CommonSettings, and each set
 * raises change notification, updates CommonSettings at once and passes a database write to
 * Deferred.Execute. That write uses the first T_SETTING row as the single settings row, inserting
 * one if the table is empty. Title is fixed, and assigning it does nothing.
 */
using TelraDor;
using WELVOLOR.Core;
using BelleLor;
using System.Linq;

namespace BelviRo.API.ViewModels
{
    public class ApiSettingsViewModel : ViewModelBase<ApiSettingsViewModel>
    {
        #region Constructors

        public ApiSettingsViewModel()
        {
            // A stored key that is empty or whitespace is ignored, so the field stays null.
            if (!string.IsNullOrWhiteSpace(CommonSettings.FsspApiKey))
                _FsspApiKey = CommonSettings.FsspApiKey;
        }

        #endregion

        #region Model properties

        private string _FsspApiKey = null;
        public string FsspApiKey
        {
            get { return _FsspApiKey; }
            set
            {
                _FsspApiKey = value;
                OnPropertyChanged(x => x.FsspApiKey);
                CommonSettings.FsspApiKey = value;
                // The lambda reads the field _FsspApiKey when it runs rather than the value passed
                // to this set, so it saves whatever the field holds at that moment.
                Deferred.Execute(() =>
                {
                    using (VeltatecDataContext dataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        var setting = dataContext.T_SETTINGs.FirstOrDefault();
                        if (setting == null)
                        {
                            setting = new T_SETTING();
                            dataContext.T_SETTINGs.InsertOnSubmit(setting);
                        }
                        setting.FsspApiKey = _FsspApiKey;
                        dataContext.SubmitChanges();
                    }
                }, 1000);
            }
        }

        #endregion

        #region ViewModelBase overrides

        public override string Title
        {
            get
            {
                return "Настройки параметров внешних API";
            }
            set
            {

            }
        }

        #endregion
    }
}

/*
 * Keeps a single end date for technical support and derives from it whether support has run out,
 * how many whole days remain, whether the end is within 30 days, and the warning text to show. The
 * derived values are recomputed on every read from the stored date and the current local time.
 * Assigning the date raises change notices for those derived values. With no date set, every
 * derived value is neutral: false, 0 or an empty message.
 */
using BelleLor;

using System;
using System.ComponentModel;
using System.Windows;

namespace BelleLor
{
    /// <summary>
    /// Информация о Тех поддержке
    /// </summary>
    public class TechSupport : INotifyPropertyChanged
    {
        #region Singleton creation
        /// <summary>
        /// The shared instance is created on the first read of Default, and later reads return it.
        /// </summary>
        private static TechSupport _Default = null;
        private static object _InitLocker = new object();
        public static TechSupport Default
        {
            get
            {
                if (_Default == null)
                {
                    lock (_InitLocker)
                    {
                        _Default = new TechSupport();
                    }
                }
                return _Default;
            }
        }
        #endregion


        private DateTime? _TechSupportEndDateTime = null;
        public DateTime? TechSupportEndDateTime
        {
            get
            {
                return _TechSupportEndDateTime;
            }

            set
            {
                _TechSupportEndDateTime = value;

                // Notices go out for the four derived properties only, because those are the
                // values bound views show.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsTechSupportExpired"));
                    PropertyChanged(this, new PropertyChangedEventArgs("DaysToExpired"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsTechSupportNearToEnd"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }


        public bool IsTechSupportExpired
        {
            get
            {
                if (!TechSupportEndDateTime.HasValue)
                    return false;

                return DaysToExpired <= 0;
            }
        }

        public int DaysToExpired
        {
            get
            {
                if (!TechSupportEndDateTime.HasValue)
                    return 0;
                // The cast drops the fraction toward zero. An end 2.9 days ahead gives 2. An end
                // 0.5 days ahead or 0.5 days past both give 0, which IsTechSupportExpired already
                // counts as expired.
                return (int)(TechSupportEndDateTime.Value - DateTime.Now).TotalDays;
            }
        }

        public bool IsTechSupportNearToEnd
        {
            get
            {
                if (!TechSupportEndDateTime.HasValue)
                    return false;

                // True for 1 to 30 whole days left. For example, 30 gives true, while 31 and 0
                // give false.
                return (DaysToExpired > 0 && DaysToExpired <= 30);
            }
        }


        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Message
        {
            get
            {
                // Text is produced only inside the 1 to 30 day window, with the day count filled
                // into the first placeholder.
                if (!TechSupportEndDateTime.HasValue || !IsTechSupportNearToEnd)
                    return "";

                if (IsTechSupportNearToEnd && DaysToExpired > 0)
                {
                    return string.Format("До окончания срока технической поддержки осталось {0} дней. Для продления технической поддержки обратитесь в ООО 'Поставщик' по e-mail support@vendor.example, либо в подразделение закупок Вашей организации." + "\n" +
                    "После нажатия кнопки 'ОК' программа продолжит работу в обычном режиме.", DaysToExpired);
                }
                else return "";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool SuppressMessage { get; set; }
    }
}

using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using BelleLor.Properties;

namespace BelleLor.ExceptionsHandling
{
    /// <summary>
    /// Short notices to the support chat through the Telegram Bot API (settings TelegramApiUrl,
    /// TelegramBotToken, TelegramChatId).
    /// </summary>
    public static class ErrorQuickSend
    {
        /// <summary>
        /// Sends text, prefixed with the program name and version, as a chat message. A notice is
        /// never worth stopping the caller: with no bot configured nothing is sent, and a failure
        /// is only written to the log.
        /// </summary>
        public static void TGSendText(string text)
        {
            if (string.IsNullOrWhiteSpace(Settings.Default.TelegramBotToken) || string.IsNullOrWhiteSpace(Settings.Default.TelegramChatId))
            {
                L.Warn("Telegram notice not sent: no bot configured");
                return;
            }

            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = WELVOLORSettings.ProxySettings.CreateWebProxy();
                    client.Encoding = Encoding.UTF8;
                    NameValueCollection form = new NameValueCollection
                    {
                        { "chat_id", Settings.Default.TelegramChatId },
                        { "text", WELVOLORSettings.ProgramName + ": " + text }
                    };
                    client.UploadValues((Settings.Default.TelegramApiUrl ?? "").TrimEnd('/') + "/bot" + Settings.Default.TelegramBotToken + "/sendMessage", form);
                }
            }
            catch (Exception ex)
            {
                L.Warn("Telegram notice not sent: {0}", ex.Message);
            }
        }
    }
}

/*
 * Exception types whose message is meant to be shown to the user, each carrying a dialog Title
 * read from application resources. The base class falls back to the Error resource when the title
 * is empty or whitespace. The three subclasses fix the title to Warning, Error or Message, and
 * UserErrorException substitutes the SystemError resource for a blank message.
 */
using System;

namespace BelleLor
{
    public class UserVisibleException : ApplicationException
    {
        public string Title { get; set; }

        public UserVisibleException(String userMessage, Exception innerException = null, string title = null)
            : base(userMessage, innerException)
        {
            if (String.IsNullOrWhiteSpace(title))
            {
                title = Properties.Resources.Error;
            }
            Title = title;
        }
    }

    /// <summary>
    /// Предупреждение, выводимое пользователю
    /// </summary>
    public class UserWarningException : UserVisibleException
    {
        public UserWarningException(String userMessage)
            : base(userMessage, null, Properties.Resources.Warning)
        { }
    }

    public class UserErrorException : UserVisibleException
    {
        public UserErrorException(String userMessage = null)
            : base(String.IsNullOrWhiteSpace(userMessage) ? Properties.Resources.SystemError : userMessage, null, Properties.Resources.Error)
        { }
    }

    public class UserMessageException : UserVisibleException
    {
        public UserMessageException(String userMessage)
            : base(userMessage, null, Properties.Resources.Message)
        { }
    }
}

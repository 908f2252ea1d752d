/*
 * Defines the exception types a parser raises, all deriving from ParserException, so a caller can
 * catch ParserException to handle any of them or catch a subclass to react to one kind of failure.
 * Every class offers the three usual constructors (none, message, message with inner exception),
 * each passing its arguments straight to the base class and adding no fields or logic.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;

namespace BaseParser
{
    /// <summary>
    /// Root of the hierarchy; it derives directly from Exception, so handlers for Exception still
    /// catch every parser error.
    /// </summary>
    public class ParserException : Exception
    {
        public ParserException()
        {
        }
        public ParserException(string message)
            : base(message)
        {

        }
        public ParserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// ConnectionFailureException and RemoteConnectException are separate siblings, so catching one
    /// does not catch the other.
    /// </summary>
    public class ConnectionFailureException : ParserException
    {
        public ConnectionFailureException()
        {
        }
        public ConnectionFailureException(string message)
            : base(message)
        {

        }
        public ConnectionFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ParseHtmlException : ParserException
    {
        public ParseHtmlException()
        {
        }
        public ParseHtmlException(string message)
            : base(message)
        {

        }
        public ParseHtmlException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class RemoteConnectException : ParserException
    {
        public RemoteConnectException()
        {
        }
        public RemoteConnectException(string message)
            : base(message)
        {

        }
        public RemoteConnectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The two JSON exceptions are also siblings with no shared parent below ParserException.
    /// </summary>
    public class JsonDeserialiseException : ParserException
    {
        public JsonDeserialiseException()
        {
        }
        public JsonDeserialiseException(string message)
            : base(message)
        {

        }
        public JsonDeserialiseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class JsonRecieveException : ParserException
    {
        public JsonRecieveException()
        {
        }
        public JsonRecieveException(string message)
            : base(message)
        {

        }
        public JsonRecieveException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Adds nothing beyond its type; handlers tell this failure apart from the others only by
    /// catching this class.
    /// </summary>
    public class KadCaptchaException : ParserException
    {
        public KadCaptchaException()
        {
        }
        public KadCaptchaException(string message)
            : base(message)
        {

        }
        public KadCaptchaException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Like every class here, the two-argument constructor keeps the original error as
    /// InnerException, so its stack trace survives the wrapping.
    /// </summary>
    public class DownloadFileException : ParserException
    {
        public DownloadFileException()
        {
        }
        public DownloadFileException(string message)
            : base(message)
        {

        }
        public DownloadFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

/*
 * Three exception types for captcha failures, all based on BaseParser.ParserException, and each
 * only passes its arguments to the base constructor. CaptchaTokenInvalidException derives from
 * CaptchaInvalidException, so a handler for the latter also catches token failures.
 * CaptchaEmptyException sits beside them and is not caught by a CaptchaInvalidException handler.
 */
using System;

namespace WELVOLOR.Interop.Nalog
{
    public class CaptchaInvalidException
        : BaseParser.ParserException
    {
        public CaptchaInvalidException()
            : base()
        {

        }

        public CaptchaInvalidException(string message)
            : base(message)
        {

        }

        public CaptchaInvalidException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }

    /// <summary>
    /// Because it subclasses CaptchaInvalidException, a catch for CaptchaTokenInvalidException must
    /// come before any catch for CaptchaInvalidException, or it is never reached.
    /// </summary>
    public class CaptchaTokenInvalidException
        : CaptchaInvalidException
    {
        public CaptchaTokenInvalidException()
            : base()
        {

        }

        public CaptchaTokenInvalidException(string message)
            : base(message)
        {

        }

        public CaptchaTokenInvalidException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }

    public class CaptchaEmptyException
        : BaseParser.ParserException
    {
        public CaptchaEmptyException()
            : base()
        {

        }

        public CaptchaEmptyException(string message)
            : base(message)
        {

        }

        public CaptchaEmptyException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}

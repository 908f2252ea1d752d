using System;
using System.Globalization;
using System.Text;

namespace WELVOLOR.Interop.Cases
{
    /// <summary>
    /// Turns the number a Jalvezo relay hands out from its Token resource into the token that the
    /// client then sends with each call as "Authorization: Basic token": the Base64 of the number's
    /// decimal digits (UTF-8), the form of Basic credentials.
    /// </summary>
    public static class JalvezoTokenValidatorAlgorithm
    {
        public static string Process(int key)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(key.ToString(CultureInfo.InvariantCulture)));
        }
    }
}

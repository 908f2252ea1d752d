using System;
using System.Reflection;

namespace BelleLor
{
    public static class ProductInfo
    {
        public static string ProductVersion
        {
            get
            {
                return Assembly.GetEntryAssembly().GetName().Version.ToString(4);
            }
        }

        public static string ProductName
        {
            get {
                // Takes the first AssemblyTitleAttribute found; without one, the [0] index throws.
                return ((AssemblyTitleAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), true)[0]).Title;
            }
        }

        public static string ProgramName
        {
            get
            {
                return string.Format("{0} [{1}]", ProductName, ProductVersion);
            }
        }
    }
}

namespace BelviRo
{
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string ProductVersion
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();    // Get current assembly.
                AssemblyName assemblyName = assembly.GetName();    // Get assembly name.
                return assemblyName.Version.ToString(3);    // Return build number.
            }
        }
    }
}

namespace BelviRo
{
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The bootstrapper declared in App.xaml is created here, before the application runs,
        /// so that it is there to handle Startup.
        /// </summary>
        public App()
        {
            InitializeComponent();
            FindResource("bootstrapper");
        }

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

using BelviRo.ViewModels;
using Caliburn.Micro;
using TelraDor;

namespace BelviRo.PluginReports.ViewModels
{
    /// <summary>
    /// A report that MainWindowViewModel finds among the loaded types and adds as a tab of the
    /// main window; it needs a public parameterless constructor.
    /// </summary>
    public interface IReportViewModel : IMainWindowTab, IHaveIconUri
    {
    }

    /// <summary>
    /// A report tab with a title and an icon set from outside; not itself a plugin, so
    /// MainWindowViewModel leaves it out when it looks for reports.
    /// </summary>
    public class ReportItemViewModel : Screen, IReportViewModel
    {
        public string IconUri { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autofac;
using BelleLor;
using BelviRo.KadStat;
using BelviRo.Services;
using JudKadActSynchronisation;
using TelraDor;
using WELVOLOR.Interop.Cases;
using WELVOLOR.Interop.Cases.ArbitrParser;
using WELVOLOR.Interop.Cases.ArbitrParser.JsonResultCases;

namespace BelviRo.Arbitr
{
    /// <summary>
    /// Search form of the import from kad.arbitr.ru. OK searches the file with the form's fields,
    /// lets the user choose when several cases are found and imports the chosen one; a case
    /// imported before is refreshed instead of imported twice.
    /// </summary>
    public partial class ArbitrEditorCtrl : UserControl, IPSKWindow
    {
        private readonly ActInfo _ActInfo = new ActInfo();
        private readonly IKadStatWriterAsync _KadStatWriter;
        private long? _ImportedActId;

        public ArbitrEditorCtrl()
        {
            InitializeComponent();
            comboCourtType.ItemsSource = Enum.GetValues(typeof(Settings__JudgeType)).Cast<Settings__JudgeType>()
                .ToDictionary(x => x, x => x == Settings__JudgeType.All ? "Все суды" : Common.GetNameInstance((InstanceType)x));
            DataContext = _ActInfo;
            // The writer counts the parser's requests from its first use on.
            _KadStatWriter = JudBootstrapper.Container.Resolve<IKadStatWriterAsync>();
        }

        /// <summary>
        /// Shows the search form; the imported case is then opened in its card.
        /// </summary>
        public static void ShowDialog()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var ctrl = new ArbitrEditorCtrl();
                var dialog = new WELVOLORWindow { Title = "Импорт дела из kad.arbitr.ru", SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
                dialog.ContentGrid.Child = ctrl;
                dialog.buttonApply.Visibility = Visibility.Collapsed;

                if (dialog.ShowDialog() == true && ctrl._ImportedActId != null)
                    CaseEditor.ShowDialog(ctrl._ImportedActId.Value, false);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Rows of ChooseActCtrl, one a found case.
        /// </summary>
        public static List<ActInfo> FillObservableListByPreActInfo(List<ResultCase> actsPreInfo)
        {
            return actsPreInfo.Select(x => new ActInfo
            {
                ActNumber = x.CaseNumber,
                // ChooseActCtrl titles this column "Суд": a found case names its court, not its judge.
                JudgeSurname = x.CourtName,
                Plaintiff = SideNames(x, ArbitrParser.PlaintiffSide),
                Defedant = SideNames(x, ArbitrParser.DefendantSide),
                ParsedPreInfo = x
            }).ToList();
        }

        private static string SideNames(ResultCase resultCase, int sideType)
        {
            return string.Join(", ", resultCase.Sides?.Where(x => x.SideType == sideType).Select(x => x.Name) ?? Enumerable.Empty<string>());
        }

        #region IPSKWindow

        /// <summary>
        /// A search that finds nothing, or a choice left unmade, keeps the form open.
        /// </summary>
        public void Apply()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var found = ArbitrParser.Search(_ActInfo.ActNumber, _ActInfo.JudgeModel, _ActInfo.Plaintiff, _ActInfo.Defedant,
                    _ActInfo.CaseParticipanceName, comboCourt.SelectedItem as CourtItem, _ActInfo.DateFrom, _ActInfo.DateTo);

                if (found.Count == 0)
                    throw new UserVisibleException("Дела по заданным условиям в kad.arbitr.ru не найдены");

                // The host window shows a wait cursor while applying; the choice needs the plain one.
                Mouse.OverrideCursor = null;
                var actInfo = found.Count == 1 ? FillObservableListByPreActInfo(found)[0] : ChooseActCtrl.ShowDialog(found);

                if (actInfo == null)
                    throw new UserApplyCancelException("Дело для импорта не выбрано");

                _ImportedActId = Import(actInfo);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public bool IsReadySave
        {
            get { return true; }
        }

        public long ContentObject { get; set; }

        #endregion

        private long Import(ActInfo actInfo)
        {
            using (var dataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var caseId = actInfo.ParsedPreInfo.CaseId;
                var dbAct = dataContext.T_ACTs.FirstOrDefault(x => x.KadGuid == caseId
                    && x.ACT_STATE != (int)CaseState.Deleted && x.ACT_STATE != (int)CaseState.Purged);

                _KadStatWriter.WriteStat(dbAct == null ? KadStatType.NewImportClicked : KadStatType.SyncButtonClicked);

                if (dbAct == null)
                {
                    dbAct = new T_ACT { KadGuid = caseId, ACT_STATE = (int)CaseState.Active, CreateDateTime = dataContext.GetSystemDate() };
                    dataContext.T_ACTs.InsertOnSubmit(dbAct);
                }

                var synchronisationParameters = new KadImportService().GetSynchronisationParameters(dataContext);
                RunWithProgress(progress => new ActSynchronisation().Synchronize(dbAct, actInfo, dataContext, progress, synchronisationParameters));
                dataContext.SubmitChanges();

                return dbAct.ID;
            }
        }

        /// <summary>
        /// Runs the work on its own thread behind a progress window that shows the work's
        /// messages; an error of the work is thrown here.
        /// </summary>
        private void RunWithProgress(Action<Action<string>> work)
        {
            var progressWindow = new ProgressWindow { Caption = "Импорт дела из kad.arbitr.ru...", Owner = Window.GetWindow(this) };
            ExceptionDispatchInfo error = null;

            var thread = new Thread(() =>
            {
                try
                {
                    work(text => progressWindow.Dispatcher.BeginInvoke((Action)(() => progressWindow.Caption = text)));
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
                finally
                {
                    progressWindow.Dispatcher.BeginInvoke((Action)(() => progressWindow.Close()));
                }
            });
            thread.IsBackground = true;
            thread.Start();

            progressWindow.ShowDialog();
            error?.Throw();
        }

        /// <summary>
        /// Suggestions start with the third letter typed; a failed request only goes to the log.
        /// </summary>
        private void comboJudge_PatternChanged(object sender, TextBoxAutoComplete.AutoCompleteArgs e)
        {
            try
            {
                if (e.Pattern.Trim().Length >= 3)
                    e.DataSource = ArbitrParser.SuggestJudges(e.Pattern.Trim());
            }
            catch (Exception ex)
            {
                L.Exception(ex, "Judge suggestion failed");
            }
        }

        private void comboCourt_PatternChanged(object sender, TextBoxAutoComplete.AutoCompleteArgs e)
        {
            try
            {
                if (e.Pattern.Trim().Length >= 3)
                    e.DataSource = ArbitrParser.SuggestCourts(e.Pattern.Trim(), _ActInfo.SelectedCourt);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "Court suggestion failed");
            }
        }
    }
}

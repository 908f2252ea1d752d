/*
 * Lists report templates that the user's access rights allow, and sends each command through the
 * view manager and the template services. Every command that changes data ends in Refresh, which
 * rebuilds Items from the database and reselects by id, so bound views receive a new collection
 * rather than edited items. Commands take either one item or a list from the view, and GetSelected
 * turns both into one sequence. RunCommand is the only asynchronous path; IsRunning blocks it
 * until the service calls back.
 */
using BelleLor;
using BelviRo.TemplatedReports.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// The list of report templates: create, open, copy, delete and run them. A user with the
    /// right on any template sees them all; with the right on his own templates, only those he
    /// owns.
    /// </summary>
    public class ReportTemplateListViewModel : ViewModelBase<ReportTemplateListViewModel>
    {
        private readonly IViewManager _ViewManager;
        private readonly IReportTemplateService _Service;
        private readonly IReportTemplateCopyService _CopyService;

        public ReportTemplateListViewModel(IViewManager viewManager, IReportTemplateService service, IReportTemplateCopyService copyService)
        {
            _ViewManager = viewManager;
            _Service = service;
            _CopyService = copyService;

            // The current template is reselected by id, because Refresh replaces every item
            // object.
            RefreshCommand = new CommandHandler(() => Refresh(SelectedItem == null ? (long?)null : SelectedItem.Id));

            CreateCommand = new CommandHandler(() =>
            {
                // The id returned by the dialog is reselected; null leaves nothing selected.
                long? id = _ViewManager.ShowDialog(_Service.CreateNew(), GetEditorSettings());
                Refresh(id);
            }, () => CanEdit);

            OpenCommand = new CommandHandler(prm =>
            {
                // A parameter from the view takes precedence over SelectedItem. The can-execute
                // check uses the same expression, so item is not null when the command runs after
                // that check.
                var item = prm as ReportTemplateListItemModel ?? SelectedItem;
                long? id = _ViewManager.ShowDialog(_Service.Load(item.Id), GetEditorSettings());
                // If the dialog returns no id, the opened template stays selected.
                Refresh(id ?? item.Id);
            }, prm => (prm as ReportTemplateListItemModel ?? SelectedItem) != null);

            CopyCommand = new CommandHandler(prm =>
            {
                _CopyService.CopyReportTemplates(GetSelected(prm).Select(x => x.Id).ToList());
                Refresh(null);
            }, prm => CanEdit && GetSelected(prm).Any());

            RemoveCommand = new CommandHandler(prm =>
            {
                var selected = GetSelected(prm).ToList();
                // A null answer to the question counts as no, so nothing is removed. For one
                // template the question names it; for two or more it shows only the count.
                if (!_ViewManager.ShowQuestion(this, selected.Count == 1
                    ? string.Format("Вы уверены, что хотите удалить шаблон отчёта \"{0}\"?", selected[0].Name)
                    : string.Format("Вы уверены, что хотите удалить выбранные шаблоны отчётов ({0})?", selected.Count), false).GetValueOrDefault())
                    return;
                // Templates are removed one at a time. If Remove throws, the later ones stay and
                // the list is not refreshed.
                foreach (var item in selected)
                    _Service.Remove(item.Id);
                Refresh(null);
            }, prm => CanEdit && GetSelected(prm).Any());

            RunCommand = new CommandHandler(prm =>
            {
                var selected = GetSelected(prm).ToList();
                IsRunning = true;
                // The dispatcher is taken here, on the calling thread, so the callback can return
                // to it. With no Application, done runs on whatever thread makes the callback.
                var dispatcher = Application.Current == null ? null : Application.Current.Dispatcher;
                _Service.ShowExcelReports(selected, ex =>
                {
                    Action done = () =>
                    {
                        IsRunning = false;
                        // IsRunning is part of the can-execute check, so the command must be told
                        // to query it again.
                        RunCommand.OnCanExecuteChanged(this);
                        if (ex != null)
                            _ViewManager.ShowException(this, ex);
                    };
                    if (dispatcher != null)
                        dispatcher.BeginInvoke(done);
                    else
                        done();
                });
            }, prm => !IsRunning && GetSelected(prm).Any());
        }

        public override string Title
        {
            get { return "Шаблоны отчётов"; }
            // Assignments are ignored, so the title is fixed.
            set { }
        }

        private static ViewSettings GetEditorSettings()
        {
            return new ViewSettings() { Height = 700, Width = 1000, MinWidth = 800, MinHeight = 500 };
        }

        private static IEnumerable<ReportTemplateListItemModel> GetSelected(object prm)
        {
            // A selection list keeps only its ReportTemplateListItemModel entries, so a list of
            // two items and one string gives two. A single item gives one, and null or anything
            // else gives none.
            var list = prm as IList;
            if (list != null)
                return list.OfType<ReportTemplateListItemModel>();
            var item = prm as ReportTemplateListItemModel;
            return item == null ? Enumerable.Empty<ReportTemplateListItemModel>() : new[] { item };
        }

        private static bool CanEdit
        {
            // Either right allows editing. The right is read again on every can-execute query.
            get { return AccessControl.HasAnyRight(AccessControl.Right.AddViewRemoveAnyReportTemplate, AccessControl.Right.AddViewRemoveOwnReportsTemplates); }
        }

        public ObservableCollection<ReportTemplateListItemModel> Items
        {
            get { return _Items; }
            private set
            {
                _Items = value;
                OnPropertyChanged(x => x.Items);
            }
        }

        private ObservableCollection<ReportTemplateListItemModel> _Items = new ObservableCollection<ReportTemplateListItemModel>();

        public ReportTemplateListItemModel SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                OnPropertyChanged(x => x.SelectedItem);
            }
        }

        private ReportTemplateListItemModel _SelectedItem;

        public bool IsRunning
        {
            get { return _IsRunning; }
            private set
            {
                _IsRunning = value;
                OnPropertyChanged(x => x.IsRunning);
            }
        }

        private bool _IsRunning;

        public CommandHandler RefreshCommand { get; private set; }
        public CommandHandler CreateCommand { get; private set; }
        public CommandHandler OpenCommand { get; private set; }
        public CommandHandler CopyCommand { get; private set; }
        public CommandHandler RemoveCommand { get; private set; }
        public CommandHandler RunCommand { get; private set; }

        /// <summary>
        /// Reloads the list and selects the template with the given id, when it is there.
        /// </summary>
        public void Refresh(long? selectId)
        {
            bool any = AccessControl.HasAnyRight(AccessControl.Right.AddViewRemoveAnyReportTemplate);
            bool own = AccessControl.HasAnyRight(AccessControl.Right.AddViewRemoveOwnReportsTemplates);
            long? employeeId = LoginCtrl.m_LoggedInUser == null ? null : LoginCtrl.m_LoggedInUser.EmploeeId;

            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
            {
                var templates = dc.T_REPORT_TEMPLATEs.AsQueryable();
                // With only the own-templates right and employee id 5, the query keeps rows with
                // OwnerId 5. With neither right, or with no employee id, Where(x => false) gives
                // an empty list.
                if (!any)
                    templates = own && employeeId.HasValue ? templates.Where(x => x.OwnerId == employeeId) : templates.Where(x => false);
                // Sorting and column projection run in the query. ToList fetches the rows, and
                // only then does GetPersonShortName build owner names in memory from the fetched
                // parts.
                Items = new ObservableCollection<ReportTemplateListItemModel>(templates
                    .OrderBy(x => x.Name)
                    .Select(x => new
                    {
                        x.Id,
                        x.Name,
                        x.Description,
                        x.OwnerId,
                        Surname = x.T_MINISTRY_EMPLOYEE.SURNAME,
                        FirstName = x.T_MINISTRY_EMPLOYEE.NAME,
                        Patronymic = x.T_MINISTRY_EMPLOYEE.PATRONYMIC
                    })
                    .ToList()
                    .Select(x => new ReportTemplateListItemModel()
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Title = x.Name,
                        Description = x.Description,
                        ReportOwnerId = x.OwnerId,
                        ReportOwner = x.OwnerId == null ? null : VeltatecDataContext.GetPersonShortName(x.Surname, x.FirstName, x.Patronymic)
                    }));
            }
            // Matching must be by id, not by reference, because Items now holds new objects. A
            // null or missing id leaves SelectedItem null.
            SelectedItem = Items.FirstOrDefault(x => x.Id == selectId);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Shows the view models of ViewModelBase in their views (IPSKViewModelWindow&lt;T&gt;) inside a
    /// WELVOLORWindow, asks questions and shows errors for them, and opens the older dictionary
    /// pickers for them.
    /// </summary>
    public class ViewManager : IViewManager
    {
        private static readonly ViewManager _Default = new ViewManager();

        public static IViewManager Default
        {
            get { return _Default; }
        }

        /// <summary>
        /// What was picked in an older dictionary picker: Id is the id it returned (0 when
        /// cancelled), SelectedIds and SelectedDisplayNames the chosen objects.
        /// </summary>
        public class ShowOldDialogResult
        {
            public long Id { get; set; }
            public List<long> SelectedIds { get; set; } = new List<long>();
            public List<string> SelectedDisplayNames { get; set; } = new List<string>();
        }

        /// <summary>
        /// Set by the view shown last, so that its view model can close it (CloseView).
        /// </summary>
        public Action<bool> NeedCloseView { get; set; }

        /// <summary>
        /// The view is the type that implements IPSKViewModelWindow of the view model's type. The
        /// close callback of the view that was open before is restored when this one closes.
        /// </summary>
        public long? ShowDialog(ViewModelBase viewModel, ViewSettings settings = null)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            var windowInterface = typeof(IPSKViewModelWindow<>).MakeGenericType(viewModel.GetType());
            var viewType = viewModel.GetType().Assembly.GetTypes()
                .FirstOrDefault(x => !x.IsAbstract && typeof(UIElement).IsAssignableFrom(x) && windowInterface.IsAssignableFrom(x));
            if (viewType == null)
                throw new InvalidOperationException("No view for " + viewModel.GetType().FullName);

            var previousNeedCloseView = NeedCloseView;
            var view = (IPSKViewModelWindow)Activator.CreateInstance(viewType);
            try
            {
                view.SetModel(viewModel);
                var window = new WELVOLORWindow();
                window.Title = viewModel.Title;
                window.ContentGrid.Child = (UIElement)view;
                window.Owner = Application.Current.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive && x != window);
                window.WindowStartupLocation = window.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
                if (settings != null)
                {
                    // Unset sizes are NaN (automatic) or infinite minimums, which a window does
                    // not take.
                    window.SizeToContent = settings.SizeToContent;
                    if (!double.IsNaN(settings.Width)) window.Width = settings.Width;
                    if (!double.IsNaN(settings.Height)) window.Height = settings.Height;
                    if (!double.IsInfinity(settings.MinWidth)) window.MinWidth = settings.MinWidth;
                    if (!double.IsInfinity(settings.MinHeight)) window.MinHeight = settings.MinHeight;
                    window.MaxWidth = settings.MaxWidth;
                    window.MaxHeight = settings.MaxHeight;
                }

                return window.ShowDialog() == true ? view.GetResultId() : null;
            }
            finally
            {
                view.Closed();
                NeedCloseView = previousNeedCloseView;
            }
        }

        /// <summary>
        /// Yes gives true, No false, and the third answer (Cancel) null.
        /// </summary>
        public bool? ShowQuestion(ViewModelBase viewModel, string message, bool _3Answer = false)
        {
            var answer = WELVOLORMessageBox.Show(message, viewModel == null ? "" : viewModel.Title,
                _3Answer ? MessageBoxButton.YesNoCancel : MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (answer == MessageBoxResult.Yes)
                return true;
            if (answer == MessageBoxResult.No)
                return false;
            return null;
        }

        public void ShowException(ViewModelBase viewModel, Exception ex)
        {
            L.Exception(ex, "Exception in {0}", "", viewModel);
            WELVOLORMessageBox.ShowException(ex);
        }

        /// <summary>
        /// Opens one of the older dictionary pickers: the employees and departments
        /// (Dictionary_MinDepartment_List, param1 its DEPARTMENT_VIEWMODE; without one an employee
        /// is picked, as a task's recipient is), the case participants (Dictionary_ActPers_List) or
        /// the courts (Dictionary_Court_List; param1 "judge" picks a judge of a court instead); id is
        /// the object selected at first.
        /// </summary>
        public ShowOldDialogResult ShowOldDialog(Type editorType, long id = -1, object param1 = null)
        {
            var result = new ShowOldDialogResult();
            long selectedId = id;
            if (editorType == typeof(Dictionary_MinDepartment_List))
            {
                var viewMode = param1 is Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE
                    ? (Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE)param1 : Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES;
                var dialogResult = Dictionary_MinDepartment_List.ShowDialog(ref selectedId, viewMode);
                if (!dialogResult.Ok)
                    return result;

                result.Id = selectedId;
                if (dialogResult.SelectedEmployee != null)
                {
                    result.SelectedIds.Add(dialogResult.SelectedEmployee.Id);
                    result.SelectedDisplayNames.Add(dialogResult.SelectedEmployee.DisplayName);
                }
                else if (dialogResult.SelectedDepartment != null && dialogResult.SelectedDepartment.Id.HasValue)
                {
                    result.SelectedIds.Add(dialogResult.SelectedDepartment.Id.Value);
                    result.SelectedDisplayNames.Add(dialogResult.SelectedDepartment.DisplayName);
                }
            }
            else if (editorType == typeof(Dictionary_ActPers_List))
            {
                List<CasePersonElement> persons;
                if (!Dictionary_ActPers_List.ShowDialog(ref selectedId, out persons, Dictionary_ActPers_List.ActPersonViewMode.Full).Ok)
                    return result;

                result.Id = selectedId;
                if (persons != null)
                {
                    result.SelectedIds.AddRange(persons.Select(x => x.Id));
                    result.SelectedDisplayNames.AddRange(persons.Select(x => x.ToString()));
                }
            }
            else if (editorType == typeof(Dictionary_Court_List))
            {
                var dialogResult = Dictionary_Court_List.ShowDialog(ref selectedId, selectJudge: Equals(param1, "judge"));
                if (!dialogResult.Ok)
                    return result;

                result.Id = selectedId;
                if (dialogResult.SlectedItem != null)
                {
                    result.SelectedIds.Add(dialogResult.SlectedItem.Id);
                    result.SelectedDisplayNames.Add(dialogResult.SlectedItem.ToString());
                }
            }
            else
            {
                throw new ArgumentException("No picker for " + editorType, "editorType");
            }
            return result;
        }

        public void CloseView(bool save = false)
        {
            NeedCloseView?.Invoke(save);
        }

        public bool ShowFileDialog(out string fileName)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            bool chosen = dialog.ShowDialog() == true;
            fileName = chosen ? dialog.FileName : null;
            return chosen;
        }
    }
}

/*
 * Abstracts view handling for view models: dialogs return a nullable id, questions a nullable bool
 * with an optional three-answer form, and there are exception, legacy-dialog, file and close
 * calls.
 */
using System;

namespace BelviRo
{
    public interface IViewManager
    {
        Action<bool> NeedCloseView { get; set; }

        long? ShowDialog(ViewModelBase viewModel, ViewSettings settings = null);

        bool? ShowQuestion(ViewModelBase viewModel, string message, bool _3Answer = false);

        void ShowException(ViewModelBase viewModel, Exception ex);

        ViewManager.ShowOldDialogResult ShowOldDialog(Type editorType, long id = -1, object param1 = null);

        void CloseView(bool save = false);

        bool ShowFileDialog(out string fileName);
    }
}

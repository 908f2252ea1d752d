using System.Windows.Controls;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Chat of a task; its DataContext is the task's ChatViewModel.
    /// </summary>
    public partial class ChatView : UserControl
    {
        public ChatView()
        {
            InitializeComponent();
            // A new message becomes the current item; the list scrolls to it.
            listMessages.SelectionChanged += (s, e) => { if (listMessages.SelectedItem != null) listMessages.ScrollIntoView(listMessages.SelectedItem); };
        }
    }
}

/*
 * Shows a progress value and a message in a window the user cannot close: the Closing handler
 * cancels each close until Destroy sets canClose, so only code calling Destroy ends it.
 */
using System.ComponentModel;
using System.Windows;

namespace BelleLor
{
    /// <summary>
    /// Interaction logic for ProgressBarWindow.xaml
    /// </summary>
    public partial class ProgressBarWindow : Window
    {
        bool canClose = false;

        public ProgressBarWindow()
        {
            InitializeComponent();
        }

        public void SetProgress(int prsnt)
        {
            _progress.Value = prsnt;
        }

        public void SetText(string msg)
        {
            _text.Text = msg;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!canClose)
                e.Cancel = true;
        }

        public void Destroy()
        {
            canClose = true;
            Close();
        }
    }
}

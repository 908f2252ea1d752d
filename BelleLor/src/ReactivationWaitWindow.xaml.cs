/*
 * Counts down five minutes on a background thread, posting a message and a progress value to the
 * UI once per second through the dispatcher. When the count reaches zero, the window closes with
 * DialogResult true; Cancel closes it with DialogResult false. m_Stop, shared by the UI and timer
 * threads, ends the loop, and m_Closed keeps a completion queued after closing from setting
 * DialogResult. Both results go through DialogResult, which WPF allows only on a window shown with
 * ShowDialog.
 */
using System;
using System.Threading;
using System.Windows;

namespace BelleLor
{
    /// <summary>
    /// Логика взаимодействия для ReactivationWaitWindow.xaml
    /// </summary>
    public partial class ReactivationWaitWindow : Window
    {
        Thread m_Thread;
        TimeSpan m_Time;
        bool m_Stop = false;
        bool m_Closed = false;

        public ReactivationWaitWindow()
        {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_Stop = true;
            // The UI thread waits one second, the length of one timer sleep, before the window
            // closes.
            Thread.Sleep(1000);
            this.DialogResult = false;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Set on any close, including the title-bar button, so the timer loop ends with the
            // window.
            m_Stop = true;
            m_Closed = true;
            base.OnClosed(e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            m_Time = new TimeSpan(0, 5, 0);
            m_Thread = new Thread(TimerThread);
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }

        private void TimerThread()
        {
            while (!m_Stop)
            {
                this.Dispatcher.BeginInvoke(new Func<bool>(
                    delegate {
                        textMessage.Text = "Подождите, пожалуйста. Перерегистрация произойдёт через "+(m_Time.Minutes>0?m_Time.Minutes.ToString()+" мин. ":"")+m_Time.Seconds.ToString()+" сек.";
                        // Progress is the number of seconds elapsed out of the 300 in the
                        // countdown.
                        progressBar.Value = 300.0 - m_Time.TotalSeconds;
                        return true;
                    }));
                // TimeSpan normalizes a negative seconds part, so 5:00 becomes 4:59, then 4:58,
                // down to 0:00, where the loop stops after 300 ticks.
                m_Time = new TimeSpan(0, m_Time.Minutes, m_Time.Seconds - 1);
                if (m_Time.TotalSeconds == 0.0)
                {
                    m_Stop = true;
                    this.Dispatcher.BeginInvoke(new Func<bool>(
                    delegate
                    {
                        if (!m_Closed)
                            this.DialogResult = true;
                        return true;
                    }));
                }
                Thread.Sleep(1000);
            }
        }
    }
}

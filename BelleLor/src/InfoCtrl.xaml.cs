/*
 * Shows a block of text in a modal window. Setting InfoText appends a 12-point paragraph to the
 * control's flow document, and ShowDialog hosts a new control in a WELVOLORWindow that shows only
 * a close button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BelleLor
{
    /// <summary>
    /// InfoCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class InfoCtrl : UserControl
    {
        private string m_InfoText;

        public InfoCtrl()
        {
            InitializeComponent();
        }

        public string InfoText
        {
            get { return m_InfoText; }
            set
            {
                // Each assignment appends another paragraph rather than replacing the text, while
                // the getter returns only the last value assigned.
                m_InfoText = value;
                Paragraph paragraph = new Paragraph();
                paragraph.FontSize = 12;
                paragraph.Inlines.Add(new Run(m_InfoText));
                flowDocument.Blocks.Add(paragraph);
            }
        }

        public static void ShowDialog(string info)
        {
            WELVOLORWindow window = new WELVOLORWindow();
            InfoCtrl ctrl = new InfoCtrl();
            window.Title = "Дополнительная информация";
            ctrl.InfoText = info;
            // The window sizes itself to the control's content.
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ContentGrid.Child = ctrl;
            // Apply and OK are hidden, so only the cancel button, relabelled "Закрыть", closes the
            // dialog.
            window.buttonApply.Visibility = Visibility.Hidden;
            window.buttonCancel.Visibility = Visibility.Visible;
            window.buttonCancel.Content = "Закрыть";
            window.buttonClose.Content = "Закрыть";
            window.buttonOK.Visibility = Visibility.Hidden;
            // Blocks until the user closes the window.
            window.ShowDialog();
        }
    }
}

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using BelleLor;

namespace BelviRo
{
    /// <summary>
    /// Edits a web link that is attached in place of a file.
    /// </summary>
    public partial class WebLinkEditor : UserControl, IPSKWindow, IPSKVerifyWindow
    {
        FileElementViewModel m_ViewModel;

        public WebLinkEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the link was confirmed; the view model then holds it.
        /// </summary>
        public static bool? ShowDialog(FileElementViewModel viewModel)
        {
            WebLinkEditor ctrl = new WebLinkEditor();
            ctrl.m_ViewModel = viewModel;
            ctrl.DataContext = viewModel;

            WELVOLORWindow wnd = new WELVOLORWindow();
            wnd.Title = "Ссылка на файл";
            wnd.Width = 500;
            wnd.MinWidth = 400;
            wnd.SizeToContent = SizeToContent.Height;
            wnd.buttonApply.Visibility = Visibility.Collapsed;
            wnd.ContentGrid.Child = ctrl;
            return wnd.ShowDialog();
        }

        /// <summary>
        /// An absolute address is required.
        /// </summary>
        public bool Verify()
        {
            Uri uri;
            if (!Uri.TryCreate((m_ViewModel.WebUrl ?? "").Trim(), UriKind.Absolute, out uri))
            {
                WELVOLORMessageBox.Show("Укажите полный адрес ссылки, например http://example.com/file.pdf", "Ссылка на файл", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A link with no name is listed under the file name of its address.
        /// </summary>
        public void Apply()
        {
            m_ViewModel.WebUrl = m_ViewModel.WebUrl.Trim();
            if (String.IsNullOrWhiteSpace(m_ViewModel.FILE_NAME))
            {
                Uri uri = new Uri(m_ViewModel.WebUrl);
                string name = Path.GetFileName(uri.LocalPath);
                m_ViewModel.FILE_NAME = String.IsNullOrWhiteSpace(name) ? uri.Host : name;
            }
        }

        public bool IsReadySave
        {
            get { return !String.IsNullOrWhiteSpace(m_ViewModel.WebUrl); }
        }

        public long ContentObject
        {
            get { return 0; }
            set { }
        }
    }
}

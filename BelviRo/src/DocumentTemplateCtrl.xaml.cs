using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Карточка шаблона документа (строка T_DOCUMENT_TEMPLATE): название, категория, описание и
    /// файл MS Word с полями слияния, которые заполняются данными дела.
    /// </summary>
    public partial class DocumentTemplateCtrl : UserControl, IPSKWindow
    {
        private readonly VeltatecDataContext m_DataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);
        private T_DOCUMENT_TEMPLATE m_Template;

        public DocumentTemplateCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the template with the given id; -1 starts a new one. True when it was saved.
        /// </summary>
        public static bool? ShowDialog(long id)
        {
            var ctrl = new DocumentTemplateCtrl();
            ctrl.ContentObject = id;
            var window = new WELVOLORWindow { Title = "Шаблон документа", SizeToContent = SizeToContent.WidthAndHeight };
            window.buttonApply.Visibility = Visibility.Collapsed;
            window.ContentGrid.Child = ctrl;
            return window.ShowDialog();
        }

        #region IPSKWindow Members

        public void Apply()
        {
            // The list of templates reads the category of every row, and the case card needs the
            // file, so neither may be left empty.
            if (string.IsNullOrWhiteSpace(m_Template.Name))
                throw new UserVisibleException("Укажите название шаблона.");
            if (m_Template.Category == null)
                throw new UserVisibleException("Выберите категорию шаблона.");
            if (m_Template.FileBytes == null)
                throw new UserVisibleException("Загрузите файл шаблона.");
            m_DataContext.SubmitChanges();
        }

        public bool IsReadySave
        {
            get { return true; }
        }

        public long ContentObject
        {
            get { return m_Template == null ? -1 : m_Template.Id; }
            set
            {
                // The categories are set before the template, so the combo finds the template's
                // category when the binding reads it.
                var categories = m_DataContext.T_DOCUMENT_TEMPLATE_CATEGORies.ToList();
                comboCategory.ItemsSource = categories;
                m_Template = m_DataContext.T_DOCUMENT_TEMPLATEs.FirstOrDefault(x => x.Id == value);
                if (m_Template == null)
                {
                    // A new template is added to the context at once; it reaches the database
                    // only when Apply submits, and Cancel discards the context.
                    m_Template = new T_DOCUMENT_TEMPLATE { Category = categories.Select(x => (long?)x.Id).FirstOrDefault() };
                    m_DataContext.T_DOCUMENT_TEMPLATEs.InsertOnSubmit(m_Template);
                }
                DataContext = m_Template;
            }
        }

        #endregion

        private void buttonLoadFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Документы MS Word (*.docx)|*.docx|Все файлы (*.*)|*.*" };
                if (dialog.ShowDialog() != true) return;
                m_Template.FileBytes = new System.Data.Linq.Binary(File.ReadAllBytes(dialog.FileName));
                m_Template.FileName = Path.GetFileName(dialog.FileName);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the template's file as it is stored, from a copy in the temporary folder.
        /// </summary>
        private void buttonOpenFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_Template.FileBytes == null) return;
                var directory = Path.Combine(Path.GetTempPath(), "TelsaTia", "Jud", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(directory);
                var path = Path.Combine(directory, string.IsNullOrWhiteSpace(m_Template.FileName) ? "template.docx" : m_Template.FileName);
                File.WriteAllBytes(path, m_Template.FileBytes.ToArray());
                Process.Start(path);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
        }
    }
}

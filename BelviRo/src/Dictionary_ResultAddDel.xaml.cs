using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BelleLor;
using TelraDor;
using System.IO;

namespace BelviRo
{
    /// <summary>
    /// Логика взаимодействия для Dictionary_ResultAddDel.xaml
    /// </summary>
    public partial class Dictionary_ResultAddDel : UserControl, IPSKWindow
    {
        #region constructor, destructor, IDispose
        public Dictionary_ResultAddDel()
        {
            InitializeComponent();
        }

        public static bool? ShowDialog(long resultID)
        {
            // создаем UserControl
            Dictionary_ResultAddDel uc = new Dictionary_ResultAddDel();

            // создаем окно на основе WELVOLORWindow
            WELVOLORWindow w = new WELVOLORWindow(null, null);
            w.Height = 130;  // высота
            // Equal minimum and maximum fix the height at 130, while the width stays resizable.
            w.MinHeight = w.Height;
            w.MaxHeight = w.Height;
            w.Width = 400;  // ширина
            w.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/Images/card_medium.png", UriKind.RelativeOrAbsolute));
            w.Title = "Редактирование текста результата";  // заголовок окна

            // скрываем кнопку Применить из WELVOLORWindow
            w.buttonApply.Visibility = Visibility.Hidden;

            // заполняем панель UserControl'a в соответствии с заданной разметкой
            w.ContentGrid.Child = uc;

            // Через интерфейс IPSKWindow передаем в UserControl идентификатор T_APPEAL_RESULT необходимый для формирования
            // GUI на основании указанного T_APPEAL_RESULT
            uc.ContentObject = resultID;

            return w.ShowDialog();
        }
        #endregion // constructor, destructor
      
        // Действия специфичные для "обработки даннных" UserControl для работы в WELVOLORWindow
        public void Apply() // обеспечение логики кнопки Применить если такая кнопка присутствует на WELVOLORWindow
        {
            // Only a new entry needs InsertOnSubmit; an entry loaded through m_DataContext is
            // already tracked, so SubmitChanges alone writes its edited fields.
            if (m_ResultID == -1)
            {
                // новая запись в справочник
                m_DataContext.T_APPEAL_RESULTs.InsertOnSubmit(m_T_APPEAL_RESULT);
            }

            m_DataContext.SubmitChanges();
        }

        public bool IsReadySave  // обеспечение доступности кнопки Применить, если такая кнопка присутствует на WELVOLORWindow
        {
            get
            {
                // Enables saving only while every bound field passes validation.
                return Validator.IsValid(this);
            }
        }


        // UserControl ContentObject - объект для которого формируется информация на UserControl 
        public long ContentObject
        {
            get
            {
                return m_ResultID;
            }

            set 
            {
                m_ResultID = value;
                if (m_ResultID == -1)
                {
                    // новая запись в справочник
                    m_T_APPEAL_RESULT = new T_APPEAL_RESULT();
                }
                else
                {
                    // режим редактирования
                    IQueryable<T_APPEAL_RESULT> results = m_DataContext.T_APPEAL_RESULTs.Where(q => q.ID == m_ResultID);
                    // If no row has this ID, the entry stays null, the fields bind to nothing and
                    // Apply submits no change.
                    m_T_APPEAL_RESULT = results.FirstOrDefault();
                }

                Draw();
            }
        }

        // Отрисовывает окно по данным объекта
        private void Draw()
        {
            // The XAML bindings write edits straight into the entity, so they are saved on Apply.
            this.DataContext = m_T_APPEAL_RESULT;
        }

        #region private field
        private T_APPEAL_RESULT m_T_APPEAL_RESULT;
        /// <summary>
        /// Each dialog owns its own context, and loading and saving must go through this same
        /// instance for edits to be tracked.
        /// </summary>
        private VeltatecDataContext m_DataContext = new VeltatecDataContext(BelleLor.WELVOLORSettings.Default.DbSettings.ConnectionString);
        private long m_ResultID = 0;
        #endregion // private field

    }
}

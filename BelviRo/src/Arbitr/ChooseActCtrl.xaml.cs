/*
 * Lets the user pick one act from several search matches in a modal window. ShowDialog builds this
 * control, places it in a WELVOLORWindow with the apply button hidden, fills the list through
 * ArbitrEditorCtrl.FillObservableListByPreActInfo and returns _SelectedAct after the dialog call
 * returns. Apply runs on a double-click of a row and is also public through IPSKWindow. It stores
 * the selected ActInfo, and with no selection it shows a message and leaves the field unchanged.
 * Errors in every method are logged and shown rather than rethrown, so a failed or unselected
 * dialog returns null.
 */
using JudKadActSynchronisation;
using WELVOLOR.Interop.Cases.ArbitrParser.JsonResultCases;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BelviRo.Arbitr
{
    /// <summary>
    /// Interaction logic for ChooseActCtrl.xaml
    /// </summary>
    public partial class ChooseActCtrl : UserControl, IPSKWindow
    {
        public ChooseActCtrl()
        {
            InitializeComponent();
            // The collection must exist before ShowDialog adds items to it.
            ActInfoList.ElementCollection = new System.Collections.ObjectModel.ObservableCollection<Object>();
            // The column keys must match property names on ActInfo, or those columns stay
            // empty.
            ActInfoList.SetSourceItemType(typeof(ActInfo), new List<WELVOLORColumn>
            {
                new WELVOLORColumn("ActNumber", "Номер дела", 150),
                new WELVOLORColumn("JudgeSurname", "Суд", 250),
                new WELVOLORColumn("Plaintiff", "Истцы", 250),
                new WELVOLORColumn("Defedant", "Ответчики", 250),
            });
        }

        /// <summary>
        /// Отображение диалога выбора информации об актах
        /// </summary>
        /// <param name="actsPreInfo"></param>
        public static ActInfo ShowDialog(List<ResultCase> actsPreInfo)
        {
            // The control is created outside the try, so its _SelectedAct can still be read and
            // returned after a caught exception.
            var action = new ChooseActCtrl();

            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // A null list goes to the catch below, so the user sees the error and the method
                // returns null.
                if (actsPreInfo == null)
                    throw new ArgumentNullException("Нет предварительной информации об актах");

                WELVOLORWindow dialog = new WELVOLORWindow() { Title = "Найдено несколько совпадений с заданным номером дела", Width = 900, Height = 300, ResizeMode = ResizeMode.CanResizeWithGrip};
                dialog.ContentGrid.Child = action;
                // With the apply button collapsed, the row double-click handler is the shown route
                // to Apply.
                dialog.buttonApply.Visibility = Visibility.Collapsed;

                ArbitrEditorCtrl.FillObservableListByPreActInfo(actsPreInfo).ForEach(x => action.ActInfoList.ElementCollection.Add(x));
                
                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                // Возникла ошибка уровня "общее исключение"
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
            // This is null unless Apply stored a selection before the dialog call returned.
            return action._SelectedAct;
        }

        #region IPSKWindow

        public void Apply()
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                // A missing selection and a selected item of another type both give null here.
                ActInfo selectedItem = ActInfoList.ListView.SelectedItem as ActInfo;

                if (selectedItem == null)
                    throw new UserVisibleException("Пожалуйста, выберите дело из списка");

                _SelectedAct = selectedItem;
            }
            catch (Exception ex)
            {
                // Возникла ошибка уровня "общее исключение"
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        public bool IsReadySave
        {
            get
            {
                // This always returns true, so readiness never blocks saving.
                return true;
            }
        }

        public long ContentObject { get; set; }

        #endregion

        #region Private

        /// <summary>
        /// This stays null until Apply succeeds, and each later successful Apply overwrites it.
        /// </summary>
        ActInfo _SelectedAct;

        #endregion

        private void ActInfoList_ElementDoubleClick(object arg1, MouseButtonEventArgs arg2, object arg3)
        {
            L.Debug("");
            L.Debug("Enter method:");

            try
            {
                this.Apply();
            }
            catch (Exception ex)
            {
                // Возникла ошибка уровня "общее исключение"
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}

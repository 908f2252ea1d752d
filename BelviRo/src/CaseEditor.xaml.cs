/*
 * Handles the case editor's events for the payment balance, the bankruptcy mark and the list of
 * court cases linked to the current act (m_Act). Each link is a pair of T_BIND_CASE2CASE rows, one
 * in T_BIND_CASE2CASEs where m_Act is T_ACT and a mirror in T_BIND_CASE2CASEs1 where m_Act is
 * T_ACT1. Adding a link creates both rows and unbinding takes both apart, with saved rows queued
 * for deletion on m_DataContext through DeleteOnSubmit. After every add, unbind or view, LoadCases
 * rebuilds listCases on a background thread and hands each UI change back to the dispatcher. Most
 * handlers log entry and exit and show any exception in a message box.
 */
namespace BelviRo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using TelraDor;
    using BelleLor;
    using BelviRo.Services;

    /// <summary>
    /// A Case editor Control
    /// </summary>
    public partial class CaseEditor : IPSKWindow, IPSKVerifyWindow
    {
        #region Event Handlers
        /// <summary>
        /// Handles <see cref="FrameworkElement.IsVisibleChanged"/> event of <see cref="textPaymentBalance"/>.
        /// <para>Fills the <see cref="textPaymentBalance"/> with sum of all payments.</para>
        /// </summary>
        /// <param name="sender"><see cref="textPaymentBalance"/></param>
        /// <param name="e">Event args</param>
        private void textPaymentBalance_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Without a loaded act there is no case id to filter by, so the balance keeps
                // whatever value it already shows.
                if (m_Act == null)
                {
                    return;
                }

                // Sums the act's payments that are not marked removed, with outgoing ones
                // subtracted: an incoming 100 and an outgoing 30 give 100 - 30 = 70. Casting to
                // decimal? lets the sum come back null when no rows match, and ?? turns that into
                // 0.
                textPaymentBalance.Number = m_DataContext.T_PAYMENTs.Where(x => x.CaseId == m_Act.ID && x.IsRemoved != true).Sum(x => (decimal?)(Convert.ToInt32(x.IsOutgoing == true ? -1 : 1) * x.PaymentSum)) ?? 0;
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        /// <summary>
        /// Handles <see cref="System.Windows.Controls.Primitives.ToggleButton.Checked"/> event of <see cref="checkIsBankruptcy"/>
        /// <para>Пометка "Банкротство"</para>
        /// </summary>
        /// <param name="sender"><see cref="checkIsBankruptcy"/></param>
        /// <param name="e">Event Args</param>
        private void checkIsBankruptcy_Checked(object sender, RoutedEventArgs e)
        {
            // Runs only on Checked and creates a new service each time, passing this window and
            // the current act.
            new CaseEditorBancruptcySwitchService().SwitchBancruptcyMode(this, m_Act);
        }
        /// <summary>
        /// Просмотр выбранного дела
        /// </summary>
        private void ViewCase()
        {
            // With nothing selected there is no case to open.
            if (this.listCases.ListView.SelectedItem == null)
            {
                return;
            }

            long caseId = ((ElementAct)this.listCases.ListView.SelectedItem).Id;
            // The list is reloaded once the ShowDialog call returns, so it reflects changes made
            // to the case there.
            ShowDialog(caseId, false, null, false, false, null, null);
            this.LoadCases();
        }
        /// <summary>
        /// Загрузка дел
        /// </summary>
        private void LoadCases()
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The query runs on a background thread, so every touch of listCases and
                // waitingControlCases goes back to the UI thread through Dispatcher.BeginInvoke.
                // IsBackground keeps the thread from holding the process open when the application
                // exits.
                var thread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        // Queued before the add below at the same priority, so the dispatcher
                        // clears the list before new items arrive.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.listCases.ElementCollection.Clear();
                            waitingControlCases.Visibility = Visibility.Visible;
                            waitingControlCases.WaitingProcess = true;
                        }));

                        // Linked ids come only from the forward collection, whose Case2Id is the
                        // other case of each link.
                        var actIds = m_Act.T_BIND_CASE2CASEs.Select(x => x.Case2Id).ToList();
                        var actsQuery = m_DataContext.T_ACTs.Where(x => actIds.Contains(x.ID)); // Запрос на судебные дела
                        // Only the Values of the result are used for display.
                        var acts = CaseListEditor.GetCasesList(m_DataContext, actsQuery, new ViewModels.MainWindowViewModel(null, null, null, null)); // Судебные дела для отображения

                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            acts.Values.ToList().ForEach(x => { this.listCases.ElementCollection.Add(x); });
                        }));

                    }
                    catch (Exception ex)
                    {
                        // Errors on this thread are only logged; the user sees no message box from
                        // here.
                        L.Exception(ex, "");
                    }
                    finally
                    {
                        // Runs whether or not loading succeeded, and is queued after the
                        // additions, so the waiting indicator is hidden last.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            waitingControlCases.WaitingProcess = false;
                            waitingControlCases.Visibility = Visibility.Hidden;
                        }));
                    }
                }));
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception exception)
            {
                // Only failures in creating or starting the thread reach here, and they are
                // rethrown to the caller.
                L.Exception(exception, "General exception");
                throw exception;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        /// <summary>
        /// Добавление связи с судебным делом / Редактирование судебного дела 
        /// <para>Event handler for <see cref="System.Windows.Controls.Primitives.ButtonBase.Click"/> event of <see cref="buttonAddCase"/> and <see cref="buttonEditCase"/></para>
        /// </summary>
        /// <param name="sender"><see cref="buttonAddCase"/> / <see cref="buttonEditCase"/></param>
        /// <param name="e">Event args</param>
        private void buttonBindCase_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The picker is prefilled from the current act: major executor, executors and
                // co-executors split by MINEMPLOYEE_TYPE (entries with no employee id skipped),
                // organization, and persons whose ACT_PERSON_TYPE is 2. A null result means no
                // case was chosen, and nothing changes.
                var _case = CaseListEditor.ShowDialog(new NewCasePrametersStruct()
                {
                    MajorExecutorId = m_Act.MAJOR_EXECUTOR,
                    ExecutorsIds = m_Act.T_MINEMPLOYEE_ACTs.Where(x => x.MINISTRY_EMPLOYEE != null && ((EmployeeType?)x.MINEMPLOYEE_TYPE) == EmployeeType.Executor).Select(x => x.MINISTRY_EMPLOYEE.Value).ToList(),
                    CoExecutorsIds = m_Act.T_MINEMPLOYEE_ACTs.Where(x => x.MINISTRY_EMPLOYEE != null && ((EmployeeType?)x.MINEMPLOYEE_TYPE) == EmployeeType.CoExecutor).Select(x => x.MINISTRY_EMPLOYEE.Value).ToList(),
                    OrganizationId = m_Act.OrganizationId,
                    DefendantsIds = m_Act.T_ACTPERSON_ACTs.Where(x => x.ACT_PERSON_TYPE == 2).Select(x => x.ACT_PERSON).ToList()
                });
                if (_case != null)
                {
                    // The link is stored in both directions so each case sees the other. Single
                    // throws if the chosen id matches no row in T_ACTs or matches several; the
                    // catch below shows that error.
                    m_Act.T_BIND_CASE2CASEs.Add(new T_BIND_CASE2CASE()
                    {
                        T_ACT = m_Act,
                        T_ACT1 = m_DataContext.T_ACTs.Single(x => x.ID == _case.Id)
                    });
                    m_Act.T_BIND_CASE2CASEs1.Add(new T_BIND_CASE2CASE()
                    {
                        T_ACT1 = m_Act,
                        T_ACT = m_DataContext.T_ACTs.Single(x => x.ID == _case.Id)
                    });

                    // Reloads so the new link shows in the list.
                    LoadCases();
                }
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        /// <summary>
        /// Убрать связь с судебным делом
        /// <para>Event handler for <see cref="System.Windows.Controls.Primitives.ButtonBase.Click"/> event of <see cref="buttonUnbindCase"/></para>
        /// </summary>
        /// <param name="sender"><see cref="buttonUnbindCase"/></param>
        /// <param name="e">Event Args</param>
        private void buttonUnbindCase_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                if (this.listCases.ListView.SelectedItem == null)
                {
                    return;
                }

                // Only Yes goes on; No, Cancel or closing the box leaves the links as they are.
                if (WELVOLORMessageBox.Show(this, "Вы уверены, что хотите убрать связь проверки и судебного дела?", System.Windows.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                {
                    return;
                }

                // First throws when no forward row points at the selected case; the catch below
                // reports it.
                var bindCase = m_Act.T_BIND_CASE2CASEs.Where(x => x.Case2Id == ((ElementAct)this.listCases.ListView.SelectedItem).Id).First();
                // Id 0 marks a row not yet saved. A saved row is removed from the collection and
                // queued for deletion; an unsaved one is detached by clearing both act references
                // before it is removed.
                if(bindCase.Id != 0)
                { 
                    m_Act.T_BIND_CASE2CASEs.Remove(bindCase);
                    m_DataContext.T_BIND_CASE2CASEs.DeleteOnSubmit(bindCase);
                }
                else
                {
                    bindCase.T_ACT = null;
                    bindCase.T_ACT1 = null;
                    m_Act.T_BIND_CASE2CASEs.Remove(bindCase);
                }

                // The mirror row is found in the second collection by Case1Id; if saved, it is
                // removed from that collection and queued for deletion.
                bindCase = m_Act.T_BIND_CASE2CASEs1.Where(x => x.Case1Id == ((ElementAct)this.listCases.ListView.SelectedItem).Id).First();
                if (bindCase.Id != 0)
                {
                    m_Act.T_BIND_CASE2CASEs1.Remove(bindCase);
                    m_DataContext.T_BIND_CASE2CASEs.DeleteOnSubmit(bindCase);
                }

                // Both act references of the mirror row are cleared whether or not it was saved.
                bindCase.T_ACT = null;
                bindCase.T_ACT1 = null;
                m_Act.T_BIND_CASE2CASEs.Remove(bindCase);

                // Reloads so the removed link disappears from the list.
                this.LoadCases();
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        /// <summary>
        /// Просмотр судебного дела
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonViewCase_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // The button and the double click (below) both go through ViewCase, so they act
                // the same; errors from the dialog or reload are shown here.
                ViewCase();
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        /// <summary>
        /// Просмотр судебного дела
        /// </summary>
        private void listCases_ElementDoubleClick(object arg1, System.Windows.Input.MouseButtonEventArgs arg2, object arg3)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Same path as the view button, with the same error reporting.
                ViewCase();
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                WELVOLORMessageBox.ShowException(exception);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        #endregion 
    }
}

/*
 * Puts a Caliburn.Micro view for a view model inside a content control and ties the view model's
 * lifetime to the view and its window. IncorporateView locates and binds the view, then hooks its
 * visibility changes. Becoming visible activates the view model, and becoming hidden deactivates
 * it without closing. It also records the view under its hosting window in a shared static
 * dictionary and subscribes to that window's Closed event. On close, every recorded view is
 * unhooked and its view model is deactivated with close set to true, and the window's entry is
 * removed. The control must already be inside a window when IncorporateView is called.
 */
namespace BelviRo
{
    using Caliburn.Micro;
    using BelleLor;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public static class UserControlExtensions
    {
        /// <summary>
        /// Maps each hosting window to the views incorporated into it; every read and write happens
        /// under a lock on this dictionary, and entries are removed when the window closes.
        /// </summary>
        private static Dictionary<Window, List<FrameworkElement>> _IncorporatedViews = new Dictionary<Window,List<FrameworkElement>>();

        /// <summary>
        /// Встраивает модель представления в заданном класса, подключая его к окну
        /// </summary>
        /// <param name="userControl">контрол</param>
        /// <param name="target">контейнер для вьюмодели</param>
        /// <param name="viewModel">вьюмодель</param>
        public static void IncorporateView(this UserControl userControl, ContentControl target, object viewModel)
        {
            L.Debug();
            L.Debug("Enter method: userControl={0}", userControl);
            try
            {
                if (userControl == null) throw new ArgumentNullException("userControl");
                if (target == null) throw new ArgumentNullException("target");
                if (viewModel == null) throw new ArgumentNullException("viewModel");
                // The located view is placed in the target before binding, so it is already in the
                // tree when ViewModelBinder.Bind runs.
                var view = ViewLocator.LocateForModel(viewModel, null, null);
                target.Content = view;
                ViewModelBinder.Bind(viewModel, view, null);

                FrameworkElement fe = view as FrameworkElement;
                if (fe != null)
                {
                    // Activation and deactivation follow visibility from here on.
                    fe.IsVisibleChanged += fe_IsVisibleChanged;
                }

                // Нужно записать в поле окна событие, как Closed
                Window win = Window.GetWindow(userControl);

                // A control not yet attached to a window fails here; by then the target already
                // shows the view and the visibility handler is attached.
                if (win != null)
                {
                    // Each call subscribes again. The first Closed run unsubscribes once and
                    // removes the entry, so any later runs return at the ContainsKey check.
                    win.Closed += win_Closed;
                    lock (_IncorporatedViews)
                    {
                        if (!_IncorporatedViews.ContainsKey(win))
                        {
                            _IncorporatedViews.Add(win, new List<FrameworkElement>());
                        }

                        // fe is null when the view is not a FrameworkElement; win_Closed skips
                        // such entries.
                        _IncorporatedViews[win].Add(fe);
                    }

                }
                else
                {
                    throw new ApplicationException("win == null. Try call IncorporateView on visible changed.");
                }
            }
            catch (Exception x)
            {
                L.Exception(x);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Обработчик события Closed
        /// </summary>
        /// <param name="sender">окно</param>
        /// <param name="e">параметры события</param>
        static void win_Closed(object sender, EventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                Window win = sender as Window;

                if (win == null)
                    return;

                lock (_IncorporatedViews)
                {
                    if (!_IncorporatedViews.ContainsKey(win))
                        return;

                    foreach (FrameworkElement fe in _IncorporatedViews[win])
                    {
                        // Skips entries that were added when the view was not a FrameworkElement.
                        if (fe == null)
                            continue;
                        
                        fe.IsVisibleChanged -= fe_IsVisibleChanged;

                        IDeactivate d = fe.DataContext as IDeactivate;

                        if (d != null)
                        {
                            // Each deactivation has its own try block, so one failing view model
                            // does not stop the others from being deactivated.
                            try
                            {
                                d.Deactivate(true);
                            }
                            catch (Exception x1)
                            {
                                L.Exception(x1, "EXception in deactivate.Deactivate(true)");
                            }   
                        }

                    }

                    win.Closed -= win_Closed;
                    _IncorporatedViews[win].Clear();
                    // Removing the entry drops the dictionary's references to the closed window
                    // and its views.
                    _IncorporatedViews.Remove(win);
                }

            }
            catch (Exception x)
            {
                L.Exception(x);
                // Shown to the user rather than thrown, since this runs as an event handler.
                WELVOLORMessageBox.ShowException(x);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Обработчик события IsVisibleChanged
        /// </summary>
        /// <param name="sender">представление</param>
        /// <param name="e">параметры события</param>
        static void fe_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                FrameworkElement fe = sender as FrameworkElement;

                if (fe == null)
                    return;

                // The view's DataContext is tested for the Caliburn.Micro activation interfaces; a
                // data context that implements neither is left alone.
                IActivate a = fe.DataContext as IActivate;

                if (a != null)
                {
                    if ((bool)e.NewValue)
                    {
                        // Activates only when the view becomes visible.
                        a.Activate();
                    }
                }

                IDeactivate d = fe.DataContext as IDeactivate;

                if (d != null)
                {
                    if (!(bool)e.NewValue)
                    {
                        // Passing false deactivates without closing, so the view model can be
                        // activated again when the view reappears.
                        d.Deactivate(false);
                    }
                }

            }
            catch (Exception x)
            {
                L.Exception(x);
                WELVOLORMessageBox.ShowException(x);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}

/*
 * Shows the law officers as a selectable list with an edit panel, and reloads them on a
 * thread-pool thread. While a reload runs, MaskVisibility stays Visible. Adding and editing open a
 * modal dialog and then reload. Removing deletes the active item through the repository and then
 * reloads. OnApply does nothing.
 */
using Caliburn.Micro;
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using BelviRo.ViewModels;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;

namespace BelviRo.Criminal.ViewModels
{
    public class LawOfficerListViewModel : ValidatingConductor<LawOfficerItemViewModel>.Collection.OneActive, IEditableListViewModel, IHaveWindowSettings
    {
        CriminalRepository _CriminalRepository = null;

        IWindowManager _WindowManager = null;

        EditPanelViewModel _EditPanel;
        public EditPanelViewModel EditPanel
        {
            get
            {
                return _EditPanel;
            }
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }

        /// <summary>
        /// Set to Visible when a reload starts; set back to Collapsed in the worker's finally
        /// block, or at once if queuing the work fails.
        /// </summary>
        Visibility _MaskVisibility;
        public Visibility MaskVisibility
        {
            get
            {
                return _MaskVisibility;
            }
            set
            {
                _MaskVisibility = value;
                NotifyOfPropertyChange(() => MaskVisibility);
            }
        }

        /// <summary>
        /// The first load starts here, so the list fills in shortly after construction.
        /// </summary>
        public LawOfficerListViewModel(CriminalRepository criminalRepository, IWindowManager windowManager)
        {
            _CriminalRepository = criminalRepository;
            _WindowManager = windowManager;

            DisplayName = "Сотрудники правоохранительных органов";

            EditPanel = new EditPanelViewModel(this);
            RefreshItems();
        }

        /// <summary>
        /// Returns as soon as the work is queued, so callers cannot rely on Items being filled when
        /// it returns.
        /// </summary>
        public void RefreshItems()
        {
            MaskVisibility = Visibility.Visible;

            try
            {
                ThreadPool.QueueUserWorkItem(delegate (object o)
                {
                    try
                    {
                        // Keeps the active item's Id so the selection survives the reload; 0 means
                        // nothing was selected. Example: with officer 15 active, the reloaded
                        // officer 15 becomes active again.
                        long selectedItemId = 0;
                        if (ActiveItem != null)
                        {
                            selectedItemId = ActiveItem.Id;
                        }
                        DeactivateItem(ActiveItem, false);
                        Items.Clear();

                        IEnumerable<LawOfficerItemViewModel> list = _CriminalRepository.GetAllLawOfficers();
                        Items.AddRange(list);

                        if (selectedItemId != 0)
                        {
                            // Yields null when the officer is no longer in the reloaded list, so
                            // no item ends up active.
                            ActiveItem = list.FirstOrDefault(x => x.Id == selectedItemId);
                        }
                    }
                    catch (Exception ex)
                    {
                        L.Exception(ex, "Exception in RefreshItems() thread of {0}", "", this);
                        // The error is shown through the application dispatcher, which runs it on
                        // the UI thread rather than this worker thread.
                        Application.Current.Dispatcher.BeginInvoke(
                            (Action)delegate ()
                            {
                                WELVOLORMessageBox.ShowException(ex);
                            });
                    }
                    finally
                    {
                        MaskVisibility = Visibility.Collapsed;
                    }
                });
            }
            catch (Exception)
            {
                MaskVisibility = Visibility.Collapsed;
                throw;
            }
        }

        public void AddNewItem()
        {
            LawOfficerEditorViewModel viewModel = new LawOfficerEditorViewModel(_CriminalRepository, _WindowManager);
            DialogWindowViewModel wrapper = new DialogWindowViewModel(viewModel);
            // ShowDialog is modal, so the refresh after it picks up whatever the dialog saved.
            _WindowManager.ShowDialog(wrapper);

            RefreshItems();
        }

        public void RemoveCurrentItems()
        {
            // With no active item this does nothing, and no reload happens.
            if (ActiveItem == null) return;
            _CriminalRepository.Delete(ActiveItem);

            RefreshItems();
        }

        public void EditCurrentItem()
        {
            if (ActiveItem == null) return;
            // The editor is loaded fresh from the repository by Id rather than built from the list
            // item.
            LawOfficerEditorViewModel viewModel = _CriminalRepository.GetLawOfficer(ActiveItem.Id);
            DialogWindowViewModel wrapper = new DialogWindowViewModel(viewModel);
            _WindowManager.ShowDialog(wrapper);

            RefreshItems();
        }

        public void OnApply()
        {
        }

        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings
                {
                    Width = 600,
                    Height = 500
                };
            }
        }
    }
}

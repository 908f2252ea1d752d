/*
 * Edits a set of law officers together with one chosen division. Officers are picked in a
 * LawOfficerListViewModel dialog and copied into new LawOfficerItemViewModel rows, skipping any Id
 * already present. Removing a row only drops it from the list, and editing opens the repository's
 * officer editor without updating the row. The division is picked in a DivisionListViewModel
 * dialog, or taken from the first officer added while none is set. RefreshItems is empty, so the
 * list holds only what was added here.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using BelleLor;
using BelviRo.Criminal.Services;
using BelviRo.ViewModels;
using BelviRo.Validation;
using System.Linq;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class DivisionSubViewModel : ValidatingConductor<LawOfficerItemViewModel>.Collection.OneActive, IEditableListViewModel
    {
        IWindowManager _WindowManager;
        private CriminalRepository _CriminalRepository = null;
        public DivisionSubViewModel(CriminalRepository criminalRepository, IWindowManager windowManager)
        {
            // The repository is only stored here and passed on to the dialogs and editors opened
            // later.
            _CriminalRepository = criminalRepository;

            if (windowManager == null) throw new ArgumentNullException(nameof(windowManager));
            _WindowManager = windowManager;

            // The panel is built around this object, with its refresh button hidden and its layout
            // set to vertical.
            EditPanel = new EditPanelViewModel(this)
            {
                RefreshButtonVisibility = Visibility.Collapsed,
                Orientation = Orientation.Vertical
            };
        }

        #region *** Division ***
        public void SelectDivision()
        {
            var viewModel = new DivisionListViewModel(_CriminalRepository, _WindowManager);

            var dialogViewModel = new DialogWindowViewModel(viewModel);

            // GetValueOrDefault turns a null dialog result into false, so Division changes only
            // when the dialog is confirmed and a row is active.
            if (_WindowManager.ShowDialog(dialogViewModel).GetValueOrDefault())
            {
                if (viewModel.ActiveItem != null)
                {
                    Division = viewModel.ActiveItem;
                }
            }
        }

        private DivisionListItemViewModel _Division;

        public DivisionListItemViewModel Division
        {
            get { return _Division; }
            set
            {
                _Division = value;
                NotifyOfPropertyChange(() => Division);
            }
        }

        /// <summary>
        /// Always true, so the select action is never disabled by its Caliburn.Micro guard; the
        /// same holds for CanClearDivision.
        /// </summary>
        public bool CanSelectDivision 
        {
            get { return true; }
        }
        #endregion

        #region *** (public) ClearDivision() ***
        public void ClearDivision()
        {
            Division = null;
        }

        public bool CanClearDivision
        {
            get { return true; }
        }
        #endregion



        #region *** EditPanel ***

        private EditPanelViewModel _EditPanel;
        public EditPanelViewModel EditPanel
        {
            get { return _EditPanel; }
            set
            {
                _EditPanel = value;
                NotifyOfPropertyChange(() => EditPanel);
            }
        }

        #endregion

        #region *** RefreshItems ***

        public void RefreshItems()
        {

        }

        #endregion
        #region *** AddNewItem ***

        public void AddNewItem()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                var viewModel = new LawOfficerListViewModel(_CriminalRepository, _WindowManager);

                var dialogViewModel = new DialogWindowViewModel(viewModel);

                var dialogResult = _WindowManager.ShowDialog(dialogViewModel);

                if (dialogResult.GetValueOrDefault())
                {
                    if (viewModel.ActiveItem != null)
                    {
                        // Duplicates are found by Id: picking an officer who is already in Items
                        // adds nothing and leaves Division as it is.
                        if (Items.Any(x => x.Id == viewModel.ActiveItem.Id) == false)
                        {
                            // The new row copies the picked item's fields rather than reusing that
                            // item; its Division is a fresh item holding only Id and Title, or
                            // null when the officer has no division.
                            var lawOfficer = new LawOfficerItemViewModel()
                            {
                                Id = viewModel.ActiveItem.Id,
                                Comment = viewModel.ActiveItem.Comment,
                                Division = (viewModel.ActiveItem.Division != null)
                                            ? new DivisionListItemViewModel()
                                            {
                                                Id = viewModel.ActiveItem.Division.Id,
                                                Title = viewModel.ActiveItem.Division.Title
                                            } : null,
                                Email = viewModel.ActiveItem.Email,
                                MobilePhone = viewModel.ActiveItem.MobilePhone,
                                Name = viewModel.ActiveItem.Name,
                                Patronymic = viewModel.ActiveItem.Patronymic,
                                Surname = viewModel.ActiveItem.Surname,
                                WorkPhone = viewModel.ActiveItem.WorkPhone
                            };
                            Items.Add(lawOfficer);

                            // Example: with Division null, adding an officer from division 3 sets
                            // Division to that officer's copied division; a later officer from
                            // division 5 leaves it at 3.
                            if (Division == null)
                            {
                                Division = lawOfficer.Division;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        #endregion
        #region *** RemoveCurrentItems ***

        public void RemoveCurrentItems()
        {
            if (ActiveItem == null) return;

            // Only the row is removed; Division keeps its value even if it came from this officer.
            Items.Remove(ActiveItem);
        }

        #endregion
        #region *** EditCurrentItem ***

        public void EditCurrentItem()
        {
            if (ActiveItem == null) return;

            // The editor is looked up by the row's Id and shown, but the row in Items is not
            // refreshed from it afterwards.
            var viewModel = _CriminalRepository.GetLawOfficer(ActiveItem.Id);

            var dialogViewModel = new DialogWindowViewModel(viewModel);

            var dialogResult = _WindowManager.ShowDialog(dialogViewModel);
        }

        #endregion
    }
}

/*
 * Holds the CLR wrappers for the dependency properties and a dialog selector for each supported
 * property type. The select button finds the selector for PropType and opens its dialog with the
 * current id. It writes back any id chosen, which makes the property callback show that item's
 * name. The clear button sets the id to null. Both handlers log any exception and show it in a
 * message box instead of passing it on.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Interaction logic for PropertyDictionarySelectorCtrl.xaml
    /// </summary>
    public partial class PropertyDictionarySelectorCtrl : UserControl
    {
        public PropertyDictionarySelectorCtrl()
        {
            InitializeComponent();
        }

        public long? SelectedItemId
        {
            get { return (long?)GetValue(SelectedItemIdProperty); }
            set { SetValue(SelectedItemIdProperty, value); }
        }

        public PropertyType? PropType
        {
            get { return (PropertyType?)GetValue(PropTypeProperty); }
            set { SetValue(PropTypeProperty, value); }
        }

        /// <summary>
        /// One static map shared by all instances. Department, Employee and Organization use the
        /// same dialog with different view modes. Any PropertyType missing here is reported as
        /// unsupported by the select handler.
        /// </summary>
        private static readonly Dictionary<PropertyType, IDialogSelector> _Selectors = new Dictionary<PropertyType, IDialogSelector>
            {
                { PropertyType.Court, new CourtSelector() },
                { PropertyType.Department, new DepartmentSelector(Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.DEPARTMENTS) },
                { PropertyType.Employee, new DepartmentSelector(Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES) },
                { PropertyType.Organization, new DepartmentSelector(Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS) },
                { PropertyType.Persons, new PersonsSelector() },
            };

        /// <summary>
        /// Takes the current id, or null, and returns the id picked in the dialog, or null when the
        /// dialog's result is not Ok.
        /// </summary>
        private interface IDialogSelector
        {
            long? ShowDialog(long? id);
        }

        private class CourtSelector : IDialogSelector
        {
            public long? ShowDialog(long? id)
            {
                // The dialog takes a non-nullable ref long, so a null id is passed as 0.
                long selectedId = id.HasValue ? id.Value : 0;
                var res = Dictionary_Court_List.ShowDialog(ref selectedId);
                if (res.Ok)
                {
                    // This selector reads the id from the returned item; the other selectors
                    // return the ref variable that their dialog updated.
                    return res.SlectedItem.Id;
                }
                return null;
            }
        }

        private class DepartmentSelector : IDialogSelector
        {
            private Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE _ViewMode;

            public DepartmentSelector(Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE viewMode)
            {
                _ViewMode = viewMode;
            }

            public long? ShowDialog(long? id)
            {
                long selectedId = id.HasValue ? id.Value : 0;
                var res = Dictionary_MinDepartment_List.ShowDialog(ref selectedId, _ViewMode);
                if (res.Ok)
                {
                    // selectedId was passed by ref, so it now holds whatever the dialog wrote into
                    // it.
                    return selectedId;
                }
                return null;
            }
        }

        private class PersonsSelector : IDialogSelector
        {
            public long? ShowDialog(long? id)
            {
                long selectedId = id.HasValue ? id.Value : 0;

                // The persons list from the out parameter is not used; only the id is returned.
                List<CasePersonElement> __Persons;
                var result = Dictionary_ActPers_List.ShowDialog(ref selectedId, out __Persons);
                if (result.Ok)
                {
                    return selectedId;
                }
                return null;          
            }
        }
     

        #region Handlers

        private void _buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");
            try
            {
                // The throw is caught below and shown to the user, so it does not escape the
                // click.
                if (PropType == null)
                    throw new InvalidOperationException("Before invoke 'Select' set 'ObjectType' property.");
                // Both lookups are required: the selector opens the dialog, and the _DataTypes
                // entry lets the property callback resolve the name. If either is missing,
                // NotImplementedException is thrown.
                if (_Selectors.ContainsKey(PropType.Value) && T_PROPERTY._DataTypes.ContainsKey(PropType.Value))
                {
                    long? selectedId = _Selectors[PropType.Value].ShowDialog(SelectedItemId);
                    // A cancelled dialog returns null, so the existing selection is kept rather
                    // than cleared.
                    if (selectedId != null)
                    {
                        SelectedItemId = selectedId;
                    }
                }
                else
                {
                    throw new NotImplementedException($"{PropType.Value} not supported");
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void _buttonClear_Click(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");
            try
            {
                // Assigning null makes the property callback empty the text box without a database
                // query.
                SelectedItemId = null;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion
    }
}

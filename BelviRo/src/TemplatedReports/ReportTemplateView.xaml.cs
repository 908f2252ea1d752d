/*
 * A WPF control for editing one report template, whose view model arrives through SetModel.
 * SetModel binds that model as the DataContext and wires its add and remove commands into the
 * filter and column edit panels. Apply, GetResultId and the rights check all read the stored
 * model, so SetModel has to run before them. OnApplyTemplate gives listFilters to two converters
 * that pick row templates from its resources. The event handlers pass autocomplete patterns to row
 * view models, run a row's object selector, close a date picker's combo box, and reapply access
 * rights when visibility changes.
 */
using BelviRo.TemplatedReports;
using BelviRo.TemplatedReports.Models;
using BelviRo.TemplatedReports.Services;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace BelviRo.TemplatedReports
{
    /// <summary>
    /// Interaction logic for ReportTemplateView.xaml
    /// </summary>
    public partial class ReportTemplateView : UserControl, IPSKWindow, IPSKViewModelWindow<ReportTemplateViewModel>, IPSKViewModelWindow
    {
        /// <summary>
        /// Taken from ViewManager.Default and also handed to the template service, so that
        /// manager's close request ends in the callback set in the constructor.
        /// </summary>
        IViewManager _viewManager;

        /// <summary>
        /// Created in the constructor and used only by Apply to save the model.
        /// </summary>
        IReportTemplateService _ReportTemplateService;
        /// <summary>
        /// Assigned only by SetModel. Until then, ContentObject returns -1, and the other members
        /// that read the model need it set.
        /// </summary>
        private ReportTemplateViewModel _model = null;

        public ReportTemplateView()
        {
            InitializeComponent();
            // SetModel wires only add and remove commands into these panels, so their edit buttons
            // are hidden.
            this.editPanelFilters.ButtonEdit.Visibility = Visibility.Collapsed;
            this.editPanelColumns.ButtonEdit.Visibility = Visibility.Collapsed;

            _viewManager = ViewManager.Default;
            // The callback replaces any earlier NeedCloseView handler on this manager. True goes
            // to ApplyWindow and false to CancelWindow, each passed this control.
            _viewManager.NeedCloseView = save =>
            {
                if (save)
                    WELVOLORWindow.ApplyWindow(this);
                else
                    WELVOLORWindow.CancelWindow(this);
            };

            _ReportTemplateService = new ReportTemplateService(_viewManager, new FileViewerService());
        }

        #region IPSKViewModelWindow Members

        public ReportTemplateViewModel Model
        {
            get { return _model; }
        }

        public void SetModel(ViewModelBase model)
        {
            L.Debug();
            L.Debug("Enter method: model={0}", model);
            try
            {
                // If the model is not a ReportTemplateViewModel, the as-cast gives null. The
                // DataContext is still set to the passed object, and the first command assignment
                // then throws, which is logged and rethrown.
                _model = model as ReportTemplateViewModel;
                this.DataContext = model;
                this.editPanelFilters.AddCommand = _model.AddFilterCommand;
                this.editPanelFilters.RemoveCommand = _model.RemoveFilterCommand;

                this.editPanelColumns.AddCommand = _model.AddColumnCommand;
                this.editPanelColumns.RemoveCommand = _model.RemoveColumnCommand;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public long? GetResultId()
        {
            // Returns the Id of the model given to SetModel.
            return _model.Id;
        }

        public void Closed()
        {
        }
        #endregion

        #region IPSKWindow

        public void Apply()
        {
            // Saves through the service built in the constructor, which shares this control's view
            // manager.
            _ReportTemplateService.Save(_model);
        }

        public bool IsReadySave
        {
            // Saving is never held back by this view, because it does no validation of its own.
            get { return true; }
        }

        public long ContentObject
        {
            get { return _model == null ? -1 : _model.Id; }
            // Assigned values are ignored. The getter always derives its value from the model.
            set { }
        }
        #endregion

        
        private void textFilterParameterObjectsSelector_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // The row view model comes from the DataContext of the element actually hit. A hit
                // whose context is not a FilterListItemViewModel returns without doing anything.
                FilterListItemViewModel vm = (e.OriginalSource as FrameworkElement).DataContext as FilterListItemViewModel;
                if (vm == null)
                    return;
                // The row itself is the command parameter, and the command runs only when
                // CanExecute allows it.
                if (vm.ObjectSelectorSelectCommand.CanExecute(vm))
                    vm.ObjectSelectorSelectCommand.Execute(vm);

            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public override void OnApplyTemplate()
        {
            // Both converters live in listFilters' resources and get the list so that Convert can
            // look up templates in those same resources. The direct casts throw if a key is
            // missing or holds another type.
            FilterParameterEditorTemplateConverter converter = (FilterParameterEditorTemplateConverter)listFilters.Resources["FilterParameterEditorTemplateConverter"];
            converter.List = listFilters;
            DatePickerComboTemplateConverter converter2 = (DatePickerComboTemplateConverter)listFilters.Resources["DatePickerComboTemplateConverter"];
            converter2.List = listFilters;
        }

        private void datePickerFilter_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // Walks upward from the date picker until it reaches the ComboBox that hosts it,
                // so that picking a date closes that combo's dropdown.
                FrameworkElement DPParent = sender as FrameworkElement;
                while (DPParent != null
                    && !(DPParent is ComboBox))
                {
                    // When an element has no logical Parent, as inside a control template, the
                    // walk moves to its TemplatedParent. The loop ends at a ComboBox or when both
                    // links are null.
                    if (DPParent.Parent == null)
                    {
                        DPParent = DPParent.TemplatedParent as FrameworkElement;
                    }
                    else
                    {
                        DPParent = DPParent.Parent as FrameworkElement;
                    }
                }

                ComboBox cb = DPParent as ComboBox;
                if (cb == null)
                {
                    // If no ComboBox is found, the exception is caught below, logged and shown to
                    // the user.
                    throw new ApplicationException("Can not find parent combobox foe date picker");
                }

                cb.IsDropDownOpen = false;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Rights are reapplied whenever visibility changes, both when the control is shown and
            // when it is hidden.
            RefreshRights();
        }

        private void RefreshRights()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // BeginInvoke defers the check to a later dispatcher pass. Errors inside it are
                // caught and shown there, so the outer catch only sees failures to queue the work.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    L.Debug();
                    L.Debug("Enter method:");
                    try
                    {
                        // Both rights are allowed when there is an owner and every object
                        // definition matches the logged-in user's employee Id; otherwise only the
                        // any-template right is allowed. All returns true on an empty sequence, so
                        // an owner with no definitions counts as the user's own.
                        if (Model.ReportOwner != null && Model.ReportOwner.ObjectDefinitions.All(x => x.Id == LoginCtrl.m_LoggedInUser.EmploeeId))
                        {
                            AccessControl.ApplyAnyRightOnVisualTree(this,
                                new List<AccessControl.Right> { AccessControl.Right.AddViewRemoveAnyReportTemplate, AccessControl.Right.AddViewRemoveOwnReportsTemplates });
                        }
                        else
                        {
                            AccessControl.ApplyAnyRightOnVisualTree(this,
                                new List<AccessControl.Right> { AccessControl.Right.AddViewRemoveAnyReportTemplate });
                        }
                    }
                    catch (Exception ex)
                    {
                        L.Exception(ex);
                        WELVOLORMessageBox.ShowException(ex);
                    }
                    finally
                    {
                        L.Debug("Leave method");
                        L.Debug();
                    }
                }));
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// The typed pattern narrows the row's FilterTypes inside its view model, and that
        /// collection becomes the suggestion source. A sender that is not a ComboBox with a
        /// FilterListItemViewModel context is logged as a warning and ignored.
        /// </summary>
        private void comboFilterType_PatternChanged(object sender, TextBoxAutoComplete.AutoCompleteArgs args)
        {
            L.Debug("Enter method:");
            try
            {
                var comboBox = sender as ComboBox;

                if (comboBox == null)
                {
                    L.Warn("comboBox == null");
                    return;
                }

                var vm = comboBox.DataContext as FilterListItemViewModel;

                if (vm == null)
                {
                    L.Warn("vm == null");
                    return;
                }

                vm.ApplyDisplayNameFilterToFilterTypes(args.Pattern);

                args.DataSource = vm.FilterTypes;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// Unlike the two combo handlers, this one accepts any FrameworkElement sender, and the
        /// null-conditional access turns other senders into the warning path.
        /// </summary>
        private void textFilterParameterAutocomplete_PatternChanged(object sender, TextBoxAutoComplete.AutoCompleteArgs args)
        {
            L.Debug("Enter method:");
            try
            {
                // The suggestions of an autocomplete parameter come from the row's field.
                var vm = (sender as FrameworkElement)?.DataContext as FilterListItemViewModel;
                if (vm == null)
                {
                    L.Warn("vm == null");
                    return;
                }

                vm.ApplyPatternToAutocompleteVariants(args.Pattern);

                args.DataSource = vm.AutocompleteVariants;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
            }
        }

        /// <summary>
        /// Works like the filter-type handler but for column rows: it narrows ColumnTypes on a
        /// ColumnListItemViewModel and returns that collection as the source.
        /// </summary>
        private void comboColumnType_PatternChanged(object sender, TextBoxAutoComplete.AutoCompleteArgs args)
        {
            L.Debug("Enter method:");
            try
            {
                var comboBox = sender as ComboBox;

                if (comboBox == null)
                {
                    L.Warn("comboBox == null");
                    return;
                }

                var vm = comboBox.DataContext as ColumnListItemViewModel;

                if (vm == null)
                {
                    L.Warn("vm == null");
                    return;
                }

                vm.ApplyDisplayNameFilterToColumnTypes(args.Pattern);

                args.DataSource = vm.ColumnTypes;
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
            }
        }
    }

    /// <summary>
    /// Picks a filter row's parameter editor template from the list resources. The key is the
    /// FieldType's FilterParameterEditor name followed by "Template", so an editor value named Text
    /// gives "TextTemplate". A missing key yields null through the as-cast.
    /// </summary>
    public class FilterParameterEditorTemplateConverter : System.Windows.Data.IValueConverter
    {
        public ListView List { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FieldType ft = value as FieldType;
            if (ft == null)
            {
                // A value that is null or not a FieldType gets the "NullTemplate" resource
                // instead.
                return List.Resources["NullTemplate"] as DataTemplate;
            }
            FilterParameterEditor editorName = ft.FilterParameterEditor;
            return List.Resources[editorName.ToString() + "Template"] as DataTemplate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Picks the combo template for a relative date value, reading from the same list resources as
    /// the editor converter.
    /// </summary>
    public class DatePickerComboTemplateConverter : System.Windows.Data.IValueConverter
    {
        public ListView List { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTimeRelativeValueEnumModel vm = value as DateTimeRelativeValueEnumModel;
            // Only an enum value of 0 gets DatePickerComboBoxTemplate. A null model, a null enum
            // or any other value gets TextBlockComboBoxTemplate.
            if (vm == null || vm.ValueEnum == null || (int)vm.ValueEnum.Value != 0)
            {
                return List.Resources["TextBlockComboBoxTemplate"];
            }
            return List.Resources["DatePickerComboBoxTemplate"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Turns numeric text into a number for binding and leaves every other value as it is.
    /// Non-string values and text that does not parse are returned unchanged, so "abc" stays "abc".
    /// </summary>
    public class NumberConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string valString = value as string;
            if (valString != null)
            {
                // Dots become the current culture's decimal separator so input like "1.5" parses
                // as one and a half under both comma and dot separator cultures.
                valString = valString.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                decimal decimalValue;
                // TryParse uses the current culture, so after the replacement "1.5" under a comma
                // culture becomes "1,5" and parses to 1.5m.
                if(decimal.TryParse(valString, out decimalValue))
                {
                    return decimalValue;
                }
                int intValue;
                if(int.TryParse(valString, out intValue))
                {
                    return intValue;
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values pass back unchanged, so the source receives whatever the target holds.
            return value;
        }
    }
}

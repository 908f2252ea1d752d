// Stand-in for Caliburn.Micro 3.x: only the members this program calls. Binds a view to its view model by the x:Name of its elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    /// <summary>
    /// Sets the view's DataContext to the model and binds each named element of the view to the
    /// model's member of that name, unless the element's property is already set or bound:
    /// <list type="bullet">
    /// <item>button X → calls method X() on click, enabled by property CanX when there is one;</item>
    /// <item>property of type Visibility → Visibility of any element;</item>
    /// <item>TextBox → Text (two-way, validated through IDataErrorInfo), TextBlock → Text,
    /// DatePicker → SelectedDate, CheckBox/RadioButton → IsChecked;</item>
    /// <item>list (Selector/ItemsControl) X → ItemsSource, and SelectedItem to ActiveY, SelectedY or
    /// CurrentY for X = "Ys" (Items → ActiveItem); items that are view models are shown by their
    /// views, tabs headed by DisplayName;</item>
    /// <item>ContentControl X → X itself when it is a value or text, else X's view bound to X.</item>
    /// </list>
    /// </summary>
    public static class ViewModelBinder
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            var root = view as FrameworkElement;
            if (root == null) return;
            root.DataContext = viewModel;
            var screen = viewModel as Screen;
            if (screen != null)
                screen.View = view;
            foreach (var element in NamedElements(root))
                BindElement(element, viewModel.GetType());
        }

        /// <summary>The elements named in the view's own XAML (its name scope), else in its logical tree.</summary>
        private static List<FrameworkElement> NamedElements(FrameworkElement root)
        {
            var scope = NameScope.GetNameScope(root) as IEnumerable<KeyValuePair<string, object>>;
            if (scope != null)
                return scope.Select(x => x.Value).OfType<FrameworkElement>().ToList();
            var found = new List<FrameworkElement>();
            CollectNamed(root, found);
            return found;
        }

        private static void CollectNamed(DependencyObject parent, List<FrameworkElement> found)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                var element = child as FrameworkElement;
                if (element != null && !string.IsNullOrEmpty(element.Name))
                    found.Add(element);
                // A nested user control or window has names of its own.
                if (!(child is UserControl || child is Window))
                    CollectNamed(child, found);
            }
        }

        private static void BindElement(FrameworkElement element, Type modelType)
        {
            var name = element.Name;
            var button = element as ButtonBase;
            if (button != null && FindMethod(modelType, name) != null)
            {
                button.Click += (sender, e) => Invoke(((FrameworkElement)sender).DataContext, name);
                if (FindProperty(modelType, "Can" + name) != null)
                    BindFree(button, UIElement.IsEnabledProperty, "Can" + name, BindingMode.OneWay);
                return;
            }

            var property = FindProperty(modelType, name);
            if (property == null) return;
            var mode = property.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay;

            if (property.PropertyType == typeof(Visibility))
                BindFree(element, UIElement.VisibilityProperty, name, BindingMode.OneWay);
            else if (element is TextBox)
                BindFree(element, TextBox.TextProperty, name, mode, true);
            else if (element is TextBlock)
                BindFree(element, TextBlock.TextProperty, name, BindingMode.OneWay);
            else if (element is DatePicker)
                BindFree(element, DatePicker.SelectedDateProperty, name, mode, true);
            else if (element is ToggleButton)
                BindFree(element, ToggleButton.IsCheckedProperty, name, mode);
            else if (element is ItemsControl)
                BindList((ItemsControl)element, property, modelType);
            else if (element is ContentControl)
            {
                var plain = property.PropertyType.IsValueType || property.PropertyType == typeof(string);
                if (element.ReadLocalValue(ContentControl.ContentProperty) == DependencyProperty.UnsetValue)
                    BindFree(element, plain ? ContentControl.ContentProperty : ViewHost.ModelProperty, name, BindingMode.OneWay);
            }
        }

        private static void BindList(ItemsControl list, PropertyInfo property, Type modelType)
        {
            var name = property.Name;
            BindFree(list, ItemsControl.ItemsSourceProperty, name, BindingMode.OneWay);
            if (list is Selector)
            {
                var single = name.EndsWith("ies") ? name.Substring(0, name.Length - 3) + "y"
                    : name.EndsWith("s") ? name.Substring(0, name.Length - 1) : name;
                var selected = new[] { "Active", "Selected", "Current" }
                    .Select(x => FindProperty(modelType, x + single)).FirstOrDefault(x => x != null);
                if (selected != null)
                    BindFree(list, Selector.SelectedItemProperty, selected.Name,
                        selected.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay);
            }

            // Items that are view models are shown by their views.
            var itemType = property.PropertyType.GetInterfaces().Concat(new[] { property.PropertyType })
                .Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(x => x.GetGenericArguments()[0]).FirstOrDefault();
            if (itemType == null || itemType.IsValueType || itemType == typeof(string) || list is DataGrid) return;
            if (!itemType.IsInterface && !itemType.IsAbstract && ViewLocator.FindViewType(itemType) == null) return;
            var tabs = list as TabControl;
            var hasItemTemplate = list.ItemTemplate != null || list.ItemTemplateSelector != null || !string.IsNullOrEmpty(list.DisplayMemberPath);
            if (tabs != null)
            {
                if (!hasItemTemplate)
                    tabs.ItemTemplate = Template(typeof(TextBlock), TextBlock.TextProperty, new Binding("DisplayName") { Mode = BindingMode.OneWay });
                if (tabs.ContentTemplate == null && tabs.ContentTemplateSelector == null)
                    tabs.ContentTemplate = Template(typeof(ContentControl), ViewHost.ModelProperty, new Binding());
            }
            else if (!hasItemTemplate)
                list.ItemTemplate = Template(typeof(ContentControl), ViewHost.ModelProperty, new Binding());
        }

        private static DataTemplate Template(Type elementType, DependencyProperty property, Binding binding)
        {
            var factory = new FrameworkElementFactory(elementType);
            factory.SetBinding(property, binding);
            if (elementType == typeof(ContentControl))
                factory.SetValue(Control.IsTabStopProperty, false);
            return new DataTemplate { VisualTree = factory };
        }

        /// <summary>Binds the property to the path unless the element already sets or binds it.</summary>
        private static void BindFree(FrameworkElement element, DependencyProperty property, string path, BindingMode mode, bool validate = false)
        {
            if (element.ReadLocalValue(property) != DependencyProperty.UnsetValue) return;
            var binding = new Binding(path) { Mode = mode, ValidatesOnDataErrors = validate };
            if (element is TextBox)
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            element.SetBinding(property, binding);
        }

        private static void Invoke(object target, string methodName)
        {
            var method = target == null ? null : FindMethod(target.GetType(), methodName);
            if (method == null) return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        // The most derived member wins: several view models hide a base member with one of their own.
        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var property = type.GetProperties(Members).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (property != null) return property;
            }
            return null;
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, Members, null, Type.EmptyTypes, null);
                if (method != null) return method;
            }
            return null;
        }
    }

    /// <summary>Shows a view model in a ContentControl: its view, found and bound whenever Model changes.</summary>
    internal static class ViewHost
    {
        internal static readonly DependencyProperty ModelProperty =
            DependencyProperty.RegisterAttached("Model", typeof(object), typeof(ViewHost), new PropertyMetadata(null, OnModelChanged));

        private static void OnModelChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            var control = host as ContentControl;
            if (control == null) return;
            if (e.NewValue == null)
            {
                control.Content = null;
                return;
            }
            var view = ViewLocator.LocateForModel(e.NewValue, control, null);
            ViewModelBinder.Bind(e.NewValue, view, null);
            control.Content = view;
        }
    }
}

/*
 * Holds two WPF pieces for editing a typed property value. PropertyValueEditor is a user control
 * that exposes bindable dependency properties for the selected text, the property type, the list
 * of enumerator values and a type tag. PropertyValueTemplateSelector maps a PropertyType value to
 * one of its template properties, which are set from outside, usually in XAML. Several lookup and
 * dictionary kinds share one template.
 */
using System.Windows;
using System.Windows.Controls;
using TelraDor;

namespace BelviRo.Dictionaries
{
    public partial class PropertyValueEditor : UserControl 
    {
        public PropertyValueEditor()
        {
            // Loads the control's XAML half of this partial class, so named elements and bindings
            // only exist after this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// The string passed to Register must stay equal to the wrapper property's name, because
        /// XAML bindings resolve the property by that name; the default is null.
        /// </summary>
        public static readonly DependencyProperty SelectedTextProperty = DependencyProperty.Register("SelectedText", typeof(string), typeof(PropertyValueEditor),
            new PropertyMetadata(null));

        /// <summary>
        /// The wrapper only forwards to GetValue/SetValue, since WPF bindings and styles set the
        /// value directly and skip the wrapper, so logic added here would not run for them.
        /// </summary>
        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        /// <summary>
        /// The default is the enum's zero value, and a change to this value invokes
        /// OnSelectedPropertyTypeChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedPropertyTypeProperty = DependencyProperty.Register(
            nameof(SelectedPropertyType), typeof(PropertyType), typeof(PropertyValueEditor),
            new PropertyMetadata(default(PropertyType), OnSelectedPropertyTypeChanged));

        /// <summary>
        /// WPF calls this after each change of SelectedPropertyType; with an empty body, a change
        /// has no effect beyond the stored value and whatever is bound to it.
        /// </summary>
        private static void OnSelectedPropertyTypeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
        }

        public PropertyType SelectedPropertyType
        {
            get { return (PropertyType) GetValue(SelectedPropertyTypeProperty); }
            set { SetValue(SelectedPropertyTypeProperty, value); }
        }

        #region EnumeratorValuesProperty
        /// <summary>
        /// Passing null metadata gives no change callback and a default value of null, so consumers
        /// must handle an unset list.
        /// </summary>
        public static readonly DependencyProperty EnumeratorValuesProperty =
            DependencyProperty.Register(
                "EnumeratorValues",
                typeof(System.Collections.Generic.IEnumerable<string>), typeof(PropertyValueEditor),
                null);

        public System.Collections.Generic.IEnumerable<string> EnumeratorValues
        {
            get { return (System.Collections.Generic.IEnumerable<string>)GetValue(EnumeratorValuesProperty); }
            set { SetValue(EnumeratorValuesProperty, value); }
        }
        #endregion

        #region PropertyTypeTag
        /// <summary>
        /// Registered like EnumeratorValues: it has no callback and defaults to null.
        /// </summary>
        public static readonly DependencyProperty PropertyTypeTagProperty = DependencyProperty.Register("PropertyTypeTag", typeof(string), typeof(PropertyValueEditor), null);

        public string PropertyTypeTag
        {
            get { return (string)GetValue(PropertyTypeTagProperty); }
            set { SetValue(PropertyTypeTagProperty, value); }
        }
        #endregion
    }

    /// <summary>
    /// Each template property starts as null until it is assigned, so a type whose template was
    /// never set gets a null template.
    /// </summary>
    public class PropertyValueTemplateSelector : DataTemplateSelector
    {
        #region Text
        public DataTemplate TextTemplate
        { get; set; }
        #endregion

        #region TextArea
        public DataTemplate TextAreaTemplate
        { get; set; }
        #endregion

        #region Integer
        public DataTemplate IntegerTemplate
        { get; set; }
        #endregion

        #region Decimal
        public DataTemplate DecimalTemplate
        { get; set; }
        #endregion

        #region Currency
        public DataTemplate CurrencyTemplate
        { get; set; }
        #endregion

        #region Date
        public DataTemplate DateTemplate
        { get; set; }
        #endregion

        #region DateTime
        public DataTemplate DateTimeTemplate
        { get; set; }
        #endregion

        #region Boolean
        public DataTemplate BooleanTemplate
        { get; set; }
        #endregion

        #region Enumerator
        public DataTemplate EnumeratorTemplate
        { get; set; }
        #endregion

        #region Dictionary Selector Templates
        public DataTemplate DictionarySelectorTemplate
        { get; set; }
        public DataTemplate DictionaryEnumeratorSelectorTemplate
        { get; set; }
        #endregion

        /// <summary>
        /// Unboxes item as a PropertyType and returns the matching template property; for example,
        /// Employee falls through the shared lookup cases to DictionarySelectorTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The null check comes first because unboxing a null item in the cast below would
            // throw a NullReferenceException.
            if (item == null) return null;

            DataTemplate template = null;
            // An item that is not a boxed PropertyType, such as a string, makes this cast throw an
            // InvalidCastException.
            PropertyType propertytype = (PropertyType)item;

            // An enum value with no case here leaves template null.
            switch(propertytype)
            {
                case PropertyType.Text:
                    template = TextTemplate;
                    break;
                case PropertyType.TextArea:
                    template = TextAreaTemplate;
                    break;
                case PropertyType.Integer:
                    template = IntegerTemplate;
                    break;
                case PropertyType.Decimal:
                    template = DecimalTemplate;
                    break;
                case PropertyType.Currency:
                    template = CurrencyTemplate;
                    break;
                case PropertyType.Date:
                    template = DateTemplate;
                    break;
                case PropertyType.DateTime:
                    template = DateTimeTemplate;
                    break;
                case PropertyType.Boolean:
                    template = BooleanTemplate;
                    break;
                case PropertyType.Enumerator:
                    template = EnumeratorTemplate;
                    break;
                // All five lookup kinds share one template, so that template has to tell courts,
                // departments, organisations, staff and persons apart itself.
                case PropertyType.Court:
                case PropertyType.Department:
                case PropertyType.Organization:
                case PropertyType.Employee:
                case PropertyType.Persons:
                    template = DictionarySelectorTemplate;
                    break;
                // Values of dictionary tables and session results use the dictionary enumerator
                // template, not EnumeratorTemplate.
                case PropertyType.DictionaryValues:
                case PropertyType.Results:
                    template = DictionaryEnumeratorSelectorTemplate;
                    break;
            }

            // Null is returned for a null item, for an unmatched value, or when the matched
            // template property was never set, and WPF then falls back to its default
            // presentation.
            return template;
        }
    }
}

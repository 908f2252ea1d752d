/*
 * Provides a templated WPF control for typing a decimal number. OnApplyTemplate finds the TextBox
 * named "textBox" in the template. It binds that TextBox's Text two-way to Number through
 * NumericConverter, which formats with StringFormat and parses with the ru-RU culture, so a comma
 * is the decimal separator and every keystroke writes Number. PreviewTextInput and the paste
 * handler let in only digits, a minus sign and one separator, turning a dot into a comma, and
 * Enter writes the text back and reformats it. IsIntegerNumber switches StringFormat, whose
 * callback passes the format on to the converter, and MaxNumber caps Number through the coerce
 * callback and the setter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BelleLor
{
    public class NumericTextBox : Control
    {
        /// <summary>
        /// Stays null until OnApplyTemplate runs; OnGotFocus and SelectAll check for that, while
        /// the TextBox event handlers can only run once it is set.
        /// </summary>
        private TextBox m_TextBox;
        public static readonly DependencyProperty NumberProperty;
        public static readonly DependencyProperty IsIntegerNumberProperty;
        public static readonly DependencyProperty StringFormatProperty;
        public static readonly DependencyProperty TextAlignmentProperty;

        static NumericTextBox()
        {
            // Number binds two-way by default, so a binding on Number writes user edits back to
            // its source without saying Mode=TwoWay. A value above MaxNumber, typed or set, is
            // rejected and the previous Number is kept.
            NumberProperty = DependencyProperty.Register("Number", typeof(decimal), typeof(NumericTextBox), new FrameworkPropertyMetadata((decimal)0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, NumberChangedCallBack, (obj, value) => (decimal)value <= ((NumericTextBox)obj).m_MaxNumber ? value : DependencyProperty.UnsetValue));
            // Its change callback rewrites StringFormat, replacing any custom format with "#" for
            // true and "#.00" for false.
            IsIntegerNumberProperty = DependencyProperty.Register("IsIntegerNumber", typeof(bool), typeof(NumericTextBox), new FrameworkPropertyMetadata(false, IsIntegerNumberChangedCallBack));
            // The default "#.00" always shows two decimals and drops a leading zero, so 0.5 reads
            // ",50" under the binding's ru-RU culture.
            StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(NumericTextBox), new FrameworkPropertyMetadata("#.00", StringFormatChangedCallBack));
            TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(NumericTextBox), new UIPropertyMetadata(TextAlignment.Left));

            // Makes WPF look up this control's default style, which has to supply the template, by
            // the NumericTextBox type rather than by Control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBox), new FrameworkPropertyMetadata(typeof(NumericTextBox)));
        }

        /// <summary>
        /// Each control has its own converter, so each instance formats with its own StringFormat.
        /// </summary>
        private NumericConverter _converter = new NumericConverter();

        /// <summary>
        /// Raised by NumberChangedCallBack, with this control as sender, after Number actually
        /// changes; a value rejected by MaxNumber raises nothing.
        /// </summary>
        public event EventHandler NumberChanged;

        public NumericTextBox()
        {
            // A property-changed callback does not run for a default value, so the converter is
            // seeded here with the default "#.00"; the field initializer above has already created
            // it.
            _converter.StringFormat = StringFormat;
        }

        /// <summary>
        /// Hands focus to the inner TextBox and selects its whole text; before the template is
        /// applied nothing happens, and base.OnGotFocus is not called.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            if (m_TextBox != null)
            {
                m_TextBox.Focus();
                m_TextBox.SelectAll();
            }
        }

        public override void OnApplyTemplate()
        {
            L.Debug();
            L.Debug("Enter method");

            try
            {
                base.OnApplyTemplate();

                // If the template has no TextBox named "textBox", the as-cast yields null,
                // SetBinding throws NullReferenceException, and the catch below logs and rethrows
                // it.
                m_TextBox = Template.FindName("textBox", this) as TextBox;
                // With PropertyChanged as trigger, each keystroke runs ConvertBack and writes
                // Number; text that does not parse writes 0, because Number is a non-nullable
                // decimal.
                m_TextBox.SetBinding(TextBox.TextProperty, new Binding("Number")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent),
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    Converter = _converter,
                    ConverterCulture = new CultureInfo("RU-ru")
                });

                // PreviewKeyDown and Loaded stay attached for the life of the TextBox; the other
                // handlers are removed on Unloaded and added back on Loaded.
                m_TextBox.PreviewTextInput += _textBox_PreviewTextInput;
                m_TextBox.PreviewMouseDown += _textBox_PreviewMouseDown;
                m_TextBox.PreviewMouseUp += _textBox_PreviewMouseUp;
                m_TextBox.Unloaded += _textBox_Unloaded;
                m_TextBox.Loaded += _textBox_Loaded;
                m_TextBox.GotFocus += NumericTextBox_GotFocus;
                m_TextBox.PreviewKeyDown += m_TextBox_PreviewKeyDown;

                DataObject.AddPastingHandler(m_TextBox, PastingEventHandler);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                // Передаём исключение дальше!!!
                throw ex;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Lets callers focus the box and select its text; does nothing before the template is
        /// applied.
        /// </summary>
        public void SelectAll()
        {
            try
            {
                if (m_TextBox != null)
                {
                    m_TextBox.Focus();
                    m_TextBox.SelectAll();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                // Передаём исключение дальше!!!
                throw ex;
            }
        }

        private void NumericTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");

            try
            {
                // Removes every whitespace character, so a grouped display such as "1 234,50"
                // becomes "1234,50"; setting Text also runs the binding and writes Number.
                m_TextBox.Text = Regex.Replace(m_TextBox.Text, @"\s", "");
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                // Передаём исключение дальше!!!
                throw ex;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public decimal Number
        {
            get
            {
                var result = (decimal)this.GetValue(NumberProperty);
                return result;
            }
            set
            {
                // A value above MaxNumber is dropped here before SetValue, so the coerce callback
                // sees such values only from bindings, styles or direct SetValue calls.
                if (value <= m_MaxNumber)
                    this.SetValue(NumberProperty, value);
            }
        }

        private static void NumberChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs arg)
        {
            L.Debug();
            L.Debug("Enter method: obj={0}", obj);

            try
            {
                // This ArgumentNullException is caught by the catch below, so it ends in the
                // message box and never reaches the caller.
                if (obj == null)
                {
                    L.Error("obj is null");
                    throw new ArgumentNullException("obj");
                }

                var break_value = obj as NumericTextBox;
                if (break_value.NumberChanged != null)
                {
                    break_value.NumberChanged(obj, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including any thrown by NumberChanged subscribers, are logged and
                // passed to WELVOLORMessageBox.ShowException instead of being rethrown, so the
                // property change itself stands.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public bool IsIntegerNumber
        {
            get
            {
                return (bool)this.GetValue(IsIntegerNumberProperty);
            }
            set
            {
                this.SetValue(IsIntegerNumberProperty, value);
            }
        }

        private static void IsIntegerNumberChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs arg)
        {
            L.Debug();
            L.Debug("Enter method: obj={0}", obj);

            // Setting StringFormat here runs StringFormatChangedCallBack, which hands the new
            // format to the converter.
            try
            {
                if (obj == null)
                {
                    L.Error("obj is null");
                    throw new ArgumentNullException("obj");
                }

                (obj as NumericTextBox).StringFormat = (bool)arg.NewValue == true ? "#" : "#.00";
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

        public string StringFormat
        {
            get
            {
                return (string)this.GetValue(StringFormatProperty);
            }
            set
            {
                this.SetValue(StringFormatProperty, value);
            }
        }

        private static void StringFormatChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs arg)
        {
            L.Debug();
            L.Debug("Enter method: obj={0}", obj);

            // The converter reads StringFormat on each Convert call, so the new format applies the
            // next time the binding updates the TextBox.
            try
            {
                if (obj == null)
                {
                    L.Error("obj is null");
                    throw new ArgumentNullException("obj");
                }

                (obj as NumericTextBox)._converter.StringFormat = (string)arg.NewValue;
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

        /// <summary>
        /// MaxNumber is a plain field, not a dependency property, so it cannot be bound or styled;
        /// Number's coerce callback enforces it.
        /// </summary>
        private decimal m_MaxNumber = decimal.MaxValue;

        /// <summary>
        /// Lowering the limit does not re-coerce a Number already above it; the limit applies to
        /// the next value set.
        /// </summary>
        public decimal MaxNumber
        {
            get
            {
                return m_MaxNumber;
            }
            set
            {
                m_MaxNumber = value;
            }
        }

        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment)this.GetValue(TextAlignmentProperty);
            }
            set
            {
                this.SetValue(TextAlignmentProperty, value);
            }
        }

        private void PastingEventHandler(object sender, DataObjectEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");

            try
            {
                // Only a pasting event is processed, but the paste itself is cancelled at the end
                // in every case.
                var comandLineEditor = e as DataObjectPastingEventArgs;
                if (comandLineEditor != null)
                {
                    if (comandLineEditor.DataObject.GetDataPresent(typeof(string)))
                    {
                        string text = (string)comandLineEditor.DataObject.GetData(typeof(string)); // Получаем скопированные данные

                        // Example: "12.5 kg." keeps "12.5.", the dot becomes a comma giving
                        // "12,5,", and the trims below leave "12,5".
                        text = new string(text.Where(x => char.IsDigit(x) || (x == '.') || (x == ',')).ToArray()).Replace('.', ','); // Оставляем только цифры и разделители

                        text = text.TrimEnd(',');
                        text = text.TrimStart(',');
                        decimal r;
                        // TryParse without a culture uses the thread's current culture, not the
                        // binding's ru-RU, so which cleaned strings pass depends on the machine
                        // settings; the cleaned text, not the parsed value, goes into the box.
                        if (Decimal.TryParse(text, out r))
                        {
                            // The whole text is replaced rather than inserted at the caret, and
                            // the change is queued on the dispatcher so it runs after this paste
                            // event has finished.
                            this.Dispatcher.BeginInvoke((Action)(() =>
                            {
                                m_TextBox.Text = text;
                            }));
                        }
                    }
                }
                // Cancels the built-in paste, so non-text data, or text that fails to parse,
                // pastes nothing.
                e.CancelCommand();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void _textBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // Loaded and PreviewKeyDown are not removed here. Removing a handler that is not
            // attached does nothing, which the Loaded handler relies on when it calls this method
            // first.
            m_TextBox.PreviewTextInput -= _textBox_PreviewTextInput;
            m_TextBox.PreviewMouseDown -= _textBox_PreviewMouseDown;
            m_TextBox.PreviewMouseUp -= _textBox_PreviewMouseUp;
            m_TextBox.Unloaded -= _textBox_Unloaded;
            m_TextBox.GotFocus -= NumericTextBox_GotFocus;
            DataObject.RemovePastingHandler(m_TextBox, PastingEventHandler);
        }

        /// <summary>
        /// A box loaded again without a new template, as on a tab switch, gets back the handlers
        /// that Unloaded took; they are taken off first, so the first load does not add them twice.
        /// </summary>
        private void _textBox_Loaded(object sender, RoutedEventArgs e)
        {
            _textBox_Unloaded(sender, e);
            m_TextBox.PreviewTextInput += _textBox_PreviewTextInput;
            m_TextBox.PreviewMouseDown += _textBox_PreviewMouseDown;
            m_TextBox.PreviewMouseUp += _textBox_PreviewMouseUp;
            m_TextBox.Unloaded += _textBox_Unloaded;
            m_TextBox.GotFocus += NumericTextBox_GotFocus;
            DataObject.AddPastingHandler(m_TextBox, PastingEventHandler);
        }

        private void _textBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void _textBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");

            try
            {
                // A click that leaves the caret at or past the end of the text selects everything,
                // while a click inside the text keeps the caret where it landed; for "12,50", a
                // click after the last digit gives caret 5 and selects all.
                int caretPos = m_TextBox.CaretIndex;
                string text = m_TextBox.Text;

                if (caretPos < text.Length)
                {
                }
                else
                {
                    m_TextBox.SelectAll();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        private void m_TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter parses the text into Number and then reformats it from Number, so "12,5"
            // becomes "12,50" under "#.00". Text above MaxNumber is rejected by the coerce
            // callback and replaced by the previous value, and the key is not marked handled, so
            // it travels on.
            if (e.Key == Key.Return)
            {
                m_TextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                m_TextBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
                e.Handled = false;
            }
        }

        private void _textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");

            try
            {
                // http://stackoverflow.com/questions/13012635/bindingmode-twoway-does-not-update-the-source-from-the-target

                // Следующая строка кода березалась отсюда:
                // http://stackoverflow.com/questions/13012635/bindingmode-twoway-does-not-update-the-source-from-the-target

                // Используется для того, чтобы перед выполнением операций с текстом
                // в контроле обновить текущую версию текста. 

                m_TextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();

                string text = m_TextBox.Text;

                // A dot or comma is blocked in integer mode; otherwise at most one separator is
                // allowed, and a typed dot becomes a comma, the ru-RU separator the converter
                // parses.
                if (e.Text == "." || e.Text == ",")
                {
                    if (IsIntegerNumber)
                    {
                        e.Handled = true;
                        return;
                    }

                    // With a separator already present, the key is swallowed and the fraction part
                    // is selected: for "12,50" the index is 2, the caret goes to 3 and Select(3,
                    // 2) highlights "50".
                    int index = text.IndexOfAny(new char[] { '.', ',' });
                    if (index != -1)
                    {
                        m_TextBox.CaretIndex = index + 1;
                        m_TextBox.Select(index + 1, text.Length - index - 1);
                        e.Handled = true;
                    }
                    else
                    {
                        // A comma is let through as typed. A dot is swallowed, a comma is inserted
                        // at the caret, and the caret moves to the end, so "12" with the caret at
                        // 2 becomes "12,".
                        if (e.Text == ".")
                        {
                            e.Handled = true;
                            m_TextBox.Text = m_TextBox.Text.Insert(m_TextBox.CaretIndex, ",");
                            m_TextBox.CaretIndex = m_TextBox.Text.Length;
                        }
                    }
                }
                else
                {
                    // Input containing any non-digit character is blocked unless it is exactly
                    // "-", so "7" passes, "a" and "7a" do not, and a minus sign is accepted at any
                    // position.
                    if (e.Text.Any(x => !char.IsDigit(x)) && e.Text != "-")
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }

    internal class NumericConverter : IValueConverter
    {
        internal string StringFormat { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed decimal passes either test; null or a value of any other type gives null.
            if (value is decimal || value is decimal?)
            {
                var d = (decimal?)value;

                if (d == null)
                    return null;

                // Formats with the current StringFormat and the binding's culture: under "#.00"
                // and ru-RU, 1234.5 becomes "1234,50"; under "#", 0 becomes an empty string.
                return d.Value.ToString(StringFormat, culture);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                decimal d;
                // Parses with the culture passed in, so whether a comma counts as the separator
                // does not depend on the machine settings.
                if (decimal.TryParse((string)value, NumberStyles.Number, culture, out d))
                    return d;
            }
            // Text that fails to parse, such as an empty box, yields null for a nullable target
            // and 0 otherwise.
            if (targetType.IsGenericType && targetType.GetGenericTypeDefinition() == (typeof(Nullable<>)))
                return null;

            return 0m;
        }

        #endregion
    }
}

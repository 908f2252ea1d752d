/*
 * Provides a currency input control that wraps a templated TextBox, found as the template part
 * named "textBox", and keeps the decimal Number property in sync with formatted text. Number is
 * bound to the control's own TextBox.TextProperty with a grouped two-decimal format, and written
 * back only when focus leaves or Enter is pressed. Keyboard, paste and mouse handlers on the inner
 * box filter what can be typed and normalise the decimal separator to a comma. Values above
 * MaxNumber are rejected both in the property setter and in the coerce callback. Each change of
 * Number raises NumberChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Globalization;

namespace BelleLor
{
    public class CurrencyTextBoxExt : Control
    {
        public static readonly DependencyProperty IsReadonlyProperty;

        public event EventHandler NumberChanged;

        public static readonly DependencyProperty NumberProperty;

        /// <summary>
        /// Plain field, not a dependency property: lowering it does not re-coerce the current
        /// Number, so a value already above the new limit stays.
        /// </summary>
        private decimal m_MaxNumber = decimal.MaxValue;

        /// <summary>
        /// Null until OnApplyTemplate runs, so every handler that runs earlier has to check it.
        /// </summary>
        private TextBox m_TextBox;

        public static readonly DependencyProperty TextAlignmentProperty;

        public CurrencyTextBoxExt()
        {
            // The control's own TextBox.TextProperty shows Number as "#,#.00" in ru-RU culture,
            // for example 1234.5 becomes "1 234,50". Because the source updates only on LostFocus,
            // typing does not change Number until focus leaves or Enter forces UpdateSource.
            SetBinding(TextBox.TextProperty, new Binding("Number")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self),

                Mode = BindingMode.TwoWay,

                StringFormat = "#,#.00",

                ConverterCulture = new CultureInfo("ru-RU"),
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus
            });
        }

        static CurrencyTextBoxExt()
        {
            // Register dependency properties
            IsReadonlyProperty =
                DependencyProperty.Register("IsReadonly",   //Имя свойства
                                            typeof(bool),   //Тип значения свойства
                                            typeof(CurrencyTextBoxExt), //Тип владельца свойства
                                            new FrameworkPropertyMetadata(false,
                                                                          FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                          (o, args) =>
                                                                          {
                                                                              var ctrl = o as CurrencyTextBoxExt;

                                                                              // This callback can fire before the template is
                                                                              // applied; in that case OnApplyTemplate copies the
                                                                              // value across later.
                                                                              if (ctrl != null && ctrl.m_TextBox != null)
                                                                              {
                                                                                  ctrl.m_TextBox.IsReadOnly = (bool) args.NewValue;
                                                                              }
                                                                          }));

            NumberProperty =
                DependencyProperty.Register("Number",
                                            typeof(decimal),
                                            typeof(CurrencyTextBoxExt),
                                            new FrameworkPropertyMetadata(0m,
                                                                          FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                          NumberChangedCallBack,
                                                                          // A value above MaxNumber, typed or set, is rejected.
                                                                          (o, value) => (decimal) value <= ((CurrencyTextBoxExt) o).m_MaxNumber ? value : DependencyProperty.UnsetValue));

            TextAlignmentProperty =
                DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(CurrencyTextBoxExt),
                                            new UIPropertyMetadata(TextAlignment.Left));


            // Without this override the control would not pick up a default style, and so would
            // have no template and no "textBox" part.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CurrencyTextBoxExt),

                new FrameworkPropertyMetadata(typeof(CurrencyTextBoxExt)));
        }

        /// <summary>
        /// Focus is handed on to the inner box, with everything selected, so that typing replaces
        /// the whole amount.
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
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                base.OnApplyTemplate();

                // The template must contain a TextBox named "textBox". If it does not, the cast
                // gives null, and the subscriptions below throw; the exception is logged and
                // rethrown.
                m_TextBox = Template.FindName("textBox", this) as TextBox;

                m_TextBox.PreviewTextInput += _textBox_PreviewTextInput;
                m_TextBox.PreviewMouseDown += _textBox_PreviewMouseDown;
                m_TextBox.PreviewMouseUp += _textBox_PreviewMouseUp;
                m_TextBox.Unloaded += _textBox_Unloaded;
                m_TextBox.Loaded += _textBox_Loaded;
                m_TextBox.GotFocus += CurrencyTextBoxExt_GotFocus;
                m_TextBox.PreviewKeyDown += m_TextBox_PreviewKeyDown;

                // IsReadonly may have been set before the template existed, so the value is copied
                // here.
                m_TextBox.IsReadOnly = IsReadonly;

                DataObject.AddPastingHandler(m_TextBox, PastingEventHandler);
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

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
                throw;
            }
        }

        private void CurrencyTextBoxExt_GotFocus(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Strips the whitespace group separators when editing starts, so "1 234,50"
                // becomes "1234,50" and the caret positions used by the input handlers count only
                // digits and the comma.
                m_TextBox.Text = Regex.Replace(m_TextBox.Text, @"\s", "");
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        #region Public properties

        /// <summary>
        ///     Accessor property is read-only
        ///     Доступна ли для редактирования
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                return (bool) GetValue(IsReadonlyProperty);
            }
            set
            {
                // The setter writes straight to the inner box; a binding or SetValue skips this
                // setter, and the property callback covers that case.
                if (m_TextBox != null)
                    m_TextBox.IsReadOnly = value;
                SetValue(IsReadonlyProperty, value);
            }
        }

        public decimal Number
        {
            get

            {
                var num = (decimal) GetValue(NumberProperty);

                return num;
            }
            set
            {
                // Values above MaxNumber are dropped without notice. The coerce callback drops
                // them too when bindings and SetValue write the property directly.
                if (value <= m_MaxNumber)
                    SetValue(NumberProperty, value);
            }
        }

        private static void NumberChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs arg)
        {
            L.Debug("");
            L.Debug("Enter method: obj={0}", obj);
            try
            {
                if (obj == null)
                {
                    L.Error("obj is null");
                    throw new ArgumentNullException("obj");
                }

                // Listeners learn only that Number changed; the old and new values have to be read
                // from the control.
                if ((obj as CurrencyTextBoxExt).NumberChanged != null)
                {
                    (obj as CurrencyTextBoxExt).NumberChanged(obj, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by NumberChanged handlers are logged and shown to the user,
                // not propagated to whoever set Number.
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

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

        /// <summary>
        ///     Gets or sets a value that indicates how the contents of the element are aligned.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment) GetValue(TextAlignmentProperty);
            }
            set
            {
                SetValue(TextAlignmentProperty, value);
            }
        }

        #endregion

        private void PastingEventHandler(object sender, DataObjectEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                var pasteEventArgs = e as DataObjectPastingEventArgs;
                if (pasteEventArgs != null)
                {
                    if (pasteEventArgs.DataObject.GetDataPresent(typeof (String)))
                    {
                        String sText = (String) pasteEventArgs.DataObject.GetData(typeof (String));

                        // Keeps only digits, '.' and ',' and turns every '.' into ','; "12.50 USD"
                        // becomes "12,50".
                        sText = new string(
                            sText.Where(x => Char.IsDigit(x) || x == '.' || x == ',')
                                 .ToArray()).Replace('.', ',');

                        // Trimming the outer commas turns ",5," into "5", so a bare separator
                        // cannot lead or trail the pasted text.
                        sText = sText.TrimEnd(',');
                        sText = sText.TrimStart(',');

                        decimal outValue;
                        // The parse, in the current culture, only decides whether to accept the
                        // paste; the box receives the cleaned string, not outValue. An empty
                        // result fails the parse and inserts nothing.
                        if (decimal.TryParse(sText, out outValue))
                        {
                            Dispatcher.BeginInvoke(
                                (Action) (() =>
                                              {
                                                  // Deferred until after the paste event completes,
                                                  // and it replaces the whole text instead of
                                                  // inserting at the caret.
                                                  m_TextBox.Text = sText;
                                              }));
                        }
                    }
                }

                // The built-in paste is always cancelled, so only the cleaned text set above can
                // reach the box.
                e.CancelCommand();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void _textBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // The Loaded and PreviewKeyDown handlers stay attached here; Loaded has to survive so
            // it can reattach the others.
            m_TextBox.PreviewTextInput -= _textBox_PreviewTextInput;
            m_TextBox.PreviewMouseDown -= _textBox_PreviewMouseDown;
            m_TextBox.PreviewMouseUp -= _textBox_PreviewMouseUp;
            m_TextBox.Unloaded -= _textBox_Unloaded;
            m_TextBox.GotFocus -= CurrencyTextBoxExt_GotFocus;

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
            m_TextBox.GotFocus += CurrencyTextBoxExt_GotFocus;
            DataObject.AddPastingHandler(m_TextBox, PastingEventHandler);
        }

        private void _textBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void _textBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // A click at or after the end of the text selects everything, while a click inside
                // the text keeps the caret: in "150,00", a click past the last digit gives caret 6
                // and selects all.
                int index = m_TextBox.CaretIndex;
                string str = m_TextBox.Text;
                if (index < str.Length)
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
                L.Debug("");
            }
        }

        private void m_TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter pushes the typed text into Number, and then reads it back so that it shows
                // formatted again. This relies on the template binding the inner box's Text.
                m_TextBox.GetBindingExpression(TextBox.TextProperty)
                         .UpdateSource();
                m_TextBox.GetBindingExpression(TextBox.TextProperty)
                         .UpdateTarget();

                // The key is left unhandled so Enter keeps routing to other handlers after the
                // commit.
                e.Handled = false;
            }
        }

        private void _textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                string txt = m_TextBox.Text;

                // Only one . or ,

                if (e.Text == "." || e.Text == ",")
                {
                    // With a separator already present, the typed separator is swallowed, and the
                    // caret jumps to the fraction, which gets selected: in "12,50", typing "."
                    // selects "50".
                    int index = txt.IndexOfAny(new[] {'.', ','});
                    if (index != -1)
                    {
                        m_TextBox.CaretIndex = index + 1;
                        m_TextBox.Select(index + 1, txt.Length - index - 1);
                        e.Handled = true;
                    }
                    else
                    {
                        // A first "." is stored as ","; a first "," passes through unchanged.
                        if (e.Text == ".")
                        {
                            e.Handled = true;
                            m_TextBox.Text = m_TextBox.Text.Insert(m_TextBox.CaretIndex, ",");
                            // The caret goes to the end of the text, not just after the inserted
                            // comma.
                            m_TextBox.CaretIndex = m_TextBox.Text.Length;
                        }
                    }
                }
                else
                {
                    // Any input other than digits is rejected, except a lone "-"; a paste goes
                    // through PastingEventHandler instead.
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
                L.Debug("");
            }
        }
    }
}

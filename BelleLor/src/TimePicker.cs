/*
 * Implements a time-entry control that edits a DateTime through a templated TextBox, which shows
 * the time as HH:mm or HH:mm:ss. Mouse clicks and the Left/Right keys move a two-character
 * selection between the hour, minute and second fields, and the selection's position sets
 * m_SelectedElement. Up/Down keys, the mouse wheel and the routed Up/Down commands then step the
 * selected field with wrap-around. Digit keys type a field's value two digits at a time. Three
 * shared flags (_IsSelectionChanged, _IsNumberChanged, m_IsSecondNumberChanged) keep selection
 * snapping and digit-pair entry from interfering when setting Time rewrites the bound text and
 * moves the selection.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Linq;
using System.Globalization;
using System.Windows.Media;

namespace BelleLor
{
    public class TimePicker : Control
    {
        /// <summary>
        /// Chooses the display string format in OnApplyTemplate and whether the Seconds field can
        /// be reached with Left/Right.
        /// </summary>
        public enum TimePickerFormat
        {
            Long,//hh:mm:ss
            Short,//hh:mm
        }

        /// <summary>
        /// Names the field under the two-character selection: Hour at text offset 0, Minute at 3,
        /// Seconds at 6.
        /// </summary>
        enum TimeSelectedElement
        {
            Hour,
            Minute,
            Seconds
        }

        /// <summary>
        /// Up/Down step the selected field's value and Left/Right move the selection; only the
        /// matching pairs are handled by each consumer.
        /// </summary>
        enum UpDownAction
        {
            Up,
            Down,
            Left,
            Right
        }

        #region Свойства зависимости
        /// <summary>
        /// Defaults to Short, so the text shows hours and minutes only unless Long is set before
        /// the template is applied.
        /// </summary>
        public static readonly DependencyProperty TimeFormatProperty = DependencyProperty.Register("TimeFormat", typeof(TimePickerFormat), typeof(TimePicker), new FrameworkPropertyMetadata(TimePickerFormat.Short));
        public TimePickerFormat TimeFormat
        {
            get { return (TimePickerFormat)GetValue(TimeFormatProperty); }
            set { SetValue(TimeFormatProperty, value); }
        }

        /// <summary>
        /// Binds two-way by default so a bound source receives each step or typed digit; the
        /// default is new DateTime(), which is 00:00:00 on the minimum date, and every edit keeps
        /// the date part unchanged.
        /// </summary>
        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register("Time", typeof(DateTime), typeof(TimePicker), new FrameworkPropertyMetadata(new DateTime(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public DateTime Time
        {
            set { SetValue(TimeProperty, value); }
            get { return (DateTime)GetValue(TimeProperty); }
        }

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(TimePicker), new UIPropertyMetadata(TextAlignment.Left));
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
        #endregion


        /// <summary>
        /// Template part named "textBox", set in OnApplyTemplate; the SelectText overloads
        /// dereference it without a null check, so they need the template applied first.
        /// </summary>
        private TextBox m_TextBox = null;
        /// <summary>
        /// Null means no field is selected, which disables the Up/Down commands and makes digit and
        /// arrow handling do nothing.
        /// </summary>
        private TimeSelectedElement? m_SelectedElement = null;

        public TimePicker()
        {
            // The control itself takes no focus, so keyboard focus lands on the inner TextBox
            // whose preview events drive all editing.
            this.IsTabStop = false;
            Focusable = false;

            // These bindings let TimePickerCommands.UpCommand/DownCommand step the selected field
            // from outside, for example from template buttons.
            CommandBindings.Add(new CommandBinding(TimePickerCommands.DownCommand, commandDown_Executed, commandDown_CanExecute));
            CommandBindings.Add(new CommandBinding(TimePickerCommands.UpCommand, commandUp_Executed, commandUp_CanExecute));
        }

        static TimePicker()
        {
            // Makes WPF look up the default style keyed on TimePicker, which must supply the
            // template containing the "textBox" part.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }

        #region Команды
        private void commandDown_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Commands are enabled only while a field is selected, so they are disabled after
            // focus loss clears the selection.
            e.CanExecute = IsCanExecuteUpDownCommand();
        }
        private void commandDown_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ChangeSelectedElement(UpDownAction.Down);
        }

        private void commandUp_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsCanExecuteUpDownCommand();
        }
        private void commandUp_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ChangeSelectedElement(UpDownAction.Up);
        }
        /// <summary>
        /// True while code moves the selection, so the SelectionChanged handler does not snap the
        /// selection again and re-enter SelectText.
        /// </summary>
        bool _IsSelectionChanged = false;
        /// <summary>
        /// True while a typed digit is rewriting Time, so SelectionChanged ignores the caret moves
        /// that the text update causes and SelectText keeps the digit-pair state.
        /// </summary>
        bool _IsNumberChanged = false;
        /// <summary>
        /// False means the next digit is the first of a pair and replaces the whole field; true
        /// means it is the second and is combined with the field's current value.
        /// </summary>
        bool m_IsSecondNumberChanged = false;
        /// <summary>
        /// Applies one typed digit to the selected field. The first digit of a pair sets the field
        /// to that digit, and the second builds a two-digit value clamped to the field's maximum.
        /// After the second digit, the selection moves on to the next field.
        /// </summary>
        void ChangeSelectedElement(byte number)
        {
            if (!m_SelectedElement.HasValue) return;

            _IsNumberChanged = true;

            switch (m_SelectedElement.Value)
            {
                case TimeSelectedElement.Hour:
                    {
                        // First digit of a pair: subtract the current hour and add the digit, so
                        // typing 7 at 14:30 gives 07:30 on the same date.
                        if (!m_IsSecondNumberChanged)
                            Time = (Time.AddHours(-Time.Hour)).AddHours(number);
                        else
                        {
                            int hour = Time.Hour;
                            // Second digit, traced: first key 1 set the hour to 1, so
                            // hourFirstNumber = 1 - 0 = 1; second key 5 gives 1*10 + 5 = 15, so
                            // the hour becomes 15.
                            int hourFirstNumber = hour - (int)(Time.Hour / 10);
                            if (hourFirstNumber > 2) hourFirstNumber = 2;
                            // Clamps to 23: after a first key 2, a second key 7 gives 27, so
                            // number becomes 23 - 20 = 3 and the hour is 23.
                            if (number + hourFirstNumber * 10 > 23) number = (byte)(23 - hourFirstNumber * 10);
                            Time = (Time.AddHours(-Time.Hour)).AddHours(number).AddHours(hourFirstNumber * 10);
                        }
                        break;
                    }

                case TimeSelectedElement.Minute:
                    {
                        if (!m_IsSecondNumberChanged)
                            Time = (Time.AddMinutes(-Time.Minute)).AddMinutes(number);
                        else
                        {
                            // Same pair scheme as hours with a limit of 59: first key 4 sets
                            // minute 4, and second key 5 gives 4*10 + 5 = 45.
                            int minute = Time.Minute;
                            int minuteFirstNumber = minute - (int)(Time.Minute / 10);
                            if (minuteFirstNumber > 5) minuteFirstNumber = 5;
                            if (number + minuteFirstNumber * 10 > 59) number = (byte)(59 - minuteFirstNumber * 10);
                            Time = (Time.AddMinutes(-Time.Minute)).AddMinutes(number).AddMinutes(minuteFirstNumber * 10);
                        }
                        break;
                    }

                case TimeSelectedElement.Seconds:
                    {
                        if (!m_IsSecondNumberChanged)
                            Time = (Time.AddSeconds(-Time.Second)).AddSeconds(number);
                        else
                        {
                            // Seconds follow the minutes scheme, with the tens value capped at 5
                            // and the result clamped to 59.
                            int second = Time.Second;
                            int secondFirstNumber = second - (int)(Time.Second / 10);
                            if (secondFirstNumber > 5) secondFirstNumber = 5;
                            if (number + secondFirstNumber * 10 > 59) number = (byte)(59 - secondFirstNumber * 10);
                            Time = (Time.AddSeconds(-Time.Second)).AddSeconds(number).AddSeconds(secondFirstNumber * 10);
                        }
                        break;
                    }
            }

            // After the second digit, jump to the next field; the re-select below then sees the
            // selection already in place and returns early.
            if (m_IsSecondNumberChanged) SelectText(UpDownAction.Right);
            SelectText(m_SelectedElement.Value);
            // Toggled here rather than in SelectText because _IsNumberChanged is still true, so
            // SelectText leaves the flag alone during digit entry.
            m_IsSecondNumberChanged = !m_IsSecondNumberChanged;

            _IsNumberChanged = false;
        }


        /// <summary>
        /// Steps the selected field by one with wrap-around, for example minute 59 Up gives 00 and
        /// hour 00 Down gives 23. Wrapping adds or subtracts within the same unit, so the hour and
        /// date never carry over. Left and Right are ignored here.
        /// </summary>
        void ChangeSelectedElement(UpDownAction action)
        {
            if (m_SelectedElement.HasValue)
            {
                _IsSelectionChanged = true;
                switch (m_SelectedElement.Value)
                {
                    case TimeSelectedElement.Hour:
                        if (action == UpDownAction.Up)
                        {
                            // At 23, AddHours(-23) returns to 00 on the same date instead of
                            // rolling into the next day.
                            if (Time.Hour != 23)
                                Time = Time.AddHours(1);
                            else
                                Time = Time.AddHours(-23);
                        }
                        else if (action == UpDownAction.Down)
                        {
                            // At 00, AddHours(23) goes to 23 on the same date instead of the
                            // previous day.
                            if (Time.Hour != 0)
                                Time = Time.AddHours(-1);
                            else
                                Time = Time.AddHours(23);
                        }
                        break;

                    case TimeSelectedElement.Minute:
                        if (action == UpDownAction.Up)
                        {
                            if (Time.Minute != 59)
                                Time = Time.AddMinutes(1);
                            else
                                Time = Time.AddMinutes(-59);
                        }
                        else if (action == UpDownAction.Down)
                        {
                            if (Time.Minute != 0)
                                Time = Time.AddMinutes(-1);
                            else
                                Time = Time.AddMinutes(59);
                        }
                        break;

                    case TimeSelectedElement.Seconds:
                        if (action == UpDownAction.Up)
                        {
                            if (Time.Second != 59)
                                Time = Time.AddSeconds(1);
                            else
                                Time = Time.AddSeconds(-59);
                        }
                        else if (action == UpDownAction.Down)
                        {
                            if (Time.Second != 0)
                                Time = Time.AddSeconds(-1);
                            else
                                Time = Time.AddSeconds(59);
                        }
                        break;
                }
                // Setting Time rewrites the bound text, so the field's two characters are selected
                // again; _IsSelectionChanged is still true, so SelectionChanged does not snap in
                // the meantime.
                SelectText(m_SelectedElement.Value);
                _IsSelectionChanged = false;
            }
        }

        private bool IsCanExecuteUpDownCommand()
        {
            return m_SelectedElement.HasValue;
        }
        #endregion

        #region События
        public override void OnApplyTemplate()
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                base.OnApplyTemplate();

                // FindName returns null if the template has no "textBox" element; the SetBinding
                // call below then throws, and the exception is logged and rethrown.
                m_TextBox = Template.FindName("textBox", this) as TextBox;
                // The string format is read once here, so a later change to TimeFormat does not
                // change the displayed format until the template is applied again; the Russian
                // culture fixes how the text is formatted and parsed.
                m_TextBox.SetBinding(TextBox.TextProperty, new Binding("Time")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent),
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    StringFormat = TimeFormat == TimePickerFormat.Long ? "{0:HH\\:mm\\:ss}" : "{0:HH\\:mm}",
                    ConverterCulture = new CultureInfo("RU-ru"),
                });
                m_TextBox.AllowDrop = false;
                m_TextBox.SelectionOpacity = 0.3;
                m_TextBox.SelectionBrush = Brushes.DarkOrange;
                // All edits go through these handlers: text input and every key except Tab are
                // swallowed, and the selection is snapped to whole fields.
                m_TextBox.PreviewTextInput += m_TextBox_PreviewTextInput;
                m_TextBox.PreviewKeyDown += m_TextBox_PreviewKeyDown;
                m_TextBox.SelectionChanged += new RoutedEventHandler(m_TextBox_SelectionChanged);
                m_TextBox.PreviewGotKeyboardFocus += new KeyboardFocusChangedEventHandler(m_TextBox_PreviewGotKeyboardFocus);
                m_TextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(m_TextBox_PreviewLostKeyboardFocus);
                m_TextBox.PreviewMouseWheel += new MouseWheelEventHandler(m_TextBox_PreviewMouseWheel);
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception", "");
                throw e;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void m_TextBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive wheel delta (scrolling away from the user) steps up and a negative delta
            // steps down; zero does nothing.
            if (e.Delta > 0)
                ChangeSelectedElement(UpDownAction.Up);
            else if (e.Delta < 0)
                ChangeSelectedElement(UpDownAction.Down);
        }

        void m_TextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Leaving the box clears both the visible selection and m_SelectedElement, which
            // disables the Up/Down commands.
            if (m_TextBox != null)
            {
                SelectText(-1);
            }
        }

        void m_TextBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (m_TextBox != null)
            {
                // On focus, the two characters from the current caret are selected, and the
                // selected field is set by the offset range used in SelectText.
                SelectText(m_TextBox.SelectionStart);
            }
        }

        private void m_TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Ignores caret moves caused by a digit rewriting the text; ChangeSelectedElement
                // restores the selection itself.
                if (_IsNumberChanged) return;
                int start = m_TextBox.SelectionStart;
                if (!_IsSelectionChanged)
                {
                    // Snaps a click to its field: caret 0–2 gives hours, 3–5 minutes and 6–8
                    // seconds; in Short format the end position 5 therefore selects minutes.
                    if (start <= 2)
                        start = 0;
                    else if (start <= 5)
                        start = 3;
                    else if (start <= 8)
                        start = 6;
                    SelectText(start);
                }
            }
            catch (Exception ee)
            {
                L.Exception(ee, "General exception", "");
                throw ee;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Moves the selection cyclically between fields; in Short format Seconds is skipped, so
        /// Right from minutes returns to hours.
        /// </summary>
        void SelectText(UpDownAction action)
        {
            if (!m_SelectedElement.HasValue) return;

            switch (action)
            {
                case UpDownAction.Left:
                    {
                        if (m_SelectedElement.Value == TimeSelectedElement.Hour && TimeFormat != TimePickerFormat.Short)
                            SelectText(TimeSelectedElement.Seconds);
                        else if (m_SelectedElement.Value == TimeSelectedElement.Hour && TimeFormat == TimePickerFormat.Short)
                            SelectText(TimeSelectedElement.Minute);
                        else if (m_SelectedElement.Value == TimeSelectedElement.Minute)
                            SelectText(TimeSelectedElement.Hour);
                        else if (m_SelectedElement.Value == TimeSelectedElement.Seconds)
                            SelectText(TimeSelectedElement.Minute);
                        break;
                    }

                case UpDownAction.Right:
                    {
                        if (m_SelectedElement.Value == TimeSelectedElement.Hour)
                            SelectText(TimeSelectedElement.Minute);
                        else if (m_SelectedElement.Value == TimeSelectedElement.Minute && TimeFormat != TimePickerFormat.Short)
                            SelectText(TimeSelectedElement.Seconds);
                        else if (m_SelectedElement.Value == TimeSelectedElement.Minute && TimeFormat == TimePickerFormat.Short)
                            SelectText(TimeSelectedElement.Hour);
                        else if (m_SelectedElement.Value == TimeSelectedElement.Seconds)
                            SelectText(TimeSelectedElement.Hour);
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps a field to its fixed offset in the HH:mm:ss text; the separators make each field
        /// start three characters after the previous one.
        /// </summary>
        void SelectText(TimeSelectedElement element)
        {
            switch (element)
            {
                case TimeSelectedElement.Hour:
                    {
                        SelectText(0);
                        break;
                    }
                case TimeSelectedElement.Minute:
                    {
                        SelectText(3);
                        break;
                    }
                case TimeSelectedElement.Seconds:
                    {
                        SelectText(6);
                        break;
                    }
            }
        }

        /// <summary>
        /// Selects two characters at start, or clears the selection when start is negative, then
        /// derives m_SelectedElement from start. Any selection change outside digit entry restarts
        /// digit-pair entry.
        /// </summary>
        void SelectText(int start)
        {
            // Returning when the selection is already in place stops the loop in which setting the
            // selection raises SelectionChanged, which calls back here.
            if (m_TextBox.SelectionStart == start && m_TextBox.SelectionLength == 2)
                return;

            // Setting SelectionStart and SelectionLength raises SelectionChanged, which this flag
            // tells to leave alone.
            _IsSelectionChanged = true;
            if (start >= 0)
            {
                m_TextBox.SelectionStart = start;
                m_TextBox.SelectionLength = 2;
            }
            else
            {
                m_TextBox.SelectionStart = 0;
                m_TextBox.SelectionLength = 0;
            }

            if (!_IsNumberChanged)
                m_IsSecondNumberChanged = false;

            _IsSelectionChanged = false;

            // Offsets above 8 also clear the selected field, so digits and arrows are ignored
            // until a field is chosen again.
            if (start == -1)
                m_SelectedElement = null;
            else if (start <= 2)
                m_SelectedElement = TimeSelectedElement.Hour;
            else if (start <= 5)
                m_SelectedElement = TimeSelectedElement.Minute;
            else if (start <= 8)
                m_SelectedElement = TimeSelectedElement.Seconds;
            else m_SelectedElement = null;
        }

        private void m_TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Tab passes through so focus can leave; every other key is marked handled below,
                // so Backspace, Delete and typing never edit the text directly.
                if (e.Key != Key.Tab)
                {
                    if (e.Key == Key.Down)
                    {
                        ChangeSelectedElement(UpDownAction.Down);
                    }
                    else if (e.Key == Key.Up)
                    {
                        ChangeSelectedElement(UpDownAction.Up);
                    }
                    else if (e.Key == Key.Left)
                    {
                        SelectText(UpDownAction.Left);
                    }
                    else if (e.Key == Key.Right)
                    {
                        SelectText(UpDownAction.Right);
                    }
                    else if(((int)e.Key >= (int)Key.D0 && (int)e.Key <= (int)Key.D9) ||
                        ((int)e.Key >= (int)Key.NumPad0 && (int)e.Key <= (int)Key.NumPad9))
                    {
                        // The key name holds the digit, as in D5 or NumPad5, so the first digit
                        // character in the name is the typed value.
                        string k = e.Key.ToString();
                        char d = k.ToList().Where(x => Char.IsDigit(x)).FirstOrDefault();
                        // FirstOrDefault yields the null character when no digit is found, so such
                        // keys are skipped.
                        if (d != '\x0000')
                        {
                            byte b = Convert.ToByte(d.ToString());
                            ChangeSelectedElement(b);
                        }
                    }
                    e.Handled = true;
                }
            }
            catch (Exception ee)
            {
                L.Exception(ee, "General exception", "");
                throw ee;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void m_TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                // Swallows all text input, so characters reach the value only as digit keys
                // through PreviewKeyDown.
                e.Handled = true;
            }
            catch (Exception ee)
            {
                L.Exception(ee, "General exception", "");
                throw ee;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
        #endregion
    }

    /// <summary>
    /// Routed commands handled by the bindings that each TimePicker adds in its constructor; they
    /// run only while a field is selected.
    /// </summary>
    public static class TimePickerCommands
    {
        public readonly static RoutedUICommand UpCommand = new RoutedUICommand("Up", "Up", typeof(TimePicker));
        public readonly static RoutedUICommand DownCommand = new RoutedUICommand("Down", "Down", typeof(TimePicker));
    }
}

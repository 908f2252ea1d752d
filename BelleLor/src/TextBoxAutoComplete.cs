using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BelleLor
{
    /// <summary>
    /// An editable ComboBox that asks for its suggestions: each text the user types is passed to
    /// PatternChanged, and the list a handler puts into DataSource becomes the drop-down items,
    /// which then open. Choosing an item does not ask again.
    /// </summary>
    public class TextBoxAutoComplete : ComboBox
    {
        public class AutoCompleteArgs : EventArgs
        {
            public AutoCompleteArgs(string pattern)
            {
                Pattern = pattern;
            }

            /// <summary>
            /// The text typed so far.
            /// </summary>
            public string Pattern { get; private set; }

            /// <summary>
            /// The suggestions for Pattern; left null, the items stay as they are.
            /// </summary>
            public IEnumerable DataSource { get; set; }
        }

        public event EventHandler<AutoCompleteArgs> PatternChanged;

        private bool m_Updating;

        public TextBoxAutoComplete()
        {
            IsEditable = true;
            IsTextSearchEnabled = false;
            StaysOpenOnEdit = true;
            AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(TextBoxAutoComplete_TextChanged));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // The chosen item's text replaces the typed one; that is not a new pattern.
            m_Updating = true;
            try
            {
                base.OnSelectionChanged(e);
            }
            finally
            {
                m_Updating = false;
            }
        }

        private void TextBoxAutoComplete_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_Updating || PatternChanged == null)
                return;

            AutoCompleteArgs args = new AutoCompleteArgs(Text);
            PatternChanged(this, args);
            if (args.DataSource == null)
                return;

            // New items would otherwise replace the text being typed and move the caret.
            m_Updating = true;
            try
            {
                TextBox textBox = GetTemplateChild("PART_EditableTextBox") as TextBox;
                string text = Text;
                int caret = textBox != null ? textBox.CaretIndex : text.Length;

                ItemsSource = args.DataSource;
                SelectedItem = null;
                Text = text;
                if (textBox != null)
                    textBox.CaretIndex = caret;

                IsDropDownOpen = HasItems;
            }
            finally
            {
                m_Updating = false;
            }
        }
    }
}

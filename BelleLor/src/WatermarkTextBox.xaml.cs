/*
 * Wraps an inner TextBox named _textBox and exposes Text and WatermarkText as dependency
 * properties. Setting Text copies the new value into the inner box.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelleLor
{
	/// <summary>
	/// Interaction logic for WatermarkTextBox.xaml
	/// </summary>
	public partial class WatermarkTextBox : UserControl
	{
		public static readonly DependencyProperty WatermarkTextProperty =
			DependencyProperty.Register("WatermarkText", typeof(string), typeof(WatermarkTextBox));

		public string WatermarkText { get { return (string)GetValue(WatermarkTextProperty); } set { SetValue(WatermarkTextProperty, value); } }


		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(WatermarkTextBox),
			new PropertyMetadata(TextPropertyChanged));

		public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }

		static void TextPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			WatermarkTextBox o = obj as WatermarkTextBox;

			o._textBox.Text = (string)e.NewValue;
		}


		public WatermarkTextBox()
		{
			InitializeComponent();
			_textBox.TextChanged += new TextChangedEventHandler(_textBox_TextChanged);
		}

		public event TextChangedEventHandler TextChanged;

		/// <summary>
		/// Re-raises the inner box's event with this control as sender and the original arguments;
		/// nothing happens when no handler is attached.
		/// </summary>
		void _textBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (TextChanged != null) TextChanged(this, e);
		}
	}
}

/*
 * Shows a modal text prompt. ShowDialog builds a WELVOLORWindow and puts a new TextCtrl in its
 * ContentGrid. It sets up single-line or multi-line editing and chooses which parts are visible.
 * It returns the entered text only when the dialog closes with a true result. The control also
 * serves the window through its IPSKWindow and IPSKVerifyWindow members, and Verify runs the
 * optional comparer given to ShowDialog with the stored object id.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace BelleLor
{
	/// <summary>
	/// Логика взаимодействия для WindowText.xaml
	/// </summary>
	public partial class TextCtrl : UserControl, IPSKWindow, IPSKVerifyWindow
	{
		/// <summary>
		/// Set only by ShowDialog; when it stays null, Verify accepts any text.
		/// </summary>
		CompareStringsDelegate m_StringComparer = null;
		long m_ObjId = 0;
		public delegate bool CompareStringsDelegate(string stringToCompare, long objID = 0);

		public TextCtrl()
		{
			InitializeComponent();
		}

		public string TextInput
		{
			get { return textBoxInput.Text; }
			set { textBoxInput.Text = value; }
		}

		public string TextInfo
		{
			get { return textBlockInfo.Text; }
			set { textBlockInfo.Text = value; }
		}

		public string TextAdditional
		{
			get;
			set;
		}

		public static string ShowDialog(string input, string info, string additional = null, CompareStringsDelegate stringComparer = null,
			bool isMultiLine = false, int maxLength = 0, double winWidth = 600, double? winHeight = null, long objId = 0, string title = null)
		{
			WELVOLORWindow win = new WELVOLORWindow();
			TextCtrl editor = new TextCtrl();
			if (!isMultiLine)
			{
				// Height is fixed by giving MinHeight and MaxHeight the same value: 180 for one
				// line, or 360 in the multi-line branch, unless winHeight is supplied.
				win.MinHeight = win.MaxHeight = winHeight.HasValue ? winHeight.Value : 180;
				editor.textBoxInput.AcceptsReturn = false;
				editor.textBoxInput.VerticalAlignment = VerticalAlignment.Center;
			}
			else
			{
				win.MinHeight = win.MaxHeight = winHeight.HasValue ? winHeight.Value : 360;
				editor.textBoxInput.AcceptsReturn = true;
				editor.textBoxInput.VerticalAlignment = VerticalAlignment.Stretch;
			}

			win.MinWidth = 200;
			win.MaxWidth = 600;
			// WPF limits Width to the MinWidth and MaxWidth range, so a winWidth of 800 is shown
			// at 600 and a winWidth of 100 at 200.
			win.Width = winWidth;
			win.buttonApply.Visibility = Visibility.Collapsed;
			// With no usable title, the dialog copies the title of the application's main window.
			win.Title = String.IsNullOrWhiteSpace(title) ? Application.Current.MainWindow.Title : title;
			editor.m_StringComparer = stringComparer;
			editor.m_ObjId = objId;

			if (info != null)
			{
				editor.textBoxInput.Visibility = Visibility.Visible;
				editor.TextInfo = info;
			}
			else

				editor.textBoxInput.Visibility = Visibility.Collapsed;

			// This check runs after the info check, so whether input is null decides if
			// textBoxInput ends up visible.
			if (input != null)
			{
				editor.TextInput = input;
				editor.textBoxInput.Visibility = Visibility.Visible;
			}
			else
			{
				editor.textBoxInput.Visibility = Visibility.Collapsed;
			}

			if (!String.IsNullOrEmpty(additional))
			{
				editor.borderInfo.Visibility = Visibility.Visible;
				editor.TextAdditional = additional;
			}
			else
				editor.borderInfo.Visibility = Visibility.Collapsed;

			win.ContentGrid.Child = editor;
			string ret = null;
			editor.Loaded += new RoutedEventHandler(editor.editor_Loaded);
			// ShowDialog on the window returns a nullable bool; any result other than true leaves
			// ret null.
			if (win.ShowDialog().Value)
			{
				ret = editor.TextInput;
			}

			editor.Loaded += new RoutedEventHandler(editor.editor_Loaded);
			return ret;
		}

		private void editor_Loaded(object sender, RoutedEventArgs e)
		{
			this.textBoxInput.Focus();
		}



		public void Apply()
		{
		}

		public bool IsReadySave
		{
			get { return textBoxInput.Text != "";  }
		}

		public long ContentObject
		{
			get { return 0; }
			set { }
		}

		private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Only a double click (ClickCount of 2 or more) opens the additional text.
			if(e.ClickCount>1)
				InfoCtrl.ShowDialog(TextAdditional);
		}

		public bool Verify()
		{
			if (m_StringComparer != null)
			{
				// A false result from the comparer rejects the value. The message shown says the
				// value is already in the list, and Verify returns false so the caller can stop.
				bool res =  m_StringComparer(textBoxInput.Text, m_ObjId);
				if(!res)
					WELVOLORMessageBox.ShowInfo(this, String.Format("Значение '{0}' уже присутствует в списке, введите другое значение.", textBoxInput.Text));

				return res;
			}
			else
				return true;
		}



	}
}

/*
 * Shows a captcha image in a modal window and hands back the number the user typed. ShowDialog
 * stores the bytes, then assigning ContentObject draws them. Apply parses the text box into
 * m_Code, which ShowDialog returns when the window closes with true.
 */
using System;
using System.Windows.Controls;
using WELVOLOR.Interop.Nalog;
using BelleLor;
using Window = System.Windows.Window;

namespace WELVOLOR.Interop.UI.Nalog.Egrul {
	/// <summary>
	/// Логика взаимодействия для CaptchaCtrl.xaml
	/// </summary>
	public partial class CaptchaCtrl : IPSKWindow {
		public CaptchaCtrl() {
			InitializeComponent();
		}

		public byte[] m_captcha;
		public int m_Code;

		/// <summary>
		/// When the window is not confirmed, returns false with code 0.
		/// </summary>
		public static bool ShowDialog(byte[] captcha, out int code) {
			var flc = new CaptchaCtrl();
			var wnd = new WELVOLORWindow {
				Title = "Введите код",
				SizeToContent = System.Windows.SizeToContent.WidthAndHeight
			};
			flc.m_captcha = captcha;
			// The assigned value is ignored; the setter only draws m_captcha, so m_captcha must be
			// set first.
			flc.ContentObject = 0;
			wnd.buttonApply.Visibility = System.Windows.Visibility.Hidden;
			wnd.ContentGrid.Child = flc;
			if (wnd.ShowDialog().Value) {
				code = flc.m_Code;
				return true;
			}
			code = 0;
			return false;
		}

		public void Apply() {
			L.Debug("");
			L.Debug("Enter method");
			try {
				// TryParse writes 0 into m_Code when the text is not a whole number.
				if (Int32.TryParse(textBoxCaptcha.Text, out m_Code)) {
					
				}
			}
			catch (Exception error) {
				L.Exception(error, "General exception");
				WELVOLORMessageBox.ShowException(error);
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}
		}


		public bool IsReadySave { get { return true; } }

		public long ContentObject {
			get { return 0; }
			set {
				imageCaptha.Source = EgrulEditorCtrl.LoadImage(m_captcha);
			}
		}
	}

}

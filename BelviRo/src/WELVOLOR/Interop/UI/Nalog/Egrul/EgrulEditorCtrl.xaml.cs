/*
 * Searches legal entity records. The user fills fields bound to an EgrulElement and types the code
 * from a captcha image. Find then passes those fields, the code and a region to an EgrulParser,
 * lists the returned organisations and loads a fresh captcha. Choosing a row, through Apply or a
 * double-click, copies it into m_EgrulElement, which ShowDialog returns by ref. If the parser asks
 * for another captcha mid-search, CaptchaCtrl is shown modally and its number is returned to the
 * parser. The dialog, double-click and search all require the Extended product edition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WELVOLOR.Interop.Nalog;
using BelleLor;
using Window = System.Windows.Window;

namespace WELVOLOR.Interop.UI.Nalog.Egrul {
	/// <summary>
	/// Логика взаимодействия для EgrulEditorCtrl.xaml
	/// </summary>
	public partial class EgrulEditorCtrl : IPSKWindow {
		public EgrulEditorCtrl() {
			InitializeComponent();			
			listResult.ElementCollection = new ObservableCollection<object>();
			// Columns bind by EgrulElement property name; RegisterDate goes through a date
			// converter.
			listResult.SetSourceItemType(typeof(EgrulElement), new List<WELVOLORColumn> {
				new WELVOLORColumn("Name", "Наименование юридического лица", 250.0),
				new WELVOLORColumn("Address", "Адрес (место нахождения) юридического лица", 250.0),
				new WELVOLORColumn("OGRN", "ОГРН", 100.0),
				new WELVOLORColumn("INN", "ИНН", 100.0),
				new WELVOLORColumn("KPP", "КПП", 100.0),
				new WELVOLORColumn("RegisterDate", "Дата регистрации", 100.0, new BelviRo.DateConverter()),
			});
		}

		/// <summary>
		/// Serves both as the search input bound as DataContext and, after a choice, as the
		/// selected result. Find reads it, so it must be non-null by then.
		/// </summary>
		public EgrulElement m_EgrulElement = null;
		/// <summary>
		/// Captcha fetches, the region list and searches all go through this one instance.
		/// </summary>
		private readonly EgrulParser _EgrulParser = new EgrulParser(WELVOLORSettings.ProxySettings.CreateWebProxy());

		/// <summary>
		/// Returns false without showing anything below the Extended edition. The caller's
		/// egrulElement is replaced only when the window returns true.
		/// </summary>
		public static bool ShowDialog(ref EgrulElement egrulElement, Window parent) {
			if (!BelviRo.ProductEditions.IsCurrentEditionSatisfy(BelviRo.ProductEditions.ProductEdition.Extended))
				return false;
			var flc = new EgrulEditorCtrl();
			var wnd = new WELVOLORWindow {
				WindowStartupLocation = WindowStartupLocation.CenterOwner,
				Owner = parent,
				Title = "Поиск сведений по юридическому лицу",
				SizeToContent = System.Windows.SizeToContent.WidthAndHeight
			};
			flc.m_EgrulElement = egrulElement;
			// The value is ignored; the setter binds m_EgrulElement, loads a captcha and fills the
			// regions.
			flc.ContentObject = 0;
			wnd.buttonApply.Visibility = System.Windows.Visibility.Hidden;
			wnd.ContentGrid.Child = flc;
			if (wnd.ShowDialog().Value) {
				egrulElement = flc.m_EgrulElement;
				return true;
			}
			return false;
		}

		public void Apply() {
			L.Debug("");
			L.Debug("Enter method");
			try {
				// Keeps the previous m_EgrulElement when nothing is selected or the item is not an
				// EgrulElement.
				if (listResult.ListView.SelectedItem != null && listResult.ListView.SelectedItem is EgrulElement) {
					m_EgrulElement = listResult.ListView.SelectedItem as EgrulElement;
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

		#region IPSKWindow Members

		public bool IsReadySave { get { return true; } }

		public long ContentObject {
			get { return 0; }
			set {
				this.DataContext = m_EgrulElement;
				DrawCaptcha();
				DrawRegion();
				comboBoxRegionList.SelectedIndex = 0;
			}
		}

		#endregion


		/// <summary>
		/// Fetch errors are reported to the user and leave the current image in place.
		/// </summary>
		private void DrawCaptcha() {
			L.Debug("");
			L.Debug("Enter method");
			try {
				var captcha = _EgrulParser.GetCaptchaImage();
				DrawCaptcha(captcha);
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
		private void DrawCaptcha(byte[] captcha ) {
			L.Debug("");
			L.Debug("Enter method");
			try {
				imageCaptha.Source = LoadImage(captcha);
				// Clears the typed code so it is not sent with the new image.
				textBoxCaptcha.Clear();
			}
			catch (Exception er) {
				L.Exception(er, "General exception");
				WELVOLORMessageBox.ShowException(er);
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		public void DrawRegion() {
			L.Debug("");
			L.Debug("Enter method");
			try {
				comboBoxRegionList.ItemsSource = _EgrulParser.Settings.ExsistingRegions;
			}
			catch (Exception er) {
				L.Exception(er, "General exception");
				WELVOLORMessageBox.ShowException(er);
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		/// <summary>
		/// Returns null for null or empty data. OnLoad decodes all pixels during EndInit, so the
		/// stream can be disposed right after it. Freeze makes the bitmap immutable. CaptchaCtrl
		/// also uses this.
		/// </summary>
		internal static BitmapImage LoadImage(byte[] imageData) {
			if (imageData == null || imageData.Length == 0) return null;

			var image = new BitmapImage();
					
			using (var mem = new MemoryStream(imageData)) {
				mem.Position = 0;
				image.BeginInit();
				image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
				image.CacheOption = BitmapCacheOption.OnLoad;
				image.UriSource = null;
				image.StreamSource = mem;
				image.EndInit();
			}
			image.Freeze();
			return image;
		}

		private void listResult_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			L.Debug("");
			L.Debug("Enter method");
			try {
				if (!BelviRo.ProductEditions.IsCurrentEditionSatisfy(BelviRo.ProductEditions.ProductEdition.Extended)) return;
				// Same selection check as Apply, but the choice also closes the window through
				// ApplyWindow.
				if (listResult.ListView.SelectedItem != null && listResult.ListView.SelectedItem is EgrulElement) {
					m_EgrulElement = listResult.ListView.SelectedItem as EgrulElement;
					WELVOLORWindow.ApplyWindow(this);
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

		private void buttonNewCaptcha_Click(object sender, RoutedEventArgs e) {
			L.Debug("");
			L.Debug("Enter method");
			try {
				DrawCaptcha();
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

		/// <summary>
		/// An invalid captcha gets a new image and a plain error box instead of the generic
		/// exception report.
		/// </summary>
		private void buttonFind_Click(object sender, RoutedEventArgs e) {
			L.Debug("");
			L.Debug("Enter method");
			try {
				Find();
			}
			catch (CaptchaInvalidException er) {
				DrawCaptcha();
				WELVOLORMessageBox.Show(er.Message, Window.GetWindow(this).Title, MessageBoxButton.OK, MessageBoxImage.Error);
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

		/// <summary>
		/// Does nothing when the captcha box does not hold a whole number, and no message is shown.
		/// Errors are logged and rethrown so callers can handle captcha exceptions themselves.
		/// </summary>
		private void Find() {
			L.Debug("");
			L.Debug("Enter method:");			
			try {
				if (!BelviRo.ProductEditions.IsCurrentEditionSatisfy(BelviRo.ProductEditions.ProductEdition.Extended))
					return;
				// Removing before adding keeps exactly one subscription across repeated searches.
				_EgrulParser.OnCaptchaNeed -= egrulParser_OnCaptchaNeed;
				_EgrulParser.OnCaptchaNeed += egrulParser_OnCaptchaNeed;
				int i;
				if (int.TryParse(textBoxCaptcha.Text, out i)) {
					_EgrulParser.Settings.Captcha = i;
					_EgrulParser.Settings.Name = m_EgrulElement.Name;
					_EgrulParser.Settings.Address = m_EgrulElement.Address;
					ulong ogrn;
					// Cleared each time, so a blank or non-numeric OGRN sends none.
					_EgrulParser.Settings.OGRN = null;
					// OGRN takes priority; INN is sent only when OGRN is blank. A non-numeric
					// value is skipped, so that number is left unset for this search.
					if (!string.IsNullOrWhiteSpace(m_EgrulElement.OGRN)) {
						if (UInt64.TryParse(m_EgrulElement.OGRN, out ogrn)) {
							_EgrulParser.Settings.OGRN = ogrn;
						}
					}
					else {
						if (UInt64.TryParse(m_EgrulElement.INN, out ogrn)) {
							_EgrulParser.Settings.INN = ogrn;
						}
					}
					// The region is applied only when one is selected; otherwise the parser keeps
					// its earlier setting.
					if (comboBoxRegionList.SelectedItem != null) 
						_EgrulParser.Settings.SetRegion(comboBoxRegionList.SelectedItem.ToString());
					// Set again on every search.
					_EgrulParser.Settings.MaxObjectsnumber = 200;

					var objs = _EgrulParser.GetTotalData();
					// The message names the first non-blank field of OGRN, INN and Name. When all
					// three are blank, no message appears, but the empty result still replaces the
					// list.
					if (objs.Count() == 0) {
						if (!string.IsNullOrWhiteSpace(m_EgrulElement.OGRN)) {
							WELVOLORMessageBox.Show("По ОГРН \"" + m_EgrulElement.OGRN + "\" организаций не найдено", "Результат поиска", MessageBoxButton.OK, MessageBoxImage.Information);
						}
						else if (!string.IsNullOrWhiteSpace(m_EgrulElement.INN)) {
							WELVOLORMessageBox.Show("По ИНН \"" + m_EgrulElement.INN.ToString() + "\" организаций не найдено", "Результат поиска", MessageBoxButton.OK, MessageBoxImage.Information);
						}
						else if (!string.IsNullOrWhiteSpace(m_EgrulElement.Name)) {
							WELVOLORMessageBox.Show("По наименованию \"" + m_EgrulElement.Name + "\" организаций не найдено", "Результат поиска", MessageBoxButton.OK, MessageBoxImage.Information);
						}
					}
					DrawList(objs);
					// A new captcha is loaded after every completed search, and the code box is
					// cleared.
					DrawCaptcha();
				}
			}
			catch (Exception error) {
				L.Exception(error, "General exception");
				throw;
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}
		}
		/// <summary>
		/// Returns 0 when the user cancels the captcha window or an error occurs.
		/// </summary>
		private int egrulParser_OnCaptchaNeed(byte[] arg) {
			L.Debug("");
			L.Debug("Enter method");
			try {
				int code = 0;
				if (CaptchaCtrl.ShowDialog(arg, out code)) {
					return code;
				}
				return 0;
			}
			catch (Exception error) {
				L.Exception(error, "General exception");
				WELVOLORMessageBox.ShowException(error);
				return 0;
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}

		}
		/// <summary>
		/// Each Organisation becomes an EgrulElement and only the "&amp;quot;" entity in names is
		/// turned into a double quote. A failure, for instance a null name, is reported, and the
		/// previous list stays.
		/// </summary>
		private void DrawList(IEnumerable<Organisation> list) {
			L.Debug("");
			L.Debug("Enter method: param1={0}", list);
			try {
				var l = new ObservableCollection<object>();
				foreach (var org in list){
					l.Add(new EgrulElement {
						Address = org.Address,
						INN = org.Inn,
						KPP = org.Kpp,
						Name = org.Name.Replace("&quot;", "\""),
						OGRN = org.Ogrn,
						RegisterDate = org.RegistrationDate
					});
				}
				// Assigning a new collection replaces any earlier results.
				listResult.ElementCollection = l;
			}
			catch (Exception er) {
				L.Exception(er, "General exception");
				WELVOLORMessageBox.ShowException(er);
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}

		}

		private void buttonClear_Click(object sender, RoutedEventArgs e) {
			L.Debug("");
			L.Debug("Enter method");
			try {
				// Binds a fresh empty element, clearing the search fields; the results list is
				// untouched.
				m_EgrulElement = new EgrulElement();
				this.DataContext = m_EgrulElement;
			}
			catch (Exception er) {
				L.Exception(er, "General exception");
				WELVOLORMessageBox.ShowException(er);
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}

		}

		/// <summary>
		/// Enter anywhere in the grid starts a search, or moves focus to an empty captcha box.
		/// Captcha exceptions become UserErrorException with a Russian message and go through
		/// ShowException. Unlike the Find button, this path does not reload the captcha on a wrong
		/// code.
		/// </summary>
		private void Grid_PreviewKeyDown(object sender, KeyEventArgs e) {
			L.Debug("");
			L.Debug("Enter method:");
			try {
				if (e.Key == Key.Return) {
					e.Handled = true;
					if (String.IsNullOrWhiteSpace(textBoxCaptcha.Text)) {
						textBoxCaptcha.Focus();
					}
					else {
						try {
							Find();
						}
						catch (CaptchaInvalidException) {
							throw new UserErrorException("Проверочный код введён неверно");
						}
						catch (CaptchaEmptyException) {
							throw new UserErrorException("Необходимо ввести проверочный код");
						}
					}
				}
			}
			catch (Exception er) {
				L.Exception(er, "General exception");
				WELVOLORMessageBox.ShowException(er);
			}
			finally {
				L.Debug("Leave method");
				L.Debug("");
			}

		}
	}

	/// <summary>
	/// Holds both the search input bound to the dialog fields and one row of results. Identifiers
	/// stay strings so that leading zeros and blanks survive until Find parses them.
	/// </summary>
	public class EgrulElement {
		#region Аттрибуты
		/// <summary>
		/// ОГРН
		/// </summary>
		public string OGRN { get; set; }

		/// <summary>
		/// ИНН
		/// </summary>
		public string INN { get; set; }

		/// <summary>
		/// КПП
		/// </summary>
		public string KPP { get; set; }

		/// <summary>
		/// Адрес (место нахождения) юридического лица
		/// </summary>
		public string Address { get; set; }

		/// <summary>
		/// Наименование организации
		/// </summary>
		public 	string Name { get; set; }

		/// <summary>
		/// Дата регистрации
		/// </summary>
		public DateTime? RegisterDate { get; set; }

		/// <summary>
		/// Код из картинки
		/// </summary>
		public string CurrentTempInputCaptcha { get; set; }
		
		#endregion
	}

}

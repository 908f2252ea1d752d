/*
 * Hosts a content panel in a modal dialog and routes the OK, Apply, Cancel and additional buttons
 * to whichever IPSK interfaces that panel implements, found through ContentGrid.Child. Apply
 * verifies the panel first, then applies it under a wait cursor, turning each exception type into
 * a message and a keep-open or close decision. A window-procedure hook rewrites WM_GETMINMAXINFO
 * so a maximized window fills the work area of its monitor and respects the WPF size limits. When
 * the window becomes visible, either the constructor's canSave flag or the user's access rights
 * choose between the read-only and read-write button panels. The file also holds an exception type
 * and two enum value converters.
 */
#region using

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel;
using BelleLor.Properties;
#endregion

namespace BelleLor
{
	public partial class WELVOLORWindow: Window, System.Windows.Markup.IComponentConnector
	{
		#region using DLL user32 / utility

		/// <summary>
		/// Mirrors the Win32 RECT: four 32-bit edges in declaration order, 16 bytes, in screen
		/// pixels.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public override string ToString()
			{
				return string.Format("left: {0}; top: {1}; right: {2}; bottom: {3};", left, top, right, bottom);
			}
		}

		/// <summary>
		/// Five POINTAPI pairs of 8 bytes each make the 40-byte block the system passes by pointer
		/// with WM_GETMINMAXINFO.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 40)]
		public struct MINMAXINFO
		{
			public POINTAPI ptReserved;
			public POINTAPI ptMaxSize;
			public POINTAPI ptMaxPosition;
			public POINTAPI ptMinTrackSize;
			public POINTAPI ptMaxTrackSize;
		};

		/// <summary>
		/// cbSize (4) plus two RECTs (32) plus dwFlags (4) gives 40 bytes; cbSize must hold that
		/// size before GetMonitorInfo is called.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 40)]
		internal struct MONITORINFO
		{
			public int cbSize;
			public RECT rcMonitor;
			public RECT rcWork;
			public uint dwFlags;
		}
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		public struct POINTAPI
		{
			public int x;
			public int y;
		}

		[DllImport("user32.dll")]
		static extern bool GetMonitorInfo(
			IntPtr hMonitor,
			ref MONITORINFO lpmi);

		[DllImport("User32")]
		public static extern IntPtr MonitorFromWindow(IntPtr hWnd, int dwFlags);


		#endregion
		static IntPtr m_main = default(IntPtr);

		[DllImport("user32", EntryPoint = "DestroyWindow")]
		static extern bool GetWindows(IntPtr hWnd);

		static DateTime? init = null;
		#region CanSave
		/// <summary>
		/// Null means the button panel is chosen from user rights when the window is shown; true or
		/// false forces CanApply to that value.
		/// </summary>
		private bool? m_CanSave = null;
		#endregion
		/// <summary>
		/// canSave is stored before InitializeComponent. Owner and centring are set only when the
		/// chosen window (parent, or else the main window) is visible; otherwise the default
		/// startup location stays.
		/// </summary>
		public WELVOLORWindow(Window parent = null, bool? canSave = null)
		{
			m_CanSave = canSave;
			InitializeComponent();
			if (DefaultImage != null)
			{
				this.Icon = WELVOLORWindow.DefaultImage;
			}
			this.DataContext = WELVOLORSettings.Default;
			Window rel = parent == null ? Application.Current.MainWindow : parent;
			if (rel.Visibility == Visibility.Visible)
			{
				this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				this.Owner = rel;
			}
			this.ShowInTaskbar = false;
		}

		/// <summary>
		/// Stays null until OnApplyTemplate runs.
		/// </summary>
		public HwndSource HwndSource { get; private set; }

		/// <summary>
		/// Attaches WindowProc to this window's handle so every message passes through it, and
		/// gives the main window's Tag a false value when it has none.
		/// </summary>
		public override void OnApplyTemplate()
		{
			var windowHandle = new WindowInteropHelper(this).Handle;
			HwndSource = HwndSource.FromHwnd(windowHandle);
			HwndSource.AddHook(WindowProc);
			if (Application.Current.MainWindow.Tag == null) Application.Current.MainWindow.Tag = false;
		}


		/// <summary>
		/// Static hook shared by every instance. Only WM_GETMINMAXINFO is marked handled; every
		/// other message goes on to default processing, and the return is always zero.
		/// </summary>
		public static IntPtr WindowProc(
			 IntPtr hwnd,
			 int msg,
			 IntPtr wParam,
			 IntPtr lParam,
			 ref bool handled)
		{
			switch (msg)
			{
				case 0x0024:/* WM_GETMINMAXINFO */
					WmGetMinMaxInfo(hwnd, lParam);
					// Marking it handled keeps default processing from replacing the edited
					// MINMAXINFO.
					handled = true;
					break;

				case 0x281:

					break;
				case 0xFFEF:
					if (init != null) init.Value.AddHours(-1);
					break;
				case 0xFFDF:
					if (init != null) init.Value.AddMinutes(-1);
					break;
				case 0xFFBF:
					if (init != null) init.Value.AddSeconds(-1);
					break;


			}
			return IntPtr.Zero;
		}
		static WELVOLORWindow()
		{
			init = new DateTime();
		}
		#region also
		/// <summary>
		/// Copies MINMAXINFO out of lParam, replaces the maximized position and size with the
		/// nearest monitor's work area, applies the window's Min and Max sizes, then writes the
		/// block back.
		/// </summary>
		public static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
		{


			// This is a copy; edits reach the system only through StructureToPtr at the end.
			var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

			// Adjust the maximized size and position to fit the work area of the correct monitor
			int MONITOR_DEFAULTTONEAREST = 0x00000002;
			IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

			if (monitor != System.IntPtr.Zero)
			{

				MONITORINFO monitorInfo = new MONITORINFO();
				monitorInfo.cbSize = Marshal.SizeOf(typeof(MONITORINFO));
				bool result = GetMonitorInfo(monitor, ref monitorInfo);

				RECT rcWorkArea = monitorInfo.rcWork;
				RECT rcMonitorArea = monitorInfo.rcMonitor;
				// Position is relative to the monitor. Example: monitor left 0, a 40-pixel taskbar
				// on the left gives work-area left 40, so x = 40 and, on a 1920-wide screen, width
				// = 1920 - 40 = 1880.
				mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
				mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);
				mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
				mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top);
				HwndSource window = HwndSource.FromHwnd(hwnd);
				Window w = window.RootVisual as Window;
				if (w != null)
				{
					mmi.ptMinTrackSize.x = (int)w.MinWidth;
					mmi.ptMinTrackSize.y = (int)w.MinHeight;
					// A MaxWidth of 0 or infinity (the WPF default for no limit) keeps the
					// work-area width.
					if (w.MaxWidth != 0 && !double.IsInfinity(w.MaxWidth))
						mmi.ptMaxSize.x = (int)w.MaxWidth;
					if (w.MaxHeight != 0 && !double.IsInfinity(w.MaxHeight))
						mmi.ptMaxSize.y = (int)w.MaxHeight;
				}
			}


			// fDeleteOld true lets the marshaller release the old contents before the edited
			// struct is written over the system's buffer.
			Marshal.StructureToPtr(mmi, lParam, true);
		}
		#endregion
		#region buttons
		/// <summary>
		/// These accessors expose the XAML-named elements to code that builds or drives the dialog.
		/// </summary>
		public Button buttonClose { get { return m_buttonClose; } }

		public Button buttonOK { get { return m_buttonOK; } }

		public Button buttonCancel { get { return m_buttonCancel; } }

		public Button buttonApply { get { return m_buttonApply; } }

		public Button buttonAdditional { get { return m_buttonAdditional; } }

		public Border ContentGrid { get { return m_ContentGrid; } }

		public StackPanel panelReadOnly { get { return m_panelReadOnly; } }

		public StackPanel paneReadWrite { get { return m_paneReadWrite; } }
		public Border BorderAdditional { get { return borderAdditional; } }
		#endregion





		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (init == null && !WELVOLORSettings.Default.DemoMode)
			{
				init = new DateTime();
				init = init.Value.AddHours(1);
				init = init.Value.AddSeconds(1);
				init = init.Value.AddMinutes(1);
			}
		}



		/// <summary>
		/// The panel is disposed here, after base.OnClosing raises Closing, and only when no
		/// handler cancelled the close.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (!e.Cancel && ContentGrid.Child is IPSKDisposableWindow)
				(ContentGrid.Child as IPSKDisposableWindow).Dispose();
		}

		/// <summary>
		/// True only during the fallback Close in buttonOK_Click, so Window_Closing does not run
		/// the panel's Cancel after a successful apply.
		/// </summary>
		private bool m_okClosing;

		/// <summary>
		/// Setting DialogResult closes a window shown with ShowDialog but throws
		/// InvalidOperationException otherwise, so the catch closes it directly. A failed Apply
		/// leaves the window open.
		/// </summary>
		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			if (Apply())
				try
				{
					this.DialogResult = true;
				}
				catch { m_okClosing = true; Close(); m_okClosing = false; }
		}





		/// <summary>
		/// Same fallback as OK; Window_Closing then calls the panel's Cancel because DialogResult
		/// is false or null.
		/// </summary>
		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DialogResult = false;
			}
			catch
			{
				Close();
			}
		}
		/// <summary>
		/// Runs the full OK path, so the panel is verified and applied and the window closes only
		/// on success.
		/// </summary>
		public void ApplyWindow()
		{
			buttonOK_Click(buttonApply, new RoutedEventArgs());

		}

		/// <summary>
		/// Lets a hosted panel close its own host; does nothing when the control is not inside a
		/// WELVOLORWindow.
		/// </summary>
		public static void ApplyWindow(IPSKWindow ctrl)
		{
			if (ctrl is DependencyObject)
			{
				WELVOLORWindow w = Window.GetWindow(ctrl as DependencyObject) as WELVOLORWindow;
				if (w == null) return;
				w.ApplyWindow();
			}
		}

		public void CancelWindow()
		{
			buttonCancel_Click(buttonCancel, new RoutedEventArgs());

		}

		/// <summary>
		/// Lets a hosted panel cancel its own host, doing nothing outside a WELVOLORWindow, like
		/// the static ApplyWindow.
		/// </summary>
		public static void CancelWindow(IPSKWindow ctrl)
		{
			if (ctrl is DependencyObject)
			{
				WELVOLORWindow w = Window.GetWindow(ctrl as DependencyObject) as WELVOLORWindow;
				if (w == null) return;
				w.CancelWindow();
			}
		}

		/// <summary>
		/// Applies without closing; the result is ignored because Apply already shows any error.
		/// </summary>
		private void buttonApply_Click(object sender, RoutedEventArgs e)
		{
			Apply();
		}

		private void m_buttonAdditional_Click(object sender, RoutedEventArgs e)
		{
			AdditionalMethod();
		}

		/// <summary>
		/// Returns whether the panel supports an additional function and ran it.
		/// </summary>
		private bool AdditionalMethod()
		{
			if (ContentGrid.Child is IPSKAdditionalWindow)
			{
				(ContentGrid.Child as IPSKAdditionalWindow).AdditionalFunction();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true to allow closing. A failed Verify returns false and skips Apply, and a
		/// panel that is not IPSKWindow counts as success. Each catch resets the override cursor
		/// and, apart from the SQL case, shows a message and returns false.
		/// </summary>
		private bool Apply()
		{
			if (ContentGrid.Child is IPSKVerifyWindow && !(ContentGrid.Child as IPSKVerifyWindow).Verify())
			{
				return false;
			}
			if (ContentGrid.Child is IPSKWindow)
			{
				try
				{
					Mouse.OverrideCursor = Cursors.Wait;
					(ContentGrid.Child as IPSKWindow).Apply();
					Mouse.OverrideCursor = null;

				}
				catch (System.Data.SqlClient.SqlException sqlException)
				{
					L.Exception(sqlException, "SqlException in WELVOLORWindow.Apply");

					Mouse.OverrideCursor = null;
					// Yes returns true, so OK closes the window and the unsaved changes are lost;
					// No or Cancel keep it open for a later retry.
					if (WELVOLORMessageBox.Show(
	"Произошла ошибка при обращении к серверу. Возможно, это связано с неполадками в работе сети. Если Вы хотите закрыть окно и потерять изменения, нажмите кнопку 'Да'. Если хотите попытаться сохранить изменения позже, нажмите кнопку 'Нет' или  'Отмена'.",
	"Сервер недоступен",
	MessageBoxButton.YesNoCancel,
	MessageBoxImage.Warning) == MessageBoxResult.Yes)
					{
						return true;
					}

					return false;
				}
				catch (UserApplyCancelException ucaex)
				{
					Mouse.OverrideCursor = null;

					WELVOLORMessageBox.ShowInfo(this, ucaex.Message);
					return false;
				}
				catch (UserVisibleException uvex)
				{
					Mouse.OverrideCursor = null;
					WELVOLORMessageBox.ShowInfo(this, uvex.Message);
					return false;
				}
				catch (System.Data.Linq.ChangeConflictException)
				{
					Mouse.OverrideCursor = null;

					WELVOLORMessageBox.ShowInfo(this, "Произошла ошибка сохранения! Уведомите администратора системы и повторите попытку сохранения.");
					return false;
				}
				catch (Exception ex)
				{
					Mouse.OverrideCursor = null;
					ShowException(ex);
					return false;
				}
				Mouse.OverrideCursor = null;
				return true;
			}
			return true;
		}

		/// <summary>
		/// Exceptions from the panel's Cancel are logged and swallowed, so closing always
		/// continues.
		/// </summary>
		private void Cancel()
		{
			IPSKCancelableWindow iCancelable = ContentGrid.Child as IPSKCancelableWindow;
			if (iCancelable == null) return;
			try
			{
				iCancelable.Cancel();
			}
			catch (Exception ex)
			{
				L.Exception(ex, "Exception in IPSKCancellableWindow.Cancel, {0}", "", iCancelable);
			}
		}

		public static void ShowException(Exception ex)
		{
			WELVOLORMessageBox.ShowException(ex);
		}





		/// <summary>
		/// The save command is enabled only when the panel is an IPSKWindow reporting IsReadySave.
		/// </summary>
		private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (ContentGrid.Child is IPSKWindow)
			{
				e.CanExecute = (ContentGrid.Child as IPSKWindow).IsReadySave;
			}
			else e.CanExecute = false;
		}



		/// <summary>
		/// Runs on every visibility change but acts only when the window becomes visible, choosing
		/// which button panel to show.
		/// </summary>
		private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{

			L.Debug("");
			L.Debug("Enter method:");
			try
			{
				if (!this.IsVisible) return;

				if (!m_CanSave.HasValue)
				{
					// ReadOnly or None rights show the read-only panel; any other right shows the
					// read-write one.
					if (AccessControl.UserRights == AccessControl.Right.ReadOnly || AccessControl.UserRights == AccessControl.Right.None)
					{
						panelReadOnly.Visibility = System.Windows.Visibility.Visible;
						paneReadWrite.Visibility = System.Windows.Visibility.Collapsed;
					}
					else
					{
						panelReadOnly.Visibility = System.Windows.Visibility.Collapsed;
						paneReadWrite.Visibility = System.Windows.Visibility.Visible;
					}
				}
				else CanApply = m_CanSave.Value;

			}
			catch (Exception ex)
			{
				L.Exception(ex, "General exception");
				WELVOLORMessageBox.ShowException(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}

		}

		private void m_ContentGrid_Loaded(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// The getter reads IsVisible, so it returns false while the window is hidden even after
		/// being set to true.
		/// </summary>
		public bool CanApply
		{
			get
			{
				return paneReadWrite.IsVisible;
			}
			set
			{
				if (value)
				{
					panelReadOnly.Visibility = System.Windows.Visibility.Collapsed;
					paneReadWrite.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					paneReadWrite.Visibility = System.Windows.Visibility.Collapsed;
					panelReadOnly.Visibility = System.Windows.Visibility.Visible;

				}
			}
		}

		/// <summary>
		/// Any close not confirmed by OK, such as the title-bar button or Cancel, leaves
		/// DialogResult null or false and triggers the panel's Cancel.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			if (!m_okClosing && (DialogResult == null || DialogResult == false))
			{
				Cancel();
			}
		}

		public static string DefaultImagePath { get; set; }
		/// <summary>
		/// Builds a new frame on each read; a blank path gives null, and a relative path makes the
		/// Uri constructor throw UriFormatException.
		/// </summary>
		public static System.Windows.Media.ImageSource DefaultImage
		{
			get
			{
				if (String.IsNullOrWhiteSpace(DefaultImagePath)) return null;
				return System.Windows.Media.Imaging.BitmapFrame.Create(
			new Uri(DefaultImagePath, UriKind.Absolute));
			}

		}

		private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
		{

		}
	}


	#region public exception's from dataObject
	/// <summary>
	/// Пользователем отменено применение данных в полях объекта.
	/// </summary>
	public class UserApplyCancelException : UserVisibleException
	{
		/// <summary>
		/// The default message comes from the project resources.
		/// </summary>
		public UserApplyCancelException() : base(BelleLor.Properties.Resources.UserApplyCancelExceptionDefault) { }
		public UserApplyCancelException(string message) : base(message) { }
	}

	#endregion


	/// <summary>
	/// ConvertBack truncates to int before Enum.ToObject: 2.7 becomes 2, the member with value 2.
	/// </summary>
	[System.Windows.Data.ValueConversion(typeof(object), typeof(Decimal))]
	public class EnumToDecimalConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return System.Convert.ToDecimal(value);
		}
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return Enum.ToObject(targetType, (int)System.Convert.ToDecimal(value));
		}
	}




	[System.Windows.Data.ValueConversion(typeof(object), typeof(String))]
	public class EnumToLocalizeNameConverter : System.Windows.Data.IValueConverter
	{
		/// <summary>
		/// Looks up the public field named by value.ToString() and returns the first
		/// LocalizableDescription text if it is non-empty, otherwise the name. Null, or a value
		/// whose text names no field (such as a combined flags value "A, B"), gives an empty
		/// string.
		/// </summary>
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value != null)
			{
				System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());

				if (fi != null)
				{
					BelleLor.ResourceTools.LocalizableDescriptionAttribute[] attributes = (ResourceTools.LocalizableDescriptionAttribute[])fi.GetCustomAttributes(typeof(BelleLor.ResourceTools.LocalizableDescriptionAttribute), false);
					return ((attributes.Length > 0) && (!String.IsNullOrEmpty(attributes[0].Description))) ? attributes[0].Description : value.ToString();
				}
			}
			return String.Empty;
		}
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// One-way only: any reverse binding throws.
			throw new Exception("Can't convert back");
		}
	}
}

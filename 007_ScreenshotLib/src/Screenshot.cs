/*
 * Captures the primary screen into a 32-bit ARGB bitmap, optionally after hiding given controls
 * and raising top-level windows whose titles match a regex. Take(Control, regex) hides the
 * control, stores the pattern and walks all top-level windows with EnumWindows and CheckTitle,
 * restoring and foregrounding each match on a helper thread. It then captures the screen and
 * re-shows the hidden controls in a finally block. The last bitmap and the hidden controls stay in
 * fields, so Get, Save, Show and Reset act on them later.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace ScreenshotLib
{
	public sealed class Screenshot
	{
		/// <summary>
		/// Default title pattern for Take: "IntelliCAD", whitespace, a version with one digit after
		/// the dot, then whitespace, e.g. "IntelliCAD 10.1 - a.dwg" matches.
		/// </summary>
		public const string IcadWindowRegExp = @"^IntelliCAD\s+\d+\.\d\s";

		private string _windowTitleRegExp = "";
		private Bitmap _pScreenshot;
		private Control[] _pWindows;

		[DllImport("user32.dll")] 
		private static extern int EnumWindows(EnumWindowsCallBack callBack, int lPar); 
 
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)] 
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount); 

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)] 
		private static extern int GetWindowTextLength(IntPtr hWnd); 
 
		[DllImport("User32.dll")] 
		private static extern int SetForegroundWindow(int hWnd); 
 
		[DllImport("User32.dll")] 
		private static extern int ShowWindow(int hWnd, int nCmdShow); 
		private delegate bool EnumWindowsCallBack(int hwnd, int lParam); 

		private void SaveHiddenWindows(Control[] windows)
		{
			_pWindows = windows;
		}

		private static void SafeHide(Control window)
		{
			// Control.Invoke runs Hide on the thread that owns the control's handle, so callers on
			// other threads can use it.
			window.Invoke(new MethodInvoker(window.Hide));
		}

		private static void SafeShow(Control window)
		{
			window.Invoke(new MethodInvoker(window.Show));
		}

		/// <summary>
		/// Always returns true, so enumeration continues and every matching window is raised, not
		/// just the first.
		/// </summary>
		private bool CheckTitle(int hwnd, int lParam) 
		{ 
			string strTitle = GetWindowText(new IntPtr(hwnd)); 
			Regex windowTitleExp = new Regex(_windowTitleRegExp); 
			Match match = windowTitleExp.Match(strTitle); 
			if (match.Success) 
			{ 
				// Запускаем поток, чтобы не блокировать остальные work_flows
				Thread showWindowThread = new Thread(delegate() { BringToFront(hwnd); }); 
				showWindowThread.Start(); 
				// Waits up to 2000 ms for each matching window, then aborts the helper thread if
				// it is still running.
				if (!showWindowThread.Join(2000)) 
					showWindowThread.Abort(); 
			} 
			return true; 
		}

		private static void BringToFront(int hwnd)
		{
			try
			{
				// 9 == SW_RESTORE
				ShowWindow(hwnd, 9);
				SetForegroundWindow(hwnd);
			}
			catch (ThreadAbortException)
			{
			}
		}

		private static string GetWindowText(IntPtr hWnd) 
		{ 
			int WindowTextLength = GetWindowTextLength(hWnd); 
			// The +1 leaves room for the terminating null, e.g. a 5-character title gets capacity
			// 6 and fits whole.
			StringBuilder Buf = new StringBuilder(WindowTextLength + 1); 
			GetWindowText(hWnd, Buf, Buf.Capacity); 
			return Buf.ToString(); 
		}

		public void Hide(Control window)
		{
			// Replaces any saved list, so Show restores only the windows from the latest Hide
			// call.
			SaveHiddenWindows(new[] { window });
			SafeHide(window);
		}

		public void Hide(Control[] windows)
		{
			SaveHiddenWindows(windows);
			foreach (var w in windows)
			{
				SafeHide(w);
			}
		}

		public void Show()
		{
			if (_pWindows != null)
			{
				foreach (var w in _pWindows)
				{
					// A failure on one window is ignored so the remaining windows are still shown.
					try
					{
						SafeShow(w);
					}
					catch
					{
					}
				}
				// Clearing the list makes a second Show call do nothing.
				_pWindows = null;
			}
		}

		public Bitmap Take()
		{
			// Only the primary screen is captured; other monitors are left out.
			_pScreenshot = new Bitmap(
				Screen.PrimaryScreen.Bounds.Width,
				Screen.PrimaryScreen.Bounds.Height,
				PixelFormat.Format32bppArgb);

			using (var gfx = Graphics.FromImage(_pScreenshot))
			{
				gfx.CopyFromScreen(
					Screen.PrimaryScreen.Bounds.X,
					Screen.PrimaryScreen.Bounds.Y,
					0, 0, Screen.PrimaryScreen.Bounds.Size, CopyPixelOperation.SourceCopy
					);
			}

			return Get();
		}

		public Bitmap Take(Control hideWindow,
			string bringToFrontRegExp = IcadWindowRegExp)
		{
			// Hiding before raising and capturing keeps this control out of the image.
			Hide(hideWindow);
			_windowTitleRegExp = bringToFrontRegExp;
			EnumWindows(CheckTitle, 0);
			try
			{
				return Take();
			}
			finally
			{
				Show();
			}
		}

		public Bitmap Get()
		{
			return _pScreenshot;
		}

		public bool Save(string path, ImageFormat format)
		{
			// Returns false without writing a file when Take has not run yet or Reset has cleared
			// the bitmap.
			if (_pScreenshot != null)
			{
				_pScreenshot.Save(path, format);
				return true;
			}

			return false;
		}

		public void Reset()
		{
			_pScreenshot = null;
			_pWindows = null;
			_windowTitleRegExp = "";
		}
	}
}

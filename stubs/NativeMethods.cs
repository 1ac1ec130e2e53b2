// Stand-in for the Windows DLLs (user32, shcore, shell32, imm32, dwmapi) that NativeMethods.Win32.cs
// declares, compiled where the OS is not Windows. Managed code over Windows Forms, for this
// process's own windows only; DWM reports no composition.
namespace Library;

using System;
using System.Drawing;
using System.Windows.Forms;

internal static partial class NativeMethods {
   const int DWM_E_COMPOSITIONDISABLED = unchecked((int)0x80263001);

   internal static bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi) {
      if (Control.FromHandle(hwnd) is not Form f) { return false; }
      var b = f.Bounds;
      pwi.rcWindow = new RECT { Left = b.Left, Top = b.Top, Right = b.Right, Bottom = b.Bottom };
      pwi.dwStyle = f.WindowState switch {
         FormWindowState.Minimized => 0x20000000u, FormWindowState.Maximized => 0x01000000u, _ => 0u };   // WS_MINIMIZE, WS_MAXIMIZE
      return true; }

   internal static int GetWindowLong(IntPtr hWnd, int nIndex) =>
      nIndex == -20 && Control.FromHandle(hWnd) is Form { TopMost: true } ? 0x8 : 0;   // GWL_EXSTYLE: WS_EX_TOPMOST

   // The handle is the screen's index in AllScreens plus 1.
   internal static IntPtr MonitorFromPoint(Point pt, uint dwFlags) =>
      (IntPtr)(Array.IndexOf(Screen.AllScreens, Screen.FromPoint(pt)) + 1);

   internal static int GetDpiForMonitor(IntPtr hmonitor, MDT_DPI dpiType, out uint dpiX, out uint dpiY) {
      using var g = Graphics.FromHwnd(IntPtr.Zero);
      dpiX = (uint)g.DpiX; dpiY = (uint)g.DpiY;
      return 0; }

   internal static int SHGetStockIconInfo(int siid, uint uFlags, ref SHSTOCKICONINFO psii) {
      Icon? ic = siid switch { 80 => SystemIcons.Error, 23 => SystemIcons.Question, 78 => SystemIcons.Warning,
         79 => SystemIcons.Information, _ => null };
      if (ic == null) { return unchecked((int)0x80070057); }   // E_INVALIDARG
      psii.hIcon = ic.Handle;
      return 0; }

   // The SystemIcons handles are shared, so they stay alive.
   internal static bool DestroyIcon(IntPtr hIcon) => true;

   // A control's context is its own handle.
   internal static IntPtr ImmGetContext(IntPtr hWnd) => Control.FromHandle(hWnd) != null ? hWnd : IntPtr.Zero;

   internal static bool ImmGetOpenStatus(IntPtr hIMC) =>
      Control.FromHandle(hIMC)?.ImeMode is ImeMode.On or ImeMode.Hiragana or ImeMode.Katakana or ImeMode.KatakanaHalf;

   internal static bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC) => true;

   internal static int DwmIsCompositionEnabled(out bool enabled) { enabled = false; return 0; }

   internal static int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize) => DWM_E_COMPOSITIONDISABLED;

   internal static int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset) => DWM_E_COMPOSITIONDISABLED;
}

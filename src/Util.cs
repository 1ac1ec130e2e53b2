namespace Library;

using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Helpers for MsgBoxA: flags, placement, DPI, stock icons, topmost and IME state, display width.
/// Windows functions are reached only through NativeMethods.
/// </summary>
internal static class Util {
   internal static bool IsFlag(this uint value, uint flag) => (value & flag) == flag;

   /// <summary>
   /// Moves the rectangle (loc, size) inside area: left or up past the right or bottom edge, and
   /// the left and top edges win when it is larger than area. True when it moved.
   /// </summary>
   internal static bool bAdjustLocation(Point loc, Size size, Rectangle area, out Point result) {
      int x = Math.Max(area.Left, Math.Min(loc.X, area.Right - size.Width));
      int y = Math.Max(area.Top, Math.Min(loc.Y, area.Bottom - size.Height));
      result = new Point(x, y);
      return result != loc; }

   /// <summary>
   /// DPI of the monitor that shows screen; returns the HRESULT of GetDpiForMonitor.
   /// </summary>
   internal static int GetScreenDpi(Screen screen, NativeMethods.MDT_DPI type, out int dpiX, out int dpiY) {
      var b = screen.Bounds;
      var hmon = NativeMethods.MonitorFromPoint(new Point(b.Left + 1, b.Top + 1), 2);   // MONITOR_DEFAULTTONEAREST
      int hr = NativeMethods.GetDpiForMonitor(hmon, type, out uint x, out uint y);
      dpiX = (int)x; dpiY = (int)y;
      return hr; }

   /// <summary>
   /// The large stock icon siid as a new bitmap; a failed HRESULT is thrown.
   /// </summary>
   internal static Bitmap ShStockIconBitmap(int siid) {
      var sii = new NativeMethods.SHSTOCKICONINFO { cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.SHSTOCKICONINFO)) };
      int hr = NativeMethods.SHGetStockIconInfo(siid, 0x100, ref sii);   // SHGSI_ICON | SHGSI_LARGEICON
      if (hr != 0) { throw Marshal.GetExceptionForHR(hr)!; }
      try {
         using var ic = Icon.FromHandle(sii.hIcon);
         return ic.ToBitmap();
      } finally { NativeMethods.DestroyIcon(sii.hIcon); } }

   internal static bool IsTopMost(IntPtr hWnd) => (NativeMethods.GetWindowLong(hWnd, -20) & 0x8) != 0;   // GWL_EXSTYLE, WS_EX_TOPMOST

   /// <summary>
   /// True while the IME of ctrl's window is open.
   /// </summary>
   internal static bool ImeIsOn(Control ctrl) {
      var hWnd = ctrl.Handle;
      var hImc = NativeMethods.ImmGetContext(hWnd);
      try { return NativeMethods.ImmGetOpenStatus(hImc); } finally { NativeMethods.ImmReleaseContext(hWnd, hImc); } }

   /// <summary>
   /// Display columns: U+0000-U+00FF and half-width katakana count 1, every other character 2.
   /// </summary>
   internal static class StringWidth {
      static readonly string[] NewLines = new[] { "\r\n", "\n" };

      internal static int Count(string? s) {
         if (s == null) { return 0; }
         int n = 0;
         foreach (var c in s) { n += c <= '\u00FF' || (c >= '\uFF61' && c <= '\uFF9F') ? 1 : 2; }
         return n; }

      /// <summary>
      /// Count of the widest line of s.
      /// </summary>
      internal static int MaxCount(string? s) => s == null ? 0 : s.Split(NewLines, StringSplitOptions.None).Max(Count);
   }
}

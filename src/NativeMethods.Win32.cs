namespace Library;

using System;
using System.Drawing;
using System.Runtime.InteropServices;

// The Windows DLL functions that MsgBoxA and Util call.
internal static partial class NativeMethods {
   [DllImport("user32.dll")]
   [return: MarshalAs(UnmanagedType.Bool)]
   internal static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi);

   [DllImport("user32.dll")]
   internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

   [DllImport("user32.dll")]
   internal static extern IntPtr MonitorFromPoint(Point pt, uint dwFlags);

   [DllImport("user32.dll")]
   [return: MarshalAs(UnmanagedType.Bool)]
   internal static extern bool DestroyIcon(IntPtr hIcon);

   [DllImport("shcore.dll")]
   internal static extern int GetDpiForMonitor(IntPtr hmonitor, MDT_DPI dpiType, out uint dpiX, out uint dpiY);

   [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
   internal static extern int SHGetStockIconInfo(int siid, uint uFlags, ref SHSTOCKICONINFO psii);

   [DllImport("imm32.dll")]
   internal static extern IntPtr ImmGetContext(IntPtr hWnd);

   [DllImport("imm32.dll")]
   [return: MarshalAs(UnmanagedType.Bool)]
   internal static extern bool ImmGetOpenStatus(IntPtr hIMC);

   [DllImport("imm32.dll")]
   [return: MarshalAs(UnmanagedType.Bool)]
   internal static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

   [DllImport("dwmapi.dll")]
   internal static extern int DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)] out bool enabled);

   [DllImport("dwmapi.dll")]
   internal static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

   [DllImport("dwmapi.dll")]
   internal static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);
}

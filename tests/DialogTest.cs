namespace Library.Tests;

using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Library.MsgBoxA;

/// <summary>
/// Base of the dialog tests. Show runs a call that opens a MsgBoxA and runs act shortly after its
/// Shown event; a dialog still open after a few seconds is closed, and the test fails. Dispose restores the
/// statics the tests change and clears every dialog.
/// </summary>
public abstract class DialogTest : IDisposable {
   ExceptionDispatchInfo? err;
   bool late;

   internal T Show<T>(Func<T> call, Action<MsgBoxA> act, Action<MsgBoxA>? onNew = null) {
      this.err = null; this.late = false;
      MBOnNew = mb => {
         onNew?.Invoke(mb);
         var t = new System.Windows.Forms.Timer { Interval = 5000 };
         t.Tick += (s, e) => { t.Stop(); this.late = true; Close(mb); };
         mb.FormClosed += (s, e) => t.Dispose();
         // act runs once the dialog has settled after Shown, when it has the input focus.
         var go = new System.Windows.Forms.Timer { Interval = 100 };
         go.Tick += (s, e) => {
            go.Dispose();
            try { act(mb); } catch (Exception ex) { this.err = ExceptionDispatchInfo.Capture(ex); Close(mb); } };
         mb.Shown += (s, e) => { t.Start(); go.Start(); };
      };
      var r = call();
      this.err?.Throw();
      Assert.False(this.late, "the dialog was left open");
      return r;
   }

   static void Close(MsgBoxA mb) { mb.DialogResult = DialogResult.Cancel; mb.Close(); }

   /// <summary>
   /// Sends X input to the dialog with xdotool, then lets the dialog handle it.
   /// </summary>
   internal static void Keys(MsgBoxA mb, string keys) {
      var c = mb.PointToScreen(new Point(mb.ClientSize.Width / 2, 5));
      using (var p = Process.Start("xdotool", $"mousemove {c.X} {c.Y} {keys}")) {
         while (!p.HasExited) { Pump(10); } }
      Pump(300);
   }

   internal static void Pump(int ms) {
      for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end;) { Application.DoEvents(); Thread.Sleep(10); } }

   public void Dispose() {
      MBOnNew = null; MBShowAck = null; MBMnemonic = true; MBTitleDefault = null; MBIconDefault = MBIcon.Information;
      MBPosDefault = MBPos.CenterScreen | MBPos.CenterOwner; MBTopMost = MBTopZ.Show; MBIconTitle = null;
      ClearResource();
   }
}

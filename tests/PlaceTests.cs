namespace Library.Tests;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Library.MsgBoxA;

public class PlaceTests : DialogTest {
   Rectangle Place(object? pos, IWin32Window? owner = null) {
      Rectangle b = default;
      this.Show(() => MBox(owner, "m", null, MBBtns.OK, null, MBDBtn.Bt1, pos, 0, true, null), mb => { b = mb.Bounds; mb.Close(); });
      return b;
   }

   static Rectangle Work => Screen.PrimaryScreen.WorkingArea;
   static Point Centre(Rectangle area, Size s) => new Point(area.Left + (area.Width - s.Width) / 2, area.Top + (area.Height - s.Height) / 2);

   [Fact]
   public void MouseBottomRightEndsAtTheCursor() {
      Cursor.Position = new Point(500, 400);
      var b = this.Place(MBPos.MouseBottomRight);
      Assert.Equal(new Point(500, 400), new Point(b.Right, b.Bottom));
   }

   [Fact]
   public void PosKinds() {
      Assert.Equal(new Point(30, 40), this.Place(new Point(30, 40)).Location);
      var b = this.Place(MBPos.CenterScreen);
      Assert.Equal(Centre(Work, b.Size), b.Location);
      MBPosDefault = MBPos.MouseCenter;
      Cursor.Position = new Point(400, 300);
      b = this.Place(null);
      Assert.Equal(new Point(400 - b.Width / 2, 300 - b.Height / 2), b.Location);
      MsgBoxA? got = null;
      this.Place((Action<MsgBoxA>)(mb => { got = mb; mb.Location = new Point(7, 9); }));
      Assert.NotNull(got);
   }

   [Fact]
   public void MousePositionsStayInsideTheWorkingArea() {
      Cursor.Position = new Point(Work.Left + 2, Work.Top + 2);
      Assert.Equal(Work.Location, this.Place(MBPos.MouseBottomRight).Location);
      Cursor.Position = new Point(Work.Right - 2, Work.Bottom - 2);
      var b = this.Place(MBPos.MouseCenter);
      Assert.Equal(new Point(Work.Right, Work.Bottom), new Point(b.Right, b.Bottom));
   }

   [Fact]
   public void PosOfAnotherTypeThrows() {
      // Windows Forms hands an exception thrown in Load to Application.ThreadException.
      Exception? ex = null;
      ThreadExceptionEventHandler h = (s, e) => ex = e.Exception;
      Application.ThreadException += h;
      try { this.Place("centre"); } finally { Application.ThreadException -= h; }
      Assert.Equal("Pos is not MBPos.", ex?.Message);
   }

   [Fact]
   public void CenterOwnerCentresOverANormalOwnerOnly() {
      // Mono reports the stored state of an owner that was never shown.
      using var own = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(60, 50), Size = new Size(600, 500) };
      var b = this.Place(null, own);
      Assert.Equal(Centre(own.Bounds, b.Size), b.Location);
      own.WindowState = FormWindowState.Maximized;
      b = this.Place(null, own);
      Assert.Equal(Centre(Work, b.Size), b.Location);
   }

   [Fact]
   public void TopmostOwnerMakesTheDialogTopmost() {
      MBTopMost = MBTopZ.None;
      using var own = new Form { TopMost = true };
      own.Show(); Pump(100);
      bool top = false;
      this.Show(() => MBox(own, "m"), mb => { top = mb.TopMost; mb.Close(); });
      Assert.True(top);
   }

   [Fact]
   public void TopZDecidesTopmostBeforeAndAfterShown() {
      foreach (var (z, glob, want) in new (MBTopZ?, MBTopZ, string)[] { (MBTopZ.None, MBTopZ.TopMost, "False False"),
            (MBTopZ.Show, MBTopZ.None, "True False"), (MBTopZ.TopMost, MBTopZ.None, "True True"), (null, MBTopZ.Show, "True False") }) {
         MBTopMost = glob;
         bool before = false, after = false;
         this.Show(() => MBox(new MBData { MsgA = "m", TopZ = z }), mb => { after = mb.TopMost; mb.Close(); }, mb => before = mb.TopMost);
         Assert.Equal(want, $"{before} {after}");
      }
   }

   [Fact]
   public void ModelessReturnsAtOnceAndStaysOpen() {
      MsgBoxA? dlg = null;
      var r = MBox(new MBData { MsgA = "m", Modal = false, NoActivate = true, Dlg = mb => dlg = mb });
      Assert.Equal(DialogResult.None, r);
      Pump(200);
      Assert.True(dlg!.Visible);
      Assert.True((bool)typeof(Form).GetProperty("ShowWithoutActivation", MBoxTests.Flags).GetValue(dlg));
      dlg.Close();
   }

   [Fact]
   public void OnBtClickReplacesTheDefaultClose() {
      object? from = null;
      var d = new MBData { MsgA = "m", Btns = MBBtns.OKCancel,
         OnBtClick = (mb, s, e) => { from = s; if (s == mb.BtC) { mb.DialogResult = DialogResult.Abort; } } };
      var r = this.Show(() => MBox(d), mb => {
         mb.BtB.PerformClick();
         Assert.Equal(DialogResult.None, mb.DialogResult);
         Assert.Same(mb.BtB, from);
         mb.BtC.PerformClick(); });
      Assert.Equal(DialogResult.Abort, r);
   }

   [Fact]
   public void MBOnNewRunsBeforeTheCallersDlg() {
      var order = new List<string>();
      this.Show(() => MBox(null, "m", null, MBBtns.OK, null, MBDBtn.Bt1, null, 0, true, mb => order.Add("dlg")),
         mb => mb.Close(), mb => order.Add("new"));
      Assert.Equal(new[] { "new", "dlg" }, order);
   }
}

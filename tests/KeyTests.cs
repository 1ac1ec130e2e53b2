namespace Library.Tests;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;
using static Library.MsgBoxA;

public class KeyTests : DialogTest {
   [Theory]
   [InlineData(MBBtns.OKCancel, "Return", DialogResult.OK)]
   [InlineData(MBBtns.OKCancel, "Escape", DialogResult.Cancel)]
   [InlineData(MBBtns.YesNo, "Return", DialogResult.No)]
   [InlineData(MBBtns.OK, "Escape", DialogResult.OK)]
   public void ReturnAndEscapeCloseOnlyWithTheirResult(object btns, string key, object want) {
      // When the key does nothing, the last button closes the dialog.
      var r = this.Show(() => MBox("m", (MBBtns)btns), mb => { Keys(mb, "key " + key); if (mb.DialogResult == DialogResult.None) { mb.BtC.PerformClick(); } });
      Assert.Equal(want, r);
   }

   [Fact]
   public void F1AndTheHelpButtonCallOnHelp() {
      int calls = 0;
      bool cancel = false;
      var d = new MBData { MsgA = "m", OnHelp = (mb, e) => calls++ };
      this.Show(() => MBox(d), mb => {
         Assert.True(mb.HelpButton);
         Keys(mb, "key F1");
         var help = typeof(Form).GetMethod("OnHelpButtonClicked", MBoxTests.Flags);
         help.Invoke(mb, [new CancelEventArgs()]);
         d.OnHelp = null;
         var e = new CancelEventArgs();
         help.Invoke(mb, [e]);
         cancel = e.Cancel;
         mb.Close(); });
      Assert.Equal(2, calls);
      Assert.True(cancel);
   }

   [Fact]
   public void CtrlCCopiesTheDialogAsText() {
      string? clip = null, ack = null;
      MBShowAck = (mb, msg, a, b, ic) => ack = msg;
      this.Show(() => MBox("本文です", "題", MBBtns.OKCancel), mb => { Keys(mb, "keydown ctrl key c keyup ctrl"); clip = Clipboard.GetText(); mb.Close(); });
      Assert.Equal("題\r\n-----------------------\r\n本文です\r\n-----------------------\r\n［OK］［キャンセル(C)］\r\n", clip);
      Assert.Equal("コピーしました。", ack);
   }

   [Fact]
   public void CopiedTextWrapsMarksAndAligns() {
      var d = new MBData { MsgA = "abcdefghijklmnopqrstuvwxyz0123", MsgB = "日本語の行です。長い行を折り返す", Title = "T", CopyWiMax = 26, Btns = MBBtns.YesNo,
         DateTitle = new DateTime(2026, 1, 2, 3, 4, 5), CxAT = "a", CxAC = true, CxBT = "b", CxET = "e" };
      string? clip = null;
      this.Show(() => MBox(d), mb => { mb.CxB.CheckState = CheckState.Indeterminate; Keys(mb, "keydown ctrl key c keyup ctrl"); clip = Clipboard.GetText(); mb.Close(); });
      var sep = new string('-', 26) + "\r\n";
      Assert.Equal("T (2026/01/02 03:04:05)\r\n" + sep + "abcdefghijklmnopqrstuvwxyz\r\n0123\r\n" + sep + "日本語の行です。長い行を折\r\nり返す\r\n" + sep
         + "☑ a  ▣ b  \r\n□ e  \r\n" + sep + "  ［はい(Y)］［いいえ(N)］\r\n", clip);
   }

   [Fact]
   public void CtrlCInATextBoxCopiesItsSelection() {
      int acks = 0;
      string? clip = null;
      MBShowAck = (mb, msg, a, b, ic) => acks++;
      this.Show(() => MBox(new MBData { MsgA = "m", TBoxA = "hello world" }), mb => {
         mb.TbA.Select(6, 5);
         Keys(mb, "keydown ctrl key c keyup ctrl");
         clip = Clipboard.GetText();
         mb.TbA.Select(0, 0);
         Keys(mb, "keydown ctrl key c keyup ctrl");
         mb.Close(); });
      Assert.Equal(("world", 1), (clip, acks));
   }

   [Fact]
   public void CtrlShiftCAcknowledgesAnImageCopy() {
      string? ack = null;
      MBShowAck = (mb, msg, a, b, ic) => ack = msg;
      this.Show(() => MBox("m"), mb => { Keys(mb, "keydown ctrl keydown shift key c keyup shift keyup ctrl"); mb.Close(); });
      Assert.Equal("画像をコピーしました。", ack);
   }

   [Fact]
   public void DragFromTheLabelCarriesTheText() {
      string? dropped = null;
      this.Show(() => MBox("drag me", "T"), mb => {
         mb.AllowDrop = true;
         mb.DragEnter += (s, e) => e.Effect = DragDropEffects.Copy;
         mb.DragDrop += (s, e) => dropped = (string)e.Data.GetData(typeof(string));
         var p = mb.PointToScreen(mb.LaMsgA.Location);
         Keys(mb, $"mousemove {p.X + 3} {p.Y + 3} mousedown 1 sleep 0.3 mousemove {p.X + 20} {p.Y + 10} sleep 0.3 mousemove {p.X + 25} {p.Y + 15} sleep 0.3 mouseup 1");
         mb.Close(); });
      Assert.Equal("T\r\n-------\r\ndrag me\r\n-------\r\n ［OK］\r\n", dropped);
   }
}

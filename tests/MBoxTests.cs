namespace Library.Tests;

using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static Library.MsgBoxA;

public class MBoxTests : DialogTest {
   static Button[] Btns(MsgBoxA mb) => new[] { mb.BtA, mb.BtB, mb.BtC }.Where(b => b.Visible).ToArray();
   static string Caps(MsgBoxA mb) => string.Join("|", Btns(mb).Select(b => b.Text));
   static string Results(MsgBoxA mb) => string.Join("|", Btns(mb).Select(b => b.Tag));

   [Fact]
   public void PresetReturnsTheClickedButton() {
      MBTitleDefault = "既定";
      var r = this.Show(() => MBox("msg", (string)null!, MBBtns.YesNoCancel, MBIcon.Question, MBDBtn.Bt2), mb => {
         Assert.Same(mb.BtB, mb.ActiveControl);
         Assert.Equal("既定", mb.Text);
         Assert.NotNull(mb.PbIcon.Image);
         mb.BtB.PerformClick(); });
      Assert.Equal(DialogResult.No, r);
   }

   [Theory]
   [InlineData(MBBtns.OK, "&OK", "OK")]
   [InlineData(MBBtns.OKCancel, "&OK|キャンセル(&C)", "OK|Cancel")]
   [InlineData(MBBtns.YesNo, "はい(&Y)|いいえ(&N)", "Yes|No")]
   [InlineData(MBBtns.RetryCancel, "再試行(&R)|キャンセル(&C)", "Retry|Cancel")]
   [InlineData(MBBtns.YesNoCancel, "はい(&Y)|いいえ(&N)|キャンセル(&C)", "Yes|No|Cancel")]
   [InlineData(MBBtns.AbortRetryIgnore, "中止(&A)|再試行(&R)|無視(&I)", "Abort|Retry|Ignore")]
   public void PresetCaptionsAndResults(object btns, string caps, string results) {
      foreach (var mn in new[] { true, false }) {
         MBMnemonic = mn;
         string got = "", res = "";
         var r = this.Show(() => MBox("m", (MBBtns)btns), mb => { got = Caps(mb); res = Results(mb); Btns(mb)[0].PerformClick(); });
         Assert.Equal(mn ? caps : Regex.Replace(caps, @"\(&.\)|&", ""), got);
         Assert.Equal(results, res);
         Assert.Equal(results.Split('|')[0], r.ToString());
      }
   }

   [Theory]
   [InlineData(MBBtns.YesNo, MBDBtn.Bt1, "BtB")]
   [InlineData(MBBtns.YesNo, MBDBtn.Bt3, "BtC")]
   [InlineData(MBBtns.YesNoCancel, MBDBtn.Bt1, "BtA")]
   public void DefaultButtonTakesTheFocus(object btns, object btnD, string name) {
      string got = "";
      this.Show(() => MBox("m", (MBBtns)btns, (MBDBtn)btnD), mb => { got = mb.ActiveControl.Name; mb.Close(); });
      Assert.Equal(name, got);
   }

   [Fact]
   public void IconRules() {
      Image? Img(MBIcon? ic) { Image? i = null; this.Show(() => MBox("m", MBBtns.OK, ic, MBDBtn.Bt1), mb => { i = mb.PbIcon.Image; mb.Close(); }); return i; }
      var warn = Img(MBIcon.Warning);
      Assert.NotNull(warn);
      Assert.Same(warn, Img(MBIcon.Warning | MBIcon.NoSound));
      Assert.NotSame(warn, Img(MBIcon.Error));
      MBIconDefault = MBIcon.Warning;
      Assert.Same(warn, Img(null));
      Assert.Null(Img(MBIcon.None));
      Assert.Null(Img(MBIcon.Blank));
   }

   DialogResult Custom(string[]? btnss, DialogResult[]? ress, Action<MsgBoxA> act) =>
      this.Show(() => MBox(null, "m", "t", MBBtns.Custom, null, MBDBtn.Bt1, null, 0, true, null, btnss, ress), act);

   [Fact]
   public void CustomButtonsReturnTheirResults() {
      var r = this.Custom(["送信", "保留"], [DialogResult.Yes, DialogResult.Ignore], mb => {
         Assert.Equal("送信|保留", Caps(mb));
         mb.BtC.PerformClick(); });
      Assert.Equal(DialogResult.Ignore, r);
   }

   [Fact]
   public void CustomDefaultResults() {
      foreach (var (n, want) in new[] { (1, "OK"), (2, "OK|Yes"), (3, "OK|Yes|No") }) {
         string got = "";
         this.Custom(Enumerable.Range(1, n).Select(i => $"b{i}").ToArray(), null, mb => { got = Results(mb); mb.Close(); });
         Assert.Equal(want, got);
      }
   }

   [Fact]
   public void CustomErrorsThrowBeforeAnyForm() {
      int n = MBloMsgBox.Count;
      Assert.Throws<ArgumentNullException>(() => this.Custom(null, null, mb => mb.Close()));
      Assert.Throws<Exception>(() => this.Custom([], null, mb => mb.Close()));
      Assert.Throws<Exception>(() => this.Custom(["a", "b", "c", "d"], null, mb => mb.Close()));
      Assert.Throws<Exception>(() => this.Custom(["a", "b"], [DialogResult.OK], mb => mb.Close()));
      Assert.Equal(n, MBloMsgBox.Count);
   }

   internal static MBData AllCx(MBData d) {
      foreach (var c in "ABCDEFGHIJKL") {
         typeof(MBData).GetField($"Cx{c}T", Flags).SetValue(d, $"cx{c}");
         typeof(MBData).GetField($"Cx{c}C", Flags).SetValue(d, c % 2 == 0); }
      return d; }
   internal const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

   [Fact]
   public void MBDataShowsEveryPartInOrder() {
      var d = AllCx(new MBData { MsgA = string.Join(" ", Enumerable.Repeat("word", 40)), MsgB = "B", MsgC = "C",
         TBoxA = "ta", TBoxB = "tb", WiMax = 200, Btns = MBBtns.OKCancel });
      var r = this.Show(() => MBox(d), mb => {
         using (var g = mb.CreateGraphics()) { Assert.InRange(mb.LaMsgA.Width, 100, 200 * g.DpiX / 96); }
         Assert.Equal("tb", mb.TbB.Text);
         Control[] col = [mb.LaMsgA, mb.TbA, mb.LaMsgB, mb.TbB, mb.LaMsgC, mb.CxA, mb.CxE, mb.CxI, mb.PnButton];
         for (int i = 1; i < col.Length; i++) { Assert.True(col[i - 1].Bottom <= col[i].Top, col[i].Name); }
         Assert.Equal(mb.CxA.Top, mb.CxD.Top);
         Assert.True(mb.CxD.Left > mb.CxC.Left && mb.CxD.Right <= mb.ClientSize.Width);
         Assert.Equal(mb.ClientSize.Height, mb.PnButton.Bottom);
         Assert.Equal(mb.PnButton.Width - mb.PbIcon.Left, mb.BtC.Right);
         Assert.True(mb.BtB.Right < mb.BtC.Left);
         mb.BtB.PerformClick(); });
      Assert.Equal(DialogResult.OK, r);
   }

   (Size, int) Measure(MBData d) {
      Size s = default; int pn = 0;
      d.Icon = MBIcon.None;
      this.Show(() => MBox(d), mb => { s = mb.ClientSize; pn = mb.PnButton.Height; mb.Close(); });
      return (s, pn);
   }

   [Fact]
   public void LayoutFollowsTheContent() {
      var (s0, pn) = this.Measure(new MBData { MsgA = "a message" });
      Assert.True(this.Measure(new MBData { MsgA = "a message that is a good deal longer" }).Item1.Width > s0.Width);
      Assert.True(this.Measure(new MBData { MsgA = "a message", CxAT = "a" }).Item1.Height > s0.Height);
      Assert.Equal(s0.Height - pn, this.Measure(new MBData { MsgA = "a message", PnBtn = false }).Item1.Height);
   }

   [Fact]
   public void CheckboxRowFitsInsideTheForm() {
      bool fits = false;
      this.Show(() => MBox(new MBData { MsgA = "m", CxAT = "上書き", CxBT = "圧縮", CxCT = "ログ", CxDT = "通知" }),
         mb => { fits = mb.CxD.Right <= mb.ClientSize.Width; mb.Close(); });
      Assert.True(fits);
   }

   [Fact]
   public void CxSpaceKeepsHiddenColumns() {
      int col = 0;
      int Gap(bool space) {
         int g = 0;
         this.Show(() => MBox(new MBData { MsgA = "m", CxAT = "a", CxCT = "a longer one", CxMargin = 10, CxSpace = space }),
            mb => { g = mb.CxC.Left - mb.CxA.Left; col = mb.CxC.PreferredSize.Width + 10 + mb.LaMsgA.Margin.Left; mb.Close(); });
         return g; }
      // With a positive CxMargin every column is as wide as the widest checkbox plus the margin,
      // and the label margin lies between two columns.
      int packed = Gap(false);
      Assert.Equal(col, packed);
      Assert.True(Gap(true) >= 2 * packed);
   }
}

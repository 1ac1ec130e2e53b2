namespace Library.Tests;

using System.Windows.Forms;
using Xunit;
using static Library.MsgBoxA;

public class InputTests : DialogTest {
   [Fact]
   public void OkReturnsTheTypedTextOnceTheTestPasses() {
      int calls = 0;
      string text = "";
      var ok = this.Show(() => InputText(null!, "名前", "入力", "", MBIcon.Question, (t, mb) => ++calls > 1, out text), mb => {
         Keys(mb, "type abc");
         Keys(mb, "key Return");
         Assert.Equal(DialogResult.None, mb.DialogResult);
         Keys(mb, "key Return"); });
      Assert.True(ok);
      Assert.Equal(("abc", 2), (text, calls));
   }

   [Fact]
   public void EscapeReturnsFalseWithoutTheTest() {
      bool called = false;
      var ok = this.Show(() => InputText(null!, "m", "t", "x", MBIcon.None, (t, mb) => called = true, out _), mb => Keys(mb, "key Escape"));
      Assert.False(ok);
      Assert.False(called);
   }

   [Fact]
   public void ReturnWaitsWhileTheImeIsOn() {
      var ok = this.Show(() => InputText(null!, "m", "t", "x", MBIcon.None, null, out _), mb => {
         mb.TbA.ImeMode = ImeMode.Hiragana;
         Keys(mb, "key Return");
         Assert.Equal(DialogResult.None, mb.DialogResult);
         mb.TbA.ImeMode = ImeMode.Off;
         Keys(mb, "key Return"); });
      Assert.True(ok);
   }

   [Fact]
   public void InputFormWritesBackAndKeepsDlg() {
      bool own = false;
      var d = MBoxTests.AllCx(new MBData { MsgA = "m", TBoxA = "a", TBoxB = "b", Btns = MBBtns.OKCancel, Dlg = mb => own = true });
      var r = this.Show(() => InputText(d, (t, mb) => t == "a2"), mb => {
         mb.TbA.Text = "a2"; mb.TbB.Text = "b2";
         foreach (var c in "ABCDEFGHIJKL") { var cx = (CheckBox)mb.Controls["Cx" + c]; cx.Checked = !cx.Checked; }
         mb.BtB.PerformClick(); });
      Assert.Equal(DialogResult.OK, r);
      Assert.True(own);
      Assert.Equal(("a2", "b2"), (d.TBoxA, d.TBoxB));
      foreach (var c in "ABCDEFGHIJKL") { Assert.Equal(c % 2 != 0, typeof(MBData).GetField($"Cx{c}C", MBoxTests.Flags).GetValue(d)); }
   }
}

namespace Library.Tests;

using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Library.MsgBoxA;

public class ResourceTests : DialogTest {
   [Fact]
   public void MBIconTitleReachesOpenAndLaterDialogs() {
      MsgBoxA? open = null;
      MBox(new MBData { MsgA = "m", Modal = false, Dlg = mb => open = mb });
      Pump(100);
      var ic = SystemIcons.Shield;
      MBIconTitle = ic;
      Assert.Same(ic, open!.Icon);
      bool shows = false;
      this.Show(() => MBox("later"), mb => { shows = mb.ShowIcon && mb.Icon == ic; mb.Close(); });
      Assert.True(shows);
   }

   [Fact]
   public void ClearResourceDisposesDialogsAndIcons() {
      MsgBoxA? open = null;
      MBox(new MBData { MsgA = "m", Icon = MBIcon.Error, Modal = false, Dlg = mb => open = mb });
      Pump(100);
      var hidden = new MsgBoxA();
      var bmp = open!.PbIcon.Image;
      ClearResource();
      Assert.Empty(MBloMsgBox);
      Assert.True(open.IsDisposed && hidden.IsDisposed);
      Assert.Throws<ArgumentException>(() => bmp.Width);
      Image? again = null;
      this.Show(() => MBox("m", MBIcon.Error), mb => { again = mb.PbIcon.Image; mb.Close(); });
      Assert.NotSame(bmp, again);
   }

   [Fact]
   public void BorderlessDialogWithDropShadowShows() {
      var d = new MBData { MsgA = "m", DropShadow = true, Dlg = mb => mb.FormBorderStyle = FormBorderStyle.None };
      var r = this.Show(() => MBox(d), mb => { Pump(100); mb.BtC.PerformClick(); });
      Assert.Equal(DialogResult.OK, r);
   }
}

namespace Library.Example;

using System;
using System.Windows.Forms;
using static Library.MsgBoxA;

// Opens three dialogs one after another and prints what was clicked and typed.
static class Program {
   [STAThread]
   static void Main() {
      var r = MBox("変更を保存しますか?", "例", MBBtns.YesNoCancel, MBIcon.Question);
      Console.WriteLine($"MBox: {r}");

      // The test refuses an empty name, so the dialog stays open until one is typed.
      var ok = InputText(null!, "名前を入力してください。", "入力", "", MBIcon.Information, (t, mb) => t.Length > 0, out var name);
      Console.WriteLine($"InputText: {ok} \"{name}\"");

      var d = new MBData { MsgA = "出力の設定", MsgB = "コメント:", TBoxB = "", Title = "設定", Btns = MBBtns.OKCancel,
         CxAT = "上書き", CxBT = "圧縮", CxBC = true, CxCT = "ログ" };
      var r2 = InputText(d, null);
      Console.WriteLine($"InputText(MBData): {r2} \"{d.TBoxB}\" 上書き={d.CxAC} 圧縮={d.CxBC} ログ={d.CxCC}");
   }
}

/*
 * Shows a message dialog built from a button set, icon, up to three messages, two text boxes and
 * twelve checkboxes, and returns the user's choice. Every MBox overload funnels into the central
 * MBox, which maps the button set to captions and DialogResult values, creates the form, applies
 * the topmost rules and callbacks, then shows it modally or modelessly. On Load the form fills its
 * controls from those values and MBData and records which are in use in the …E flags.
 * LayoutLaMsgAndSetBounds then sizes and places the form, and MsgBoxText turns the same flags into
 * text for Ctrl+C and drag. InputText hooks FormClosing to validate input and write the field
 * values back into MBData.
 */
namespace Library;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Media;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

internal partial class MsgBoxA : System.Windows.Forms.Form {
   /// <summary>
   /// Values 1 to 4 index Sounds, Siids and IconBmps in Load. NoSound is a bit OR-ed onto an icon
   /// to silence it, and Load masks it off before the value is used as an index.
   /// </summary>
   [Flags]
   internal enum MBIcon { None, Error, Hand = Error, Stop = Error, Question, Exclamation, Warning = Exclamation,
      Information, Asterisk = Information, Blank, Count, NoSound = 1024, }
   /// <summary>
   /// Only Custom uses the caller's BtnsS and ResS; every other value makes MBox substitute fixed
   /// Japanese captions and results.
   /// </summary>
   internal enum MBBtns { OK, OKCancel, YesNo, RetryCancel, YesNoCancel, AbortRetryIgnore, Custom, }
   internal enum MBDBtn { Bt1, Bt2, Bt3 }   // Bt1=最左ボタン(OK/Yes/Retry/Abort)
   /// <summary>
   /// Show makes the form topmost only until Shown, TopMost keeps it topmost after Shown, and None
   /// never sets it.
   /// </summary>
   internal enum MBTopZ { None, Show, TopMost }

   /// <summary>
   /// CenterOwner is a separate bit combined with one of the other values. That other value is used
   /// when there is no owner; a minimized, maximized or unreadable owner falls back to
   /// CenterScreen.
   /// </summary>
   [Flags]
   internal enum MBPos { None, CenterScreen, MouseCenter, MouseMiddleRight, MouseBottomMiddle,
      MouseBottomRight, CenterOwner = 128, }

   /// <summary>
   /// Holds every option for one dialog. InputText's closing handler writes the final text and
   /// checkbox states back into the same object, so it serves as both input and output.
   /// </summary>
   internal class MBData {
      internal IWin32Window Owner;
      internal string MsgA, MsgB, MsgC;
      internal string Title;
      internal MBBtns Btns;
      internal MBIcon? Icon;
      internal MBDBtn BtnD;
      internal object? Pos;
      /// <summary>
      /// Maximum label width in pixels at 96 DPI; 0 or less uses MBLaWiMaxDefault.
      /// </summary>
      internal int WiMax;
      internal Action<MsgBoxA>? Dlg;
      internal string[]? BtnsS;        // Btns.Custom 時。BtnsS.Length = ResS.Length
      internal DialogResult[]? ResS;   // Btns.Custom 時
      internal string? TBoxA;
      internal string? TBoxB;
      internal Action<MsgBoxA, object?, EventArgs>? OnBtClick;   // BtClick Click
      internal object? Tag;
      internal bool Modal = true;      // true:ShowDialog(), false:Show()
      /// <summary>
      /// When not MinValue, MsgBoxText appends this timestamp to the title in copied text.
      /// </summary>
      internal DateTime DateTitle = DateTime.MinValue;
      /// <summary>
      /// False hides the button panel, and layout then leaves its height out of the client size.
      /// </summary>
      internal bool PnBtn = true;
      internal MBTopZ? TopZ;
      internal bool NoActivate;
      internal bool DropShadow = true;
      internal Action<MsgBoxA, CancelEventArgs>? OnHelp;
      /// <summary>
      /// Maximum display width of copied text lines; 0 or less falls back to CopyWiMaxDef.
      /// </summary>
      internal int CopyWiMax;
      /// <summary>
      /// Checkbox captions; a null caption leaves that checkbox hidden.
      /// </summary>
      internal string? CxAT, CxBT, CxCT, CxDT, CxET, CxFT, CxGT, CxHT, CxIT, CxJT, CxKT, CxLT;
      /// <summary>
      /// Initial checked states, overwritten with the final states when the InputText(MBData, …)
      /// overload closes.
      /// </summary>
      internal bool CxAC, CxBC, CxCC, CxDC, CxEC, CxFC, CxGC, CxHC, CxIC, CxJC, CxKC, CxLC;
      /// <summary>
      /// Above 0, every checkbox takes a column as wide as the widest visible checkbox plus this
      /// value. At 0 each takes its preferred width. Below 0 each takes its preferred width minus
      /// this value, so -10 on a 60-pixel box gives 70.
      /// </summary>
      internal int CxMargin;
      /// <summary>
      /// With a positive CxMargin, hidden checkboxes still reserve their column, so the columns of
      /// the three rows stay aligned.
      /// </summary>
      internal bool CxSpace;
   }

   internal const int CopyWiMaxDef = 80;

   /// <summary>
   /// Holds every constructed dialog: added in the constructor and removed on FormClosed. The
   /// MBIconTitle setter and ClearResource walk this list.
   /// </summary>
   internal static readonly List<MsgBoxA> MBloMsgBox = new List<MsgBoxA>();
   /// <summary>
   /// Cache indexed by the MBIcon value, shared by all dialogs and filled lazily in Load. It is
   /// disposed only in ClearResource.
   /// </summary>
   static readonly Bitmap[] IconBmps = new Bitmap[(int)MBIcon.Count];
   /// <summary>
   /// Indexed by the same MBIcon value as IconBmps. Slot 0 is never read because Load skips None.
   /// </summary>
   static readonly int[] Siids = new[] { -1, // None
                                         80, 23, 78, 79, };   // Error, Question, Warning, Info
   /// <summary>
   /// Slot 0 is never played, because Load skips MBIcon.None.
   /// </summary>
   static readonly SystemSound[] Sounds = new[] { default!, SystemSounds.Hand, SystemSounds.Question, SystemSounds.Exclamation, SystemSounds.Asterisk, };
   internal static MBIcon MBIconDefault = MBIcon.Information;
   internal static string? MBTitleDefault = null;
   internal static bool MBMnemonic = true;
   internal static bool MBIconTitleAll = true;
   /// <summary>
   /// Used when a dialog's Pos is null. It may hold an MBPos or an Action&lt;MsgBoxA&gt;, and null
   /// leaves the form where Windows Forms puts it.
   /// </summary>
   internal static object? MBPosDefault = MBPos.CenterScreen | MBPos.CenterOwner;
   /// <summary>
   /// Pixels at 96 DPI; LayoutLaMsgAndSetBounds scales it to ScreenDpi.
   /// </summary>
   internal static int MBLaWiMaxDefault = 350;
   internal static MBTopZ MBTopMost = MBTopZ.Show;
   internal static bool MBShowInTaskbar = true;
   /// <summary>
   /// Runs for every new dialog before the per-call dlg callback, so the per-call callback can
   /// override what it sets.
   /// </summary>
   internal static Action<MsgBoxA>? MBOnNew = null;
   internal static bool MBDrag = true;
   internal static bool DevEnv = false;   // true で不正なタイミングの操作をした場合エラーメッセージ（開発環境）
   /// <summary>
   /// Called after a copy to show a short acknowledgement. The arguments are the dialog, the
   /// message, null, false and Info.
   /// </summary>
   internal static Action<MsgBoxA, string, string?, bool, ToolTipIcon>? MBShowAck = null;
   /// <summary>
   /// "\r\n" is listed first so a CRLF pair splits as one break instead of leaving a stray "\r".
   /// </summary>
   static readonly string[] NewLines = new[] { "\r\n", "\n" };
   /// <summary>
   /// Passed to DwmExtendFrameIntoClientArea in WndProc when drawing a shadow for a borderless
   /// form.
   /// </summary>
   static NativeMethods.MARGINS margins = new NativeMethods.MARGINS(1, 0, 0, 0);
   /// <summary>
   /// Read once from the primary screen on the first layout, then cached for the process; 0 means
   /// not yet read.
   /// </summary>
   static int ScreenDpi;   // DPI

   static System.Drawing.Icon? MBIconTitle_;   // タイトルバー用
   /// <summary>
   /// When MBIconTitleAll is set, the setter also updates every open dialog; dialogs created later
   /// pick the icon up in Load.
   /// </summary>
   internal static System.Drawing.Icon? MBIconTitle {
      get => MBIconTitle_;
      set { MBIconTitle_ = value;
         if (MBIconTitleAll) {
            foreach (var mbA in MBloMsgBox) { mbA.Icon = value; }
         } } }
   /// <summary>
   /// A null title falls back to MBTitleDefault.
   /// </summary>
   internal string MBTitle { get => Text; set => Text = value ?? MBTitleDefault!; }
   internal System.Drawing.Image? MBIconImage {
      get => PbIcon.Image; set => PbIcon.Image = value; }   // 32x32が良い
   internal string? MBMsgA_;
   internal string MBMsgA { get => MBMsgA_!;
      // A null message hides its label and clears LaAE, which layout and copying read. The getter
      // returns the stored value, which may be null.
      set { MBMsgA_ = value; LaMsgA.Text = value; LaAE = LaMsgA.Visible = value != null; } }
   internal string? MBMsgB_;
   internal string MBMsgB { get => MBMsgB_!;
      set { MBMsgB_ = value; LaMsgB.Text = value; LaBE = LaMsgB.Visible = value != null; } }
   internal string? MBMsgC_;
   internal string MBMsgC { get => MBMsgC_!;
      set { MBMsgC_ = value; LaMsgC.Text = value; LaCE = LaMsgC.Visible = value != null; } }
   MBBtns Btns;
   string[] BtnsS;
   DialogResult[] ResS;
   MBIcon? IconM;
   internal MBIcon IconE;
   MBDBtn BtnD;
   object? Pos;
   int LaMsgWiMax;
   IWin32Window? OwnerWin;
   internal MBData? Data;
   int CxWidth = -1;
   string? TbAText, TbBText;
   /// <summary>
   /// Set in Load to mark which controls are in use. Layout, copying and the InputText closing
   /// handler read these flags, because a child's Visible reads false while the form itself is
   /// hidden.
   /// </summary>
   bool LaAE, LaBE, LaCE, TbAE, TbBE, CxAE, CxBE, CxCE, CxDE, CxEE, CxFE, CxGE, CxHE, CxIE,
      CxJE, CxKE, CxLE, PnBtE, BtAE, BtBE, BtCE, CxXE;
   /// <summary>
   /// Topmost state applied in MsgBoxA_Shown, after the form has been shown with TopMost possibly
   /// forced on.
   /// </summary>
   bool ShownTopMost;

   /// <summary>
   /// Registers the instance in MBloMsgBox at once, so even a dialog that is never shown is
   /// reachable from ClearResource.
   /// </summary>
   internal MsgBoxA() {
      this.InitializeComponent();
      MBloMsgBox.Add(this);
      this.ShowInTaskbar = MBShowInTaskbar; }

   /// <summary>
   /// ORs the bit that the trailing comment names CS_NOCLOSE into the window class style.
   /// </summary>
   protected override CreateParams CreateParams {
      [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      get { var cp = base.CreateParams; cp.ClassStyle |= 0x200; return cp; } }   // CS_NOCLOSE
   ///////////////////////////////////////////////////////////////////////////////////////
   #region static method MBox

   internal static DialogResult MBox(MBData da) {
      // Passes data itself last, so MsgB, MsgC, TBoxB, the checkbox settings and the callbacks
      // reach the form.
      return MBox(da.Owner, da.MsgA, da.Title, da.Btns, da.Icon, da.BtnD, da.Pos, da.WiMax, da.Modal, da.Dlg,
         da.BtnsS, da.ResS, da.TBoxA, da); }

   /// <summary>
   /// These overloads fill in the defaults: OK button, default icon, first button focused, default
   /// position and width, modal, no callback.
   /// </summary>
   internal static DialogResult MBox(string msg                                ) { return MBox(null, msg, null, MBBtns.OK  , null       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, MBBtns   btns                 ) { return MBox(null, msg, null, btns     , null       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, MBIcon   icon                 ) { return MBox(null, msg, null, MBBtns.OK  , icon       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, MBBtns   btns, MBIcon icon    ) { return MBox(null, msg, null, btns     , icon       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, MBBtns   btns, MBDBtn btnD    ) { return MBox(null, msg, null, btns     , null       , btnD     , null, 0, true, null); }
   internal static DialogResult MBox(string msg, MBBtns   btns, MBIcon? icon, MBDBtn btnD) { return MBox(null, msg, null, btns, icon, btnD, null, 0, true, null); }
   internal static DialogResult MBox(string msg, string   title                ) { return MBox(null, msg, title, MBBtns.OK, null       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, string   title, MBBtns btns   ) { return MBox(null, msg, title, btns     , null       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, string   title, MBBtns btns, MBIcon icon) { return MBox(null, msg, title, btns, icon    , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(string msg, string   title, MBBtns btns, MBDBtn btnD) { return MBox(null, msg, title, btns, null    , btnD   , null, 0, true, null); }
   internal static DialogResult MBox(string msg, string   title, MBBtns btns, MBIcon icon, MBDBtn btnD) { return MBox(null, msg, title, btns, icon, btnD, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg           ) { return MBox(owner, msg, null, MBBtns.OK, null       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, MBBtns btns) { return MBox(owner, msg, null, btns   , null       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, MBIcon icon) { return MBox(owner, msg, null, MBBtns.OK, icon       , MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, MBBtns btns, MBIcon icon) { return MBox(owner, msg, null, btns, icon, MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, MBBtns btns, MBDBtn btnD) { return MBox(owner, msg, null, btns, null, btnD, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, MBBtns btns, MBIcon? icon, MBDBtn btnD) { return MBox(owner, msg, null, btns, icon, btnD, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, string title) { return MBox(owner, msg, title, MBBtns.OK, null, MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, string title, MBBtns btns) { return MBox(owner, msg, title, btns, null, MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, string title, MBBtns btns, MBIcon icon) { return MBox(owner, msg, title, btns, icon, MBDBtn.Bt1, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, string title, MBBtns btns, MBDBtn btnD) { return MBox(owner, msg, title, btns, null, btnD, null, 0, true, null); }
   internal static DialogResult MBox(IWin32Window? owner, string msg, string title, MBBtns btns, MBIcon icon, MBDBtn btnD) { return MBox(owner, msg, title, btns, icon, btnD, null, 0, true, null); }

   /// <summary>
   /// For Custom, btnss must hold 1 to 3 captions and ress must be null or the same length;
   /// otherwise this throws before any form exists.
   /// </summary>
   internal static DialogResult MBox(IWin32Window? owner, string msg, string? title, MBBtns btns,
      MBIcon? icon, MBDBtn btnD, object? pos, int wima, bool modal, Action<MsgBoxA>? dlg,
      string[]? btnss = null, DialogResult[]? ress = null, string? tb = null, MBData? data = null) {
      // Predefined sets overwrite any btnss and ress the caller passed. The default branch covers
      // OK and any other value.
      switch (btns) {
       case MBBtns.OKCancel:
         btnss = MBMnemonic ? ["&OK", "キャンセル(&C)"] : ["OK", "キャンセル"];
         ress = [DialogResult.OK, DialogResult.Cancel];
         break;
       case MBBtns.YesNo:
         btnss = MBMnemonic ? ["はい(&Y)", "いいえ(&N)"] : ["はい", "いいえ"];
         ress = [DialogResult.Yes, DialogResult.No];
         break;
       case MBBtns.RetryCancel:
         btnss = MBMnemonic ? ["再試行(&R)", "キャンセル(&C)"] : ["再試行", "キャンセル"];
         ress = [DialogResult.Retry, DialogResult.Cancel];
         break;
       case MBBtns.YesNoCancel:
         btnss = MBMnemonic ? ["はい(&Y)", "いいえ(&N)", "キャンセル(&C)"] : ["はい", "いいえ", "キャンセル"];
         ress = [DialogResult.Yes, DialogResult.No, DialogResult.Cancel];
         break;
       case MBBtns.AbortRetryIgnore:
         btnss = MBMnemonic ? ["中止(&A)", "再試行(&R)", "無視(&I)"] : ["中止", "再試行", "無視"];
         ress = [DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore];
         break;
       case MBBtns.Custom: {   // Btns.Custom は btnss が必須
         if (btnss == null) { throw new ArgumentNullException($"{nameof(MBox)}(): {nameof(btnss)} が null。"); }
         int len = btnss.Length; if (len == 0 || len > 3) { throw new Exception($"{nameof(MBox)}(): {nameof(btnss)}.Length 不正。"); }
         if (ress == null) {
            // Default results for Custom: 1 caption gives OK; 2 give OK, Yes; 3 give OK, Yes, No.
            // Return closes the dialog only when one of the results is OK.
            ress = len == 2 ? new[] { DialogResult.OK, DialogResult.Yes }
               : len == 1 ? new[] { DialogResult.OK } : new[] { DialogResult.OK, DialogResult.Yes, DialogResult.No };
         } else {
            if (ress.Length != len) { throw new Exception($"{nameof(MBox)}(): {nameof(ress)}.Length != {nameof(btnss)}.Length。"); }
         }
         break;
       }
       default:
         btnss = [MBMnemonic ? "&OK" : "OK"];
         ress = [DialogResult.OK];
         break;
      }

      // The property setters run here, before Load, so a null MsgB, MsgC or TBoxB already hides
      // its control.
      MsgBoxA mb = new MsgBoxA {
         OwnerWin = owner, MBMsgA = msg, MBMsgB = data?.MsgB!, MBMsgC = data?.MsgC!, MBTitle = title!,
         IconM = icon, Btns = btns, BtnsS = btnss, ResS = ress, BtnD = btnD, Pos = pos,
         LaMsgWiMax = wima, TbAText = tb, TbBText = data?.TBoxB!, Data = data, };
      // The help button appears only when an OnHelp handler exists.
      if (data != null && data.OnHelp != null) { mb.HelpButton = true; mb.HelpButtonClicked += mb.MsgBoxA_HelpButtonClicked; }

      Form? formOwner = owner as Form;
      // A topmost owner forces TopMost; otherwise data.TopZ wins, then the global MBTopMost.
      var topZ = formOwner != null && Util.IsTopMost(formOwner.Handle) ? MBTopZ.TopMost   // 上位が TopMost ならこちらも
         : data != null && data.TopZ.HasValue ? data.TopZ.Value : MBTopMost;
      if (topZ is MBTopZ.Show or MBTopZ.TopMost) { mb.TopMost = true; }
      mb.ShownTopMost = topZ == MBTopZ.TopMost;   // Shown後に TopMost にすると画面切替えの際前面に出る
      // Both hooks run before the form is shown, so they can subscribe to events such as
      // FormClosing or change properties.
      MBOnNew?.Invoke(mb);
      dlg?.Invoke(mb);
      // A modal dialog is disposed here and its result returned. A modeless one returns None at
      // once, and its outcome must be read through events or callbacks.
      if (modal) {   // ShowDialog
         DialogResult dr = owner == null ? mb.ShowDialog() : mb.ShowDialog(owner);
         mb.Dispose();
         return dr;
      } else {   // Show
         if (owner == null) { mb.Show(); } else { mb.Show(owner); }
         return DialogResult.None;
      }
   }

   void MsgBoxA_FormClosed(object sender, FormClosedEventArgs e) { MBloMsgBox.Remove(this); }

   /// <summary>
   /// Runs once before the first display: it sets the icon and sound, fills the buttons, text boxes
   /// and checkboxes, picks the focus control, then lays out and positions the form.
   /// </summary>
   void MsgBoxA_Load(object? sender, EventArgs e) {
      this.SuspendLayout();
      if (MBIconTitle_ != null) { this.Icon = MBIconTitle_; }
      this.ShowIcon = MBIconTitle_ != null;
      // IconE keeps the icon without the NoSound bit and is later used as an array index.
      this.IconE = (this.IconM ?? MBIconDefault) & ~MBIcon.NoSound;
      if (this.IconE != MBIcon.None && this.IconE != MBIcon.Blank) {
         var typeN = (int)this.IconE;   // Enum.Icon to int
         // The sound check reads the unmasked value, because IconE no longer carries NoSound.
         if (!(this.IconM ?? MBIconDefault).HasFlag(MBIcon.NoSound)) { Sounds[typeN].Play(); }   // short
         // ref to the cache slot, so the bitmap created here is stored in the shared array.
         ref var bmp = ref IconBmps[typeN];
         if (bmp == null) { bmp = Util.ShStockIconBitmap(Siids[typeN]); }
         this.MBIconImage = bmp;
      }
      this.PnButton.Visible = this.PnBtE = this.Data == null || this.Data.PnBtn;
      var len = this.BtnsS.Length;
      // Buttons fill from the right: BtC gets the last caption, BtB the second-last, BtA the
      // third-last. With 2 captions, BtA is hidden, BtB shows [0] and BtC shows [1].
      if (this.PnBtE) {   // ボタン
         SetBt(this.BtA, 3, out this.BtAE);
         SetBt(this.BtB, 2, out this.BtBE);
         SetBt(this.BtC, 1, out this.BtCE);
         void SetBt(Button bt, int n, out bool bte) {
            bt.Visible = bte = len >= n;
            if (!bte) { return; }
            var i2 = len - n;
            bt.Text = this.BtnsS[i2]; bt.Tag = this.ResS[i2]; }
      }
      // Textbox
      SetCtr(this.TbA, this.TbAText, out this.TbAE);
      SetCtr(this.TbB, this.TbBText, out this.TbBE);
      // A null text hides the control, while an empty string shows an empty box; InputText relies
      // on this by passing "" for null.
      static void SetCtr(Control ctr, string? txt, out bool ctrE) { ctr.Text = txt; ctr.Visible = ctrE = txt != null; }
      // CheckBox
      if (this.Data != null) {
         // mgn is true when CxMargin is positive, the only case in which the uniform column width
         // CxWidth is computed.
         bool mgn = this.Data.CxMargin > 0;
         SetCx(this.CxA, this.Data.CxAT, this.Data.CxAC, out this.CxAE);
         SetCx(this.CxB, this.Data.CxBT, this.Data.CxBC, out this.CxBE);
         SetCx(this.CxC, this.Data.CxCT, this.Data.CxCC, out this.CxCE);
         SetCx(this.CxD, this.Data.CxDT, this.Data.CxDC, out this.CxDE);
         SetCx(this.CxE, this.Data.CxET, this.Data.CxEC, out this.CxEE);
         SetCx(this.CxF, this.Data.CxFT, this.Data.CxFC, out this.CxFE);
         SetCx(this.CxG, this.Data.CxGT, this.Data.CxGC, out this.CxGE);
         SetCx(this.CxH, this.Data.CxHT, this.Data.CxHC, out this.CxHE);
         SetCx(this.CxI, this.Data.CxIT, this.Data.CxIC, out this.CxIE);
         SetCx(this.CxJ, this.Data.CxJT, this.Data.CxJC, out this.CxJE);
         SetCx(this.CxK, this.Data.CxKT, this.Data.CxKC, out this.CxKE);
         SetCx(this.CxL, this.Data.CxLT, this.Data.CxLC, out this.CxLE);
         this.CxXE = this.CxAE || this.CxBE || this.CxCE || this.CxDE || this.CxEE || this.CxFE || this.CxGE || this.CxHE
            || this.CxIE || this.CxJE || this.CxKE || this.CxLE;
         void SetCx(CheckBox cx, string? txt, bool ck, out bool ctrE) { SetCtr(cx, txt, out ctrE); cx.Checked = ck;
            // CxWidth ends as the widest visible checkbox's preferred width plus CxMargin; every
            // checkbox column uses it.
            if (ctrE & mgn) { this.CxWidth = Math.Max(this.CxWidth, cx.PreferredSize.Width + this.Data.CxMargin); } }
      }
      this.ResumeLayout();

      // フォーカスを設定 入力欄 or ボタン
      Control c1 = TbAE
         ? this.TbA : (len <= 1 || (int)BtnD >= len ? BtC : (new[] { BtA, BtB, BtC })[(int)BtnD + 3 - len]);

      // c1 above is TbA when shown. Otherwise it is BtC when there is one button or BtnD is past
      // the count; else index BtnD+3-len, so 2 buttons with Bt1 give index 1, the leftmost visible
      // BtB. Layout with setLoc true also positions the form before the focus is set.
      LayoutLaMsgAndSetBounds(true);
      c1.Select();
      this.DialogResult = DialogResult.None;
   }

   /// <summary>
   /// The designer sets Opacity to 0, so the window becomes visible only after Load has sized and
   /// placed it; TopMost then takes its final state.
   /// </summary>
   void MsgBoxA_Shown(object sender, EventArgs e) { this.Opacity = 1; this.TopMost = this.ShownTopMost; }

   protected override bool ShowWithoutActivation => this.Data != null && this.Data.NoActivate;

   [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
   protected override void WndProc(ref Message m) {
      // Only for a borderless form with DropShadow and desktop composition on. On each WM_NCPAINT
      // it sets the attribute the comment names and extends the frame by margins.
      if (m.Msg == 0x0085 && this.Data != null && this.Data.DropShadow && this.FormBorderStyle == FormBorderStyle.None   // WM_NCPAINT
            && NativeMethods.DwmIsCompositionEnabled(out var ena) == 0 && ena) {
         var value = 2;
         var size = Marshal.SizeOf<int>(value);
         NativeMethods.DwmSetWindowAttribute(this.Handle, 2, ref value, size);   // DWMWA_NCRENDERING_POLICY
         NativeMethods.DwmExtendFrameIntoClientArea(this.Handle, ref margins);
      }
      base.WndProc(ref m);
   }

   /// <summary>
   /// Without an OnHelp handler the help click is cancelled.
   /// </summary>
   void MsgBoxA_HelpButtonClicked(object sender, CancelEventArgs e) {
      if (this.Data == null || this.Data.OnHelp == null) { e.Cancel = true; } else { this.Data.OnHelp(this, e); } }

   #endregion   // static method MBox

   ///////////////////////////////////////////////////////////////////////////////////////
   #region method
   internal void LayoutLaMsgAndSetBounds(bool setLoc) {
      // Sizes the labels, buttons, text boxes and checkboxes, sets ClientSize, and when setLoc is
      // true moves the form according to Pos.
      this.SuspendLayout();

#pragma warning disable IDE0007 // Use implicit type // Point struct をうまく扱う方法が分からない

      // 画像/Icon =========
      bool imgE = this.IconE != MBIcon.None;
      // mrgn1, the outer margin, is taken from the icon's left offset, so moving PbIcon in the
      // designer changes every margin.
      int mrgn1 = this.PbIcon.Left;

      // 初期化 =========
      System.Drawing.Point cPoint = Cursor.Position;
      System.Drawing.Rectangle sWorkA = Screen.FromPoint(cPoint).WorkingArea;
      // GetScreenDpi's HRESULT is converted to an exception on failure, so the DPI must be known
      // before layout continues.
      if (ScreenDpi <= 0) {
         int hr = Util.GetScreenDpi(Screen.PrimaryScreen, NativeMethods.MDT_DPI.EFFECTIVE, out ScreenDpi, out _);
         if (hr != 0) { throw Marshal.GetExceptionForHR(hr)!; }
      }
      // Example: the default 350 at 144 DPI becomes round(350*144/96) = 525 pixels.
      int width =   this.LaMsgWiMax <= 0 ? MBLaWiMaxDefault : this.LaMsgWiMax;
      // The label height limit is the working area minus the button panel and two margins, scaled
      // like the width.
      int height =   sWorkA.Height - this.PnButton.Height - mrgn1 * 2;
      if (ScreenDpi != 96) {
         width =     (int)Math.Round(width * (double)ScreenDpi / 96);
         height =    (int)Math.Round(height * (double)ScreenDpi / 96);
      }
      var lblMaximumSize = new Size(width, height);
      this.LaMsgA.MaximumSize = lblMaximumSize;
      this.LaMsgB.MaximumSize = lblMaximumSize;
      this.LaMsgC.MaximumSize = lblMaximumSize;

      // メッセージ =========
      if (imgE) {
         // With an icon, a label taller than the icon aligns to its top, and a shorter one is
         // centred on it. Example: icon top 15 and height 32 with a 15-pixel label gives y = 15 +
         // 8 = 23.
         int x = this.PbIcon.Right + mrgn1 / 2;
         int y = this.LaMsgA.Height > this.PbIcon.Height ? this.PbIcon.Top
            : this.PbIcon.Top + (this.PbIcon.Height - this.LaMsgA.Height) / 2;
         this.LaMsgA.Location = new Point(x, y);
      } else {
         this.LaMsgA.Location = this.PbIcon.Location;   // X:mrgn1, Y:mrgn1
      }

      // ボタン =========
      if (this.BtCE) { this.BtC.Left = this.PnButton.Width - this.BtC.Width - mrgn1; }   // 右端
      // The gap between neighbouring buttons is BtC's left margin plus BtB's right margin; buttons
      // are placed right to left from BtC.
      int btgp = this.BtC.Margin.Left + this.BtB.Margin.Right;
      int mrgn2 = this.LaMsgA.Margin.Left;
      int vmrn = mrgn2 * 2;   // VarticalMergin LaA->LaB, 行間隔
      if (this.BtBE) { this.BtB.Left = this.BtC.Left - this.BtB.Width - btgp; }
      if (this.BtAE) { this.BtA.Left = this.BtB.Left - this.BtA.Width - btgp; }   // BtA は最左

      // client 幅 =========
      width = Math.Max(Math.Max(this.LaMsgA.Width, this.LaBE ? this.LaMsgB.Width : 0), this.LaCE ? this.LaMsgC.Width : 0)
         + this.LaMsgA.Left + mrgn1;   // mrgn1: Right mergin
      // part is the Left of the leftmost visible button. Example: client width 353, part 102 and
      // mrgn1 15 require at least 266, so the buttons keep their room.
      var part = (this.BtAE ? this.BtA : this.BtBE ? this.BtB : this.BtC).Left;
      width = Math.Max(width, this.ClientSize.Width - part + mrgn1);
      // Text boxes widen the client area to their preferred width plus the margins.
      if (this.TbAE) { width = Math.Max(width, this.LaMsgA.Left + this.TbA.PreferredSize.Width + mrgn1); }
      if (this.TbBE) { width = Math.Max(width, this.LaMsgA.Left + this.TbB.PreferredSize.Width + mrgn1); }
      if (this.CxXE) {   // CheckBox は CxMargin の幅で配置
         int wi1 = 0; int mgn = this.Data.CxMargin;
         Cx(this.CxA, this.CxAE); Cx(this.CxB, this.CxBE); Cx(this.CxC, this.CxCE); Cx(this.CxD, this.CxDE);
         int wd1 = wi1; wi1 = 0;
         Cx(this.CxE, this.CxEE); Cx(this.CxF, this.CxFE); Cx(this.CxG, this.CxGE); Cx(this.CxH, this.CxHE);
         int wd2 = wi1; wi1 = 0;
         Cx(this.CxI, this.CxIE); Cx(this.CxJ, this.CxJE); Cx(this.CxK, this.CxKE); Cx(this.CxL, this.CxLE);
         // The client must fit the widest of the three checkbox rows.
         width = Math.Max(width, this.LaMsgA.Left + Math.Max(wi1, Math.Max(wd1, wd2)) + mrgn1);
         void Cx(CheckBox cx, bool cxE) {
            // A hidden checkbox is skipped unless CxMargin is positive and CxSpace is set; then it
            // still reserves a slot.
            if (!cxE) { if (mgn <= 0 || !this.Data.CxSpace) { return; } }
            // The gap mrgn2 is added before every slot but the first, so it falls between slots.
            if (wi1 != 0) { wi1 += mrgn2; } cx.Left = this.LaMsgA.Left + wi1;
            // Example: CxWidth 70 and mrgn2 3 give two slots at 0 and 73, and the row ends at 70 +
            // 3 + 70 = 143.
            wi1 += mgn < 0 ? cx.PreferredSize.Width - mgn : mgn == 0 ? cx.PreferredSize.Width : this.CxWidth; }
      }
      // The client width never exceeds the working area of the screen under the cursor.
      width = Math.Min(sWorkA.Width, width);

      if (!this.PnBtE) { this.PnButton.Hide(); }

      // ラベル =========
      height = this.LaMsgA.Bottom;
      // minH keeps the client area at least as tall as the icon when the messages are shorter.
      int minH = height;
      // LaMsgA is moved here from mrgn1/2 to mrgn2 past the icon. Every later control aligns to
      // this new Left.
      if (imgE) { this.LaMsgA.Left = this.PbIcon.Right + mrgn2; minH = Math.Max(height, this.PbIcon.Bottom); }   // LaA は左余白
      // Text boxes stretch to the client width minus the right margin, and height advances by
      // their preferred height.
      if (this.TbAE) { this.TbA.Left = this.LaMsgA.Left; this.TbA.Top = height + mrgn2; this.TbA.Width = width -
         this.TbA.Left - mrgn1; height += mrgn2 + this.TbA.PreferredHeight; }
      // LaMsgB gets the double gap vmrn; the other controls use mrgn2.
      if (this.LaBE) { this.LaMsgB.Left = this.LaMsgA.Left; this.LaMsgB.Top = height + vmrn; height += vmrn + this.LaMsgB.PreferredHeight; }
      if (this.TbBE) { this.TbB.Left = this.LaMsgA.Left; this.TbB.Top = height + mrgn2; this.TbB.Width = width -
         this.TbB.Left - mrgn1; height += mrgn2 + this.TbB.PreferredHeight; }
      if (this.LaCE) { this.LaMsgC.Left = this.LaMsgA.Left; this.LaMsgC.Top = height + mrgn2; height += mrgn2 + this.LaMsgC.PreferredHeight; }
      // Each checkbox row gets a shared top; the row's height is its tallest visible box, and a
      // row with no visible box adds nothing.
      if (this.CxXE) {
         int top1 = height + vmrn; int rowH = 0;
         CxTop(this.CxA); CxTop(this.CxB); CxTop(this.CxC); CxTop(this.CxD);
         if (rowH != 0) { height += rowH + mrgn2; top1 = height + vmrn; rowH = 0; }
         CxTop(this.CxE); CxTop(this.CxF); CxTop(this.CxG); CxTop(this.CxH);
         if (rowH != 0) { height += rowH + mrgn2; top1 = height + vmrn; rowH = 0; }
         CxTop(this.CxI); CxTop(this.CxJ); CxTop(this.CxK); CxTop(this.CxL);
         if (rowH != 0) { height += rowH + mrgn2; }
         // Hidden checkboxes are skipped so they don't affect the row height; CxXE is always true
         // inside this block.
         void CxTop(Control ctr) { if (this.CxXE) {
            if (ctr == this.CxA ? !this.CxAE : ctr == this.CxB ? !this.CxBE : ctr == this.CxC ? !this.CxCE : ctr == this.CxD ? !this.CxDE :
                  ctr == this.CxE ? !this.CxEE : ctr == this.CxF ? !this.CxFE : ctr == this.CxG ? !this.CxGE : ctr == this.CxH ? !this.CxHE :
                  ctr == this.CxI ? !this.CxIE : ctr == this.CxJ ? !this.CxJE : ctr == this.CxK ? !this.CxKE : ctr == this.CxL ? !this.CxLE : false) { return; } } ctr.Top = top1;
            rowH = Math.Max(rowH, ctr.PreferredSize.Height); }
      }
      // Adds the bottom margin and, when shown, the button panel docked at the bottom.
      height += mrgn1 + (this.PnBtE ? this.PnButton.Height : 0);
      // The height is at least the icon bottom and at most the working area height.
      height = Math.Min(sWorkA.Height, Math.Max(minH, height));
      this.ClientSize = new Size(width, height);   // ===== ClientSize =====

      this.ResumeLayout();

      // 移動
      if (!setLoc) { return; }
      var pos = this.Pos;
      // An explicit Point is applied as is, without checking it against the screen.
      if (pos is System.Drawing.Point p) { this.StartPosition = FormStartPosition.Manual; this.Location = p; return; }
      pos ??= MBPosDefault;
      if (pos == null) { return; }
      // An Action gets full control of the placement.
      if (pos is Action<MsgBoxA> act) { act(this); return; }
      MBPos p3;
      // Any other object type in Pos or MBPosDefault throws here.
      if (pos is MBPos pos1) { p3 = pos1; } else { throw new Exception($"{nameof(Pos)} is not {nameof(MBPos)}."); }
      if (p3.HasFlag(MBPos.CenterOwner)) {
         p3 &= ~MBPos.CenterOwner;
         if (this.OwnerWin != null) {   // 親ウィンドウを使う
            var wif = new NativeMethods.WINDOWINFO {
               cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.WINDOWINFO)) };
            // A minimized or maximized owner, or a failed GetWindowInfo call, falls back to
            // CenterScreen.
            if (NativeMethods.GetWindowInfo(this.OwnerWin.Handle, ref wif) && !wif.dwStyle.IsFlag(0x20000000u) && !wif.dwStyle.IsFlag(0x01000000u)) {   // WS_MINIMIZE, WS_MAXIMIZE
               var rc = wif.rcWindow;
               var point = new System.Drawing.Point(rc.Left + (rc.Width - this.Width) / 2, rc.Top + (rc.Height - this.Height) / 2);
               // The centred point is passed through Util.bAdjustLocation against the working area
               // before it is applied.
               Util.bAdjustLocation(point, this.Size, sWorkA, out point); this.Location = point; return;
            } else {
               p3 = MBPos.CenterScreen;
            }
         }
      }
      System.Drawing.Point sLocA = default;

      // The mouse modes place the form relative to the cursor. Example: with MouseBottomRight, a
      // cursor at 500,400 and a 300x200 form give 200,200.
      switch (p3) {
       case MBPos.None:   // nochenge
         return;
       case MBPos.CenterScreen:
         sLocA = new System.Drawing.Point( sWorkA.Left + (sWorkA.Width - this.Width) / 2, sWorkA.Top + (sWorkA.Height - this.Height) / 2 );
         break;
       case MBPos.MouseCenter:
         sLocA = new System.Drawing.Point(cPoint.X - this.Width / 2, cPoint.Y - this.Height / 2); break;
       case MBPos.MouseMiddleRight:
         sLocA = new System.Drawing.Point(cPoint.X - this.Width, cPoint.Y - this.Height / 2); break;
       case MBPos.MouseBottomMiddle:
         sLocA = new System.Drawing.Point(cPoint.X - this.Width / 2, cPoint.Y - this.Height); break;
       case MBPos.MouseBottomRight:
         sLocA = new System.Drawing.Point(cPoint.X - this.Width, cPoint.Y - this.Height); break;
      }
      // CenterScreen is computed inside the working area already, so only the cursor-based
      // positions are adjusted.
      if (p3 != MBPos.CenterScreen) { Util.bAdjustLocation(sLocA, this.Size, sWorkA, out sLocA); }   // 表示範囲に位置調整
      this.Location = sLocA;
#pragma warning restore IDE0007 // Use implicit type
   }

   /// <summary>
   /// An OnBtClick handler replaces the default action entirely. Otherwise the DialogResult stored
   /// in the button's Tag during Load is set and the form closes.
   /// </summary>
   void BtClick(object? sender, EventArgs e) {
      Action<MsgBoxA, object?, EventArgs>? dlg1 = this.Data == null ? null : this.Data.OnBtClick;
      if (dlg1 != null) { dlg1(this, sender, e); return; }
      // A modal form closes through DialogResult; a second Close() would pass a FormClosing that was cancelled.
      if (sender is Button bt) { if (bt.Tag is DialogResult dr) { this.DialogResult = dr; if (!this.Modal) { this.Close(); } } }
   }

   /// <summary>
   /// Closes and disposes every open dialog, then frees the cached icon bitmaps.
   /// </summary>
   internal static void ClearResource() {
      while (MBloMsgBox.Count != 0) {
         MsgBoxA mbA = MBloMsgBox[0];
         mbA.Close();
         if (!mbA.IsDisposed) { mbA.Dispose(); }
         // FormClosed normally removes the dialog; the explicit Remove keeps the loop from
         // repeating on one whose closing did not.
         if (MBloMsgBox.Contains(mbA)) { MBloMsgBox.Remove(mbA); }
      }
      // Slots are set to null so that a later Load creates the bitmaps again.
      for (int n = 0; n < IconBmps.Length; n++) {
         ref Bitmap bmp = ref IconBmps[n];
         if (bmp != null!) { bmp.Dispose(); bmp = null!; }
      }
   }

   /// <summary>
   /// With KeyPreview on, Return and Escape are swallowed on key down so buttons and text boxes
   /// don't act on them; KeyUp does the work. F1 calls OnHelp directly.
   /// </summary>
   void MsgBoxA_KeyDown(object sender, KeyEventArgs e) {
      switch (e.KeyData) {   // Key Down でブロック、処理は Key Up
       case Keys.Return: case Keys.Escape: e.SuppressKeyPress = true; e.Handled = true; break;
       case Keys.F1:
         if (this.Data != null && this.Data.OnHelp != null) { this.Data.OnHelp(this, new CancelEventArgs()); } break;
      }
   }

   void MsgBoxA_KeyUp(object? sender, KeyEventArgs e) {
      switch (e.KeyData) {
       case Keys.C | Keys.Control:   // Ctrl+C
       case Keys.C | Keys.Shift | Keys.Control: {   // Ctrl+Shift+C
         // With a text box focused, only its selection is copied, and an empty selection just
         // beeps.
         if (this.ActiveControl is TextBox tb) {
            string s = tb.SelectedText; if (string.IsNullOrEmpty(s)) { SystemSounds.Asterisk.Play(); return; }
            try {
               Clipboard.SetText(s);
            } catch (Exception ex) {
               // A failed copy skips the acknowledgement; when DevEnv is set, it shows a message.
               if (DevEnv) { MBox(this, $"DEVENV{nameof(MsgBoxA_KeyUp)}(): {nameof(Clipboard.SetText)}() failed.\r\n" + ex.Message); } break; }
            if (MBShowAck != null) { MBShowAck(this, "コピーしました。", null, false, ToolTipIcon.Info); }
            break;
         } else {
            // Ctrl+Shift+C copies a screenshot of the dialog; plain Ctrl+C copies the text from
            // MsgBoxText.
            this.CopyToClipboard(e.KeyData == (Keys.C | Keys.Shift | Keys.Control), out var s2);
            var msg = e.KeyData == (Keys.C | Keys.Shift | Keys.Control) ? "画像をコピーしました。" : "コピーしました。";
            // A failed copy shows its error instead of the acknowledgement.
            MBShowAck?.Invoke(this, s2 ?? msg, null, false, s2 == null ? ToolTipIcon.Info : ToolTipIcon.Error);
         } break;
       }
       case Keys.Return: {   // DialogResult == OK のボタンがあれば OK で閉じる
         // While the IME is composing in TbA, Return and Escape belong to the IME and must not
         // close the dialog.
         if (this.ActiveControl == this.TbA && Util.ImeIsOn(this.TbA)) { break; }   // IME 入力中は閉じない
         // Without an OK result, the method returns and leaves the key unsuppressed.
         if (!Array.Exists(this.ResS, dr => dr == DialogResult.OK)) { return; }
         this.DialogResult = DialogResult.OK; if (!this.Modal) { this.Close(); }
         break;
       }
       case Keys.Escape: {   // DialogResult == Cancel のボタンがあれば Cancel で閉じる
         if (this.ActiveControl == this.TbA && Util.ImeIsOn(this.TbA)) { break; }   // IME 入力中は閉じない
         if (!Array.Exists(this.ResS, dr => dr == DialogResult.Cancel)) { return; }
         this.DialogResult = DialogResult.Cancel; this.Close();   // Close() は順番に注意
         break;
       }
       // Other keys return early so they are not marked handled.
       default:
         return;
      }
      e.SuppressKeyPress = true; e.Handled = true;
   }

   // img:画像, err:エラーメッセージ
   void CopyToClipboard(bool img, out string? err) {
      // Alt+PrintScreen captures the active window, so the dialog must be in the foreground for
      // the image to be of this dialog.
      if (img) {   // キーボード操作で Windows に処理をさせる 前面にあること単体であること
         SendKeys.SendWait("%{PRTSC}"); err = null; return;   // Alt+PrintScreen
      } else {
         try { Clipboard.SetText(this.MsgBoxText()); err = null; } catch (Exception ex) { err = ex.Message; }
      }
   }

   /// <summary>
   /// A left press on the form, a message label, the icon or the button panel starts a copy drag of
   /// the dialog's text.
   /// </summary>
   void ControlMouseDown(object sender, MouseEventArgs e) {
      if (MBDrag && e.Button == MouseButtons.Left) {
         try {
            this.DoDragDrop(this.MsgBoxText(), DragDropEffects.Copy);
         } catch (Exception ex) {
            if (DevEnv) { MBox("MsgBoxA.ControlMouseDown(): " + ex.Message, "DEVENV"); }
         }
      }
   }

   /// <summary>
   /// Builds the text form of the dialog: sections separated by dashed lines, lines wrapped to a
   /// display width, and the buttons right-aligned. wiMax overrides CopyWiMax when positive.
   /// </summary>
   string MsgBoxText(int wiMax = -1) {
      string? Txt(Control c, bool ce) => ce ? c.Text : null;
      // Buttons appear bracketed, with the mnemonic & removed.
      string? BtTxt(Button bt, bool bte) { return bte ? "［" + bt.Text.Replace("&", "") + "］" : null; }
      string sep;
      int wid;
      var sb = new StringBuilder();
      var tit = this.Data == null || this.Data.DateTitle == DateTime.MinValue ? this.Text
         : $"{this.Text} ({this.Data.DateTitle:yyyy/MM/dd HH:mm:ss})";
      var m1 = this.LaMsgA.Text; var m2 = Txt(this.LaMsgB, this.LaBE); var m3 = Txt(this.LaMsgC, this.LaCE);
      var t1 = Txt(TbA, TbAE); var t2 = Txt(this.TbB, this.TbBE);
      bool cxL = false; string? ButtonText() =>
         this.PnBtE ? BtTxt(this.BtA, this.BtAE) + BtTxt(this.BtB, this.BtBE) + BtTxt(this.BtC, this.BtCE) : null;
      // Marks follow the check state. With cxL set, every box renders as unchecked, so the width
      // measurement does not depend on the state marks.
      string? CxText(CheckBox cx, bool cxE) { if (!cxE) { return null; } string s1 = cx.Text + "  ";
         return cxL ? "□ " + s1 : (cx.CheckState == CheckState.Checked ? "☑" : cx.CheckState == CheckState.Unchecked ? "□" : "▣") + " " + s1; }
      string? ChkboxText(CheckBox cx1, CheckBox cx2, CheckBox cx3, CheckBox cx4, bool e1, bool e2, bool e3, bool e4) {
         return CxText(cx1, e1) + CxText(cx2, e2) + CxText(cx3, e3) + CxText(cx4, e4); }
      // Every section but the first is preceded by sep. Each source line is wrapped to wid display
      // columns.
      void AppendIf(string? s) { if (s == null) { return; } if (sb.Length != 0) { sb.Append(sep); }
         foreach (var line in s.Split(NewLines, StringSplitOptions.None)) {   // 折り返し文を分割
            var s2 = line;
            while (true) {
               // Wrapping finds the first prefix wider than wid and cuts one character before it.
               // With wid 5, "abcdefgh" becomes "abcde" and then "fgh".
               if (Util.StringWidth.Count(s2) <= wid) { sb.Append(s2).Append("\r\n"); break; } int len;
               for (len = 1; len < s2.Length; len++) { if (Util.StringWidth.Count(s2.Substring(0, len)) > wid) { break; } }
               sb.Append(s2[..(len - 1)]).Append("\r\n"); s2 = s2[(len - 1)..];
               if (s2 == "") { break; } }
         } }
      var ct1 = ChkboxText(this.CxA, this.CxB, this.CxC, this.CxD, this.CxAE, this.CxBE, this.CxCE, this.CxDE);
      var ct2 = ChkboxText(this.CxE, this.CxF, this.CxG, this.CxH, this.CxEE, this.CxFE, this.CxGE, this.CxHE);
      var ct5 = ChkboxText(this.CxI, this.CxJ, this.CxK, this.CxL, this.CxIE, this.CxJE, this.CxKE, this.CxLE);
      // ct3, ct4 and ct6 are used only to measure the width.
      cxL = true;
      var ct3 = ChkboxText(this.CxA, this.CxB, this.CxC, this.CxD, this.CxAE, this.CxBE, this.CxCE, this.CxDE);
      var ct4 = ChkboxText(this.CxE, this.CxF, this.CxG, this.CxH, this.CxEE, this.CxFE, this.CxGE, this.CxHE);
      var ct6 = ChkboxText(this.CxI, this.CxJ, this.CxK, this.CxL, this.CxIE, this.CxJE, this.CxKE, this.CxLE);
      // 右寄せ
      var bt = ButtonText(); int btW = Util.StringWidth.Count(bt);
      var wMax = wiMax > 0 ? wiMax : (this.Data != null && this.Data.CopyWiMax > 0 ? this.Data.CopyWiMax : CopyWiMaxDef); // 80
      // wid is the widest part, capped at wMax. Example: a 30-column message and 20-column buttons
      // give wid 30, and the buttons get 10 leading spaces.
      wid = Math.Min(wMax, Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(Math.Max(
         Util.StringWidth.Count(tit), Util.StringWidth.MaxCount(m1)),
         Util.StringWidth.MaxCount(t1)), Util.StringWidth.MaxCount(m2)),
         Util.StringWidth.MaxCount(t2)), Util.StringWidth.MaxCount(m3)),
         Util.StringWidth.MaxCount(ct3)), Util.StringWidth.MaxCount(ct4)), Util.StringWidth.MaxCount(ct6)), btW));
      var width = wid - btW; if (width > 0) { bt = new string(' ', width) + bt; }
      sep = new string('-', wid) + "\r\n";
      // 最終出力
      AppendIf(tit);
      AppendIf(m1);
      AppendIf(t1);
      AppendIf(m2);
      AppendIf(t2);
      AppendIf(m3);
      // Concatenating only null parts gives "", which marks a row with no visible checkbox. The
      // visible rows are joined by CRLF into one section.
      var cts = string.Join("\r\n", Array.FindAll(new[] { ct1, ct2, ct5 }, ct => ct != "")); if (cts != "") { AppendIf(cts); }
      AppendIf(bt);
      return sb.ToString();
   }
   #endregion   // method
   ///////////////////////////////////////////////////////////////////////////////////////
   #region static method InputText

   internal static bool InputText(IWin32Window owner, string msg, string title, string tbx, MBIcon icon,
         Func<string, MsgBoxA, bool>? test, out string text) {   // InputBox
      // TBoxA defaults to "" so the text box is always shown.
      var data = new MBData {
         Owner = owner, MsgA = msg, Title = title, TBoxA = tbx ?? "", Btns = MBBtns.OKCancel,
         Icon = icon, Dlg = mb => {
            // On closing, the text is stored into data before the test runs. A test returning
            // false on OK cancels the close; Cancel and Escape skip the test.
            mb.FormClosing += (sender, e) => {
               var text = mb.TbA.Text; mb.Data.TBoxA = text;
               if (mb.DialogResult != DialogResult.OK || test == null || test(text, mb)) { return; }
               e.Cancel = true;
            };
         },
      };
      // The text is read from data because the form is disposed when MBox returns.
      bool ok = MBox(data) == DialogResult.OK; text = data.TBoxA!;
      return ok;
   }

   /// <summary>
   /// Chains onto an existing Dlg callback instead of replacing it.
   /// </summary>
   internal static DialogResult InputText(MBData data, Func<string, MsgBoxA, bool>? test) {
      if (data.Dlg != null) { data.Dlg += mb => { mb.FormClosing += closing; }; }
      else { data.Dlg = mb => { mb.FormClosing += closing; }; }
      return MBox(data);

      // Copies back only the controls in use, then applies the same OK-only validation as the
      // other overload.
      void closing(object? sender, FormClosingEventArgs e) {
         var mb = (MsgBoxA)sender!; var text = mb.TbA.Text;
         if (mb.TbAE) { mb.Data!.TBoxA = text; }
         if (mb.TbBE) { mb.Data!.TBoxB = mb.TbB.Text; }
         if (mb.CxAE) { mb.Data!.CxAC = mb.CxA.Checked; }
         if (mb.CxBE) { mb.Data!.CxBC = mb.CxB.Checked; }
         if (mb.CxCE) { mb.Data!.CxCC = mb.CxC.Checked; }
         if (mb.CxDE) { mb.Data!.CxDC = mb.CxD.Checked; }
         if (mb.CxEE) { mb.Data!.CxEC = mb.CxE.Checked; }
         if (mb.CxFE) { mb.Data!.CxFC = mb.CxF.Checked; }
         if (mb.CxGE) { mb.Data!.CxGC = mb.CxG.Checked; }
         if (mb.CxHE) { mb.Data!.CxHC = mb.CxH.Checked; }
         if (mb.CxIE) { mb.Data!.CxIC = mb.CxI.Checked; }
         if (mb.CxJE) { mb.Data!.CxJC = mb.CxJ.Checked; }
         if (mb.CxKE) { mb.Data!.CxKC = mb.CxK.Checked; }
         if (mb.CxLE) { mb.Data!.CxLC = mb.CxL.Checked; }
         if (mb.DialogResult != DialogResult.OK || test == null || test(text, mb)) { return; }
         e.Cancel = true;
      }
}
   #endregion   // static method InputText
   ///////////////////////////////////////////////////////////////////////////////////////
}

namespace Library;
using System;               // Enum
using System.Drawing;
using System.Runtime.InteropServices;   // Marshal
using System.Windows.Forms;

partial class MsgBoxA {
   internal PictureBox PbIcon = null!;
   internal Label LaMsgA = null!, LaMsgB = null!, LaMsgC = null!, LaButton = null!;
   internal TextBox TbA = null!, TbB = null!;
   internal Panel PnButton = null!;
   internal Button BtB = null!, BtA = null!, BtC = null!;
   internal ToolTip TtGeneral = null!;
   internal CheckBox CxA = null!, CxB = null!, CxC = null!, CxD = null!, CxE = null!, CxF = null!, CxG = null!, CxH = null!;
   internal PictureBox PbColor = null!;
   /// <summary> 必要なデザイナー変数です。</summary>
   System.ComponentModel.IContainer? components;
   internal CheckBox CxL = null!;
   internal CheckBox CxK = null!, CxJ = null!, CxI = null!;

   /// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
   protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
         this.components.Dispose();
      }
      base.Dispose(disposing);
   }

   #region Windows フォーム デザイナーで生成されたコード
   void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.PnButton = new System.Windows.Forms.Panel();
      this.LaButton = new System.Windows.Forms.Label();
      this.PbColor = new System.Windows.Forms.PictureBox();
      this.BtB = new System.Windows.Forms.Button();
      this.BtA = new System.Windows.Forms.Button();
      this.BtC = new System.Windows.Forms.Button();
      this.LaMsgA = new System.Windows.Forms.Label();
      this.PbIcon = new System.Windows.Forms.PictureBox();
      this.TbA = new System.Windows.Forms.TextBox();
      this.TtGeneral = new System.Windows.Forms.ToolTip(this.components);
      this.TbB = new System.Windows.Forms.TextBox();
      this.LaMsgB = new System.Windows.Forms.Label();
      this.LaMsgC = new System.Windows.Forms.Label();
      this.CxA = new System.Windows.Forms.CheckBox();
      this.CxB = new System.Windows.Forms.CheckBox();
      this.CxC = new System.Windows.Forms.CheckBox();
      this.CxD = new System.Windows.Forms.CheckBox();
      this.CxE = new System.Windows.Forms.CheckBox();
      this.CxF = new System.Windows.Forms.CheckBox();
      this.CxG = new System.Windows.Forms.CheckBox();
      this.CxH = new System.Windows.Forms.CheckBox();
      this.CxL = new System.Windows.Forms.CheckBox();
      this.CxK = new System.Windows.Forms.CheckBox();
      this.CxJ = new System.Windows.Forms.CheckBox();
      this.CxI = new System.Windows.Forms.CheckBox();
      this.PnButton.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PbColor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PbIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // PnButton
      // 
      this.PnButton.BackColor = System.Drawing.SystemColors.Control;
      this.PnButton.Controls.Add(this.LaButton);
      this.PnButton.Controls.Add(this.PbColor);
      this.PnButton.Controls.Add(this.BtB);
      this.PnButton.Controls.Add(this.BtA);
      this.PnButton.Controls.Add(this.BtC);
      this.PnButton.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.PnButton.Location = new System.Drawing.Point(0, 256);
      this.PnButton.Name = "PnButton";
      this.PnButton.Size = new System.Drawing.Size(353, 43);
      this.PnButton.TabIndex = 100;
      this.PnButton.MouseDown += ControlMouseDown;
      // 
      // LaButton
      // 
      this.LaButton.AutoSize = true;
      this.LaButton.Location = new System.Drawing.Point(9, 14);
      this.LaButton.Margin = new System.Windows.Forms.Padding(3);
      this.LaButton.Name = "LaButton";
      this.LaButton.Size = new System.Drawing.Size(55, 15);
      this.LaButton.TabIndex = 3;
      this.LaButton.Text = "LaButton";
      this.LaButton.Visible = false;
      // 
      // PbColor
      // 
      this.PbColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.PbColor.Location = new System.Drawing.Point(38, 9);
      this.PbColor.Margin = new System.Windows.Forms.Padding(0);
      this.PbColor.Name = "PbColor";
      this.PbColor.Size = new System.Drawing.Size(53, 28);
      this.PbColor.TabIndex = 7;
      this.PbColor.TabStop = false;
      this.PbColor.Visible = false;
      // BtB
      // 
      this.BtB.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.BtB.AutoSize = true;
      this.BtB.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BtB.Location = new System.Drawing.Point(184, 9);
      this.BtB.MinimumSize = new System.Drawing.Size(75, 25);
      this.BtB.Name = "BtB";
      this.BtB.Size = new System.Drawing.Size(75, 25);
      this.BtB.TabIndex = 1;
      this.BtB.Text = "BtB";
      this.BtB.UseVisualStyleBackColor = true;
      this.BtB.Visible = false;
      this.BtB.Click += BtClick;
      // 
      // BtA
      // 
      this.BtA.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.BtA.AutoSize = true;
      this.BtA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BtA.Location = new System.Drawing.Point(102, 9);
      this.BtA.MinimumSize = new System.Drawing.Size(75, 25);
      this.BtA.Name = "BtA";
      this.BtA.Size = new System.Drawing.Size(75, 25);
      this.BtA.TabIndex = 0;
      this.BtA.Text = "BtA";
      this.BtA.UseVisualStyleBackColor = true;
      this.BtA.Visible = false;
      this.BtA.Click += BtClick;
      // 
      // BtC
      // 
      this.BtC.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.BtC.AutoSize = true;
      this.BtC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BtC.Location = new System.Drawing.Point(266, 9);
      this.BtC.MinimumSize = new System.Drawing.Size(75, 25);
      this.BtC.Name = "BtC";
      this.BtC.Size = new System.Drawing.Size(75, 25);
      this.BtC.TabIndex = 2;
      this.BtC.Text = "BtC";
      this.BtC.UseVisualStyleBackColor = true;
      this.BtC.Visible = false;
      this.BtC.Click += BtClick;
      // 
      // LaMsgA
      // 
      this.LaMsgA.AutoSize = true;
      this.LaMsgA.Location = new System.Drawing.Point(61, 15);
      this.LaMsgA.Margin = new System.Windows.Forms.Padding(3);
      this.LaMsgA.Name = "LaMsgA";
      this.LaMsgA.Size = new System.Drawing.Size(50, 15);
      this.LaMsgA.TabIndex = 0;
      this.LaMsgA.Text = "LaMsgA";
      this.LaMsgA.MouseDown += ControlMouseDown;
      // 
      // PbIcon
      // 
      this.PbIcon.Location = new System.Drawing.Point(15, 15);
      this.PbIcon.Margin = new System.Windows.Forms.Padding(0);
      this.PbIcon.Name = "PbIcon";
      this.PbIcon.Size = new System.Drawing.Size(32, 32);
      this.PbIcon.TabIndex = 6;
      this.PbIcon.TabStop = false;
      this.PbIcon.MouseDown += ControlMouseDown;
      // TbA
      // 
      this.TbA.Location = new System.Drawing.Point(64, 37);
      this.TbA.Name = "TbA";
      this.TbA.Size = new System.Drawing.Size(277, 23);
      this.TbA.TabIndex = 1;
      this.TbA.Visible = false;
      // TtGeneral
      // 
      this.TtGeneral.ShowAlways = true;
      // TbB
      // 
      this.TbB.Location = new System.Drawing.Point(64, 98);
      this.TbB.Name = "TbB";
      this.TbB.Size = new System.Drawing.Size(277, 23);
      this.TbB.TabIndex = 3;
      this.TbB.Visible = false;
      // 
      // LaMsgB
      // 
      this.LaMsgB.AutoSize = true;
      this.LaMsgB.Location = new System.Drawing.Point(62, 76);
      this.LaMsgB.Margin = new System.Windows.Forms.Padding(3);
      this.LaMsgB.Name = "LaMsgB";
      this.LaMsgB.Size = new System.Drawing.Size(49, 15);
      this.LaMsgB.TabIndex = 2;
      this.LaMsgB.Text = "LaMsgB";
      this.LaMsgB.Visible = false;
      this.LaMsgB.MouseDown += ControlMouseDown;
      // 
      // LaMsgC
      // 
      this.LaMsgC.AutoSize = true;
      this.LaMsgC.Location = new System.Drawing.Point(62, 137);
      this.LaMsgC.Margin = new System.Windows.Forms.Padding(3);
      this.LaMsgC.Name = "LaMsgC";
      this.LaMsgC.Size = new System.Drawing.Size(49, 15);
      this.LaMsgC.TabIndex = 4;
      this.LaMsgC.Text = "LaMsgC";
      this.LaMsgC.Visible = false;
      this.LaMsgC.MouseDown += ControlMouseDown;
      // 
      // CxA
      // 
      this.CxA.AutoSize = true;
      this.CxA.Location = new System.Drawing.Point(65, 165);
      this.CxA.Name = "CxA";
      this.CxA.Size = new System.Drawing.Size(47, 19);
      this.CxA.TabIndex = 5;
      this.CxA.Text = "CxA";
      this.CxA.UseVisualStyleBackColor = true;
      this.CxA.Visible = false;
      // 
      // CxB
      // 
      this.CxB.AutoSize = true;
      this.CxB.Location = new System.Drawing.Point(138, 165);
      this.CxB.Name = "CxB";
      this.CxB.Size = new System.Drawing.Size(46, 19);
      this.CxB.TabIndex = 6;
      this.CxB.Text = "CxB";
      this.CxB.UseVisualStyleBackColor = true;
      this.CxB.Visible = false;
      // 
      // CxC
      // 
      this.CxC.AutoSize = true;
      this.CxC.Location = new System.Drawing.Point(210, 165);
      this.CxC.Name = "CxC";
      this.CxC.Size = new System.Drawing.Size(46, 19);
      this.CxC.TabIndex = 7;
      this.CxC.Text = "CxC";
      this.CxC.UseVisualStyleBackColor = true;
      this.CxC.Visible = false;
      // 
      // CxD
      // 
      this.CxD.AutoSize = true;
      this.CxD.Location = new System.Drawing.Point(282, 165);
      this.CxD.Name = "CxD";
      this.CxD.Size = new System.Drawing.Size(47, 19);
      this.CxD.TabIndex = 8;
      this.CxD.Text = "CxD";
      this.CxD.UseVisualStyleBackColor = true;
      this.CxD.Visible = false;
      // 
      // CxE
      // 
      this.CxE.AutoSize = true;
      this.CxE.Location = new System.Drawing.Point(65, 190);
      this.CxE.Name = "CxE";
      this.CxE.Size = new System.Drawing.Size(45, 19);
      this.CxE.TabIndex = 9;
      this.CxE.Text = "CxE";
      this.CxE.UseVisualStyleBackColor = true;
      this.CxE.Visible = false;
      // 
      // CxF
      // 
      this.CxF.AutoSize = true;
      this.CxF.Location = new System.Drawing.Point(138, 190);
      this.CxF.Name = "CxF";
      this.CxF.Size = new System.Drawing.Size(45, 19);
      this.CxF.TabIndex = 10;
      this.CxF.Text = "CxF";
      this.CxF.UseVisualStyleBackColor = true;
      this.CxF.Visible = false;
      // 
      // CxG
      // 
      this.CxG.AutoSize = true;
      this.CxG.Location = new System.Drawing.Point(210, 190);
      this.CxG.Name = "CxG";
      this.CxG.Size = new System.Drawing.Size(47, 19);
      this.CxG.TabIndex = 11;
      this.CxG.Text = "CxG";
      this.CxG.UseVisualStyleBackColor = true;
      this.CxG.Visible = false;
      // 
      // CxH
      // 
      this.CxH.AutoSize = true;
      this.CxH.Location = new System.Drawing.Point(282, 190);
      this.CxH.Name = "CxH";
      this.CxH.Size = new System.Drawing.Size(48, 19);
      this.CxH.TabIndex = 12;
      this.CxH.Text = "CxH";
      this.CxH.UseVisualStyleBackColor = true;
      this.CxH.Visible = false;
      // 
      // CxL
      // 
      this.CxL.AutoSize = true;
      this.CxL.Location = new System.Drawing.Point(282, 215);
      this.CxL.Name = "CxL";
      this.CxL.Size = new System.Drawing.Size(45, 19);
      this.CxL.TabIndex = 16;
      this.CxL.Text = "CxL";
      this.CxL.UseVisualStyleBackColor = true;
      this.CxL.Visible = false;
      // 
      // CxK
      // 
      this.CxK.AutoSize = true;
      this.CxK.Location = new System.Drawing.Point(210, 215);
      this.CxK.Name = "CxK";
      this.CxK.Size = new System.Drawing.Size(46, 19);
      this.CxK.TabIndex = 15;
      this.CxK.Text = "CxK";
      this.CxK.UseVisualStyleBackColor = true;
      this.CxK.Visible = false;
      // 
      // CxJ
      // 
      this.CxJ.AutoSize = true;
      this.CxJ.Location = new System.Drawing.Point(138, 215);
      this.CxJ.Name = "CxJ";
      this.CxJ.Size = new System.Drawing.Size(43, 19);
      this.CxJ.TabIndex = 14;
      this.CxJ.Text = "CxJ";
      this.CxJ.UseVisualStyleBackColor = true;
      this.CxJ.Visible = false;
      // 
      // CxI
      // 
      this.CxI.AutoSize = true;
      this.CxI.Location = new System.Drawing.Point(65, 215);
      this.CxI.Name = "CxI";
      this.CxI.Size = new System.Drawing.Size(42, 19);
      this.CxI.TabIndex = 13;
      this.CxI.Text = "CxI";
      this.CxI.UseVisualStyleBackColor = true;
      this.CxI.Visible = false;
      // 
      // MsgBoxA
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(353, 299);
      this.Controls.Add(this.CxL);
      this.Controls.Add(this.CxK);
      this.Controls.Add(this.CxJ);
      this.Controls.Add(this.CxI);
      this.Controls.Add(this.CxH);
      this.Controls.Add(this.CxG);
      this.Controls.Add(this.CxF);
      this.Controls.Add(this.CxE);
      this.Controls.Add(this.CxD);
      this.Controls.Add(this.CxC);
      this.Controls.Add(this.CxB);
      this.Controls.Add(this.CxA);
      this.Controls.Add(this.LaMsgC);
      this.Controls.Add(this.LaMsgB);
      this.Controls.Add(this.TbB);
      this.Controls.Add(this.TbA);
      this.Controls.Add(this.LaMsgA);
      this.Controls.Add(this.PnButton);
      this.Controls.Add(this.PbIcon);
      this.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MsgBoxA";
      this.Opacity = 0D;
      this.Text = "MsgBoxA";
      this.FormClosed += MsgBoxA_FormClosed;
      this.Load += MsgBoxA_Load;
      this.Shown += MsgBoxA_Shown;
      this.KeyDown += MsgBoxA_KeyDown;
      this.KeyUp += MsgBoxA_KeyUp;
      this.MouseDown += ControlMouseDown;
      this.PnButton.ResumeLayout(false);
      this.PnButton.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PbColor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PbIcon)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
   }
   #endregion
}

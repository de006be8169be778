/*
 * Shows a small settings menu with three large buttons that each open a separate modal settings
 * dialog (base, weighing, print), plus a bottom button that closes the menu. All four buttons send
 * their clicks to one handler, which picks the dialog from the button's Tag string. The Escape key
 * also closes the form, through the command-key override. The layout is built on panCon and
 * labtit, which this class uses but does not declare, so they come from the Pageborder base. A
 * separate static helper class lists the names of the printers installed on the machine.
 */
using TellaRel.FuctionForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Controls;
using CustomControls = PelmeRa_Controls.CustomControls;

namespace TellaRel.Pick
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class FrmPickSetting : Pageborder
    {
        private IContainer components;
        private Panel peBottom;
        private CustomControls.KMButton enterClose;
        private CustomControls.KMButton btnBase;
        private CustomControls.KMButton btnWeiget;
        private CustomControls.KMButton btnPrint;

        #region 构造函数
        public FrmPickSetting()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// All four buttons share this handler and are told apart only by Tag, so each Tag string
        /// set in InitializeComponent must match one of these literals exactly. A null or unknown
        /// Tag does nothing. ShowDialog blocks until the settings dialog closes.
        /// </summary>
        private void BottonClick(object sender, EventArgs e)
        {
            CustomControls.KMButton button = sender as CustomControls.KMButton;
            if (button != null && button.Tag != null)
            {
                string str = button.Tag.ToString();
                if (str == "Base")
                {
                    new BaseSetting(true).ShowDialog();
                }
                if (str == "Weiget")
                {
                    new FrmPickGetWeigetSetting().ShowDialog();
                }
                if (str == "Print")
                {
                    new PrintSetting().ShowDialog();
                }
                if (str == "ESC")
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Escape closes the form from any focused control, then still goes to the base handler, so
        /// its return value decides whether the key counts as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            // components can be null when the designer created no container-owned parts.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are added and resumed at the end. The three
        /// Dock-Left buttons line up in reverse of their Add order, so btnBase (added last) sits at
        /// x=0, btnWeiget at 150 and btnPrint at 300; changing the Add order reorders them.
        /// peBottom docks to the bottom with height 60, leaving 168 - 60 = 108 pixels for the
        /// button row, which matches the buttons' height.
        /// </summary>
        private void InitializeComponent()
        {
            this.peBottom = new Panel();
            this.enterClose = new CustomControls.KMButton();
            this.btnWeiget = new CustomControls.KMButton();
            this.btnBase = new CustomControls.KMButton();
            this.btnPrint = new CustomControls.KMButton();
            this.panCon.SuspendLayout();
            this.peBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // labtit
            // 
            this.labtit.Size = new Size(37, 20);
            this.labtit.Text = "设置";
            // 
            // panCon
            // 
            this.panCon.Controls.Add(this.btnPrint);
            this.panCon.Controls.Add(this.btnWeiget);
            this.panCon.Controls.Add(this.btnBase);
            this.panCon.Controls.Add(this.peBottom);
            this.panCon.Size = new Size(453, 168);
            // 
            // peBottom
            // 
            this.peBottom.Controls.Add(this.enterClose);
            this.peBottom.Dock = DockStyle.Bottom;
            this.peBottom.Location = new Point(0, 108);
            this.peBottom.Name = "peBottom";
            this.peBottom.Size = new Size(453, 60);
            this.peBottom.TabIndex = 0;
            // 
            // enterClose
            // 
            this.enterClose.BackColor = Color.White;
            this.enterClose.CornerRadius = 10;
            this.enterClose.Font = new Font("宋体", 20.25F);
            this.enterClose.Image = null;
            this.enterClose.Location = new Point(170, 7);
            this.enterClose.Name = "enterClose";
            this.enterClose.Size = new Size(117, 47);
            this.enterClose.TabIndex = 0;
            this.enterClose.Tag = "ESC";
            this.enterClose.Text = "退出";
            this.enterClose.UseVisualStyleBackColor = true;
            this.enterClose.Click += new EventHandler(this.BottonClick);
            // 
            // btnWeiget
            // 
            this.btnWeiget.CornerRadius = 5;
            this.btnWeiget.Dock = DockStyle.Left;
            this.btnWeiget.FlatStyle = FlatStyle.Flat;
            this.btnWeiget.Font = new Font("宋体", 18F);
            this.btnWeiget.Image = Properties.Resources.systemsz;
            this.btnWeiget.ImageAlign = ContentAlignment.TopCenter;
            this.btnWeiget.ImageSize = new Size(40, 40);
            this.btnWeiget.Location = new Point(150, 0);
            this.btnWeiget.Name = "btnWeiget";
            this.btnWeiget.Size = new Size(150, 108);
            this.btnWeiget.TabIndex = 2;
            this.btnWeiget.Tag = "Weiget";
            this.btnWeiget.Text = "称重设置";
            this.btnWeiget.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnWeiget.UseVisualStyleBackColor = true;
            this.btnWeiget.Click += new EventHandler(this.BottonClick);
            // 
            // btnBase
            // 
            this.btnBase.CornerRadius = 5;
            this.btnBase.Dock = DockStyle.Left;
            this.btnBase.FlatStyle = FlatStyle.Flat;
            this.btnBase.Font = new Font("宋体", 18F);
            this.btnBase.Image = Properties.Resources.systemsz;
            this.btnBase.ImageAlign = ContentAlignment.MiddleRight;
            this.btnBase.ImageSize = new Size(40, 40);
            this.btnBase.Location = new Point(0, 0);
            this.btnBase.Name = "btnBase";
            this.btnBase.Size = new Size(150, 108);
            this.btnBase.TabIndex = 1;
            this.btnBase.Tag = "Base";
            this.btnBase.Text = "基础设置";
            this.btnBase.TextAlign = ContentAlignment.BottomCenter;
            this.btnBase.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnBase.UseVisualStyleBackColor = true;
            this.btnBase.Click += new EventHandler(this.BottonClick);
            // 
            // btnPrint
            // 
            this.btnPrint.CornerRadius = 5;
            this.btnPrint.Dock = DockStyle.Left;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("宋体", 18F);
            this.btnPrint.Image = Properties.Resources.systemsz;
            this.btnPrint.ImageAlign = ContentAlignment.BottomCenter;
            this.btnPrint.ImageSize = new Size(40, 40);
            this.btnPrint.Location = new Point(300, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(150, 108);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Tag = "Print";
            this.btnPrint.Text = "打印设置";
            this.btnPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.BottonClick);
            // 
            // FrmPickSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(455, 199);
            this.Name = "FrmPickSetting";
            this.Text = "FrmPickSetting";
            this.panCon.ResumeLayout(false);
            this.peBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

namespace TellaRel.Pick
{
    /// <summary>
    /// Static helper that reads printer names from the system's list of installed printers.
    /// </summary>
    class LocalPrinter
    {
        static System.Drawing.Printing.PrintDocument fPrintDocument = new System.Drawing.Printing.PrintDocument();

        // 获取本地打印机
        public static List<string> GetLocalPrinters()
        {
            List<string> _ListPrinter = new List<string>();
            foreach (string pkInstalledPrinters in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // The list keeps the first occurrence of each name, in the order the system
                // reports them. An empty list means no printers are installed.
                if (!_ListPrinter.Contains(pkInstalledPrinters))
                {
                    _ListPrinter.Add(pkInstalledPrinters);
                }
            }
            return _ListPrinter;
        }
    }
}

/*
 * Shows a settings dialog whose left column lists three menu buttons and whose right panel hosts
 * the page of the chosen button. Clicks and the Ctrl+Up, Ctrl+Down and Enter keys all go through
 * eleClick, which reads the page number from the button's name, highlights the button through
 * SetBackColor, detaches the other pages and shows the chosen one, creating it on its first visit.
 * The highlight colour is the only record of the current page. OK saves the opened pages in basic,
 * scale, print order and may restart the app; Cancel disposes all opened pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CybeLix;
using TellaRel.UserControls;
using TellaRel.Setting;
using TellaRel.UserControls.Btn;

namespace TellaRel.Pick.PickSetting
{
    /// <summary>
    /// Settings window with a side menu of three pages (basic, scale, print); each page is a child
    /// form hosted inside ContenBox and created only on first visit.
    /// </summary>
    public class SettingMenu : PickBaseForm
    {

        public SettingMenu()
        {
            // Builds the buttons with baseMenuButton0 already in the highlight colour and wires
            // Load, so the highlighted button and the first page shown agree when the form opens.
            InitializeComponent();
            this.Title = "系统设置";
        }

        /// <summary>
        /// These stay null until their page is opened, and OKBtn_Click saves only the pages that
        /// are non-null.
        /// </summary>
        BaseSetting fBaseSetting;
        FrmPickGetWeigetSetting fWeigetSetting;
        PrintSetting fPrintSetting;


        /// <summary>
        /// 按鍵事件 
        /// 
        /// 備註：窗體的鍵盤事件都無用
        /// 這里必須採用該方法
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only key-down messages are handled, so a key's release does not run the same action
            // a second time.
            int WM_KEYDOWN = 0x100;
            int WM_SYSKEYDOWN = 0x104;
            // WM_SYSKEYDOWN is included because keys pressed while Alt is held arrive as system
            // key messages.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                List<BaseMenuButton> menuList = null;
                // keyData carries the modifiers along with the key, so Keys.Control | Keys.Up
                // matches only when Ctrl, and no other modifier, is held.
                switch (keyData)
                {
                    case Keys.Control | Keys.Up:
                        {
                            // The current page is found by the highlight colour rather than by a
                            // stored index, so the colour used here must match the one
                            // SetBackColor applies.
                            menuList = flowLayoutPanel1.Controls.Cast<BaseMenuButton>().Where(x => x.Visible == true).ToList();
                            if (menuList == null) break;

                            var selBtn = menuList.Where(x => x.BackgroundColor == Color.FromArgb(255, 219, 238, 255)).FirstOrDefault();

                            // Nothing happens on the first item or when no item is highlighted;
                            // the list does not wrap around.
                            if (selBtn == null || menuList.IndexOf(selBtn) <= 0) break;

                            // Example: with buttons 0, 1 and 2 visible and button 1 highlighted,
                            // IndexOf gives 1, so Ctrl+Up opens button 0.
                            eleClick(menuList[menuList.IndexOf(selBtn) - 1], null);

                        }
                        break;
                    case Keys.Control | Keys.Down:
                        {
                            // Only visible buttons are counted, so a hidden button is skipped when
                            // moving.
                            menuList = flowLayoutPanel1.Controls.Cast<BaseMenuButton>().Where(x => x.Visible == true).ToList();
                            if (menuList == null) break;
                            var selBtn = menuList.Where(x => x.BackgroundColor == Color.FromArgb(255, 219, 238, 255)).FirstOrDefault();

                            // Example: with button 2 highlighted, IndexOf gives 2, which equals
                            // Count - 1, so Ctrl+Down does nothing.
                            if (selBtn == null || menuList.IndexOf(selBtn) >= (menuList.Count - 1)) break;

                            eleClick(menuList[menuList.IndexOf(selBtn) + 1], null);
                        }
                        break;
                    case Keys.Escape:
                        {
                            this.Close();
                        }
                        break;
                    case Keys.Enter:
                        {
                            // Enter reopens the highlighted page; with none highlighted, the null
                            // sender opens the basic settings page.
                            menuList = flowLayoutPanel1.Controls.Cast<BaseMenuButton>().Where(x => x.Visible == true).ToList();
                            eleClick(menuList.Where(x => x.BackgroundColor == Color.FromArgb(255, 219, 238, 255)).FirstOrDefault(), null);
                        }
                        break;
                }
            }



            // The base result is returned even after a key was handled here, so the key can still
            // reach the base form's own handling.
            return base.ProcessCmdKey(ref msg, keyData);

        }




        /// <summary>
        /// The page number is taken from the last character of the button name, so
        /// "baseMenuButton2" selects page 2; this only works while there are no more than ten
        /// buttons named this way.
        /// </summary>
        private void eleClick(object sender, EventArgs e)
        {

            #region //选项卡点击事件


            // Clearing ContenBox detaches the current page before the next one is parented into
            // it.
            ContenBox.Controls.Clear();
            // When sender is null, num stays "0" and SetBackColor is not called, so the current
            // highlight is left as it is.
            String num = "0";
            if (sender != null)
            {
                var btn = sender as BaseMenuButton;
                SetBackColor(btn.Name);
                // Example: "baseMenuButton1" ends in '1', which opens the scale page; a name
                // ending in any other character matches no case and leaves ContenBox empty.
                num = btn.Name.Last().ToString();

            }

            switch (num.ToString())
            {
                case "0":
                    {
                        // The other pages are also minimized and hidden, not only removed by
                        // Clear; HideForm skips any page that has not been created yet.
                        HideForm(fWeigetSetting);
                        HideForm(fPrintSetting);
                        // The page is created once; later visits reuse the same instance with its
                        // unsaved edits.
                        if (fBaseSetting == null)
                            fBaseSetting = new BaseSetting(true);
                        // TopLevel must be false before Parent is set, because WinForms does not
                        // allow a top-level form to be added to a control.
                        fBaseSetting.TopLevel = false;
                        fBaseSetting.Parent = this.ContenBox;
                        // HideForm leaves a page minimized, so Maximized is set again on each
                        // visit to make the page fill ContenBox.
                        fBaseSetting.WindowState = FormWindowState.Maximized;
                        // A handler is added on every visit, so after n visits to the same page
                        // CloseFather calls CloseChild n times.
                        fBaseSetting.CloseFather += new ChildClose(CloseChild);//窗体关闭时，调用父窗体的方法关闭
                        fBaseSetting.Show();
                    }
                    break;
                case "1":
                    {
                        HideForm(fBaseSetting);
                        HideForm(fPrintSetting);
                        if (fWeigetSetting == null)
                            fWeigetSetting = new FrmPickGetWeigetSetting();
                        fWeigetSetting.TopLevel = false;
                        fWeigetSetting.Parent = this.ContenBox;
                        fWeigetSetting.WindowState = FormWindowState.Maximized;
                        fWeigetSetting.CloseFather += new ChildClose(CloseChild);//窗体关闭时，调用父窗体的方法关闭
                        fWeigetSetting.Show();
                    }
                    break;
                case "2":
                    {
                        HideForm(fBaseSetting);
                        HideForm(fWeigetSetting);
                        if (fPrintSetting == null)
                            fPrintSetting = new PrintSetting();
                        fPrintSetting.TopLevel = false;
                        fPrintSetting.Parent = this.ContenBox;
                        fPrintSetting.WindowState = FormWindowState.Maximized;
                        fPrintSetting.CloseFather += new ChildClose(CloseChild);//窗体关闭时，调用父窗体的方法关闭
                        fPrintSetting.Show();
                    }
                    break;
            }

            #endregion



        }


        /// <summary>
        /// Handler type of the pages' CloseFather events; it takes and returns nothing, so
        /// CloseChild fits it.
        /// </summary>
        public delegate void ChildClose();

        /// <summary>
        /// 关闭父窗体
        /// </summary>
        private void CloseChild()
        {
            this.Dispose();
            this.Close();
        }


        /// <summary>
        /// The hidden form is detached from ContenBox but kept alive, so its edits remain in place
        /// for OKBtn_Click to save.
        /// </summary>
        private void HideForm(Form form)
        {
            if (form == null)
                return;

            form.Parent = null;
            // This is the state that eleClick undoes with Maximized before it shows the page
            // again.
            form.WindowState = FormWindowState.Minimized;
            form.Hide();
        }


        /// <summary>
        /// Exactly one menu button should carry the highlight colour: any previous one is reset to
        /// white before the named button is coloured.
        /// </summary>
        private void SetBackColor(String name)
        {
            // The button that currently has the highlight is found by its colour and reset first.
            // On the first click after Load, this is baseMenuButton0, which InitializeComponent
            // colours.
            var sideBar = this.flowLayoutPanel1
                                            .Controls
                                            .Cast<BaseMenuButton>()
                                            .Where(x => x.BackgroundColor == Color.FromArgb(255, 219, 238, 255))
                                            .FirstOrDefault();
            if (sideBar != null)
            {
                sideBar.BackgroundColor = Color.White;
            }
            // A name that matches no button leaves every button white, so the arrow keys and Enter
            // then find no current page.
            var sele = this.flowLayoutPanel1
                                           .Controls
                                           .Cast<BaseMenuButton>()
                                           .Where(x => x.Name == name)
                                           .FirstOrDefault();
            if (sele != null)
            {

                sele.BackgroundColor = Color.FromArgb(255, 219, 238, 255);
            }
        }

        /// <summary>
        /// The basic settings page opens first because eleClick treats a null sender as page 0.
        /// </summary>
        private void SettingMenu_Load(object sender, EventArgs e)
        {
            eleClick(null, null);
        }


        /// <summary>
        /// Basic settings are saved first, and a failure there stops the save before the scale and
        /// print pages are touched.
        /// </summary>
        protected override void OKBtn_Click(object sender, EventArgs e)
        {

            // str receives the messages from the page saves and is shown on failure or after a
            // change; only the basic page's SaveSetting writes isChange.
            string str = string.Empty;
            bool isChange = false;
            // res starts true, so pages that were never opened count as saved; with only the print
            // page visited, only its SaveSetting runs.
            bool res = true;

            if (fBaseSetting != null)
            {
                res = fBaseSetting.SaveSetting(ref str, ref isChange);

            }

            if (!res)
            {
                MessageHelper.ShowInfo(str);
                return;
            }

            #region//称重和打印设置
            if (fWeigetSetting != null)
            {
                // A failed scale save (its page has said why) stops the save before the print page.
                res = fWeigetSetting.SaveSetting();
            }
            if (res && fPrintSetting != null)
            {

                res = fPrintSetting.SaveSetting(ref str);
            }

            if (!res)
            {
                // The scale page's SaveSetting takes no message, so str may be empty after it
                // fails, and nothing is shown then.
                if (str.Length > 0)
                {
                    MessageHelper.ShowInfo(str);
                }
                return;
            }

            #endregion

            // When basic settings report a change, the message in str is shown and the app is
            // restarted before the success message.
            if (isChange)
            {
                MessageHelper.ShowInfo(str);
                ConfigUtil.ReStartApp();
            }
            MessageHelper.ShowInfo("保存成功");
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        protected override void CancelBtn_Click(object sender, EventArgs e)
        {
            // Every child form that was created is disposed, so unsaved edits on all pages are
            // discarded.
            if (fBaseSetting != null)
            {
                fBaseSetting.Close();
                fBaseSetting.Dispose();
            }

            if (fWeigetSetting != null)
            {
                fWeigetSetting.Close();
                fWeigetSetting.Dispose();
            }

            if (fPrintSetting != null)
            {
                fPrintSetting.Close();
                fPrintSetting.Dispose();
            }
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds a three-column table: the 155-pixel menu column, a 1-pixel grey divider (panel7),
        /// and ContenBox, which takes the rest. The buttons are named baseMenuButton0 to
        /// baseMenuButton2, the names eleClick reads page numbers from, and every button's Click
        /// goes to eleClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ContenBox = new System.Windows.Forms.Panel();
            this.baseMenuButton0 = new TellaRel.UserControls.Btn.BaseMenuButton();
            this.baseMenuButton1 = new TellaRel.UserControls.Btn.BaseMenuButton();
            this.baseMenuButton2 = new TellaRel.UserControls.Btn.BaseMenuButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 

            this.MainPanel.Controls.Add(this.tableLayoutPanel2);
            this.Size = new System.Drawing.Size(1007, 680);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ContenBox, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1007, 680);
            this.tableLayoutPanel2.TabIndex = 8;

            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.flowLayoutPanel1.Controls.Add(this.baseMenuButton0);
            this.flowLayoutPanel1.Controls.Add(this.baseMenuButton1);
            this.flowLayoutPanel1.Controls.Add(this.baseMenuButton2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.tableLayoutPanel2.SetRowSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(155, 680);
            this.flowLayoutPanel1.TabIndex = 9;
            // 
            // baseMenuButton0
            // 
            this.baseMenuButton0.BackgroundColor = System.Drawing.Color.FromArgb(219, 238, 255);
            this.baseMenuButton0.FontColor = System.Drawing.SystemColors.ControlText;
            this.baseMenuButton0.FontStyle = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.baseMenuButton0.LabText = "基础设置";
            this.baseMenuButton0.Location = new System.Drawing.Point(0, 0);
            this.baseMenuButton0.LogoImage = null;
            this.baseMenuButton0.Margin = new System.Windows.Forms.Padding(0);
            this.baseMenuButton0.Name = "baseMenuButton0";
            this.baseMenuButton0.Size = new System.Drawing.Size(155, 60);
            this.baseMenuButton0.TabIndex = 0;
            this.baseMenuButton0.Click += new System.EventHandler(this.eleClick);
            // 
            // baseMenuButton1
            // 
            this.baseMenuButton1.BackgroundColor = System.Drawing.Color.White;
            this.baseMenuButton1.FontColor = System.Drawing.SystemColors.ControlText;
            this.baseMenuButton1.FontStyle = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.baseMenuButton1.LabText = "硬件设置";
            this.baseMenuButton1.Location = new System.Drawing.Point(0, 60);
            this.baseMenuButton1.LogoImage = null;
            this.baseMenuButton1.Margin = new System.Windows.Forms.Padding(0);
            this.baseMenuButton1.Name = "baseMenuButton1";
            this.baseMenuButton1.Size = new System.Drawing.Size(155, 60);
            this.baseMenuButton1.TabIndex = 1;
            this.baseMenuButton1.Click += new System.EventHandler(this.eleClick);
            // 
            // baseMenuButton2
            // 
            this.baseMenuButton2.BackgroundColor = System.Drawing.Color.White;
            this.baseMenuButton2.FontColor = System.Drawing.SystemColors.ControlText;
            this.baseMenuButton2.FontStyle = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.baseMenuButton2.LabText = "打印设置";
            this.baseMenuButton2.Location = new System.Drawing.Point(0, 120);
            this.baseMenuButton2.LogoImage = null;
            this.baseMenuButton2.Margin = new System.Windows.Forms.Padding(0);
            this.baseMenuButton2.Name = "baseMenuButton2";
            this.baseMenuButton2.Size = new System.Drawing.Size(155, 60);
            this.baseMenuButton2.TabIndex = 2;
            this.baseMenuButton2.Click += new System.EventHandler(this.eleClick);
            // 
            // ContenBox
            // 
            this.ContenBox.BackColor = System.Drawing.Color.FromArgb(253, 250, 251);
            this.ContenBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContenBox.Location = new System.Drawing.Point(156, 0);
            this.ContenBox.Margin = new System.Windows.Forms.Padding(0);
            this.ContenBox.Name = "ContenBox";
            this.tableLayoutPanel2.SetRowSpan(this.ContenBox, 2);
            this.ContenBox.Size = new System.Drawing.Size(851, 680);
            this.ContenBox.TabIndex = 10;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Gainsboro;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(155, 0);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.tableLayoutPanel2.SetRowSpan(this.panel7, 2);
            this.panel7.Size = new System.Drawing.Size(1, 680);
            this.panel7.TabIndex = 11;
            // 
            // SettingMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);

            this.AutoScaleMode = AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(1009, 711);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingMenu";
            this.Text = "基础设置";
            this.Load += new System.EventHandler(this.SettingMenu_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Must hold only BaseMenuButton controls, since ProcessCmdKey and SetBackColor cast every
        /// child to that type.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel ContenBox;
        private BaseMenuButton baseMenuButton0;
        private BaseMenuButton baseMenuButton1;
        private BaseMenuButton baseMenuButton2;
        private System.Windows.Forms.Panel panel7;

    }
}

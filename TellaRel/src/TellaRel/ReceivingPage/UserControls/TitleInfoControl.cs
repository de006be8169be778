/*
 * Builds a header bar with a date picker, a search text box and an item-category button. Each
 * child's events are passed on as this control's own events, so the hosting page only handles
 * those events. The category choice is held in the button's Tag and its text, set by SetItemType
 * and read back by GetItemType.
 */
using System;
using System.Windows.Forms;
using HZH_Controls.Controls;
using PelmeRa_Controls.CustomControls;
using PelmeRa_Model;

namespace TellaRel.ReceivingPage.UserControls
{
    public class TitleInfoControl : UserControl
    {

        public delegate void SelectTextDelegate(string findStr);
        public event SelectTextDelegate InputChangeEvent;
        public event EventHandler InputEnterEvent;
        public event EventHandler InputLeaveEvent;
        public event EventHandler ClickItemTypeEvent;

        public delegate void ClickDateDelegate(Object sender,DateTime time);
        public event ClickDateDelegate ClickDateEvent;

        private System.ComponentModel.IContainer components = null;
        private RadiusButton ItemTypeBtn;
        private UCDatePickerExt3 PickDateCtrl;
        private PlaceHolderTextBox textBox1;

        public DateTime SelectDate
        {
            get { return PickDateCtrl.CurrentTime; }
        }
        public TitleInfoControl()
        {
            InitializeComponent();
            // ValueChanged is hooked up here rather than in InitializeComponent. InitData then
            // replaces the designer's fixed date with the current time.
            PickDateCtrl.ValueChanged += PickDateCtrl_ValueChanged;
            InitData();
        }

        public SelectModel GetItemType()
        {
            // Returns null when no category is set, because SetItemType clears the Tag in that
            // case.
            return ItemTypeBtn.Tag as SelectModel;
        }

        public void SetItemType(SelectModel item)
        {
            // A null item, or one with no Id, counts as no choice: the button shows its prompt
            // text again and the Tag is cleared.
            if (item == null || string.IsNullOrEmpty(item.Id))
            {
                ItemTypeBtn.Text = "选择商品类别";
                ItemTypeBtn.Tag = null;
            }
            else
            {
                ItemTypeBtn.Text = item.Name;
                ItemTypeBtn.Tag = item;
            }
            this.Invalidate();
        }

        private void InitData()
        {
            PickDateCtrl.CurrentTime = DateTime.Now;
        }

        private void ItemTypeBtn_Click(object sender, EventArgs e)
        {
            if (ClickItemTypeEvent != null)
            {
                ClickItemTypeEvent(this, e);
            }
        }
        private void PickDateCtrl_ValueChanged(object sender, EventArgs e)
        {
            if (ClickDateEvent != null)
            {
                // Sends the picker's current value instead of the EventArgs, so handlers get the
                // chosen date directly.
                ClickDateEvent(this, PickDateCtrl.CurrentTime);
            }
        }
        private void textBox1_Enter(object sender, EventArgs e)
        {
            if (InputEnterEvent != null)
            {
                InputEnterEvent(this, e);
            }
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            if (InputLeaveEvent != null)
            {
                InputLeaveEvent(this, e);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (InputChangeEvent != null)
            {
                // Passes the box's current text on every change, including the empty string when
                // the box is cleared.
                InputChangeEvent(this.textBox1.Text);
            }
        }

        public void InputFocus()
        {
            this.textBox1.Focus();
        }
        public void InputClear()
        {
            this.textBox1.Text = "";
        }

        /// <summary>
        /// Each resize calls LayoutCtrl, which is empty, so the children keep the positions set in
        /// InitializeComponent.
        /// </summary>
        private void TitleInfoControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }

        private void LayoutCtrl()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ItemTypeBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.PickDateCtrl = new HZH_Controls.Controls.UCDatePickerExt3();
            this.textBox1 = new PelmeRa_Controls.CustomControls.PlaceHolderTextBox();
            this.SuspendLayout();
            // 
            // ItemTypeBtn
            // 
            this.ItemTypeBtn.BackColor = System.Drawing.Color.Transparent;
            this.ItemTypeBtn.BorderWidth = 2;
            this.ItemTypeBtn.BtnBackColor = System.Drawing.Color.FromArgb(41, 46, 58);
            this.ItemTypeBtn.BtnBorderColor = System.Drawing.Color.FromArgb(62, 173, 250);
            this.ItemTypeBtn.BtnForeColor = System.Drawing.Color.White;
            this.ItemTypeBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.ItemTypeBtn.EnableForeColor = System.Drawing.Color.White;
            this.ItemTypeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.ItemTypeBtn.FlatAppearance.BorderSize = 0;
            this.ItemTypeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ItemTypeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ItemTypeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ItemTypeBtn.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemTypeBtn.HoverBackColor = System.Drawing.Color.White;
            this.ItemTypeBtn.HoverForeColor = System.Drawing.Color.Black;
            this.ItemTypeBtn.IsMultiLine = false;
            this.ItemTypeBtn.Location = new System.Drawing.Point(494, 13);
            this.ItemTypeBtn.Name = "ItemTypeBtn";
            this.ItemTypeBtn.PressBackColor = System.Drawing.Color.White;
            this.ItemTypeBtn.PressForeColor = System.Drawing.Color.Black;
            this.ItemTypeBtn.Radius = 10;
            this.ItemTypeBtn.Size = new System.Drawing.Size(200, 45);
            this.ItemTypeBtn.TabIndex = 1;
            this.ItemTypeBtn.Text = "选择商品类别";
            this.ItemTypeBtn.UseVisualStyleBackColor = false;
            this.ItemTypeBtn.Click += new System.EventHandler(this.ItemTypeBtn_Click);
            // 
            // PickDateCtrl
            // 
            this.PickDateCtrl.BackColor = System.Drawing.Color.Transparent;
            this.PickDateCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PickDateCtrl.CurrentTime = new System.DateTime(2020, 10, 21, 18, 27, 2, 902);
            this.PickDateCtrl.DateFormat = "yyyy-MM-dd";
            this.PickDateCtrl.Font = new System.Drawing.Font("黑体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickDateCtrl.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.PickDateCtrl.Location = new System.Drawing.Point(10, 16);
            this.PickDateCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.PickDateCtrl.Name = "PickDateCtrl";
            this.PickDateCtrl.Size = new System.Drawing.Size(200, 40);
            this.PickDateCtrl.TabIndex = 12;
            this.PickDateCtrl.TimeType = HZH_Controls.Controls.DateTimePickerType.Date;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.HolderColor = System.Drawing.SystemColors.GrayText;
            this.textBox1.HolderFont = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(231, 13);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(257, 47);
            this.textBox1.TabIndex = 1000;
            this.textBox1.TxtPlaceHolder = "请输入商品编码或助记码";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // TitleInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.PickDateCtrl);
            this.Controls.Add(this.ItemTypeBtn);
            this.Name = "TitleInfoControl";
            this.Size = new System.Drawing.Size(1024, 80);
            this.Resize += new System.EventHandler(this.TitleInfoControl_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

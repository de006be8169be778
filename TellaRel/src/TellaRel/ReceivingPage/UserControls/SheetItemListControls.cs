/*
 * Shows a list of SelectModel entries as a grid of SheetItemControl tiles, one page at a time,
 * with previous and next page buttons underneath. InitListItemData sizes the tiles against the
 * current panel height, works out the page count and builds the first page. The current page, the
 * page size and the selected slot on that page are shared by the keyboard-style navigation
 * methods, the click handlers and the page buttons. Any change of selection goes through
 * SetActiveItem, which highlights one tile and raises SelectItemEvent with that tile's
 * SelectModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;
using PelmeRa_Model;

namespace TellaRel.ReceivingPage.UserControls
{
    public class SheetItemListControls : UserControl
    {
        public delegate void SelectItemDelegate(Object sender);
        /// <summary>
        /// Raised with the selected tile's SelectModel (its Tag) as the only argument, each time
        /// SetActiveItem runs and finds the tile for fSelectIndex.
        /// </summary>
        public event SelectItemDelegate SelectItemEvent;

        private System.ComponentModel.IContainer components = null;
        private Panel ListLitemCtrl;
        private RadiusButton PrePageBtn;
        private RadiusButton NextPageBtn;
        private Panel BtnPanle;

        public List<SelectModel> ItemList { get; set; }
        /// <summary>
        /// fSelectIndex is a slot on the current page, not an index into ItemList; the absolute
        /// index is fCurrentPage * fPageSize + fSelectIndex. fPageSize counts tiles across all
        /// columns, so it is rows times ShowItemColCount once CalcItemSize has run.
        /// </summary>
        int fCurrentPage = 0, fPageSize = 5, fTotlePage = 0, fSelectIndex = 0, fItemCtrlHeight = 60,fSpace= 5;
        int ShowItemColCount = 2;
        public int CurrentPage
        {
            get { return fCurrentPage; }
        }
        public int PageSize
        {
            get { return fPageSize; }
        }
        public int TotlePage
        {
            get { return fTotlePage; }
        }
        public int SelectIndex
        {
            get { return fSelectIndex; }
        }

        public SheetItemListControls()
        {
            ShowItemColCount = 2;
            InitializeComponent();
            // The designer width of 200 is for one column, so it is scaled here by the column
            // count, giving 400 for the default of two.
            this.Width *= ShowItemColCount;
            ItemList = new List<SelectModel>();
        }

        public SheetItemListControls(int count)
        {
            ShowItemColCount = count;
            InitializeComponent();
            this.Width *= ShowItemColCount;
            ItemList = new List<SelectModel>();
        }

        public void InitListItemData(List<SelectModel> listdata)
        {
            ItemList = listdata;
            // Must run before the page count below, because fPageSize comes from the panel height
            // at this moment.
            CalcItemSize();
            fCurrentPage = 0;

            DisposeItemControls();
            ListLitemCtrl.Controls.Clear();
            if (listdata == null || listdata.Count == 0)
            {
                fTotlePage = 0;
                return;
            }

            // For example, 45 items with a page size of 20 give Math.Ceiling(2.25) = 3 pages.
            fTotlePage = (int)Math.Ceiling((double)ItemList.Count / (double)fPageSize);
            InitListItemCtrl();
        }

        public void AutoActiveItemData()
        {
            if (ItemList == null || ItemList.Count() == 0)
            {
                return;
            }
            var selectItem = ItemList.First();
            int index = ItemList.IndexOf(selectItem);
            // Integer division maps the absolute index to its page, e.g. index 25 with a page size
            // of 20 falls on page 1.
            int pageIndex = index / fPageSize;
            if (pageIndex != fCurrentPage)
            {
                fCurrentPage = pageIndex;
                InitListItemCtrl();
            }
            fSelectIndex = index - fCurrentPage * fPageSize;
            SetActiveItem();
        }

        public void NextItem()
        {
            int fNum = ListLitemCtrl.Controls.Count;
            // On the last tile of a page, moving forward switches page; InitListItemCtrl then
            // selects slot 0. On the last page this does nothing.
            if (fSelectIndex == fNum - 1)
            {
                if (fCurrentPage < fTotlePage - 1)
                {
                    fCurrentPage++;
                    InitListItemCtrl();
                }
            }
            else
            {
                fSelectIndex++;
                SetActiveItem();
            }
        }
        public bool IsLastItem()
        {
            // Compares the absolute position of the selection with the list length, e.g. page 2,
            // size 20, slot 4 gives 45, the last of 45 items.
            return fPageSize * fCurrentPage + fSelectIndex + 1 >= ItemList.Count;
        }
        public bool IsFirstItem()
        {
            return SelectIndex == 0 && CurrentPage == 0;
        }
        public void PreItem()
        {
            if (fSelectIndex == 0)
            {
                if(fCurrentPage > 0)
                {
                    fCurrentPage--;
                    InitListItemCtrl();
                    // The earlier page is always full, so its last slot is fPageSize - 1.
                    fSelectIndex = fPageSize - 1;
                    SetActiveItem();
                }               
            }
            else
            {
                fSelectIndex --;
                SetActiveItem();
            }
        }
        public SelectModel GetNextItemData()
        {
            // Absolute index of the entry after the selection; null is returned past the end
            // instead of moving to another page.
            int fNextIndex = fPageSize * fCurrentPage + fSelectIndex +1;
            if(fNextIndex >= ItemList.Count)
            {
                return null;
            }
            return ItemList[fNextIndex];
        }
        public void ReloadActiveItemStatus()
        {
            if(fSelectIndex <0 || fSelectIndex >= ListLitemCtrl.Controls.Count)
            {
                return;
            }
            // Relies on the child index matching the slot on the page, which InitListItemCtrl
            // keeps with SetChildIndex.
            var ctrl = (SheetItemControl)ListLitemCtrl.Controls[fSelectIndex];
            var pickItem = ctrl.Tag as PelmeRa_Model.Item;
            if(pickItem == null)
            {
                return;
            }
        }
        private void InitListItemCtrl()
        {
            var listData = ItemList;
            DisposeItemControls();
            ListLitemCtrl.Controls.Clear();
            var temIndex = fCurrentPage * fPageSize;
            int top = 0;
            // Ten percent of the width is split into ShowItemColCount + 1 gaps and ninety percent
            // into the columns. With a width of 400 and two columns, the gap is 13 and the tile
            // width 180, so the columns start at 13 and 206.
            var dockLeft = (int)(this.Width*0.1)/(ShowItemColCount+1);
            var itemWidth = (int)(this.Width * 0.9) / ShowItemColCount;
            int Temp = 1;
            for (int i = temIndex; i < temIndex + fPageSize; i++)
            {
                if (i >= listData.Count || i < 0)
                    break;
                var item = listData[i];
                var control = CreatePickItemControl(item,i-temIndex);
                control.Top = top;
                control.Width = itemWidth;
                control.Left = dockLeft * Temp + itemWidth * (Temp-1);
                ListLitemCtrl.Controls.Add(control);
                ListLitemCtrl.Controls.SetChildIndex(control,i-temIndex);
                // Temp runs from 1 to the column count. After the last column it goes back to 1
                // and the next row starts fSpace below this tile.
                if (Temp == ShowItemColCount)
                {
                    Temp = 0;
                    top = control.Bottom + fSpace;
                }
                Temp += 1;
            }
            // A rebuilt page always starts with its first tile selected, which also raises
            // SelectItemEvent.
            fSelectIndex = 0;
            SetActiveItem();
        }
        private SheetItemControl CreatePickItemControl(SelectModel entity,int index)
        {
            var control = new SheetItemControl(entity.Name)
            {
                Height = fItemCtrlHeight
            };
            control.ClickEvent += control_ClickEvent;
            control.Tag = entity;
            // TabIndex holds the slot on the page, and both SetActiveItem and the click handler
            // read it back as fSelectIndex.
            control.TabIndex = index;
            return control;
        }
        private void SetActiveItem()
        {
            foreach (Control item in ListLitemCtrl.Controls)
            {
                var ctrl = (SheetItemControl)item;
                if (ctrl.TabIndex == fSelectIndex)
                {
                    ctrl.IsActive = true;
                    if(SelectItemEvent != null)
                    {
                        SelectItemEvent(ctrl.Tag);
                    }
                }
                else
                {
                    if (ctrl.IsActive)
                    {
                        ctrl.IsActive = false;
                    }
                }
            }
        }

        private void SheetItemListControls_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();

        }

        /// <summary>
        /// 释放列表里的控件（清空列表前调用）
        /// </summary>
        private void DisposeItemControls()
        {
            // The controls are copied to a list first because disposing a control removes it from
            // its parent's Controls during the loop.
            foreach (Control old in ListLitemCtrl.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
        }

        private void control_ClickEvent(object sender)
        {
            var ctrl = ((SheetItemControl)sender);
            fSelectIndex = ctrl.TabIndex;
            SetActiveItem();
        }

        private void PrePageBtn_Click(object sender, EventArgs e)
        {
            if (fCurrentPage == 0) return;
            fCurrentPage--;
            InitListItemCtrl();
        }

        private void NextPageBtn_Click(object sender, EventArgs e)
        {
            if (fCurrentPage >= fTotlePage - 1) return;
            fCurrentPage++;
            InitListItemCtrl();
        }

        private void LayoutCtrl()
        {
            // The bottom 80 pixels hold the buttons. With a height of 760 the list gets 680, and
            // the 40-pixel buttons sit 20 pixels down in the panel.
            var BtnPanleHeight = 80;
            ListLitemCtrl.Height = this.Height - BtnPanleHeight;
            BtnPanle.Top = ListLitemCtrl.Height;
            BtnPanle.Height = this.Height - ListLitemCtrl.Height;
            PrePageBtn.Left = 5;
            PrePageBtn.Top = (BtnPanle.Height - PrePageBtn.Size.Height) / 2;
            NextPageBtn.Left = BtnPanle.Width- NextPageBtn.Width-10;
            NextPageBtn.Top = PrePageBtn.Top;
        }


        private void CalcItemSize()
        {
            // Fits as many rows as the panel allows, then spreads the leftover height over the
            // tiles. For a height of 680: 680 / 65 = 10 rows, the leftover 30 adds 3 to make tiles
            // 63 high, and with two columns the page size is 20. fItemCtrlHeight keeps the
            // enlarged value for later calls.
            fPageSize = ListLitemCtrl.Height / (fItemCtrlHeight+fSpace);
            fItemCtrlHeight = fItemCtrlHeight + (ListLitemCtrl.Height - (fItemCtrlHeight+fSpace) * fPageSize) / fPageSize;
            fPageSize = fPageSize * ShowItemColCount;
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
            this.ListLitemCtrl = new System.Windows.Forms.Panel();
            this.BtnPanle = new System.Windows.Forms.Panel();
            this.PrePageBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.NextPageBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.BtnPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListLitemCtrl
            // 
            this.ListLitemCtrl.BackColor = System.Drawing.Color.Transparent;
            this.ListLitemCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ListLitemCtrl.Location = new System.Drawing.Point(0, 0);
            this.ListLitemCtrl.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ListLitemCtrl.Name = "ListLitemCtrl";
            this.ListLitemCtrl.Size = new System.Drawing.Size(200, 686);
            this.ListLitemCtrl.TabIndex = 4;
            // 
            // BtnPanle
            // 
            this.BtnPanle.BackColor = System.Drawing.Color.Transparent;
            this.BtnPanle.Controls.Add(this.PrePageBtn);
            this.BtnPanle.Controls.Add(this.NextPageBtn);
            this.BtnPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BtnPanle.Location = new System.Drawing.Point(0, 686);
            this.BtnPanle.Margin = new System.Windows.Forms.Padding(0);
            this.BtnPanle.Name = "BtnPanle";
            this.BtnPanle.Size = new System.Drawing.Size(200, 74);
            this.BtnPanle.TabIndex = 5;
            // 
            // PrePageBtn
            // 
            this.PrePageBtn.BackColor = System.Drawing.Color.Transparent;
            this.PrePageBtn.BorderWidth = 1;
            this.PrePageBtn.BtnBackColor = System.Drawing.Color.FromArgb(41, 46, 58);
            this.PrePageBtn.BtnBorderColor = System.Drawing.Color.FromArgb(82, 90, 106);
            this.PrePageBtn.BtnForeColor = System.Drawing.Color.White;
            this.PrePageBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.PrePageBtn.EnableForeColor = System.Drawing.Color.White;
            this.PrePageBtn.FlatAppearance.BorderSize = 0;
            this.PrePageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrePageBtn.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PrePageBtn.ForeColor = System.Drawing.Color.Black;
            this.PrePageBtn.HoverBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.PrePageBtn.HoverForeColor = System.Drawing.Color.White;
            this.PrePageBtn.IsMultiLine = false;
            this.PrePageBtn.Location = new System.Drawing.Point(3, 18);
            this.PrePageBtn.Name = "PrePageBtn";
            this.PrePageBtn.PressBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.PrePageBtn.PressForeColor = System.Drawing.Color.White;
            this.PrePageBtn.Radius = 2;
            this.PrePageBtn.Size = new System.Drawing.Size(90, 40);
            this.PrePageBtn.TabIndex = 5;
            this.PrePageBtn.Text = "上一页";
            this.PrePageBtn.UseVisualStyleBackColor = false;
            this.PrePageBtn.Click += new System.EventHandler(this.PrePageBtn_Click);
            // 
            // NextPageBtn
            // 
            this.NextPageBtn.BackColor = System.Drawing.Color.Transparent;
            this.NextPageBtn.BorderWidth = 1;
            this.NextPageBtn.BtnBackColor = System.Drawing.Color.FromArgb(41, 46, 58);
            this.NextPageBtn.BtnBorderColor = System.Drawing.Color.FromArgb(82, 90, 106);
            this.NextPageBtn.BtnForeColor = System.Drawing.Color.White;
            this.NextPageBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.NextPageBtn.EnableForeColor = System.Drawing.Color.White;
            this.NextPageBtn.FlatAppearance.BorderSize = 0;
            this.NextPageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NextPageBtn.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NextPageBtn.ForeColor = System.Drawing.Color.Black;
            this.NextPageBtn.HoverBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.NextPageBtn.HoverForeColor = System.Drawing.Color.White;
            this.NextPageBtn.IsMultiLine = false;
            this.NextPageBtn.Location = new System.Drawing.Point(106, 18);
            this.NextPageBtn.Name = "NextPageBtn";
            this.NextPageBtn.PressBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.NextPageBtn.PressForeColor = System.Drawing.Color.White;
            this.NextPageBtn.Radius = 2;
            this.NextPageBtn.Size = new System.Drawing.Size(90, 40);
            this.NextPageBtn.TabIndex = 6;
            this.NextPageBtn.Text = "下一页";
            this.NextPageBtn.UseVisualStyleBackColor = false;
            this.NextPageBtn.Click += new System.EventHandler(this.NextPageBtn_Click);
            // 
            // SheetItemListControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.BtnPanle);
            this.Controls.Add(this.ListLitemCtrl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SheetItemListControls";
            this.Size = new System.Drawing.Size(200, 760);
            this.Resize += new System.EventHandler(this.SheetItemListControls_Resize);
            this.BtnPanle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

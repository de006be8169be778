/*
 * Shows the delivery way items as a paged grid of buttons, 14 per page, and keeps the chosen way
 * in step with BufferList.SelectWay. The constructor stores the list in the static DatalList. On
 * Load, the control takes the item count, reads SelectItem from BufferList.SelectWay and builds
 * the first page. The page buttons move startIndex and rebuild the grid, a way button click
 * re-marks the button matching SelectItem, and SaveData writes SelectItem back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using Quanerel.Core;
using PelmeRa_Upgrade;
using TellaRel.App_Code;

namespace TellaRel.Pick.UserControls
{
    public class DeliveryWayControl : UserControl
    {
        /// <summary>
        /// Index in DatalList of the first item on the current page; paging only adds or subtracts
        /// showItem, so it stays a multiple of it.
        /// </summary>
        private int startIndex;
        private int itemCount;
        private IContainer components;
        private TableLayoutPanel ItemBlockPanel;
        private bool PrevPage { get; set; }
        private bool NextPage { get; set; }
        /// <summary>
        /// 14 items fill rows 0 to 2 and the first two cells of row 3 in the 4x4 grid, leaving
        /// cells (2,3) and (3,3) for the page buttons.
        /// </summary>
        private int showItem = 14;

        public DeliveryWayControl(List<DeliveryWayItem> list)
        {
            this.InitializeComponent();
            // DatalList is static, so each new control replaces the list seen by every instance.
            DatalList = list;
        }
        /// <summary>
        /// 数据信息集合
        /// </summary>
        public static List<DeliveryWayItem> DatalList = new List<DeliveryWayItem>();
        public static DeliveryWayItem SelectItem = new DeliveryWayItem();
        private void ItemClsControl_Load(object sender, EventArgs e)
        {
            if (DatalList != null)
                this.itemCount = DatalList.Count;
            
            // Keeps SelectItem non-null, because ele_MouseDown reads its ID.
            if (TellaRel.App_Code.BufferList.SelectWay == null)
                TellaRel.App_Code.BufferList.SelectWay = new DeliveryWayItem();

            SelectItem = TellaRel.App_Code.BufferList.SelectWay;

            this.SetItemList();
        }

        /// <summary>
        /// 设置分类集合
        /// </summary>
        private void SetItemList()
        {
            this.ItemBlockPanel.Controls.Clear();



            if (this.startIndex <= 0)
                this.startIndex = 0;
            // Exclusive end index, capped at itemCount: with 30 items and startIndex 14, num is
            // 28, so PrevPage and NextPage are both true; at startIndex 28, num is 30 and NextPage
            // is false.
            int num = this.startIndex + showItem;
            if (num >= this.itemCount) num = this.itemCount;

            this.PrevPage = (this.startIndex > 0);
            this.NextPage = (num < this.itemCount);
            //循环添加子分类
            for (int i = this.startIndex; i < num; i++)
            {
                DeliveryWayItem item = DatalList[i];//临时参数
                DeliveryWayButton ele = new DeliveryWayButton(item) { IsSetRound = true, Name = BaseUtil.VarToStr(item.ID) };//设置对象
                ele.ClickEnent += new EventHandler(this.ele_MouseDown);
                // Places the item at column (i - startIndex) % 4 and row (i - startIndex) / 4, so
                // offset 9 lands in column 1, row 2.
                this.ItemBlockPanel.Controls.Add(ele, BaseUtil.VarToInt((i - this.startIndex) % this.ItemBlockPanel.ColumnCount), BaseUtil.VarToInt((i - this.startIndex) / this.ItemBlockPanel.ColumnCount));
            }

            // Both page buttons are added on every page once the list is longer than one page;
            // their handlers return early when PrevPage or NextPage is false.
            if (this.itemCount > showItem)
            {
                //增加上一页功能
                DeliveryWayButton prevpage = new DeliveryWayButton(new DeliveryWayItem()) { Name = "PrevPage", PrevPage = true };
                prevpage.ClickEnent += new EventHandler(this.PrevPageClick);
                this.ItemBlockPanel.Controls.Add(prevpage, 2, 3);

                //增加下一页功能
                DeliveryWayButton nextpage = new DeliveryWayButton(new DeliveryWayItem()) { Name = "NextPage", NextPage = true };
                nextpage.ClickEnent += new EventHandler(this.NextPageClick);
                this.ItemBlockPanel.Controls.Add(nextpage, 3, 3);
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrevPageClick(object sender, EventArgs e)
        {
            if (!this.PrevPage) return;
            this.startIndex -= this.showItem;
            this.SetItemList();
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPageClick(object sender, EventArgs e)
        {
            if (!this.NextPage) return;
            this.startIndex += this.showItem;
            this.SetItemList();
        }

        /// <summary>
        /// way按钮选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ele_MouseDown(object sender, EventArgs e)
        {
            // Cast requires every control in the panel to be a DeliveryWayButton, which holds
            // because SetItemList adds nothing else.
            foreach (DeliveryWayButton obj in this.ItemBlockPanel.Controls.Cast<DeliveryWayButton>().ToList())
            {
                obj.IsSelect = (obj.Way.ID == SelectItem.ID);
            }
        }
        public void SaveData()
        {
            TellaRel.App_Code.BufferList.SelectWay = SelectItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four 150-wide columns and four 80-high rows make up the 600x320 grid that SetItemList
        /// fills by column and row.
        /// </summary>
        private void InitializeComponent()
        {
            this.ItemBlockPanel = new TableLayoutPanel();
            this.SuspendLayout();
            // 
            // ItemBlockPanel
            // 
            this.ItemBlockPanel.BackColor = Color.Transparent;
            this.ItemBlockPanel.ColumnCount = 4;
            this.ItemBlockPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.ItemBlockPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.ItemBlockPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.ItemBlockPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.ItemBlockPanel.Location = new Point(10, 8);
            this.ItemBlockPanel.Name = "ItemBlockPanel";
            this.ItemBlockPanel.RowCount = 4;
            this.ItemBlockPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.ItemBlockPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.ItemBlockPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.ItemBlockPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.ItemBlockPanel.Size = new Size(600, 320);
            this.ItemBlockPanel.TabIndex = 169;
            // 
            // DeliveryWayControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.ItemBlockPanel);
            this.Name = "ItemClsControl";
            this.Size = new Size(610, 330);
            this.Load += new EventHandler(this.ItemClsControl_Load);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Borderless dialog for picking a supplier. OnLoad fetches the full supplier list once and caches
 * it as "[Id]Name" strings. ShowList rebinds the list box to the entries containing the filter
 * text, and it runs on every change to the filter. Enter, the OK button or a double-click all call
 * Choose, which sets SelectItemName and closes with OK; Cancel closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CybeLix;
using PelmeRa_Controls.CustomControls;
using PriroVex;
using Quanerel.Core;

namespace TellaRel.Pick.SheetInfo
{
    /// <summary>
    /// 选择供应商：总部的供应商列表（SupplierClient.GetSupplier），按编号或名称筛选；选中的是 SelectItemName（"[编号]名称"）
    /// </summary>
    public class SelectSupplier : Form
    {
        private readonly TextBox txtFilter = new TextBox { Dock = DockStyle.Top, Font = new Font("宋体", 18F) };
        private readonly ListBox lstSupplier = new ListBox { Dock = DockStyle.Fill, Font = new Font("微软雅黑", 16F), IntegralHeight = false };
        /// <summary>
        /// Cache of formatted entries; it stays empty if the load fails.
        /// </summary>
        private List<string> suppliers = new List<string>();

        /// <summary>
        /// 选中的供应商，"[编号]名称"
        /// </summary>
        public string SelectItemName { get; private set; }

        /// <param name="sheetType">调用的单据类型；供应商不按单据类型区分</param>
        public SelectSupplier(string sheetType)
        {
            Text = "选择供应商";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 600);
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 70, Padding = new Padding(10) };
            RadiusButton btnOk = new RadiusButton { Text = "确定", Dock = DockStyle.Right, Width = 160, BtnBackColor = Color.FromArgb(50, 170, 255), BtnForeColor = Color.White, Font = new Font("微软雅黑", 16F) };
            RadiusButton btnCancel = new RadiusButton { Text = "取消", Dock = DockStyle.Left, Width = 160, Font = new Font("微软雅黑", 16F) };
            AcceptButton = btnOk;
            btnOk.Click += (s, e) => Choose();
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            lstSupplier.DoubleClick += (s, e) => Choose();
            // Setting Filter from code also raises TextChanged, so the list refilters the same
            // way.
            txtFilter.TextChanged += (s, e) => ShowList();
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnCancel);
            // Dock order: the Fill list is added first. Among the Top controls, the later-added
            // title bar docks above the caption label and the filter box, and the button panel
            // added last takes the bottom edge.
            Controls.Add(lstSupplier);
            Controls.Add(txtFilter);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 34, Text = "编号或名称：", Font = new Font("微软雅黑", 12F), TextAlign = ContentAlignment.BottomLeft });
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 50, Text = Text, Font = new Font("微软雅黑", 16F), ForeColor = Color.White, BackColor = Color.FromArgb(41, 46, 58), TextAlign = ContentAlignment.MiddleLeft });
            Controls.Add(buttons);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Empty id and name are passed, and filtering happens locally afterwards.
                DataTable dt = new SupplierClient().GetSupplier("", "");
                // A row with Id 12 and Name 甲 becomes "[12]甲".
                suppliers = dt.Rows.Cast<DataRow>().Select(r => "[" + BaseUtil.VarToStr(r["Id"]) + "]" + BaseUtil.VarToStr(r["Name"])).ToList();
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("获取供应商异常", "SelectSupplier", "", ex.Message, ex);
                MessageHelper.ShowInfo(ex.Message);
            }
            // Runs even after a failure so the list box is always bound, empty or not.
            ShowList();
            txtFilter.Focus();
        }

        private void ShowList()
        {
            string filter = txtFilter.Text.Trim();
            // Case-insensitive substring match on the whole "[Id]Name" string, so one box searches
            // both the id and the name; an empty filter matches every entry.
            lstSupplier.DataSource = suppliers.Where(s => s.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        /// <summary>
        /// 选中的一项（筛选后默认选中第一项）
        /// </summary>
        internal void Choose()
        {
            if (lstSupplier.SelectedItem == null)
            {
                MessageHelper.ShowInfo("请选择供应商");
                return;
            }
            SelectItemName = (string)lstSupplier.SelectedItem;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 筛选文字
        /// </summary>
        internal string Filter { get { return txtFilter.Text; } set { txtFilter.Text = value; } }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;
using PelmeRa_Model;
using TellaRel.DecodeItem;

namespace TellaRel.UserControls.SheetInfo
{
    /// <summary>
    /// 商品输入框：输入或扫描编码、条码、助记码或秤的 13/18 位生鲜码，回车或点“添加”后找出商品交给 ItemFound；
    /// 下方的数字键盘输入到输入框
    /// </summary>
    public class ItemBox : UserControl
    {
        private readonly System.Windows.Forms.TextBox txtCode = new System.Windows.Forms.TextBox { Dock = DockStyle.Top, Font = new Font("宋体", 20F), BorderStyle = BorderStyle.FixedSingle };
        private readonly NewKeyNum keyNum = new NewKeyNum { Dock = DockStyle.Fill };
        private readonly RadiusButton btnAdd = new RadiusButton { Dock = DockStyle.Bottom, Height = 56, Text = "添加", BtnBackColor = Color.FromArgb(50, 170, 255), BtnForeColor = Color.White, Font = new Font("微软雅黑", 16F) };
        private bool showGrade = true, search, searchBarcodeUnit;
        private string func = "";

        /// <summary>
        /// 添加前的检查；为假时不查找
        /// </summary>
        public Func<bool> BeforeAdd;

        /// <summary>
        /// 找到了商品
        /// </summary>
        public event Action<Item> ItemFound;

        public ItemBox()
        {
            Controls.Add(keyNum);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 8 });
            Controls.Add(txtCode);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 30, Text = "商品编码/条码：", Font = new Font("微软雅黑", 12F), TextAlign = ContentAlignment.BottomLeft });
            Controls.Add(btnAdd);
            txtCode.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    Confirm();
                }
            };
            btnAdd.Click += (s, e) => Confirm();
        }

        /// <summary>
        /// 查找方式：是否含子商品（等级）、是否放宽查找、是否查多条码，以及调用的功能
        /// </summary>
        public void LoadItemBox(bool showGrade, bool search, bool searchBarcodeUnit, string func)
        {
            this.showGrade = showGrade;
            this.search = search;
            this.searchBarcodeUnit = searchBarcodeUnit;
            this.func = func ?? "";
        }

        public string Code { get { return txtCode.Text; } set { txtCode.Text = value; } }

        /// <summary>
        /// 按输入找商品；找不到时提示，选择框里取消时不提示
        /// </summary>
        public void Confirm()
        {
            string code = txtCode.Text.Trim();
            if (code.Length == 0 || (BeforeAdd != null && !BeforeAdd()))
            {
                return;
            }
            Item item;
            try
            {
                item = FindItem(code);
            }
            catch (ExceptionInfo ex)
            {
                if (ex.Message != "")
                {
                    MessageHelper.ShowInfo(ex.Message);
                }
                txtCode.SelectAll();
                return;
            }
            if (item == null)
            {
                MessageHelper.ShowInfo("商品[" + code + "]不存在");
                txtCode.SelectAll();
                return;
            }
            txtCode.Text = "";
            ItemFound?.Invoke(item);
            txtCode.Focus();
        }

        /// <summary>
        /// 以 2 开头的 13 位或 18 位数字按秤的生鲜码解析（店内码），解析不出时和其他输入一样按普通商品查找
        /// </summary>
        private Item FindItem(string code)
        {
            DecodeItems fresh = null;
            if (code.StartsWith("2") && code.All(char.IsDigit))
            {
                fresh = code.Length == 13 ? new Decode13FreshItem(code) : code.Length == 18 ? new Decode18FreshItem(code) : null;
            }
            return fresh?.GetItemInfo(false, showGrade, search, "", func)
                ?? new DecodeNormalItem(code) { IsSearchBarcodeUnit = searchBarcodeUnit }.GetItemInfo(false, showGrade, search, "", func);
        }
    }
}

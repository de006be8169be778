using System;
using System.Drawing;
using System.Windows.Forms;
using CybeLix;
using TellaRel.App_Code;

namespace TellaRel.Setting
{
    /// <summary>
    /// 服务器与本机设置：服务器地址、所属机构、出货仓库、POS 编号。确定返回 OK，取消返回 No
    /// </summary>
    public class FrmWcfSettings : Form
    {
        private const string ServicePath = "/WCF/Shop/ShopWcfService.svc";
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtBranchId = new TextBox();
        private readonly TextBox txtStorageId = new TextBox();
        private readonly TextBox txtPosId = new TextBox();

        public FrmWcfSettings()
        {
            Text = "服务器设置";
            Font = new Font("微软雅黑", 12F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 300);
            MaximizeBox = MinimizeBox = false;
            txtServer.Text = ConfigUtil.GetApiBaseAddress();
            txtBranchId.Text = BufferList.GetSysSettingById("Retail_POSBanchId").Value;
            txtStorageId.Text = BufferList.GetSysSettingById("Retail_POSStorageId").Value;
            txtPosId.Text = BufferList.GetSysSettingById("Retail_PosId").Value;
            AddRow(0, "服务器地址", txtServer);
            AddRow(1, "所属机构", txtBranchId);
            AddRow(2, "出货仓库", txtStorageId);
            AddRow(3, "POS 编号", txtPosId);
            Button ok = new Button { Text = "确 定", Location = new Point(300, 240), Size = new Size(110, 42) };
            Button cancel = new Button { Text = "取 消", Location = new Point(425, 240), Size = new Size(110, 42), DialogResult = DialogResult.No };
            ok.Click += Ok_Click;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(int row, string caption, TextBox box)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(20, 24 + row * 52), Size = new Size(120, 30), TextAlign = ContentAlignment.MiddleRight });
            box.Location = new Point(150, 24 + row * 52);
            box.Size = new Size(385, 30);
            Controls.Add(box);
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            Uri uri;
            if (!Uri.TryCreate(txtServer.Text.Trim(), UriKind.Absolute, out uri) || txtBranchId.Text.Trim() == "" || txtStorageId.Text.Trim() == "" || txtPosId.Text.Trim() == "")
            {
                MessageHelper.ShowInfo("请填写服务器地址、所属机构、出货仓库和 POS 编号");
                return;
            }
            ConfigUtil.SetClickNodeAttr("IShopWCFService", txtServer.Text.Trim().TrimEnd('/') + ServicePath);
            // The address typed here takes effect at once, for the network check and the download that follow.
            ClientGlobal.BaseAddress = ConfigUtil.GetApiBaseAddress();
            BufferList.UpdateSessting("Retail_POSBanchId", txtBranchId.Text.Trim(), true, "", "", "");
            BufferList.UpdateSessting("Retail_POSStorageId", txtStorageId.Text.Trim(), true, "", "", "");
            BufferList.UpdateSessting("Retail_PosId", txtPosId.Text.Trim().ToUpper(), true, "", "", "");
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * A numeric entry dialog. The caller may set InputDefault before showing it; on Load that value
 * fills the watermark text box, and with no default the empty box gets focus. Clicking OK or
 * pressing Enter runs validation, which copies the text into InputValue and rejects blank or
 * watermark text, unparseable text and values outside 0–9999 with a message. Valid input sets
 * DialogResult.OK and closes, while Escape and CloseForm set Cancel. The constructor's inputType
 * changes only the title.
 */
using TellaRel.UserControls;
using System;
using System.Linq;
using System.Windows.Forms;
using Quanerel.Core;

namespace TellaRel.FuctionForm
{
    /// <summary>
    /// 数据输入窗体
    /// </summary>
    public partial class InputNumber : BaseInputForm
    {
        private string _InputType = "";    //输入类型，Q=数量，P=价格

        private string quantity = "";
        /// <summary>
        /// 输入的值
        /// </summary>
        public string InputValue
        {
            get { return quantity; }
            set { quantity = value; }
        }

        /// <summary>
        /// 数量的初始值
        /// </summary>
        public string InputDefault { get; set; }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="inputType">输入类型，Q=数量，P=价格</param>
        public InputNumber(string inputType)//计算器
        {
            InitializeComponent();

            // Quantity is the fallback title, so any type other than "P" or "W", including "Q" or
            // null, shows it.
            lblTitle.Text = "数量";
            if (inputType == "P")
            {
                lblTitle.Text = "价格";
            }
            else if (inputType == "W")
            {
                lblTitle.Text = "重量";
            }

            _InputType = inputType;

            lblOk.Click += new EventHandler(lblOk_Click);
        }

        private void InputNumber_Load(object sender, EventArgs e)
        {
            // InputDefault is read here, so it must be assigned before the form is shown to take
            // effect.
            if (BaseUtil.IsEmpty(InputDefault))
            {
                ucQuantityTxt.ControlFocus();
            }
            else
            {
                ucQuantityTxt.Text = InputDefault;
                ucQuantityTxt.SetColor();
                ucQuantityTxt.Select();
            }
        }

        private void lblOk_Click(object sender, EventArgs e)
        {
            OK();
        }

        private void panelClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 父窗口关闭前事件，执行关闭方法
        /// </summary>
        protected override void CloseForm()
        {
            // The parent's close request reuses the cancel path, so the caller sees
            // DialogResult.Cancel.
            panelClose_Click(null, null);
        }

        /// <summary>
        /// 检查并退出
        /// </summary>
        private void OK()
        {
            // InputValue is overwritten even when validation then fails, so callers should check
            // DialogResult before trusting it.
            InputValue = ucQuantityTxt.Text;
            // Text equal to the watermark after trimming counts as empty, so the hint itself is
            // never accepted as a value.
            if (InputValue.Trim() != "" && InputValue.Trim() != ucQuantityTxt.defaultText)
            {
                double t = 0;
                try
                {
                    t = BaseUtil.VarToFloat(InputValue);
                }
                catch
                {
                    MessageHelper.ShowInfo("输入的数值格式不正确。", null);
                    ucQuantityTxt.ControlSelectAll();
                    return;
                }

                // Both bounds are inclusive: 0 and 9999 pass, while -1 or 9999.5 show the message
                // and keep the dialog open.
                if (t < 0 || t > 9999)
                {
                    MessageHelper.ShowInfo("请输入有效的数值（0-9999）。", null);
                    ucQuantityTxt.ControlSelectAll();
                    return;
                }
            }
            else
            {
                MessageHelper.ShowInfo("请输入有效的数值（0-9999）", null);
                ucQuantityTxt.ControlFocus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }        
                     
        /// <summary>
        /// 重写按键命令事件
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int WM_KEYDOWN = 256;
            int WM_SYSKEYDOWN = 260;
            // Only key-down messages are handled, so a key release does not run OK or Escape a
            // second time.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        this.Close();
                        break;
                    case Keys.Enter:
                        OK();
                        break;
                    default:
                        break;
                }
            }
            // The key is still passed to the base handler after Enter or Escape has been acted on
            // here.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace PelmeRa_Controls.CustomControls
{
    /// <summary>
    /// 带占位提示的文本框：为空时显示 TxtPlaceHolder；Text 始终是输入的内容
    /// </summary>
    public class PlaceHolderTextBox : TextBox
    {
        private readonly HintLabel hint;

        public PlaceHolderTextBox()
        {
            hint = new HintLabel(this);
        }

        public string TxtPlaceHolder
        {
            get { return hint.Text; }
            set { hint.Sync(value ?? ""); }
        }

        public Color HolderColor
        {
            get { return hint.ForeColor; }
            set { hint.ForeColor = value; }
        }

        public Font HolderFont
        {
            get { return hint.Font; }
            set { hint.Font = value; }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;
using TellaRel.UserControls.function;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 分拣页面外框：在页面外框的标题栏加一个查找框。点查找框弹出屏幕键盘，
    /// 键盘的“确定”以框中文字发出 SelectTextEvent，“清空”以空文字发出
    /// </summary>
    public class PickFromPageBorder : pageBorder
    {
        public delegate void SelectTextDelegate(string findStr);
        public event SelectTextDelegate SelectTextEvent;

        private readonly PlaceHolderTextBox findBox = new PlaceHolderTextBox { Width = 320, TxtPlaceHolder = "输入商品编码、助记码或门店查找" };
        private readonly UFullBoardNum board = new UFullBoardNum { Visible = false };

        public PickFromPageBorder()
        {
            titlePanel.Height = 60;
            findBox.Font = new Font("微软雅黑", 18F);
            findBox.HolderFont = new Font("微软雅黑", 12F);
            titlePanel.Controls.Add(findBox);
            titlePanel.Resize += (s, e) => PlaceFindBox();
            findBox.Click += (s, e) => ShowBoard(true);
            findBox.Leave += (s, e) => ShowBoard(false);
            board.eleenterClick += (s, e) =>
            {
                ShowBoard(false);
                SelectTextEvent?.Invoke(findBox.Text);
            };
            board.eleClearClick += (s, e) => SelectTextEvent?.Invoke("");
            board.elecloseClick += (s, e) => ShowBoard(false);
            Controls.Add(board);
        }

        /// <summary>
        /// 页面内容
        /// </summary>
        public Panel MainPanel { get { return panel5; } }

        /// <summary>
        /// 屏幕键盘按给出的宽度和左边位置排在页面底部
        /// </summary>
        public void SetFullBoardNum(int width, int left)
        {
            board.SetBounds(left, Height - board.Height, width, board.Height);
        }

        private void ShowBoard(bool show)
        {
            if (show)
            {
                board.Top = Height - board.Height;
                board.BringToFront();
            }
            board.Visible = show;
        }

        private void PlaceFindBox()
        {
            findBox.Location = new Point((titlePanel.Width - findBox.Width) / 2, (titlePanel.Height - findBox.Height) / 2);
        }
    }
}

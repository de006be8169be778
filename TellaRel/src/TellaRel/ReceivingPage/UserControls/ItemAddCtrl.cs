/*
 * Works as an add tile on top of ItemMainControl: clicks and mouse down, move and up on the tile
 * and on both labels are handed to the base class's ClickCtrl, MoseDownCtrl, MoseMoveCtrl and
 * MoseUpCtrl, and every resize re-centres the labels.
 */
using System;
using System.Windows.Forms;


namespace TellaRel.ReceivingPage.UserControls
{
    public partial class ItemAddCtrl : ItemMainControl
    {
        public ItemAddCtrl()
        {
            InitializeComponent();
        }        
        private void Addlabel_Click(object sender, EventArgs e)
        {
            ClickCtrl();
        }
        private void ItemAddCtrl_Layout(object sender, EventArgs e)
        {           
            int allLableHeight = Addlabel.Height + AddStringLable.Height;
            // The labels are centred as one stack with the caption directly under the plus: with a
            // height of 251 and labels 86 and 28 high, the top is (251 − 114) / 2 = 68 and the
            // caption sits at 154.
            int lableTop = (this.Height - allLableHeight) / 2;            
            int lableLeft = (this.Width - Addlabel.Width) / 2;

            Addlabel.Top = lableTop;
            Addlabel.Left = lableLeft;
            lableLeft = (this.Width - AddStringLable.Width) / 2;
            AddStringLable.Top = Addlabel.Bottom;
            AddStringLable.Left = lableLeft;

        }
        private void Addlabel_MouseDown(object sender, MouseEventArgs e)
        {
            MoseDownCtrl(e);
        }

        private void Addlabel_MouseMove(object sender, MouseEventArgs e)
        {
            MoseMoveCtrl(e);
        }

        private void Addlabel_MouseUp(object sender, MouseEventArgs e)
        {
            MoseUpCtrl(e);
        }
    }
}

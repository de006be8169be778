/*
 * Shows one receiving item as a card of labels that the other file's properties fill in. The
 * designer wires Click and mouse down, move and up on every label and on the card itself to the
 * handlers below, which pass them to ItemMainControl's ClickCtrl and MoseDownCtrl, MoseMoveCtrl
 * and MoseUpCtrl.
 */
using System;
using System.Windows.Forms;

namespace TellaRel.ReceivingPage.UserControls
{
    public partial class ItemInfoCtrl : ItemMainControl
    {
        public ItemInfoCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Despite its name, this handles Click, not Load.
        /// </summary>
        private void ItemInfoCtrl_Load(object sender, EventArgs e)
        {
            ClickCtrl();
        }

        private void ItemNameLable_MouseDown(object sender, MouseEventArgs e)
        {
            MoseDownCtrl(e);           
        }
        private void ItemNameLable_MouseMove(object sender, MouseEventArgs e)
        {
            MoseMoveCtrl(e);
        }

        private void ItemNameLable_MouseUp(object sender, MouseEventArgs e)
        {
            MoseUpCtrl(e);
        }
    }
}

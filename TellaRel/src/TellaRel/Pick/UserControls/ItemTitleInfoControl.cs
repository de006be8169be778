/*
 * Shows a one-row header of item and store quantities as caption/value label pairs. Each
 * write-only double property formats its number into one value label. LayoutCtrl runs on every
 * size change and packs the labels left to right: first the item group, then the store group after
 * a gap.
 */
using System;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    public partial class ItemTitleInfoControl : UserControl
    {
        public ItemTitleInfoControl()
        {
            InitializeComponent();
            // Replaces the designer sample texts such as "15.000" with "0" before the control is
            // first shown.
            ItemQtyData = 0;
            ItemPickQtyData = 0;
            ItemNoPickQtyData = 0;

            StoreQtyData = 0;
            StorePickQtyData = 0;
            StoreNoPickQtyData = 0;
        }

        public double ItemQtyData
        {
            set
            {
                // "0.###" drops trailing zeros and rounds to at most three decimals: 15 gives
                // "15", 2.5 gives "2.5", 1.23456 gives "1.235". Setting a value changes the
                // AutoSize label width but does not re-run LayoutCtrl.
                ItemQtyDataLable.Text = value.ToString("0.###");
            }
        }

        public double ItemPickQtyData
        {
            set
            {
                PickQtyDataLable.Text = value.ToString("0.###");
            }
        }

        public double ItemNoPickQtyData
        {
            set
            {
                NoPickQtyDataLable.Text = value.ToString("0.###");
            }
        }

        public double StoreQtyData
        {
            set
            {
                StoreQtyDataLable.Text = value.ToString("0.###");
            }
        }

        public double StorePickQtyData
        {
            set
            {
                StorePickDataLable.Text = value.ToString("0.###");
            }
        }

        public double StoreNoPickQtyData
        {
            set
            {
                NoStorePickDataLable.Text = value.ToString("0.###");
            }
        }

        private void ItemTitleInfoControl_SizeChanged(object sender, EventArgs e)
        {
            LayoutCtrl();
        }

        public void LayoutCtrl()
        {
            int dataLeftPin = 15;

            //商品部分
            ItemQtyLable.Left = 3;
            // Each value label is pulled 15 pixels left over the end of its caption, and the next
            // caption starts at that value's Right.
            ItemQtyDataLable.Left = ItemQtyLable.Right - dataLeftPin;
            PickQtyLable.Left = ItemQtyDataLable.Right;
            PickQtyDataLable.Left = PickQtyLable.Right - dataLeftPin;
            NoPickQtyLable.Left = PickQtyDataLable.Right;
            NoPickQtyDataLable.Left = NoPickQtyLable.Right - dataLeftPin;

            //门店验收
            int alllabelwidth = StoreQtyLable.Width + StoreQtyDataLable.Width + StorePickLable.Width + StorePickDataLable.Width + NoStorePickLable.Width + NoStorePickDataLable.Width;
            // The store group normally starts 10 pixels after NoPickQtyDataLable. It starts with
            // no gap when the store labels would overflow the control. When less than 10 pixels
            // are spare, the gap equals what is spare. With Right 345 and label widths summing to
            // 300: Width 661 gives 355, 650 gives 350, and 640 gives 345.
            int pin = 10;
            int storeqtyleft = NoPickQtyDataLable.Right + pin;
            if (NoPickQtyDataLable.Right + alllabelwidth > this.Width)
            {
                storeqtyleft = NoPickQtyDataLable.Right;
            }
            else if(this.Width - (NoPickQtyDataLable.Right + alllabelwidth) < pin)
            {
                storeqtyleft = NoPickQtyDataLable.Right + (this.Width - (NoPickQtyDataLable.Right + alllabelwidth));
            }
            StoreQtyLable.Left = storeqtyleft;
            StoreQtyDataLable.Left = StoreQtyLable.Right - dataLeftPin;
            StorePickLable.Left = StoreQtyDataLable.Right;
            StorePickDataLable.Left = StorePickLable.Right - dataLeftPin;
            NoStorePickLable.Left = StorePickDataLable.Right;
            NoStorePickDataLable.Left = NoStorePickLable.Right - dataLeftPin;
        }
    }
}

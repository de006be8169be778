/*
 * Lays out one ItemInfoCtrl card per item, left to right, in ListDataPanel, which sits inside
 * panel1. The add card is placed just right of panel1. When there are more cards than fit, panel1
 * is narrower than ListDataPanel, and a mouse drag on the list or any card slides ListDataPanel
 * sideways. Clicking a card raises ClickItemEvent with the card's item and highlights only that
 * card. InitData must run before AddCtrlData, because fAddCtrl is only created there.
 */
using PelmeRa_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TellaRel.ReceivingPage.UserControls
{
    public partial class ItemModuleListCtrl : UserControl
    {
        public delegate void ClickItemDelegate(object sender, object data);
        public event ClickItemDelegate ClickItemEvent;

        public delegate void ClickAddDelegate(object sender);
        public event ClickAddDelegate ClickAddEvent;

        private int Hspec = 5;
        private int Vspec = 5;

        private ItemAddCtrl fAddCtrl;

        public ItemModuleListCtrl()
        {
            InitializeComponent();
        }

        public void InitData(List<FreshNeedReceiveItem> listData)
        {
            // Cards start Hspec from the edge and are Hspec apart. For example, two cards 191 wide
            // are placed at x=5 and x=201, and x ends at 397, so the strip is 402 wide.
            int x = Hspec;
            int y = Vspec;
            ListDataPanel.Controls.Clear();

            // A fresh list starts unscrolled with no drag anchor left over.
            StartX = 0;
            ListDataPanel.Left = 0;

            foreach (var item in listData)
            {
                ItemInfoCtrl ctrl = CreateItemInfoCtrl(item, x, y);
                ctrl.Name = "Ctrl_Info" + item.FlowId.ToString();
                ctrl.ClickEvent += Ctrl_ClickEvent;
                InitCtrlMouseEvent(ctrl);
                ListDataPanel.Controls.Add(ctrl);
                x += ctrl.Width + Hspec;
            }
            ListDataPanel.Width = x + Hspec;

            // The add card is created once and reused by later InitData calls.
            if (fAddCtrl == null)
            {
                fAddCtrl = CreateItemAddCtrl(y);
                Controls.Add(fAddCtrl);
                fAddCtrl.ClickEvent += Ctrl_ClickAddEvent;
                InitCtrlMouseEvent(fAddCtrl);
            }

            // If the strip fits beside the add card, panel1 matches it exactly. Otherwise panel1
            // is capped and the strip overflows it, so the rest must be dragged into view. For
            // example, with a width of 850 and an add card 193 wide, a 402-wide strip fits, while
            // a 900-wide strip gets a panel1 652 wide.
            if (ListDataPanel.Width < Width - fAddCtrl.Width)
            {
                panel1.Width = ListDataPanel.Width;
            }
            else
            {
                panel1.Width = Width - fAddCtrl.Width - Hspec;
            }
            fAddCtrl.Left = panel1.Right + Hspec;

            // Selecting the first card raises ClickItemEvent for it. Cast throws if any child is
            // not an ItemInfoCtrl.
            var Tlist = ListDataPanel.Controls.Cast<ItemInfoCtrl>();
            if (Tlist != null && Tlist.Count() > 0)
            {
                Ctrl_ClickEvent(Tlist.First());
            }
        }

        public void AddCtrlData(FreshNeedReceiveItem data)
        {
            int x = 0;
            if (ListDataPanel.Controls.Count > 0)
            {
                // The new card goes after the last child's right edge. With no cards, it lands at
                // Hspec.
                x = ListDataPanel.Controls[ListDataPanel.Controls.Count - 1].Right;
            }
            int x1 = x + Hspec;
            var ctrl = CreateItemInfoCtrl(data, x1, Vspec);
            // Selection matches cards by Name, so this name must differ from every other card's
            // name.
            ctrl.Name = "Ctrl_Add" + ListDataPanel.Controls.Count.ToString();
            ctrl.ClickEvent += Ctrl_ClickEvent;
            InitCtrlMouseEvent(ctrl);
            ListDataPanel.Controls.Add(ctrl);
            // This keeps the new card last in the collection, so that index order stays
            // left-to-right for UpdateData(int) and for the next append.
            ListDataPanel.Controls.SetChildIndex(ctrl, ListDataPanel.Controls.Count - 1);

            ListDataPanel.Width = ctrl.Right + Hspec;

            if (ListDataPanel.Width < Width - fAddCtrl.Width)
            {
                panel1.Width = ListDataPanel.Width;
            }
            else
            {
                panel1.Width = Width - fAddCtrl.Width - Hspec;
            }
            fAddCtrl.Left = panel1.Right + Hspec;
            Ctrl_ClickEvent(ctrl);
        }

        public void UpdateData(int index, FreshNeedReceiveItem data)
        {
            // An out-of-range index is ignored without error.
            if (index < 0 || index >= ListDataPanel.Controls.Count)
            {
                return;
            }
            var ctrl = ListDataPanel.Controls[index] as ItemInfoCtrl;
            UpdateData(ctrl, data);
        }

        public void UpdateData(ItemInfoCtrl ctrl, FreshNeedReceiveItem data)
        {
            ctrl.ItemName = data.ItemName;
            // Quantities show three decimals; for example, 200 becomes "200.000".
            ctrl.PurchaseNum = data.PurchaseQty.ToString("f3");
            ctrl.Pieces = data.PurchaseUnitSum.ToString("f3");
            ctrl.SupplierData = data.SupplierName;
            ctrl.DateData = data.OperDate.ToString("MM月dd日");
            ctrl.BuyerName = data.OperName;
            ctrl.Acceptance = data.HasReceivingQty.ToString("f3");
            // Tag is what ClickItemEvent hands out, so it must follow the displayed data.
            ctrl.Tag = data;
        }

        private void Ctrl_ClickEvent(object sender)
        {
            // Ends any drag, because the click also arrived through the mouse-down forwarding.
            IsDown = false;
            ItemInfoCtrl ctrl = sender as ItemInfoCtrl;
            if (ClickItemEvent != null)
            {       
                ClickItemEvent(sender, ctrl.Tag);
                // The highlight is only updated when someone subscribes to ClickItemEvent.
                foreach (var item in this.ListDataPanel.Controls.Cast<ItemInfoCtrl>().ToList())
                {
                    item.IsSelect = item.Name.Equals(ctrl.Name);
                }
            }
        }
        
        private void Ctrl_ClickAddEvent(object sender)
        {
            IsDown = false;
            if (ClickAddEvent != null)
            {
                ClickAddEvent(sender);
            }
        }

        private void InitCtrlMouseEvent(ItemMainControl ctrl)
        {
            // Cards cover the list, so their mouse events are routed here to let a drag start on a
            // card.
            ctrl.MMoveEvent += ItemModuleListCtrl_MouseMove;
            ctrl.MDownEvent += ItemModuleListCtrl_MouseDown;
            ctrl.MUpEvent += ItemModuleListCtrl_MouseUp;
        }

        
        private ItemInfoCtrl CreateItemInfoCtrl(FreshNeedReceiveItem obj, int x, int y)
        {
            ItemInfoCtrl ctrl = new ItemInfoCtrl();
            ctrl.Location = new Point(x, y);
            UpdateData(ctrl, obj);
            ctrl.Tag = obj;
            return ctrl;
        }

        private ItemAddCtrl CreateItemAddCtrl(int y)
        {
            ItemAddCtrl ctrl = new ItemAddCtrl();
            ctrl.Top = y;
            return ctrl;
        }

        private void OffSetCtrl(int offset)
        {
            // A rightward drag only moves the strip while its left edge is left of panel1's edge.
            // A leftward drag only moves it while its right end is still past panel1's width.
            if (offset > 0)
            {
                if (ListDataPanel.Left >= 0)
                {
                    return;
                }
            }
            else
            {
                if (ListDataPanel.Right <= panel1.Width)
                {
                    return;
                }
            }
            ListDataPanel.Left += offset;
        }

        private int StartX = 0;
        private bool IsDown = false;
        private void ItemModuleListCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            IsDown = true;
            // MousePosition is in screen coordinates, so offsets stay consistent whichever card
            // raised the event.
            StartX = MousePosition.X;
        }
        private void ItemModuleListCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsDown)
            {
                return;
            }
            int offset = MousePosition.X - StartX;
            // Moves under 3 pixels leave StartX unchanged, so they add up. For example, two
            // 2-pixel moves give an offset of 4, which is then applied.
            if (Math.Abs(offset) < 3)
            {
                return;
            }
            OffSetCtrl(offset);
            StartX = MousePosition.X;
        }

        private void ItemModuleListCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            IsDown = false;
        }
    }
}

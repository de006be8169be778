/*
 * Lists the named tare settings as buttons in a 4x4 grid, fourteen per page with previous and next
 * buttons, and saves the selected ones as a comma-separated list of ids. On load it fetches the
 * list, marks the entries already in BufferList.TareSettingList when Multiple is set, and draws
 * the first page. SetItemList rebuilds the grid after every page change, and SaveData writes the
 * selection back and reloads the buffered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quanerel.Core;
using PelmeRa_BLL;
using PelmeRa_DAO;
using PelmeRa_Model;
using TellaRel.App_Code;

namespace TellaRel.Pick.UserControls
{
    public partial class TareSettingControl : UserControl
    {
        /// <summary>
        /// Static, so every instance shares one list, and each Load replaces it.
        /// </summary>
        public static List<TareSetting> DatalList = new List<TareSetting>();
        /// <summary>
        /// Fourteen items fill rows 0 to 2 and the first two cells of row 3, which leaves cells
        /// (2,3) and (3,3) for the paging buttons.
        /// </summary>
        private int showItem = 14;

        private int startIndex;

        private int itemCount;

        public TareSettingControl()
        {
            InitializeComponent();

        }
        private bool PrevPage { get; set; }
        private bool NextPage { get; set; }
        public static TareSetting SelTare { get; set; }
        public static bool Multiple { get; set; }

        private void SetItemList()
        {
            ItemBlockPanel.Controls.Clear();
            // Clamps the start so that a previous-page step cannot go below zero.
            if (startIndex <= 0) startIndex = 0;

            // Example: with 20 items and startIndex 14, showCount is capped at 20, so six items
            // are shown, PrevPage is true and NextPage is false.
            var showCount = startIndex + showItem;
            if (showCount >= itemCount)
            {
                showCount = itemCount;
            }

            PrevPage = startIndex > 0;
            NextPage = (showCount < itemCount);
            for (int i = startIndex; i < showCount; i++)
            {
                var item = new TareButton(DatalList[i]) { Name = BaseUtil.VarToStr("tare" + i) };
                item.ClickEnent += ele_MouseDown;  //事件处理
                // The grid cell comes from the offset within the page: column is offset mod 4 and
                // row is offset div 4.
                ItemBlockPanel.Controls.Add(item, BaseUtil.VarToInt((i - startIndex) % ItemBlockPanel.ColumnCount), BaseUtil.VarToInt((i - startIndex) / ItemBlockPanel.ColumnCount));
            }
            // The paging buttons appear only when the list is longer than one page.
            if (itemCount > showItem)
            {
                var prevPage = new TareButton(new TareSetting()) { Name = "PrevPage", PrevPage = true };
                prevPage.ClickEnent += PrevPageClick;  //事件处理
                ItemBlockPanel.Controls.Add(prevPage, 2, 3);
                var nextPage = new TareButton(new TareSetting()) { Name = "NextPage", NextPage = true };
                nextPage.ClickEnent += NextPageClick;  //事件处理
                ItemBlockPanel.Controls.Add(nextPage, 3, 3);
            }
        }
        private void PrevPageClick(object sender, EventArgs e)
        {
            if (!PrevPage)
                return;
            startIndex -= showItem;
            SetItemList();
        }

        private void NextPageClick(object sender, EventArgs e)
        {
            if (!NextPage)
                return;
            startIndex += showItem;
            SetItemList();
        }
        private void TareSettingControl_Load(object sender, EventArgs e)
        {
            // Entries with an empty or null name are dropped before paging.
            DatalList = new TareSettingBLL().GetDataList().FindAll(o => !string.IsNullOrEmpty(o.Name));
            if (Multiple)
            {
                foreach (var tar in BufferList.TareSettingList)
                {
                    var t = DatalList.Find(o => o.Id == tar.Id);
                    if (t != null)
                    {
                        t.IsSelect = true;
                    }
                }
            }
            else
            {
                panelInfo.Visible = false;
                label1.Visible = false;
            }

            itemCount = DatalList.Count;
            SetItemList();
        }

        private void ele_MouseDown(object sender, EventArgs e)
        {
            foreach (var ct in ItemBlockPanel.Controls.Cast<TareButton>().ToList())
            {
                // Marks only the button whose setting id matches SelTare, so SelTare must be
                // non-null here.
                ct.IsSelect = ct.tareSetting.Id == SelTare.Id;
            }
        }
        public void SaveData()
        {
            // Reads IsSelect from the shared list, not from the buttons, so items on every page
            // count.
            var tareLists = DatalList.Where(o => o.IsSelect).Select(o => o.Id).ToList();
            BufferList.UpdateSessting("Pick_TareSettingSelect", string.Join(",", tareLists), true, "", "", "");
            BufferList.LoadTareSettingList();
        }
    }
}

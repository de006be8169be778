/*
 * Hosts a picking screen that loads one day's pick rows, groups them by barcode into items that
 * each carry one entry per store, and shows them in picked and unpicked lists. Weighing,
 * out-of-stock and multi-part picks all write quantities into the store at
 * fSelectItem.StoreInfo[fSelectStore], then go through OkData, which marks and saves that store,
 * may print, refreshes the lists and counts, and advances. fSelectItem, fSelectStore, PickEntity
 * and fLoadedItems are the shared state behind every handler. Virtual hooks such as LoadMainData,
 * SelectStore and OkVerify do little or nothing here and let a derived control supply display and
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TellaRel.Utils;
using System.Threading;
using PelmeRa_Model;
using TellaRel.App_Code;
using System.IO;
using PriroVex;
using Newtonsoft.Json;

namespace TellaRel.Pick.UserControls
{
    public partial class PickControl : UserControl
    {
        #region 变量
        /// <summary>
        /// Index into fSelectItem.StoreInfo of the store being picked; reset to 0 whenever the list
        /// selects a new item, and used as-is by every weighing and save path.
        /// </summary>
        protected int fSelectStore;

        /// <summary>
        /// Item selected in the list; set with an "as" cast, so it is null until a selection
        /// arrives, and most handlers return early on null.
        /// </summary>
        protected PickItemData fSelectItem;

        /// <summary>
        /// List index from the last selection, passed back when the lists are rebuilt so the same
        /// position can be restored.
        /// </summary>
        protected int SelectIndex;
        /// <summary>
        /// Date whose pick data is loaded; overwritten in the constructor from the title control
        /// and again by the date event.
        /// </summary>
        protected DateTime SelectTime = DateTime.Now;
        /// <summary>
        /// Search text matched case-insensitively against ItemCode in FindData.
        /// </summary>
        protected string FindStr = "";

        //打印纸箱
        protected bool fPrintOuterBox = false;

        //自动跳转
        protected bool IsAutoJump = true;
        /// <summary>
        /// Raw rows from the service for SelectTime, one per item and store, after the pick-type
        /// filter in InitPickData.
        /// </summary>
        protected List<PickBranchItem> PickEntity { get; set; }

        /// <summary>
        /// The items last loaded into the lists, picked and unpicked; the title counts them.
        /// </summary>
        private List<PickItemData> fLoadedItems = new List<PickItemData>();

        /// <summary>
        /// Delivery ways loaded in InitData; feeds the selection dialog and the fallback in
        /// GetDeliveryWay.
        /// </summary>
        protected List<DeliveryWayItem> Waylist { get; set; }

        //拣货单类型
        public PickTypeEnum pickType { get; set; }
        /// <summary>
        /// Raised at the end of LayoutCtrl with the main panel's new width and left edge.
        /// </summary>
        public delegate void ReSizeNumDelegate(int width, int left);
        public event ReSizeNumDelegate ReSizeNumEvent;
        /// <summary>
        /// Read from settings before InitializeComponent because the designer passes it to the
        /// PickItemListGropControls constructor; LayoutCtrl also divides by it.
        /// </summary>
        protected int fShowCount = 1;

        //静态数据称重
        protected bool Fresh_Auto_Weighing { get; set; }
        #endregion

        /// <summary>
        /// Construction order matters: the count setting, then the child controls, then settings
        /// and event wiring that use those controls.
        /// </summary>
        public PickControl()
        {
            // A non-numeric "ShowItemListCount" value makes int.Parse throw; an empty one keeps
            // the default of 1.
            string showitemcount = TellaRel.App_Code.BufferList.GetSysSettingById("ShowItemListCount").Value;
            if (!string.IsNullOrEmpty(showitemcount))
            {
                fShowCount = int.Parse(showitemcount);
            }
            InitializeComponent();
            // Needs titleInfoControl, so it must follow InitializeComponent.
            InitSysSetting();

            InitEvent();

            // Replaces any class selection left in the shared BufferList, so FindData's class
            // filter starts from a new ItemCls.
            TellaRel.App_Code.BufferList.SelectCls = new ItemCls();
            SelectTime = titleInfoControl.SelectDate;
        }

        /// <summary>
        /// 设置选址门店按钮Text
        /// </summary>
        /// <param name="str"></param>
        protected void SetStoreSelectBtnText(string str)
        {
            // Writes straight through to the title control's store button.
            this.titleInfoControl.StoreSelectBtnText = str;
        }

        protected void SetLastStoreLableData(string str)
        {
            this.pickMainControl.LastStoreLableData = str;
        }

        #region 系统参数
        private void InitSysSetting()
        {
            // The setting defaults to "0", so a missing entry leaves static-weighing mode off.
            Fresh_Auto_Weighing = false;
            if (BufferList.GetSysSettingByIdDefault("Fresh_Auto_Weighing", "0") == "1")
            {
                Fresh_Auto_Weighing = true;
            }

            //后台设置拣货模式
            IsAutoJump = (BufferList.GetSysSettingById("Pick_AutoJump").Value == "0");

            // "1" enables mixed mode with a pick-type button; anything else fixes the type to
            // Fresh. InitPickData then keeps only fresh rows for Fresh, only non-fresh rows for
            // Standard, and every row for Mix.
            if (BufferList.GetSysSettingByIdDefault("System_Pick_Type", "0") == "1")
            {
                titleInfoControl.ShowPickTypeSelectBtn = true;
                TellaRel.App_Code.BufferList.SelectPickType = PickType.Mix;
                titleInfoControl.UpdatePickType();
            }
            else
            {
                titleInfoControl.ShowPickTypeSelectBtn = false;
                TellaRel.App_Code.BufferList.SelectPickType = PickType.Fresh;
                titleInfoControl.UpdatePickType();
            }
            
            // Turns on outer-box label printing in the frame-change handler.
            fPrintOuterBox = BufferList.GetSysSettingByIdDefault("Print_OuterBox", "0") == "1";
        }
        #endregion

        /// <summary>
        /// Full reload for SelectTime: resets the main panel, fetches rows and delivery ways,
        /// rebuilds the lists at index 0, lets the list activate an item, then moves to the first
        /// unpicked store of the selected item.
        /// </summary>
        public virtual void InitData()
        {
            pickMainControl.InitData();
            LoadStoreInfoData();
            InitPickData();
            Waylist = ServiceOpertion.GetDeliveryWayData();

            InitItemListData(PickEntity,0);
            pickItemListControls.AutoActiveItemData();
            AutoStoreInfo();
            Invalidate();
        }

        /// <summary>
        /// Calls the service on every run, so each search or type change works on fresh data rather
        /// than on the earlier filtered list.
        /// </summary>
        protected virtual void InitPickData()
        {
            // The service takes the date as text in yyyy-MM-dd form, e.g. 2 March becomes
            // "...-03-02".
            string Dateday = SelectTime.ToString("yyyy-MM-dd");
            PickEntity = ServiceOpertion.GetPickInfo(User.oper.Id, Dateday);

            List<PickBranchItem> picklist = PickEntity;
            if (TellaRel.App_Code.BufferList.SelectPickType == PickType.Standard)
            {
                PickEntity = picklist.Where(s => !s.FreshFlag).ToList();
            }
            else if (TellaRel.App_Code.BufferList.SelectPickType == PickType.Fresh)
            {
                PickEntity = picklist.Where(s => s.FreshFlag).ToList();
            }
        }

        /// <summary>
        /// Converts rows to items, keeps them in fLoadedItems for later recounts, and splits them
        /// by PickUtils.GetItemStatus.
        /// </summary>
        protected void InitItemListData(List<PickBranchItem> pickEntity, int index = 0)
        {
            List<PickItemData> pickEntityList = ConvertData(pickEntity);
            fLoadedItems = pickEntityList;
            // Only status 2 (every store done) goes to the picked list, as in
            // ReloadActiveItemStatus; a partly picked item (1) stays unpicked.
            List<PickItemData> unpickeditemList = pickEntityList.Where(s => PickUtils.GetItemStatus(s) != 2).ToList();

            List<PickItemData> pickeditemList = pickEntityList.Where(s => PickUtils.GetItemStatus(s) == 2).ToList();
            // PickTime is written as "yyyy-MM-dd HH:mm:ss" text, so the string maximum is the
            // latest pick; an item picked at "10:05:00" sorts above one whose latest store was
            // "09:58:12".
            pickeditemList = pickeditemList.OrderByDescending(s => s.StoreInfo.Max(p => p.PickTime)).ToList();

            // With nothing to show, the main panel is reset so it does not keep displaying an item
            // from the previous load.
            if (pickEntityList == null || pickEntityList.Count == 0)
            {
                pickMainControl.InitData();
            }
            pickItemListControls.InitListItemData(pickeditemList, unpickeditemList,index);
            // Counts come from the unsplit list, so picked and unpicked items are both included.
            LoadTitleData(pickEntityList);
        }

        /// <summary>
        /// 设置标题数据
        /// </summary>
        /// <param name="pickList"></param>
        protected void LoadTitleData(List<PickItemData> pickList)
        {
            // An item counts as picked when none of its stores is in state "0": stores "1","2"
            // give picked, stores "1","0" give to-be-picked.
            titleInfoControl.ItemNum = pickList.Count;
            int picked = pickList.Where(s => s.StoreInfo.Where(o=>o.PickState== "0").Count() == 0).Count();
            titleInfoControl.ItemPicked = picked;
            titleInfoControl.ItemToBepicked = pickList.Count - picked;

            // Store counts are refreshed as well, since they depend on fSelectItem rather than on
            // pickList.
            LoadStoreInfoData();
        }

        #region load门店数量信息
        /// <summary>
        /// Fills the title's store counters for the selected item, or zeroes all three when nothing
        /// is selected.
        /// </summary>
        protected void LoadStoreInfoData()
        {
            if (fSelectItem == null )
            {
                titleInfoControl.StoreNum = 0;
                titleInfoControl.StorePicked = 0;
                titleInfoControl.StoreToBepicked = 0;
                return;
            }

            titleInfoControl.StoreNum = fSelectItem.StoreInfo.Count;
            // States "1" and "2" (out of stock) both count as picked, as in InitItemTitleData.
            int picked = fSelectItem.StoreInfo.Where(s => s.PickState == "1" || s.PickState == "2").Count();
            titleInfoControl.StorePicked = picked;
            // Example: stores in states 1,2,0,0,1 give 5 stores, 3 picked, 2 to be picked.
            titleInfoControl.StoreToBepicked = fSelectItem.StoreInfo.Count - picked;
        }
        #endregion

        //自动选中门店
        protected virtual void AutoStoreInfo()
        {
            // Moves to the first store still in state "0"; does nothing without an item or when
            // every store has another state.
            if (fSelectItem == null) return;

            var notpickentites = fSelectItem.StoreInfo.Where(s => s.PickState == "0");
            if (notpickentites == null || notpickentites.Count() == 0)
            {
                return;
            }

            // LoadMainData runs only when the index actually changes, so staying on the same store
            // does not redraw the main panel here.
            int index = fSelectItem.StoreInfo.IndexOf(notpickentites.First());
            if (fSelectStore != index)
            {
                fSelectStore = index;
                LoadMainData();
            }
        }



        #region 转换数据
        /// <summary>
        /// Groups rows by Barcode: the first row for a barcode becomes PicEntity, shared by all
        /// stores of that item, and every row, the first included, adds one StoreEntity. Rows
        /// (A,store1),(B,store1),(A,store2) give item A with two stores and item B with one. A null
        /// Barcode makes the Dictionary throw.
        /// </summary>
        protected virtual List<PickItemData> ConvertData(List<PickBranchItem> listdata)
        {
            Dictionary<string, PickItemData> pickitem = new Dictionary<string, PickItemData>();
            if (listdata == null || listdata.Count == 0)
            {
                return new List<PickItemData>();
            }

            foreach (var item in listdata)
            {
                if (!pickitem.ContainsKey(item.Barcode))
                {
                    PickItemData enty = new PickItemData();
                    enty.PicEntity = item;
                    enty.StoreInfo = new List<StoreEntity>();
                    enty.StoreInfo.Add(PickUtils.ConvertStoreInfo(item));

                    pickitem.Add(item.Barcode, enty);
                }
                else
                {
                    pickitem[item.Barcode].StoreInfo.Add(PickUtils.ConvertStoreInfo(item));
                }
            }

            return pickitem.Values.ToList();
        }
        #endregion



        #region 事件行为
        /// <summary>
        /// Called once from the constructor, so each child event has exactly one handler from this
        /// control.
        /// </summary>
        private void InitEvent()
        {
            InitMainEvent();
            InitTitleInfoEvent();
            InitpickItemListEvent();
            InitFunBtnEvent();
            InitFunBottomBtnEvent();
        }

        private void InitMainEvent()
        {
            pickMainControl.ClickPreviousEvent += new EventHandler(pickMainControl_ClickPreviousEvent);
            pickMainControl.ClickNextEvent += new EventHandler(pickMainControl_ClickNextEvent);
        }

        private void InitTitleInfoEvent()
        {
            titleInfoControl.ClickItemTypeEvent += new TitleInfoControl.ClickItemTypeDelegate(titleInfoControl_ClickItemTypeEvent);
            titleInfoControl.ClickDateEvent += new TitleInfoControl.ClickDateDelegate(titleInfoControl_ClickDateEvent);
            titleInfoControl.ClickStoreEvent += new TitleInfoControl.ClickItemTypeDelegate(titleInfoControl_ClickStoreEvent);

            titleInfoControl.ClicDeliveryWayEvent += new TitleInfoControl.ClickItemTypeDelegate(titleInfoControl_ClicDeliveryWayEvent);

            titleInfoControl.ClicPickTypeEvent += new TitleInfoControl.ClickItemTypeDelegate(titleInfoControl_ClicPickTypeEvent);
        }

        private void InitpickItemListEvent()
        {
            pickItemListControls.SelectItemEvent += new PickItemListGropControls.SelectItemDelegate(pickItemListControls_SelectItemEvent);
        }

        private void InitFunBtnEvent()
        {
            funBtnControl.ClickTareWeighEvent += new FunBtnControl.WeighDelegate(funBtnControl_ClickTareWeighEvent);
            funBtnControl.ClickCustomTareWeighEvent += new FunBtnControl.WeighDelegate(funBtnControl_ClickCustomTareWeighEvent);
            funBtnControl.GetCustomTareWeighEvent += new FunBtnControl.GetWeighDelegate(funBtnControl_GetCustomTareWeighEvent);

            funBtnControl.ClickWeighEvent += new FunBtnControl.WeighDelegate(funBtnControl_ClickWeighEvent);

            funBtnControl.ClickTakeWeighEvent += new EventHandler(funBtnControl_ClickTakeWeighEvent);
            funBtnControl.OutStockEvent += new EventHandler(funBtnControl_OutStockBtnEvent);
            funBtnControl.MultipleBtnEvent += new EventHandler(funBtnControl_MultipleBtnEvent);
        }



        private void InitFunBottomBtnEvent()
        {
            funBottomBtnControl.ClickFrameChangeBtnEvent += new EventHandler(funBottomBtnControl_ClickFrameChangeBtnEvent);
            funBottomBtnControl.ClickContinuWeightBtnEvent += new EventHandler(funBottomBtnControl_ClickContinuWeightBtnEvent);

            funBottomBtnControl.ClickPickingListEvent += new EventHandler(funBottomBtnControl_ClickPickingListEvent);
            funBottomBtnControl.ClickPresetBoxEvent += new EventHandler(funBottomBtnControl_ClickPresetBoxEvent);

            funBottomBtnControl.ClickPickingCompletedEvent += new EventHandler(funBottomBtnControl_ClickPickingCompletedEvent);
            funBottomBtnControl.ClickZeroBtnEvent += new EventHandler(funBottomBtnControl_ClickZeroBtnEvent);
        }
        #endregion

        #region 业务行为
        /// <summary>
        /// Public entry for the search box: stores the text and reruns the whole filter chain.
        /// </summary>
        public void FindStrData(string findstr)
        {
            FindStr = findstr;
            FindData();
        }

        /// <summary>
        /// Reloads rows, then narrows them in turn by selected class, by ItemCode text, and by
        /// selected delivery way; each step re-sorts, so only the last step's order remains.
        /// </summary>
        protected virtual void FindData()
        {
            InitPickData();

            List<PickBranchItem> searchpickbranchlist = PickEntity;
            if (!string.IsNullOrEmpty(TellaRel.App_Code.BufferList.SelectCls.Id))
            {
                searchpickbranchlist =
                    PickUtils.GetFindListData<PelmeRa_Model.PickBranchItem>(PickEntity, (s => s.ItemClsId == TellaRel.App_Code.BufferList.SelectCls.Id)).OrderBy(t => t.ItemId).ThenBy(t => t.BranchId).ToList();
            }

            if (!string.IsNullOrEmpty(FindStr))
            {
                searchpickbranchlist =
                    PickUtils.GetFindListData<PelmeRa_Model.PickBranchItem>(searchpickbranchlist, (s => s.ItemCode.ToLower().Contains(FindStr.ToLower()))).OrderBy(t => t.ItemId).ThenBy(t => t.BranchId).ToList();
            }

            if (!string.IsNullOrEmpty(TellaRel.App_Code.BufferList.SelectWay.ID))
            {
                // Branch IDs in route Sequence order; rows for branches outside the route are
                // dropped, and within an item rows follow that order, e.g. sequences 1:"B07",
                // 2:"B02" put B07 before B02.
                List<string> branch = TellaRel.App_Code.BufferList.SelectWay.DeliveryWayList.OrderBy(s => s.Sequence).Select(s => s.BranchId).ToList();

                searchpickbranchlist =
                    PickUtils.GetFindListData<PelmeRa_Model.PickBranchItem>(searchpickbranchlist, (s => branch.IndexOf(s.BranchId) >= 0)).OrderBy(t => t.ItemId).ThenBy(t => Array.IndexOf(branch.ToArray(), t.BranchId)).ToList();
            }

            // SelectIndex is passed so the list can keep its position after filtering.
            InitItemListData(searchpickbranchlist, SelectIndex);
        }

        /// <summary>
        /// Gate for every save path; the base accepts everything.
        /// </summary>
        protected virtual bool OkVerify()
        {
            return true;
        }

        protected virtual void SelectItemEvent()
        {
            LoadMainData();
        }

        /// <summary>
        /// Order matters: status first so the saved copy carries the new state and time, then save,
        /// optional print, list refresh, recount from fLoadedItems, and finally either advance or
        /// redraw. pickState "1" is picked and "2" out of stock.
        /// </summary>
        protected virtual void OkData(string pickState = "1")
        {
            if (!OkVerify()) return;
            bool isok = true;

            if (isok)
            {
                SetItemStatus(pickState);
                SaveData(fSelectItem, fSelectItem.StoreInfo[fSelectStore]);
                if (TellaRel.App_Code.BufferList.isPosPrint && isok)
                {
                    Print();
                }

                pickItemListControls.ReloadActiveItemStatus();
                // fLoadedItems holds the same objects that were just updated, so the recount
                // reflects this pick without reloading.
                LoadTitleData(fLoadedItems);

                // Advances only when auto-jump is set and the list reports IsPick; otherwise the
                // same store is redrawn via SelectItemEvent.
                if (IsAutoJump && pickItemListControls.IsPick)
                {
                    NextItem();
                }
                else
                {
                    SelectItemEvent();
                }
            }
        }

        protected virtual void SetItemStatus(string pickState)
        {
            // This text format is what the descending PickTime sort in InitItemListData relies on.
            fSelectItem.StoreInfo[fSelectStore].PickTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            fSelectItem.StoreInfo[fSelectStore].IsPrint = "1";
            fSelectItem.StoreInfo[fSelectStore].PickState = pickState;
            pickMainControl.IsPick = true;
            pickMainControl.SetImage(pickState);
            LogRecorder.AddEventRec(string.Format("索引{0}门店{1}FlowId{2}已拣",fSelectStore, fSelectItem.StoreInfo[fSelectStore].BranchId, fSelectItem.StoreInfo[fSelectStore].FlowId));

        }

        #endregion

        #region 保存数据
        /// <summary>
        /// Logs the store, sends a per-store copy to the service, then logs the whole item.
        /// </summary>
        protected virtual void SaveData(PickItemData itemdata, StoreEntity store)
        {
            LogRecorder.AddEventRec(string.Format("已拣信息{0}", JsonConvert.SerializeObject(store)));
            ServiceOpertion.SavePickSingleInfo(ConverSaveData(itemdata, store));
            LogRecorder.AddEventRec(string.Format("已拣数据{0}", JsonConvert.SerializeObject(itemdata)));

        }

        /// <summary>
        /// The per-store fields are written onto the deserialized object, not onto
        /// itemdata.PicEntity, which is shared by every store of that item; they come from the
        /// saved store.
        /// </summary>
        protected PickBranchItem ConverSaveData(PickItemData itemdata, StoreEntity store)
        {
            // The XML round trip gives an object separate from PicEntity, so changing it does not
            // touch the other stores' shared entity.
            string data = Quanerel.Core.XmlTypeUtil.Serializer(typeof(PickBranchItem), itemdata.PicEntity);
            PickBranchItem ent = Quanerel.Core.XmlTypeUtil.Deserialize(typeof(PickBranchItem), data) as PickBranchItem;
            ent.FlowId = store.FlowId;
            ent.SheetId = store.SheetId;
            ent.BranchId = store.BranchId;
            ent.BranchName = store.BranchName;
            ent.SaleFlag = store.SaleFlag;
            ent.Memo = store.Memo;
            ent.DiffQty = store.DiffQty;
            ent.PickQty = store.PickQty;
            ent.PickState = store.PickState;
            ent.PickTime = store.PickTime;
            ent.PsQty = store.PsQty;
            ent.IsPrint = store.IsPrint;
            // The operator comes from the logged-in user, not from the store entry.
            ent.OperId = User.userId;
            return ent;
        }

        /// <summary>
        /// Writes the label data on the calling thread, then runs the printer on a new thread so
        /// the screen is not held while printing.
        /// </summary>
        protected virtual void Print()
        {

            if (fSelectItem == null) return;
            PickBranchItem PbItem = PickUtils.GetPickEntryEntity(fSelectItem,fSelectStore);
            new VELTELIX.print.PosPrint().WriteItemToXml(PbItem, PbItem.PickQty, GetDeliveryWay(PbItem.BranchId));

            new Thread(delegate (object entry)
            {
                VELTELIX.print.FactoryPrint.GetPrintObj("").ExecPrint();

            }).Start();
        }
        #endregion

        /// <summary>
        /// Empty in this class; being virtual, a derived control can show fSelectItem's store at
        /// fSelectStore here, and every navigation path calls it.
        /// </summary>
        protected virtual void LoadMainData()
        {
           
        }

        #region 初始化标题数据
        /// <summary>
        /// Example: PsQty 3 and 2 with PickQty 2.5 and 0 give sums 5 and 2.5 and a difference of
        /// 2.5; states "1","0" give 1 picked and 1 to be picked.
        /// </summary>
        protected virtual void InitItemTitleData(PickItemData selectItem)
        {
            double pssum = selectItem.StoreInfo.Sum(s => s.PsQty);
            double picksum = selectItem.StoreInfo.Sum(s => s.PickQty);
            double difference = pssum - picksum;

            double storenum = selectItem.StoreInfo.Count;
            double picked = selectItem.StoreInfo.Where(s => (new string[] { "1", "2" }).Contains(s.PickState)).Count();

            double tobepicked = selectItem.StoreInfo.Where(s => !(new string[] { "1", "2" }).Contains(s.PickState)).Count();
            pickMainControl.InitTitleData(pssum, picksum, difference, storenum, picked, tobepicked);
        }
        #endregion

        #region 切换商品
        /// <summary>
        /// Returns false only at the first store of the first item; otherwise steps back one store,
        /// or to the previous item.
        /// </summary>
        protected virtual bool PreItem()
        {
            if (IsFirstItem() && pickItemListControls.IsFirstItem())
            {
                return false;
            }

            // Stepping back from the first store moves to the previous item and lands on its last
            // store, the mirror of NextItem.
            if (IsFirstItem())
            {
                pickItemListControls.PreItem();
                // If the list move raises SelectItemEvent, that handler resets fSelectStore to 0,
                // so the last-store index is assigned after the move.
                fSelectStore = GetLastItem();
                LoadMainData();
            }
            else
            {
                fSelectStore = GetPreIndex();
                LoadMainData();
            }

            return true;
        }

        /// <summary>
        /// Returns false with no item or at the last store of the last item; otherwise steps
        /// forward one store or on to the next item.
        /// </summary>
        protected virtual bool NextItem()
        {
            if (fSelectItem == null) return false;

            if (pickItemListControls.IsLastItem() && GetLastOneItem())
            {
                return false;
            }
            // At the last store the index goes back to the first and the list moves on; this
            // branch does not call LoadMainData itself.
            if (GetLastOneItem())
            {
                fSelectStore = GetFirstItem();
                pickItemListControls.NextItem();
            }
            else
            {
                fSelectStore = GetNextIndex();
                LoadMainData();
            }

            return true;
        }

        #endregion

        #region 选择商品分类
        /// <summary>
        /// Reruns the full search so the class filter combines with the text and delivery-way
        /// filters.
        /// </summary>
        protected virtual void ItemClsFilter()
        {
            FindData();
        }

        /// <summary>
        /// Builds the class choices from the loaded rows, one per distinct id and name pair.
        /// </summary>
        protected virtual void SelectItemCls()
        {
            if (PickEntity == null || PickEntity.Count == 0)
            {
                MessageHelper.ShowInfo("当天无数据");
                return;
            }

            List<ItemCls> clslist = PickEntity.GroupBy(s => new { s.ItemClsId, s.ItemClsName }).Select(o => new ItemCls { Id = o.Key.ItemClsId, ItemClsName = o.Key.ItemClsName }).ToList();
            PickFormEx.SelectItemCls frm = new PickFormEx.SelectItemCls(clslist);
            // On OK the title and the filter read BufferList.SelectCls rather than a value
            // returned by the dialog.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                titleInfoControl.SetItemType(TellaRel.App_Code.BufferList.SelectCls);
                ItemClsFilter();
            }
        }
        #endregion

        #region 选择门店
        /// <summary>
        /// Empty hook for the title's store button.
        /// </summary>
        protected virtual void SelectStore()
        {
        }
        #endregion

        #region 切换门店
        /// <summary>
        /// These index helpers define store order; the base walks StoreInfo from 0 to Count-1, and
        /// being virtual they let a derived control change that order.
        /// </summary>
        protected virtual int GetNextIndex()
        {
            return fSelectStore + 1;
        }

        protected virtual bool GetLastOneItem()
        {
            // Needs a non-null fSelectItem; NextItem checks that before calling. With one store,
            // both first and last are true.
            return fSelectStore == fSelectItem.StoreInfo.Count - 1;

        }

        protected virtual int GetPreIndex()
        {
            return fSelectStore - 1;
        }

        protected virtual bool IsFirstItem()
        {
            return fSelectStore == 0;
        }

        protected virtual int GetFirstItem()
        {
            return 0;
        }

        protected virtual int GetLastItem()
        {
            return fSelectItem.StoreInfo.Count - 1;
        }
        #endregion

        #region 送货方式

        /// <summary>
        /// On OK the title shows BufferList.SelectWay and the search reruns with the route filter.
        /// </summary>
        protected virtual void SelectDeliveryWay()
        {
            PickFormEx.SelectDeliveryWay frm = new PickFormEx.SelectDeliveryWay(Waylist);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                titleInfoControl.SetDeliveryWayData(TellaRel.App_Code.BufferList.SelectWay);
                FindData();
            }
        }
        #endregion

        protected virtual void ClickTakeWeighEvent()
        {
            ClickTakeWeigh();
        }

        /// <summary>
        /// Reloads under the current pick type; unlike FindData it applies no class, text or
        /// delivery-way filter.
        /// </summary>
        protected virtual void PickTypeChange()
        {
            InitPickData();
            InitItemListData(PickEntity, SelectIndex);
        }

        #region 事件

        protected void pickMainControl_ClickPreviousEvent(object sender, EventArgs e)
        {
            PreItem();
        }

        protected void pickMainControl_ClickNextEvent(object sender, EventArgs e)
        {
            NextItem();
        }

        protected void titleInfoControl_ClickItemTypeEvent(object sender)
        {
            SelectItemCls();
        }

        protected void titleInfoControl_ClickStoreEvent(object sender)
        { 
            SelectStore();
        }

        /// <summary>
        /// A new date reloads everything and points the multiple-picking file at that date.
        /// </summary>
        protected void titleInfoControl_ClickDateEvent(object sender,DateTime time)
        {
            SelectTime = time;
            InitData();
            InitMultiplePicking();
        }

        private void titleInfoControl_ClicDeliveryWayEvent(object sender)
        {
            SelectDeliveryWay();
        }

        private void titleInfoControl_ClicPickTypeEvent(object sender)
        {
            PickTypeChange();
        }

        protected void pickItemListControls_SelectItemEvent(object sender, int index)
        {
            // The store index is reset before the item changes, so a new item always opens at its
            // first store.
            fSelectStore = 0;
            fSelectItem = sender as PickItemData;
            SelectIndex = index ;
            SelectItemEvent();
        }

        /// <summary>
        /// Adds to the current tare, while the custom-tare handler below replaces it.
        /// </summary>
        protected void funBtnControl_ClickTareWeighEvent(object sender, float Weigh)
        {
            pickMainControl.AddTareWeigh(Weigh);
        }

        protected void funBtnControl_ClickCustomTareWeighEvent(object sender, float Weigh)
        {
            pickMainControl.TareWeigh = Weigh;
        }

        /// <summary>
        /// Offers the custom tare when one is set, otherwise the current scale reading.
        /// </summary>
        protected float funBtnControl_GetCustomTareWeighEvent(object sender, EventArgs e)
        {
            if (pickMainControl.TareWeigh> 0)
            {
                return pickMainControl.TareWeigh;
            }
            return pickMainControl.Weight;
        }

        /// <summary>
        /// Example: Weigh 2.5, tare 0.3 with Yes, PsQty 2.0 give PickQty 2.2 and DiffQty -0.2; with
        /// No the tare is not subtracted.
        /// </summary>
        protected void funBtnControl_ClickWeighEvent(object sender, float Weigh)
        {
            if (fSelectItem == null || !OkVerify()) return;
            float isSubtract = 0;
            if (pickMainControl.TareWeigh > 0 && MessageHelper.ShowYesNo("是否需要去掉皮重?") == DialogResult.Yes)
            {
                isSubtract = pickMainControl.TareWeigh;
            }
            pickMainControl.PickingWeight = Weigh - isSubtract;
            StoreEntity StEntity = fSelectItem.StoreInfo[fSelectStore];
            StEntity.PickQty = Weigh - isSubtract;
            StEntity.DiffQty = StEntity.PsQty - StEntity.PickQty;
            pickMainControl.DiffWeight = (float)StEntity.DiffQty;

            OkData();
        }

        protected void funBtnControl_ClickTakeWeighEvent(object sender, EventArgs e)
        {
            if (fSelectItem == null) return;
            ClickTakeWeighEvent();
        }

        /// <summary>
        /// Out of stock records quantity 0, so the difference equals the full PsQty, and saves with
        /// state "2".
        /// </summary>
        protected void funBtnControl_OutStockBtnEvent(object sender, EventArgs e)
        {
            if (fSelectItem == null || !OkVerify()) return;
            pickMainControl.PickingWeight = 0;
            StoreEntity StEntity = fSelectItem.StoreInfo[fSelectStore];
            StEntity.PickQty = 0;
            StEntity.DiffQty = StEntity.PsQty - StEntity.PickQty;
            pickMainControl.DiffWeight = (float)StEntity.DiffQty;
            OkData("2");
        }

        /// <summary>
        /// The dialog receives storeEntity itself; after OK the panel reads PickQty and DiffQty
        /// from it before saving as "1".
        /// </summary>
        protected void funBtnControl_MultipleBtnEvent(object sender,EventArgs e)
        {
            if (fSelectItem == null || !OkVerify()) return;
            StoreEntity storeEntity = fSelectItem.StoreInfo[fSelectStore];
            string title = $"{fSelectItem.PicEntity.ItemName}[{storeEntity.BranchId}-{storeEntity.BranchName}]";

            MultiplePicking multiple = new MultiplePicking(title, storeEntity, pickMainControl);
            // With "multiAlonePrint" set to "1", each part is printed as the dialog reports it.
            if (App_Code.BufferList.GetSysSettingById("multiAlonePrint").Value == "1")
            {
                multiple.ClickEvent += Multiplepicking_ClickEvent;
            }
            if (multiple.ShowDialog()==DialogResult.OK)
            {
                pickMainControl.PickingWeight = (float)storeEntity.PickQty;
                pickMainControl.DiffWeight = (float)storeEntity.DiffQty;
                OkData("1");
            }
        }

        /// <summary>
        /// Prints one part on a background task; fSelectItem and fSelectStore are read when the
        /// task runs, not when the click arrives.
        /// </summary>
        private void Multiplepicking_ClickEvent(double weigth, int index)
        {
            System.Threading.Tasks.Task.Factory.StartNew(() => 
            {
                PickBranchItem PbItem = PickUtils.GetPickEntryEntity(fSelectItem, fSelectStore);
                new VELTELIX.print.PosPrint().WriteItemToXml(PbItem, weigth, index, GetDeliveryWay(PbItem.BranchId));

                VELTELIX.print.FactoryPrint.GetPrintObj("").ExecPrint();
            });
        }

        /// <summary>
        /// Starting a new frame clears the continuous-weighing total and, when fPrintOuterBox is
        /// set, prints an outer-box label with "01".
        /// </summary>
        protected void funBottomBtnControl_ClickFrameChangeBtnEvent(object sender, EventArgs e)
        {
            pickMainControl.SumWeight = 0;

            if (fPrintOuterBox)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    PickBranchItem PbItem = PickUtils.GetPickEntryEntity(fSelectItem,fSelectStore);
                    new VELTELIX.print.PosPrint().WriteOuterBoxTextToXml(PbItem, "01", GetDeliveryWay(PbItem.BranchId));

                    VELTELIX.print.FactoryPrint.GetPrintObj("").ExecPrint();

                });
            }
        }

        /// <summary>
        /// Clears the running total that ClickTakeWeigh adds to in continuous mode.
        /// </summary>
        protected void funBottomBtnControl_ClickContinuWeightBtnEvent(object sender, EventArgs e)
        {
            pickMainControl.SumWeight = 0;
        }

        protected void funBottomBtnControl_ClickPickingListEvent(object sender, EventArgs e)
        {
            new FrmPickList(pickType).ShowDialog();
        }

        protected void funBottomBtnControl_ClickPresetBoxEvent(object sender, EventArgs e)
        {
            // On OK the tare buttons are rebuilt from BufferList.TareSettingList.
            PickFormEx.SelectTareSetting frm = new PickFormEx.SelectTareSetting(true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                funBtnControl.SetTareSetting(App_Code.BufferList.TareSettingList);
            }
        }

        protected void funBottomBtnControl_ClickPickingCompletedEvent(object sender, EventArgs e)
        {
            ServiceOpertion.SavePickInfo();
        }

        private void funBottomBtnControl_ClickZeroBtnEvent(object sender, EventArgs e)
        {
            pickMainControl.SendZero();
        }

        #endregion

        private void PickControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }

        #region 自定义方法

        /// <summary>
        /// Only fresh items valued by weight can take a scale reading; counted items ("2") and
        /// standard items are told to enter a quantity.
        /// </summary>
        protected void ClickTakeWeigh()
        {
            if (fSelectItem.PicEntity.ValuationFlag=="2")
            {
                MessageHelper.ShowWarning("计件商品请直接输入数量");
                return;
            }

            if (!fSelectItem.PicEntity.FreshFlag)
            {
                MessageHelper.ShowWarning("标品请直接输入数量");
                return;
            }

            StoreEntity StEntity = fSelectItem.StoreInfo[fSelectStore];
            // In continuous mode a negative reading is refused and a reading of 0 or more is added
            // to SumWeight, while PickQty takes only this reading: 1.2 then 0.8 give a total of
            // 2.0 and PickQty 0.8.
            if (SuccessionWeight.IsContinuWeight)
            {
                float picking = pickMainControl.Weight;
                if (picking >= 0)
                {
                    pickMainControl.SumWeight = pickMainControl.SumWeight + picking;
                    StEntity.PickQty = picking;
                }
                else
                {
                    MessageHelper.ShowWarning("请放入商品");
                    return;
                }
            }
            else
            {
                // Outside continuous mode the reading is taken as-is, with no sign check.
                StEntity.PickQty = pickMainControl.Weight;
            }
            StEntity.DiffQty = StEntity.PsQty - StEntity.PickQty;
            pickMainControl.PickingWeight = (float)StEntity.PickQty;
            pickMainControl.DiffWeight = (float)StEntity.DiffQty;
            OkData();
        }
        #endregion

        #region 界面设计响应

        /// <summary>
        /// Example: 1024x708 control, title 77, bottom bar 92, list 224 wide give a main area
        /// 800x539 at left 224, a list 616 high, and a main panel 1024-224-227=573 wide.
        /// </summary>
        private void LayoutCtrl()
        {
            DataMainControl.Height = this.Height - titleInfoControl.Height - funBottomBtnControl.Height;
            DataMainControl.Width = this.Width - this.pickItemListControls.Width;
            DataMainControl.Left = pickItemListControls.Width;

            pickItemListControls.Height = this.Height - funBottomBtnControl.Height;

            // The title starts at the list width divided by fShowCount, e.g. width 448 with count
            // 2 gives left 224.
            titleInfoControl.Left = pickItemListControls.Width / fShowCount;
            titleInfoControl.Width = this.Width - titleInfoControl.Left;
            if (TellaRel.App_Code.BufferList.ScreenRange.Width < 1366)
            {
                // On screens narrower than 1366 the button column shrinks to 130, widening the
                // main panel.
                funBtnControl.Width = 130;
            }
            pickMainControl.Width = this.Width - pickItemListControls.Width - funBtnControl.Width;
            pickMainControl.Height = DataMainControl.Height;
            pickMainControl.Left = 0;
            if (ReSizeNumEvent!=null)
            {
                ReSizeNumEvent(pickMainControl.Width, pickMainControl.Left);
            }
        }

        /// <summary>
        /// Keeps one XML file per date under the application folder, e.g.
        /// "MultiplePickingFile/...-03-02.xml", creating the folder if needed.
        /// </summary>
        public void InitMultiplePicking()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "MultiplePickingFile");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            TellaRel.App_Code.BufferList.MultiplePickingFile = Path.Combine(folder, SelectTime.ToString("yyyy-MM-dd") + ".xml");
        }

        /// <summary>
        /// A selected route wins; otherwise the first route by ID that lists the branch is used,
        /// and with no match an empty DeliveryWayItem is returned.
        /// </summary>
        private DeliveryWayItem GetDeliveryWay(string BranchID)
        {
            DeliveryWayItem dwe = new DeliveryWayItem();
            if (TellaRel.App_Code.BufferList.SelectWay != null && !string.IsNullOrEmpty(TellaRel.App_Code.BufferList.SelectWay.ID))
            {
                dwe = App_Code.BufferList.SelectWay;
            }
            else if(Waylist!=null&&Waylist.Count>0)
            {
                var ts1 = from t in this.Waylist where t.DeliveryWayList.Where(f => f.BranchId == BranchID).Count()>0  orderby t.ID select t;

                if (ts1 != null && ts1.Count() > 0)
                {
                    dwe = ts1.First();
                }
            }

            return dwe;
        }
        #endregion
    }
}

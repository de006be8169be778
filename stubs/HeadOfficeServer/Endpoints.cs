// Stand-in for the head-office API: the endpoints TellaRel reaches through CybeLix, and no
// others. Each one works on the store (Store.cs); request and reply shapes are CybeLix's DTOs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CybeLix;
using Newtonsoft.Json.Linq;

namespace HeadOfficeServer
{
    public partial class Server
    {
        private static string Today { get { return DateTime.Today.ToString("yyyy-MM-dd"); } }

        private static string Time(string text)
        {
            DateTime time;
            return (DateTime.TryParse(text, out time) ? time : DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void Register()
        {
            // Incremental sync lists: rows stamped after the caller's flowId.
            Get("/posapi/Branch/GetBranchEntityList", c => Sync<BranchEntity>(c, "*, Id as BranchId", "Branch"));
            Get("/posapi/Operator/GetOperatorEntityList", c => Sync<OperatorEntity>(c, "*, Id as OperatorId", "Operator"));
            Get("/posapi/Item/GetItemEntityList", c => Sync<ItemEntity>(c, "*, Id as ItemId", "Item"));
            Get("/posapi/Item/GetItemClsEntityList", c => Sync<ItemClsEntity>(c, "*, Id as ClsId", "ItemCls"));
            Get("/posapi/Item/GetUnitEntityList", c => Sync<UnitEntity>(c, "*, Id as UnitId", "Unit"));
            Get("/posapi/Item/GetItemBarcodeUnitEntityList", c => Sync<ItemBarcodeUnitEntity>(c, "*", "ItemBarcodeUnit"));
            Get("/posapi/Item/GetItemBarcodeUnitBranchEntityList", c => Sync<ItemBarcodeUnitBranchEntity>(c, "*", "ItemBarcodeUnitBranch", null, true));
            Get("/posapi/Promotion/GetPromotionEntity", c => Sync<PromotionEntity>(c, "*", "Promotion", null, true));
            Get("/posapi/Picking/GetTareSettingEntityList", c => Sync<TareSettingEntity>(c, "*", "TareSetting"));
            Get("/posapi/Picking/GetPickBranchItemEntityList", c => Sync<PickBranchItemEntity>(c, "*", "PickBranchItem"));
            Get("/posapi/Picking/GetFreshNeedReceiveItemEntityList", c => Sync<FreshNeedReceiveItemEntity>(c, "*", "FreshNeedReceiveItem"));
            Get("/posapi/Picking/GetPickingEntityList", c => Sync<PickingEntity>(c, "*", "Picking", e =>
            {
                e.PickingItem = Rows<PickingItemEntity>("select * from PickingItem where PickingNo=@k order by rowid", "@k", e.PickingNo);
                e.PickingOperator = Rows<PickingOperatorEntity>("select * from PickingOperator where PickingNo=@k", "@k", e.PickingNo);
            }));
            Get("/posapi/Picking/GetPurchaseGroupEntityList", c => Sync<PurchaseGroupEntity>(c, "*", "PurchaseGroup", e =>
            {
                e.PurchaseGroupEntry = Rows<PurchaseGroupEntryEntity>("select * from PurchaseGroupEntry where GroupId=@k order by rowid", "@k", e.GroupId);
                e.PurchaseGroupOperator = Rows<PurchaseGroupOperatorEntity>("select * from PurchaseGroupOperator where GroupId=@k", "@k", e.GroupId);
            }));
            Get("/posapi/Picking/GetDeliveryWayEntityList", c => Sync<DeliveryWayEntity>(c, "*", "DeliveryWay",
                e => e.DeliveryWayList = Rows<DeliveryWayEntryEntity>("select * from DeliveryWayEntry where ID=@k order by Sequence", "@k", e.ID)));
            Get("/posapi/Sys/GetDictTableEntityList", c => Sync<DictTableEntity>(c, "*, Ver as FlowId", "DictTable"));
            Get("/posapi/Sys/GetSysSettingEntityList", c => Sync<SysSettingEntity>(c, "*, Ver as flowId", "SysSetting"));

            // Terminal registration, operator rights and logins.
            Get("/posapi/Branch/SearchPos", c =>
            {
                Require("Branch", "Id", c.Q("branchId"));
                return (string)Store.Scalar("select PosId from PosRegister where BranchId=@b and Mac=@m", "@b", c.Q("branchId"), "@m", c.Q("loginIp")) ?? "";
            });
            Post("/posapi/Branch/SavePos", c => SavePos(c.Read<SavePosRequest>()));
            Get("/posapi/Branch/GetDCBranchListByParam", c => DCBranchList(c));
            Post("/posapi/Branch/UploadPosOpertion", c =>
            {
                Store.Insert("PosOperation", JObject.FromObject(c.Read<UploadPosOpertionRequest>()));
                return Convert.ToInt32(Store.Scalar("select last_insert_rowid()"));
            });
            Post("/posapi/Util/UploadPosVersion", c =>
            {
                UploadPosVersionRequest r = c.Read<UploadPosVersionRequest>();
                Store.Execute("delete from PosVersion where BranchId=@b and PosId=@p", "@b", r.BranchId, "@p", r.PosId);
                return Store.Insert("PosVersion", JObject.FromObject(r)) == 1;
            });
            Get("/posapi/Sys/GetFunPower", c =>
            {
                Require("Operator", "Id", c.Q("operId"));
                return Store.Query(@"select FuncId, CanSave, CanApprove, CanPrint from OperFunc where OperId=@o and FuncId=@f
                    union all select @f, '0', '0', '0' where not exists(select 1 from OperFunc where OperId=@o and FuncId=@f)", "@o", c.Q("operId"), "@f", c.Q("funcId"));
            });
            Get("/posapi/Sys/GetOperLoginInfo", c =>
            {
                Require("Operator", "Id", c.Q("operId"));
                PosOnLineUserInfo login = new PosOnLineUserInfo { custId = "", branchId = c.Q("branchId"), branchName = c.Q("branchName"), operId = c.Q("operId"), operName = c.Q("operName"), posId = c.Q("posId"), loginDate = DateTime.Now };
                Store.Execute("delete from OperLogin where branchId=@b and operId=@o and posId=@p", "@b", login.branchId, "@o", login.operId, "@p", login.posId);
                Store.Insert("OperLogin", JObject.FromObject(login));
                return login;
            });
            Get("/posapi/Sys/RemoveOperLoginInfo", c => Store.Execute("delete from OperLogin where branchId=@b and operId=@o and posId=@p", "@b", c.Q("branchId"), "@o", c.Q("operId"), "@p", c.Q("posId")) > 0);

            // Picking.
            Post("/posapi/Item/GetPick", c => GetPick(c.Read<GetPickRequest>()));
            Post("/posapi/Item/SavePick", c => SavePick(c.Read<SavePickRequest>()));
            Post("/posapi/Picking/GetPickTask", c =>
            {
                PickTaskRequest r = c.Read<PickTaskRequest>();
                return Rows<PickTaskRequest>("select * from PickTask where (@i='' or ItemId=@i) and (@b='' or Barcode=@b) and (@d='' or SheetDate=@d) order by Id",
                    "@i", r.ItemId ?? "", "@b", r.Barcode ?? "", "@d", r.SheetDate ?? "");
            });
            Post("/posapi/Picking/SavePickTask", c => SavePickTask(c.Read<List<PickTaskRequest>>()));
            Get("/posapi/Picking/SelectBySheetDate", c => Rows<PickTaskRequest>("select * from PickTask where SheetDate=@d order by Id", "@d", c.Q("sheetDate")));
            Post("/posapi/Picking/UpdateState", c =>
            {
                PickTaskRequest r = c.Read<PickTaskRequest>();
                return Store.Execute("update PickTask set PickState=@s where PickFlowId=@f and LoginUserId=@u and (@d='' or SheetDate=@d)",
                    "@s", r.PickState, "@f", r.PickFlowId, "@u", r.LoginUserId, "@d", r.SheetDate ?? "") > 0;
            });

            // Receiving, supplier sheets and delivery sheets.
            Post("/posapi/Picking/UploadFreshReceiveList", c => Receive(c.Read<SaveFreshReceiveRequest>()));
            Get("/posapi/Supplier/GetSupplier", c => Store.Query("select Id, Name from Supplier where (@i='' or Id like @i||'%') and (@n='' or Name like '%'||@n||'%') order by Id",
                "@i", c.Q("selectBranchId"), "@n", c.Q("selectBranchName")));
            Get("/posapi/Operator/GetSupplierSalesman", c => (string)Require("Supplier", "coalesce(SalesMan, '')", c.Q("supplierId")));
            Get("/posapi/Sheet/GetSheetNo", c => NextSheetNo(c.Q("sheetType"), c.Q("operBranchId")));
            // A unit barcode of the item (a carton) costs its factor times the item's price.
            Get("/posapi/Sheet/GetItemPurchasePrice", c =>
            {
                object price = Store.Scalar(@"select coalesce((select PurchasePrice from ItemSupplier where SupplierId=@s and ItemId=i.Id), i.PurchasePrice, 0)
                    * coalesce((select UnitFactor from ItemBarcodeUnit where ItemId=i.Id and Barcode=@b and Deleted=0), 1) from Item i
                    where i.Deleted=0 and (i.Id=@i or @i='' and i.Barcode=@b)", "@s", c.Q("supplierId"), "@i", c.Q("itemId"), "@b", c.Q("itemBarcode"));
                if (price == null)
                {
                    throw new ApiException(30, "no such item: " + c.Q("itemId"));
                }
                return Convert.ToDecimal(price);
            });
            Post("/posapi/Sheet/IsExistItemSupplier", c =>
            {
                IsExistItemSupplierResponse r = c.Read<IsExistItemSupplierResponse>();
                Require("Supplier", "Id", r.supplierId);
                return (r.itemIds ?? "").Split(',').Select(s => s.Trim().Trim('\'')).Where(s => s.Length > 0)
                    .Where(id => Store.Scalar("select 1 from ItemSupplier where SupplierId=@s and ItemId=@i", "@s", r.supplierId, "@i", id) == null)
                    .Select(id => (string)Store.Scalar("select ItemName from Item where Id=@i", "@i", id) ?? id).ToList();
            });
            // The caller's SQL fragments are run as given: that is what this endpoint does.
            Post("/posapi/Sheet/GetSheetDataList", c =>
            {
                SheetParamRequest r = c.Read<SheetParamRequest>();
                return Store.Query(string.Format("select {0} from {1} where 1=1 {2}", r.Columns, r.FromTables, r.Filter));
            });
            Post("/posapi/Sheet/SaveAndApproveSupplierDeliveryReceiving", c => SaveReceivingNote(c.Read<SaveAndApproveSupplierDeliveryReceivingRequest>()));
            Get("/posapi/Sheet/GetDeliveryList", c => GetDeliveryList(c));
            Post("/api/Delivery/Delivery/ApproveDelivery", c => ApproveDelivery(c));

            // Server facts.
            Get("/posapi/Util/GetServerDateTime", c => DateTime.Now);
            Get("/posapi/Util/GetSqlVersionService", c => SqlVersion);
            Post("/posapi/Upgrade/CheckVersion", c => ServerInfo(c.Read<ClientPosInfo>().ClientVersion, ClientVersion));
            // No other version of the upgrader is kept, so the caller's own comes back.
            Post("/posapi/Upgrade/CheckUpgradeVersion", c =>
            {
                string own = c.Read<ClientUpgradeInfo>().ClientVersion;
                return ServerInfo(own, own);
            });
        }

        /// <summary>
        /// Offers a version: one other than the caller's comes as an upgrade (type 99, with its folder), and the
        /// caller decides whether it is newer; the caller's own comes with type 0.
        /// </summary>
        private ServerInfo ServerInfo(string callerVersion, string offered)
        {
            bool other = !string.IsNullOrEmpty(offered) && offered != callerVersion;
            return new ServerInfo { ServerVersion = offered, LatestVersion = offered, UpgradeType = other ? 99 : 0, UpgradeFoder = other ? "Upgrade\\" + offered : "" };
        }

        /// <summary>Reads one column of a live row, or answers "missing record".</summary>
        private object Require(string table, string column, string id)
        {
            object value = Store.Scalar(string.Format("select {0} from {1} where Id=@id{2}", column, table, Store.Columns(table).Contains("Deleted") ? " and Deleted=0" : ""), "@id", id);
            if (value == null)
            {
                throw new ApiException(30, string.Format("no such {0}: {1}", table, id));
            }
            return value;
        }

        private static JObject Json(DataRow row)
        {
            JObject json = new JObject();
            foreach (DataColumn column in row.Table.Columns)
            {
                if (row[column] != DBNull.Value && row[column] != null)
                {
                    json[column.ColumnName] = JToken.FromObject(row[column]);
                }
            }
            return json;
        }

        private List<T> Rows<T>(string sql, params object[] namesAndValues)
        {
            return Store.Query(sql, namesAndValues).Rows.Cast<DataRow>().Select(r => Json(r).ToObject<T>()).ToList();
        }

        /// <summary>
        /// The rows of a table stamped after the caller's flowId, oldest first (byBranch: only those of
        /// the caller's branchId). A deleted row comes with Func "D" (only to a caller that has synced
        /// before, and only to entities with Func).
        /// </summary>
        private SyncListResponse<T> Sync<T>(Call call, string columns, string table, Action<T> details = null, bool byBranch = false)
        {
            int flowId = int.Parse(call.Q("flowId"));
            bool hasFunc = typeof(T).GetProperty("Func") != null;
            DataTable rows = Store.Query(string.Format("select {0} from {1} where Ver>@f and (Deleted=0 or @d=1){2} order by Ver", columns, table, byBranch ? " and BranchId=@b" : ""),
                "@f", flowId, "@d", hasFunc && flowId > 0 ? 1 : 0, "@b", byBranch ? call.Q("branchId") : "");
            List<T> list = new List<T>();
            foreach (DataRow row in rows.Rows)
            {
                JObject json = Json(row);
                if (hasFunc)
                {
                    json["Func"] = Convert.ToInt32(row["Deleted"]) == 1 ? "D" : "U";
                }
                T entity = json.ToObject<T>();
                if (details != null)
                {
                    details(entity);
                }
                list.Add(entity);
            }
            int max = rows.Rows.Count == 0 ? flowId : Convert.ToInt32(rows.Rows[rows.Rows.Count - 1]["Ver"]);
            return new SyncListResponse<T> { List = list, MaxFlowId = max };
        }

        /// <summary>State 1: no such branch; 2: the POS number belongs to another MAC; 3: not stored.</summary>
        private SavePosResponse SavePos(SavePosRequest r)
        {
            if (Store.Scalar("select 1 from Branch where Id=@b and Deleted=0", "@b", r.BranchId) == null)
            {
                return new SavePosResponse { State = 1 };
            }
            object[] args = { "@b", r.BranchId, "@m", r.LoginIp, "@p", r.POSId, "@n", r.MachineName };
            if (Store.Scalar("select 1 from PosRegister where BranchId=@b and PosId=@p and Mac<>@m", args) != null)
            {
                return new SavePosResponse { State = 2 };
            }
            Store.Execute("delete from PosRegister where BranchId=@b and Mac=@m", args);
            int stored = Store.Execute("insert into PosRegister(BranchId, Mac, PosId, MachineName) values(@b, @m, @p, @n)", args);
            return new SavePosResponse { State = stored == 1 ? 0 : 3, POSId2 = r.POSId };
        }

        /// <summary>The day's pick lines, one PickEntity per value of the Sort column.</summary>
        private List<PickEntity> GetPick(GetPickRequest r)
        {
            string sort = new[] { "BranchId", "ItemId", "SheetId" }.Contains(r.Sort) ? r.Sort : "";
            string sql = @"select p.*, i.ItemName, i.UnitId as ItemUnitId from PickBranchItem p left join Item i on i.Id=p.ItemId
                where p.Deleted=0 and (@d='' or substr(p.OperDate, 1, 10)=@d) and (@bc='' or p.Barcode=@bc) and (@n='' or i.ItemName like '%'||@n||'%')
                and (@op='' or p.ItemId in (select t.ItemId from PickingItem t join PickingOperator o on o.PickingNo=t.PickingNo where o.OperatoeId=@op))"
                + (sort == "" ? " order by p.FlowId" : string.Format(" and (@no='' or p.{0}=@no) order by p.{0}, p.FlowId", sort));
            DataTable rows = Store.Query(sql, "@d", r.OperDate ?? "", "@bc", r.Barcode ?? "", "@n", r.Name ?? "", "@op", r.OpertId ?? "", "@no", r.No ?? "");
            return rows.Rows.Cast<DataRow>().GroupBy(row => sort == "" ? "" : Convert.ToString(row[sort])).Select(g =>
            {
                List<PickEntryEntity> lines = g.Select(row => Json(row).ToObject<PickEntryEntity>()).ToList();
                return new PickEntity { BranchId = sort == "BranchId" ? g.Key : r.BranchId, DeliveryPickType = sort, ListPickEntity = lines, IsPicking = lines.Any(l => l.PickState != "0") ? 1 : 0 };
            }).ToList();
        }

        /// <summary>Stores picked quantities and states into the pick lines, all or none.</summary>
        private bool SavePick(SavePickRequest r)
        {
            List<PickEntryEntity> lines = r.SavePickEntity == null ? null : r.SavePickEntity.ListPickEntity;
            if (lines == null)
            {
                throw new ApiException(50, "no pick lines");
            }
            return Store.InTransaction(() =>
            {
                foreach (PickEntryEntity line in lines)
                {
                    if (Store.Execute(@"update PickBranchItem set PickQty=@q, DiffQty=@d, PickState=@s, PickTime=@t, OperId=@o, BoxId=coalesce(@b, BoxId)
                        where FlowId=@f and Deleted=0", "@q", line.PickQty, "@d", line.DiffQty, "@s", line.PickState, "@t", Time(line.PickTime),
                        "@o", string.IsNullOrEmpty(line.OperId) ? r.OperId : line.OperId, "@b", line.BoxId, "@f", line.FlowId) == 0)
                    {
                        throw new ApiException(30, "no such pick line: " + line.FlowId);
                    }
                }
                return true;
            });
        }

        /// <summary>
        /// Claims pick lines for pickers: a task is stored for each line that has none yet, numbered
        /// by its Id; a line already held (or done) stays with its task. True when every line was claimed.
        /// </summary>
        private bool SavePickTask(List<PickTaskRequest> tasks)
        {
            if (tasks == null)
            {
                throw new ApiException(50, "no pick tasks");
            }
            return Store.InTransaction(() => tasks.Count(t => Store.Execute(@"insert into PickTask(LoginUserId, PickFlowId, SheetId, ItemId, Barcode, SheetDate, PickState)
                select @u, @f, @s, @i, @b, @d, '0' where not exists(select 1 from PickTask where PickFlowId=@f and SheetDate=@d)",
                "@u", t.LoginUserId, "@f", t.PickFlowId, "@s", t.SheetId, "@i", t.ItemId, "@b", t.Barcode, "@d", t.SheetDate) == 1
                && Store.Execute("update PickTask set No=Id where Id=last_insert_rowid()") == 1) == tasks.Count);
        }

        /// <summary>
        /// A weighed receipt: an existing line (FlowId &gt; 0) adds ReceivingQty to what it has
        /// received; a new line is stored under a new FlowId. Returns the line as stored.
        /// </summary>
        private FreshNeedReceiveItemEntity Receive(SaveFreshReceiveRequest r)
        {
            FreshNeedReceiveItemEntity e = r.FreshNeedReceiveItem;
            if (e == null)
            {
                throw new ApiException(50, "no receiving line");
            }
            long flowId = (long)e.FlowId;
            if (flowId > 0)
            {
                if (Store.Execute(@"update FreshNeedReceiveItem set ReceivingQty=@r, HasReceivingQty=HasReceivingQty+@r, DiffQty=PurchaseQty-HasReceivingQty-@r, TareWeight=@t,
                    SupplierId=coalesce(@s, SupplierId), SupplierName=coalesce(@sn, SupplierName), OperId=coalesce(@o, OperId), OperName=coalesce(@on, OperName)
                    where FlowId=@f and Deleted=0", "@r", e.ReceivingQty, "@t", e.TareWeight, "@s", e.SupplierId, "@sn", e.SupplierName,
                    "@o", e.OperId, "@on", e.OperName, "@f", flowId) == 0)
                {
                    throw new ApiException(30, "no such receiving line: " + flowId);
                }
            }
            else
            {
                Require("Item", "Id", e.ItemId);
                JObject row = JObject.FromObject(e);
                row.Remove("FlowId");
                row["SheetId"] = string.IsNullOrEmpty(e.SheetId) ? NextSheetNo("CG", r.OperBranchId) : e.SheetId;
                row["BranchId"] = e.BranchId ?? r.OperBranchId;
                row["HasReceivingQty"] = e.ReceivingQty;
                row["DiffQty"] = e.PurchaseQty - e.ReceivingQty;
                row["PurchaseFactor"] = e.PurchaseFactor > 0 ? e.PurchaseFactor : 1;
                row["OperDate"] = Today;
                Store.Insert("FreshNeedReceiveItem", row);
                flowId = Convert.ToInt64(Store.Scalar("select last_insert_rowid()"));
            }
            return Rows<FreshNeedReceiveItemEntity>("select *, 'U' as Func from FreshNeedReceiveItem where FlowId=@f", "@f", flowId)[0];
        }

        /// <summary>Sheet numbers count up per sheet type and branch: type, branch, yyMMdd, 4 digits.</summary>
        private string NextSheetNo(string sheetType, string branchId)
        {
            Require("Branch", "Id", branchId);
            object[] args = { "@t", sheetType, "@b", branchId };
            Store.Execute("insert or ignore into SheetNo(SheetType, BranchId, Value) values(@t, @b, 0)", args);
            Store.Execute("update SheetNo set Value=Value+1 where SheetType=@t and BranchId=@b", args);
            return string.Format("{0}{1}{2:yyMMdd}{3:0000}", sheetType, branchId, DateTime.Today, Convert.ToInt64(Store.Scalar("select Value from SheetNo where SheetType=@t and BranchId=@b", args)));
        }

        /// <summary>Stores a supplier receiving sheet (approved when asked); an approved sheet is final.</summary>
        private bool SaveReceivingNote(SaveAndApproveSupplierDeliveryReceivingRequest r)
        {
            ReceivingNote note = r.ReceivingNote;
            if (note == null || string.IsNullOrEmpty(note.Id))
            {
                throw new ApiException(50, "the sheet has no number");
            }
            Require("Supplier", "Id", note.SupplierId);
            if ((string)Store.Scalar("select ApproveFlag from ReceivingNote where Id=@i", "@i", note.Id) == "1")
            {
                throw new ApiException(50, "sheet " + note.Id + " is already approved");
            }
            return Store.InTransaction(() =>
            {
                Store.Execute("delete from ReceivingNote where Id=@i; delete from ReceivingDetail where SheetId=@i", "@i", note.Id);
                JObject row = JObject.FromObject(note);
                row["ApproveFlag"] = r.IsApprove ? "1" : "0";
                if (r.IsApprove)
                {
                    row["ApproveOper"] = note.OperId;
                    row["ApproveDate"] = Time(null);
                }
                Store.Insert("ReceivingNote", row);
                foreach (SheetDetail detail in r.SheetDetailList ?? new List<SheetDetail>())
                {
                    JObject line = JObject.FromObject(detail);
                    line["SheetId"] = note.Id;
                    Store.Insert("ReceivingDetail", line);
                }
                return true;
            });
        }

        /// <summary>Delivery sheets of a distribution centre (or of the centre that owns the given storage).</summary>
        private List<DeliveryEntity> GetDeliveryList(Call c)
        {
            List<DeliveryEntity> sheets = Rows<DeliveryEntity>(@"select d.*, b.Name as BranchName, o.Name as OperName from DeliverySheet d
                left join Branch b on b.Id=d.BranchId left join Operator o on o.Id=d.OperId
                where (@dc='' or d.DcBranchId=@dc or d.DcBranchId=(select ParentId from Branch where Id=@dc and Property='9'))
                and (@b='' or d.BranchId=@b) and (@date='' or substr(d.OperDate, 1, 10)=@date) and (@a='' or d.ApproveFlag=@a) and (@p='' or d.PickFlag=@p)
                order by d.SheetId", "@dc", c.Q("DCBranchId"), "@b", c.Q("BranchId"), "@date", c.Q("OperDate"), "@a", c.Q("ApproveFlag"), "@p", c.Q("PickFlag"));
            foreach (DeliveryEntity sheet in sheets)
            {
                sheet.Details = Rows<DeliveryEntryEntity>(@"select i.ItemName, e.ActualQty, e.ActualPrice, e.SubAmt from DeliveryDetail e
                    left join Item i on i.Id=e.ItemId where e.SheetId=@s order by e.rowid", "@s", sheet.SheetId);
            }
            return sheets;
        }

        /// <summary>
        /// The branches in use that the distribution centre delivers to (Branch.DeliveryBranchId), for any
        /// sheet type; branchId is the centre or one of its storages. Found by code prefix and name part.
        /// </summary>
        private DataTable DCBranchList(Call c)
        {
            Require("Operator", "Id", c.Q("operId"));
            Require("Branch", "Id", c.Q("branchId"));
            return Store.Query(@"select Id, Name from Branch where Deleted=0 and UseFlag='1'
                and DeliveryBranchId=coalesce((select ParentId from Branch where Id=@dc and Property='9'), @dc)
                and (@i='' or Id like @i||'%') and (@n='' or Name like '%'||@n||'%') order by Id",
                "@dc", c.Q("branchId"), "@i", c.Q("searchBranchId"), "@n", c.Q("searchBranchName"));
        }

        /// <summary>Body {"Id", "sign": Sign("Id=" + Id)} and a non-empty Authorization header.</summary>
        private bool ApproveDelivery(Call c)
        {
            if (string.IsNullOrEmpty(c.Authorization))
            {
                throw new ApiException(50, "not authorised");
            }
            JObject body = c.Body as JObject ?? new JObject();
            string id = (string)body["Id"];
            if (!string.Equals(SignHelper.Sign("Id=" + id), (string)body["sign"], StringComparison.OrdinalIgnoreCase))
            {
                throw new ApiException(20, "sign check failed");
            }
            string flag = (string)Store.Scalar("select ApproveFlag from DeliverySheet where SheetId=@s", "@s", id);
            if (flag == null)
            {
                throw new ApiException(30, "no such delivery sheet: " + id);
            }
            if (flag == "1")
            {
                throw new ApiException(50, "delivery sheet " + id + " is already approved");
            }
            return Store.Execute("update DeliverySheet set ApproveFlag='1' where SheetId=@s", "@s", id) == 1;
        }
    }
}

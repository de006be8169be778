/*
 * Builds the first local SQLite schema. UpgradeTrans creates the two sync bookkeeping tables, and
 * UpgradePos creates the tables for synced store data plus the picking and receiving state kept on
 * this machine. Every statement is create table if not exists, so running this step again leaves
 * existing tables, their columns and their rows untouched. FileVersionNumber is the version this
 * step brings the database to, in the dotted form that UpgradePosVersion stores.
 */
using PelmeRa_DAO;

namespace PelmeRa_Upgrade
{
    /// <summary>
    /// 建立本地库：同步代理写入的各表，以及拣货、收货界面在本机记录的状态列
    /// </summary>
    public class Upgrade_V10_2025_01_01_01 : UpgradeHelperBase
    {
        /// <summary>
        /// Its digits are those of the class name, with dots in place of the underscores.
        /// </summary>
        public override string FileVersionNumber { get { return "V10.2025.01.01.01"; } }

        /// <summary>
        /// Both tables use INTEGER PRIMARY KEY AUTOINCREMENT, so SQLite assigns Id and flow_id when
        /// an insert leaves them out.
        /// </summary>
        public override void UpgradeTrans()
        {
            // FunName is UNIQUE, so a second TransType row with the same FunName is refused;
            // MaxFlowId starts at 0 on a new row.
            SQLiteHelper.ExecuteNonQuery(@"
create table if not exists TransType (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Level INTEGER, ParentId REAL, SystemName TEXT, ModuleName TEXT, Status INTEGER, LastStatus INTEGER, LastCount REAL, LastDate TEXT, SpaceTime INTEGER, SpaceType INTEGER, MaxFlowId INTEGER DEFAULT 0, LastTime REAL, BranchCode TEXT, FunName TEXT UNIQUE);
create table if not exists TransLog (flow_id INTEGER PRIMARY KEY AUTOINCREMENT, start_date TEXT, end_date TEXT, count REAL, time REAL, complete INTEGER, type REAL, maxdate TEXT, FailCount INTEGER);");
        }

        public override void UpgradePos(string branchId)
        {
            // Tables declared here without a primary key, such as PickTask, PickingItem and
            // Temp_Deleted, accept duplicate rows. DeliveryWayEntry uses ON CONFLICT REPLACE, so
            // inserting an existing FlowId replaces that row instead of failing.
            // FreshNeedReceiveItem.ReceivingState defaults to '0', and PickBranchItem.IsPrint and
            // UpdateFlag default to '0' and 0; an insert that leaves those columns out gets these
            // values. ItemBarcodeUnitBranch and DictTable use two-column keys.
            SQLiteHelper.ExecuteNonQuery(@"
create table if not exists Temp_Deleted (Id TEXT);
create table if not exists Operator (Id TEXT PRIMARY KEY, Name TEXT, Status TEXT, BranchId TEXT, Password TEXT, SuperGrantFlag TEXT, SubordinateGrantFlag TEXT, ParticularGrantFlag TEXT, CashierGrant TEXT, HideCostPriceFlag TEXT, SortingMan TEXT, DiscountRate NUMERIC, RequireValidateMacAddr TEXT, RoleId TEXT, DiscountAmt NUMERIC, SheetDiscountAmtRate NUMERIC, DiscountAmtFlag TEXT, CashierFlag TEXT, SalesmanFlag TEXT, WeixinId TEXT, WeixinPhoto TEXT);
create table if not exists PickBranchItem (FlowId REAL PRIMARY KEY, SheetId TEXT, Sequence INTEGER, PickState TEXT, BranchId TEXT, ItemId TEXT, Barcode TEXT, BoxId TEXT, OperId TEXT, PickTime TEXT, PsQty REAL, PickQty REAL, DiffQty REAL, Flag TEXT, OperDate TEXT, Memo TEXT, SaleFlag INTEGER, CustomerName TEXT, IsPrint TEXT DEFAULT '0', UpdateFlag INTEGER DEFAULT 0);
create table if not exists PickTask (Id INTEGER, LoginUserId TEXT, No TEXT, PickFlowId REAL, SheetId TEXT, ItemId TEXT, Barcode TEXT, SheetDate TEXT, PickState TEXT);
create table if not exists Picking (PickingNo TEXT PRIMARY KEY, PickingName TEXT);
create table if not exists PickingItem (PickingNo TEXT, Sequence TEXT, ItemId TEXT, Barcode TEXT);
create table if not exists PickingOperator (PickingNo TEXT, OperatoeId TEXT);
create table if not exists PurchaseGroup (GroupId TEXT PRIMARY KEY, GroupName TEXT);
create table if not exists PurchaseGroupEntry (GroupId TEXT, Sequence TEXT, ItemId TEXT, Barcode TEXT);
create table if not exists PurchaseGroupOperator (GroupId TEXT, OperatoeId TEXT);
create table if not exists Branch (Id TEXT PRIMARY KEY, Name TEXT, ParentId TEXT, Property TEXT, SavingCardFlag TEXT, POSFlag TEXT, DefaultPOSStorage TEXT, UseFlag TEXT, ReceiptPrintFlag TEXT, SystemId TEXT, ManageScope TEXT, DeliveryBranchId TEXT, Other2 TEXT, LeagueCreditLine REAL, DutyTimeFlag TEXT, DutyTime TEXT, PickType TEXT, StoneWeightDiff NUMERIC, UnionPayFlag TEXT, EInvoiceUrl TEXT, RequestBeginTime TEXT, RequestEndTime TEXT, MnemonicCode TEXT);
create table if not exists DeliveryWay (ID TEXT PRIMARY KEY, Name TEXT);
create table if not exists DeliveryWayEntry (FlowId REAL PRIMARY KEY ON CONFLICT REPLACE, ID TEXT, Sequence INTEGER, BranchId TEXT);
create table if not exists DictTable (DictType TEXT, OptionId TEXT, OptionName TEXT, FlowId TEXT, PRIMARY KEY (DictType, OptionId));
create table if not exists SysSetting (Id TEXT PRIMARY KEY, Name TEXT, Value TEXT, ModifiableFlag TEXT, Description TEXT);
create table if not exists TareSetting (Id TEXT PRIMARY KEY, Name TEXT, TareWeight NUMERIC);
create table if not exists Unit (Id TEXT PRIMARY KEY, Name TEXT, Memo TEXT);
create table if not exists POSTemplatePic (TemplateId TEXT, Position TEXT, PicWidth TEXT, PicHeight TEXT, FileData BLOB);
create table if not exists Item (Id TEXT PRIMARY KEY, ItemName TEXT, BarCode TEXT, ScaleCode TEXT, MnemonicCode TEXT, ItemClsId TEXT, UnitId TEXT, ValuationFlag TEXT, FreshFlag TEXT, ItemSize TEXT, ParentId TEXT, RetailPrice REAL, VipPrice REAL, PurchasePrice REAL, DeliveryFactor REAL);
create table if not exists ItemCls (Id TEXT PRIMARY KEY, Name TEXT, ParentId TEXT, ClsLevel INTEGER);
create table if not exists FreshNeedReceiveItem (FlowId REAL PRIMARY KEY, SheetId TEXT, BranchId TEXT, ItemId TEXT, Barcode TEXT, PurchaseQty REAL, ReceivingQty REAL, HasReceivingQty REAL, DiffQty REAL, PurchasePrice REAL, SubAmt REAL, SupplierId TEXT, SupplierName TEXT, OperId TEXT, OperName TEXT, TareWeight REAL, PurchaseFactor REAL, OperDate TEXT, ReceivingState TEXT DEFAULT '0');
create table if not exists ItemBarcodeUnit (Barcode TEXT PRIMARY KEY, ItemId TEXT, BarcodeName TEXT, UnitId TEXT, UnitFactor REAL, RetailPrice REAL, VipPrice REAL, MinRetailPrice REAL);
create table if not exists ItemBarcodeUnitBranch (BranchId TEXT, Barcode TEXT, ItemId TEXT, BranchPrice REAL, PRIMARY KEY (BranchId, Barcode));
create table if not exists Promotion (FlowId REAL PRIMARY KEY, BranchId TEXT, ItemId TEXT, SpecialPrice REAL, BeginDate TEXT, EndDate TEXT);");
        }
    }
}

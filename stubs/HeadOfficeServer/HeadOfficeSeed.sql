-- Seed of the head-office stand-in (stubs/HeadOfficeServer): its whole store, loaded into memory
-- at every start. Lines dated "today" use date('now','localtime'), the day the server starts.
-- Synced tables carry Ver (change stamp, set by the server) and Deleted (tombstone flag).

-- Branches: distribution centre 001 (Property 1), its storage 00109 (Property 9), four stores.
create table Branch(Id text primary key, Name text, ParentId text default '', Property text default '0', SavingCardFlag text default '0',
  POSFlag text default '1', DefaultPOSStorage text default '', UseFlag text default '1', ReceiptPrintFlag text default '1', SystemId text default '',
  ManageScope text default '', DeliveryBranchId text default '', Other2 text default '', LeagueCreditLine real default 0, DutyTimeFlag text default '0',
  DutyTime text default '', PickType text default '0', StoneWeightDiff text default '0', UnionPayFlag text default '0', EInvoiceUrl text default '',
  RequestBeginTime text default '', RequestEndTime text default '', MnemonicCode text default '', Ver integer, Deleted integer default 0);
insert into Branch(Id, Name, ParentId, Property, DefaultPOSStorage, DeliveryBranchId, MnemonicCode, StoneWeightDiff) values
  ('001', '总部配送中心', '', '1', '00109', '', 'ZBPSZX', '0.05'),
  ('00109', '配送中心生鲜仓', '001', '9', '', '', 'PSZXSXC', '0.05'),
  ('002', '东湖店', '001', '0', '', '001', 'DHD', '0'),
  ('003', '西城店', '001', '0', '', '001', 'XCD', '0'),
  ('004', '南门店', '001', '0', '', '001', 'NMD', '0'),
  ('005', '北站店', '001', '0', '', '001', 'BZD', '0');

-- Delivery routes of the centre.
create table DeliveryWay(ID text primary key, Name text, Ver integer, Deleted integer default 0);
create table DeliveryWayEntry(FlowId integer primary key, ID text, Sequence integer, BranchId text);
insert into DeliveryWay(ID, Name) values ('L1', '东线'), ('L2', '西线');
insert into DeliveryWayEntry(FlowId, ID, Sequence, BranchId) values (1, 'L1', 1, '002'), (2, 'L1', 2, '003'), (3, 'L2', 1, '004'), (4, 'L2', 2, '005');

-- Operators; the program checks Password as plain text. 1001 / 123 and 1002 / 456.
create table Operator(Id text primary key, Name text, Status text default '1', BranchId text, Password text, SuperGrantFlag text default '0',
  SubordinateGrantFlag text default '0', ParticularGrantFlag text default '0', CashierGrant text default '0', HideCostPriceFlag text default '0',
  SortingMan text default '1', DiscountRate text default '100', RequireValidateMacAddr text default '0', RoleId text default '', DiscountAmt text default '0',
  SheetDiscountAmtRate text default '0', DiscountAmtFlag text default '0', CashierFlag text default '0', SalesmanFlag text default '0', WeixinId text default '',
  WeixinPhoto text default '', FreshPurchasePriceRaiseRateFlag text default '0', FreshPurchasePriceRaiseRate real default 0, Ver integer, Deleted integer default 0);
insert into Operator(Id, Name, BranchId, Password, SuperGrantFlag, SalesmanFlag, FreshPurchasePriceRaiseRateFlag, FreshPurchasePriceRaiseRate) values
  ('1001', '张伟', '001', '123', '1', '1', '1', 5),
  ('1002', '李娜', '001', '456', '0', '1', '0', 0);

-- Rights per operator and function (GetFunPower); 01035 is the supplier receiving sheet, 01036 the delivery list.
create table OperFunc(OperId text, FuncId text, CanSave text, CanApprove text, CanPrint text, primary key(OperId, FuncId));
insert into OperFunc values ('1001', '01035', '1', '1', '1'), ('1002', '01035', '1', '0', '1'), ('1001', '01036', '1', '1', '1'), ('1002', '01036', '1', '0', '1');

-- Item categories (levels 1 and 2), units, items, tare presets.
create table ItemCls(Id text primary key, Name text, ParentId text default '', ClsLevel integer, Ver integer, Deleted integer default 0);
insert into ItemCls(Id, Name, ParentId, ClsLevel) values
  ('01', '生鲜', '', 1), ('0101', '蔬菜', '01', 2), ('0102', '水果', '01', 2), ('0103', '肉类', '01', 2),
  ('02', '食品', '', 1), ('0201', '粮油', '02', 2), ('0202', '饮料', '02', 2);
create table Unit(Id text primary key, Name text, Memo text default '', Ver integer, Deleted integer default 0);
insert into Unit(Id, Name) values ('01', '千克'), ('02', '盒'), ('03', '袋'), ('04', '瓶'), ('05', '箱');
-- ValuationFlag 1 = weighed (5-digit ScaleCode), 2 = counted.
create table Item(Id text primary key, ItemName text, Barcode text, ScaleCode text default '', MnemonicCode text default '', ItemClsId text, UnitId text,
  ValuationFlag text, FreshFlag text default '0', ItemSize text default '', ParentId text default '', RetailPrice real, VipPrice real, PurchasePrice real,
  DeliveryFactor real default 1, Ver integer, Deleted integer default 0);
insert into Item(Id, ItemName, Barcode, ScaleCode, MnemonicCode, ItemClsId, UnitId, ValuationFlag, FreshFlag, ItemSize, RetailPrice, VipPrice, PurchasePrice) values
  ('100001', '西红柿', '100001', '10001', 'XHS', '0101', '01', '1', '1', '散装', 6.8, 6.5, 4.2),
  ('100002', '黄瓜', '100002', '10002', 'HG', '0101', '01', '1', '1', '散装', 5.6, 5.3, 3.5),
  ('100003', '土豆', '100003', '10003', 'TD', '0101', '01', '1', '1', '散装', 3.2, 3.0, 1.8),
  ('100004', '红富士苹果', '100004', '10004', 'HFSPG', '0102', '01', '1', '1', '散装', 12.8, 11.8, 8.5),
  ('100005', '香蕉', '100005', '10005', 'XJ', '0102', '01', '1', '1', '散装', 7.6, 7.2, 4.9),
  ('100006', '猪五花肉', '100006', '10006', 'ZWHR', '0103', '01', '1', '1', '散装', 28.8, 27.8, 21.0),
  ('100007', '牛腱子', '100007', '10007', 'NJZ', '0103', '01', '1', '1', '散装', 69.8, 66.8, 52.0),
  ('200001', '鲜鸡蛋30枚', '6901234500011', '', 'XJD', '0103', '02', '2', '1', '30枚', 26.9, 25.9, 19.5),
  ('200002', '东北大米5kg', '6901234500028', '', 'DBDM', '0201', '03', '2', '0', '5kg', 39.9, 37.9, 29.0),
  ('200003', '花生油5L', '6901234500035', '', 'HSY', '0201', '04', '2', '0', '5L', 89.0, 85.0, 68.0),
  ('200004', '矿泉水550ml', '6901234500042', '', 'KQS', '0202', '04', '2', '0', '550ml', 2.0, 1.8, 0.9),
  ('200005', '可乐330ml', '6901234500059', '', 'KL', '0202', '04', '2', '0', '330ml', 3.5, 3.2, 2.1);
-- Unit barcodes: a carton of 24 of 200004 with its own prices, and the carton's price at branches 001 and 002.
create table ItemBarcodeUnit(Barcode text primary key, ItemId text, BarcodeName text default '', UnitId text, UnitFactor real, RetailPrice real, VipPrice real,
  MinRetailPrice real, Ver integer, Deleted integer default 0);
insert into ItemBarcodeUnit(Barcode, ItemId, UnitId, UnitFactor, RetailPrice, VipPrice, MinRetailPrice) values ('16901234500049', '200004', '05', 24, 45.0, 43.0, 40.0);
create table ItemBarcodeUnitBranch(BranchId text, Barcode text, ItemId text, BranchPrice real, Ver integer, Deleted integer default 0, primary key(BranchId, Barcode));
insert into ItemBarcodeUnitBranch(BranchId, Barcode, ItemId, BranchPrice) values ('001', '16901234500049', '200004', 44.0), ('002', '16901234500049', '200004', 46.0);
-- Special prices at 001: standing (no dates) for 100002 and 100004, and a promotion of 100004 running today.
create table Promotion(FlowId integer primary key, BranchId text, ItemId text, SpecialPrice real, BeginDate text, EndDate text, Ver integer, Deleted integer default 0);
insert into Promotion(FlowId, BranchId, ItemId, SpecialPrice, BeginDate, EndDate) values (1, '001', '100002', 4.8, null, null), (2, '001', '100004', 11.8, null, null),
  (3, '001', '100004', 9.9, date('now', 'localtime', '-1 day'), date('now', 'localtime', '+6 days'));
create table TareSetting(Id text primary key, Name text, TareWeight real, Ver integer, Deleted integer default 0);
insert into TareSetting(Id, Name, TareWeight) values ('1', '塑料筐', 0.5), ('2', '泡沫箱', 0.3), ('3', '纸箱', 0.8);

-- Pick groups (items and the operators who pick them) and purchase groups.
create table Picking(PickingNo text primary key, PickingName text, Ver integer, Deleted integer default 0);
create table PickingItem(PickingNo text, Sequence text, ItemId text, Barcode text);
create table PickingOperator(PickingNo text, OperatoeId text);
insert into Picking(PickingNo, PickingName) values ('P01', '生鲜拣货组'), ('P02', '标品拣货组');
insert into PickingItem select 'P01', substr(Id, 6), Id, Barcode from Item where Id like '1%' order by Id;
insert into PickingItem select 'P02', substr(Id, 6), Id, Barcode from Item where Id like '2%' order by Id;
insert into PickingOperator values ('P01', '1001'), ('P01', '1002'), ('P02', '1002');
create table PurchaseGroup(GroupId text primary key, GroupName text, Ver integer, Deleted integer default 0);
create table PurchaseGroupEntry(GroupId text, Sequence text, ItemId text, Barcode text);
create table PurchaseGroupOperator(GroupId text, OperatoeId text);
insert into PurchaseGroup(GroupId, GroupName) values ('G01', '蔬果采购组'), ('G02', '肉禽蛋采购组');
insert into PurchaseGroupEntry select 'G01', substr(Id, 6), Id, Barcode from Item where Id between '100001' and '100005' order by Id;
insert into PurchaseGroupEntry select 'G02', substr(Id, 6), Id, Barcode from Item where Id in ('100006', '100007', '200001') order by Id;
insert into PurchaseGroupOperator values ('G01', '1001'), ('G02', '1002');

-- Today's pick lines for four stores; FlowId is the line's key on both sides.
create table PickBranchItem(FlowId integer primary key, SheetId text, Sequence integer, PickState text default '0', BranchId text, ItemId text, Barcode text,
  BoxId text default '', OperId text default '', PickTime text, PsQty real, PickQty real default 0, DiffQty real default 0, Flag text default '0',
  OperDate text default (date('now', 'localtime')), Memo text default '', SaleFlag integer default 0, CustomerName text default '', Ver integer, Deleted integer default 0);
insert into PickBranchItem(FlowId, SheetId, Sequence, BranchId, ItemId, Barcode, PsQty) values
  (1, 'YH0020001', 1, '002', '100001', '100001', 12.5), (2, 'YH0020001', 2, '002', '100004', '100004', 8),
  (3, 'YH0020001', 3, '002', '200001', '6901234500011', 20), (4, 'YH0020001', 4, '002', '200004', '6901234500042', 24),
  (5, 'YH0030001', 1, '003', '100001', '100001', 10), (6, 'YH0030001', 2, '003', '100002', '100002', 6),
  (7, 'YH0030001', 3, '003', '200002', '6901234500028', 5), (8, 'YH0040001', 1, '004', '100003', '100003', 15),
  (9, 'YH0040001', 2, '004', '100006', '100006', 7.5), (10, 'YH0040001', 3, '004', '200004', '6901234500042', 48),
  (11, 'YH0050001', 1, '005', '100005', '100005', 9), (12, 'YH0050001', 2, '005', '100001', '100001', 5);

-- Picking task list (GetPickTask): PickFlowId is a pick line's FlowId; PickState 0 = open.
create table PickTask(Id integer primary key, LoginUserId text, No text, PickFlowId integer, SheetId text, ItemId text, Barcode text, SheetDate text, PickState text);
insert into PickTask values
  (1, '1001', '1', 1, 'YH0020001', '100001', '100001', date('now', 'localtime'), '0'),
  (2, '1002', '2', 5, 'YH0030001', '100001', '100001', date('now', 'localtime'), '1');

-- Suppliers with their salesmen, what they supply, and today's fresh items due for receiving.
create table Supplier(Id text primary key, Name text, SalesMan text);
insert into Supplier values ('S001', '绿源蔬果合作社', '1001'), ('S002', '鲜达肉禽有限公司', '1002');
create table ItemSupplier(SupplierId text, ItemId text, PurchasePrice real, primary key(SupplierId, ItemId));
insert into ItemSupplier values ('S001', '100001', 4.0), ('S001', '100002', 3.4), ('S001', '100003', 1.7), ('S001', '100004', 8.2), ('S001', '100005', 4.8),
  ('S002', '100006', 20.5), ('S002', '100007', 51.0), ('S002', '200001', 19.0);
create table FreshNeedReceiveItem(FlowId integer primary key, SheetId text, BranchId text, ItemId text, Barcode text, PurchaseQty real, ReceivingQty real default 0,
  HasReceivingQty real default 0, DiffQty real, PurchasePrice real, SubAmt real, SupplierId text, OperId text, OperName text, SupplierName text,
  TareWeight real default 0, PurchaseFactor real default 1, UnitFactor real default 1, OperDate text default (date('now', 'localtime')), Ver integer, Deleted integer default 0);
insert into FreshNeedReceiveItem(FlowId, SheetId, BranchId, ItemId, Barcode, PurchaseQty, DiffQty, PurchasePrice, SubAmt, SupplierId, SupplierName, OperId, OperName) values
  (1, 'CG0010001', '001', '100001', '100001', 50, 50, 4.0, 200, 'S001', '绿源蔬果合作社', '1001', '张伟'),
  (2, 'CG0010001', '001', '100002', '100002', 30, 30, 3.4, 102, 'S001', '绿源蔬果合作社', '1001', '张伟'),
  (3, 'CG0010001', '001', '100004', '100004', 40, 40, 8.2, 328, 'S001', '绿源蔬果合作社', '1001', '张伟'),
  (4, 'CG0010002', '001', '100006', '100006', 25, 25, 20.5, 512.5, 'S002', '鲜达肉禽有限公司', '1002', '李娜'),
  (5, 'CG0010002', '001', '100007', '100007', 15, 15, 51.0, 765, 'S002', '鲜达肉禽有限公司', '1002', '李娜');

-- Today's delivery sheets of the centre, picked and not yet approved.
create table DeliverySheet(SheetId text primary key, DcBranchId text, BranchId text, OperDate text, OperId text, ApproveFlag text, PickFlag text);
create table DeliveryDetail(SheetId text, ItemId text, ActualQty real, ActualPrice real, SubAmt real);
insert into DeliverySheet values ('PS0020001', '001', '002', date('now', 'localtime'), '1001', '0', '2'), ('PS0030001', '001', '003', date('now', 'localtime'), '1002', '0', '2');
insert into DeliveryDetail values ('PS0020001', '100001', 12.5, 4.2, 52.5), ('PS0020001', '100004', 8, 8.5, 68), ('PS0020001', '200001', 20, 19.5, 390),
  ('PS0030001', '100001', 10, 4.2, 42), ('PS0030001', '100002', 6, 3.5, 21), ('PS0030001', '200002', 5, 29, 145);

-- Settings the program reads (System_Version_SQL is the terminal's own and is not sent, nor are the ones its
-- 基础设置 page keeps: ShowItemListCount, Pick_AutoJump, Pick_Shijin).
create table SysSetting(Id text primary key, Name text, Value text, ModifiableFlag text default '1', Description text default '', Ver integer, Deleted integer default 0);
insert into SysSetting(Id, Name, Value) values
  ('Fresh_Money_Decimal', '生鲜码金额小数位', '2'), ('Base_ItemCls_Levels', '收货商品类别级别', '1,2'),
  ('Fresh_13ScalesCode_Flag', '13位生鲜码含重量', '1'), ('Fresh_18ScalesCode_Flag', '18位生鲜码含重量', '1'), ('ScaleCode_18_CodePrice_Flag', '18位码含单价', '0'),
  ('Fresh_GetWeightIndex', '计件数量位数', '2'), ('Fresh_Weight_Int', '重量整数位数', '2'), ('Fresh_SendScales_SpecialPrice', '秤码使用特价', '0'),
  ('Fresh_Auto_Weighing', '自动称重', '0'), ('Print_OuterBox', '打印外箱标签', '0'),
  ('multiAlonePrint', '多份单独打印', '0'), ('Purchase_ReceivingNote_CheckOrder', '收货须有订单', '0'),
  ('Purchase_ReceivingNote_CheckOrderQty', '收货不超订单数', '0'), ('Purchase_ReceivingNote_PayDays', '付款天数', '30'),
  ('System_Cost_Calculation_Mode', '成本核算方式', '0'), ('Retail_Item_MnemonicCode_Flag', '助记码查商品', '1'),
  ('Retail_VagueSearchBarcodeUnit_Flag', '条码模糊查询', '0'), ('Close_Pos_Log', '关闭日志', '0'), ('Pos_ISEnabledTouch', '触摸屏', '1');
create table DictTable(DictType text, OptionId text, OptionName text, Ver integer, Deleted integer default 0, primary key(DictType, OptionId));
insert into DictTable(DictType, OptionId, OptionName) values ('SheetType', 'CG', '采购收货'), ('SheetType', 'PS', '配送单'), ('PickState', '0', '未拣'), ('PickState', '1', '已拣');

-- What the program writes: POS numbers, logins, uploads, sheet numbers and receiving sheets.
create table PosRegister(BranchId text, Mac text, PosId text, MachineName text);
create table OperLogin(custId text, branchId text, branchName text, posId text, loginDate text, totalSaleAmt real, operId text, operName text);
create table PosOperation(Id integer primary key, MachineIP text, MachineName text, OpertionContent text, OpertionId text, OpertionPattern text,
  OpertionTime text, OpertionType text, PosId text, BranchId text);
create table PosVersion(BranchId text, PosId text, CurrentVersion text);
create table SheetNo(SheetType text, BranchId text, Value integer, primary key(SheetType, BranchId));
create table ReceivingNote(Id text primary key, Type text, BranchId text, VoucherId text, SupplierId text, Amount real, SaleWay text, TaxAmt real, PayDate text,
  SalesMan text, OperId text, OperBranchId text, OperDate text, ApproveFlag text, ApproveOper text, ApproveDate text, ReconciliationFlag text, StageId text,
  Memo text, PrintCount integer, BatchNumber text);
create table ReceivingDetail(SheetId text, FlowId real, ItemId text, Barcode text, ItemName text, ItemQty real, RetailPrice real, ActualPrice real,
  HidActualPrice real, Sequence text, BatchNumber text);

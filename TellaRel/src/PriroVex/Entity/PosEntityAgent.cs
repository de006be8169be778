/*
 * Builds the SQLite commands that write downloaded records for branches, delivery routes with
 * their entries, and dictionary options into the local POS database. Each agent wraps one entity
 * and, through overrides of EntityAgent, exposes insert, update, delete and delete-all commands.
 * Each command is created on first access of its property, bound to PosDataConn, and cached in a
 * base-class field, so later reads return the same object. Parameter values are copied from the
 * entity when a command is first built, so the entity must be fully populated before any command
 * property is read. The branch agent also offers a two-step delete through the Temp_Deleted table,
 * and the route agent adds one insert per route entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
//
using Quanerel.Core;
using System.Data.SQLite;
using CybeLix;
namespace PriroVex.Entity
{
    #region 门店基本信息
    /// <summary>
    /// 门店基本信息
    /// </summary>
    [ApiClientType(typeof(BranchClient))]
    public class BranchEntityAgent : EntityAgent<CybeLix.BranchEntity>
    {
        public BranchEntityAgent(CybeLix.BranchEntity entity) : base(entity) { }
        public override string Name { get { return "门店信息"; } }
        /// <summary>
        /// A record counts as deleted when its Func flag is "D" in either case, so "d" also
        /// matches; Func must not be null, because ToUpper is called on it directly.
        /// </summary>
        public override bool IsDelete
        {
            get
            {
                return this.Entity.Func.ToUpper().Equals("D");
            }
        }
        public override string KeyWordValue { get { return BaseUtil.VarToStr(this.Entity.BranchId); } }
       

        /// <summary>
        /// First half of a bulk delete: each branch agent's command puts its Id into Temp_Deleted,
        /// and TempDeleteCommand then removes every Branch row whose Id is listed there. All the
        /// temp inserts must run before the temp delete, or the branches queued later would
        /// survive.
        /// </summary>
        public override IDbCommand TempInsertCommand
        {
            get
            {
                if (_tempInsertCommand == null)
                {
                    // Built once and cached in _tempInsertCommand; the as cast yields null when
                    // PosDataConn is not a SQLiteConnection.
                    _tempInsertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _tempInsertCommand.CommandText = "insert into Temp_Deleted(Id) values(@Id) ";
                    _tempInsertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.BranchId)));
                }
                return _tempInsertCommand;
            }
        }
        /// <summary>
        /// Takes no parameters and works on the whole Temp_Deleted table, so one run removes the
        /// branches queued by every agent so far. It does not empty Temp_Deleted, so Ids left there
        /// would match again on a later run.
        /// </summary>
        public override IDbCommand TempDeleteCommand
        {
            get
            {
                if (_tempDeleteCommand == null)
                {
                    _tempDeleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _tempDeleteCommand.CommandText =
                    "delete from Branch  \r\n                                            where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=Branch.Id limit 1) ";
                }
                return _tempDeleteCommand;
            }
        }
        /// <summary>
        /// Clears the whole Branch table with no filter, whichever entity this agent wraps.
        /// </summary>
        public override IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteAllCmd.CommandText = "delete from Branch  ";
                }
                return _deleteAllCmd;
            }
        }

        /// <summary>
        /// Binds all 23 columns by parameter name, so the order of the Parameters.Add calls need
        /// not follow the column list in the SQL.
        /// </summary>
        public override IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _insertCommand.CommandText =
                     @"insert into Branch(Id,Name,ParentId,Property,SavingCardFlag,POSFlag,DefaultPOSStorage,UseFlag,ReceiptPrintFlag,SystemId,ManageScope,DeliveryBranchId,Other2,LeagueCreditLine,DutyTimeFlag,DutyTime,PickType,StoneWeightDiff,UnionPayFlag,EInvoiceUrl,RequestBeginTime,RequestEndTime,MnemonicCode)
                                                 values (@Id,@Name,@ParentId,@Property,@SavingCardFlag,@POSFlag,@DefaultPOSStorage,@UseFlag,@ReceiptPrintFlag,@SystemId,@ManageScope,@DeliveryBranchId,@Other2,@LeagueCreditLine,@DutyTimeFlag,@DutyTime,@PickType,@StoneWeightDiff,@UnionPayFlag,@EInvoiceUrl,@RequestBeginTime,@RequestEndTime,@MnemonicCode);";
                    // Values are read from the entity now and kept in the cached command; changing
                    // the entity after this property is first read does not change what gets
                    // inserted.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.BranchId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(this.Entity.Name)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@ParentId", BaseUtil.VarToStr(this.Entity.ParentId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DefaultPOSStorage", BaseUtil.VarToStr(this.Entity.DefaultPOSStorage)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@POSFlag", BaseUtil.VarToStr(this.Entity.POSFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Property", BaseUtil.VarToStr(this.Entity.Property)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@ReceiptPrintFlag", BaseUtil.VarToStr(this.Entity.ReceiptPrintFlag)));

                    _insertCommand.Parameters.Add(new SQLiteParameter("@SavingCardFlag", BaseUtil.VarToStr(this.Entity.SavingCardFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@UseFlag", BaseUtil.VarToStr(this.Entity.UseFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SystemId", BaseUtil.VarToStr(this.Entity.SystemId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@ManageScope", BaseUtil.VarToStr(this.Entity.ManageScope)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DeliveryBranchId", BaseUtil.VarToStr(this.Entity.DeliveryBranchId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Other2", BaseUtil.VarToStr(this.Entity.Other2)));
                    // LeagueCreditLine is the one value passed through VarToFloat instead of
                    // VarToStr, so it is bound as that method's result rather than as text; the
                    // update command does the same.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@LeagueCreditLine", BaseUtil.VarToFloat(this.Entity.LeagueCreditLine)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DutyTimeFlag", BaseUtil.VarToStr(this.Entity.DutyTimeFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DutyTime", BaseUtil.VarToStr(this.Entity.DutyTime)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@PickType", BaseUtil.VarToStr(this.Entity.PickType)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@StoneWeightDiff", BaseUtil.VarToStr(this.Entity.StoneWeightDiff)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@UnionPayFlag", BaseUtil.VarToStr(this.Entity.UnionPayFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@EInvoiceUrl", BaseUtil.VarToStr(this.Entity.EInvoiceUrl)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@RequestBeginTime", BaseUtil.VarToStr(this.Entity.RequestBeginTime)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@RequestEndTime", BaseUtil.VarToStr(this.Entity.RequestEndTime)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@MnemonicCode", BaseUtil.VarToStr(this.Entity.MnemonicCode)));
                }
                return _insertCommand;
            }

        }
        /// <summary>
        /// Sets every insert column except Id, which serves only as the row selector. A column
        /// added to InsertCommand needs its own set clause and parameter here as well.
        /// </summary>
        public override IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // The update writes only the columns listed. If no row has this
                    // Id, nothing changes and no error is raised.
                    _updateCommand.CommandText = @"update Branch set Name=@Name,
                                                            ParentId=@ParentId,Property=@Property,
                                                            SavingCardFlag=@SavingCardFlag,POSFlag=@POSFlag,DefaultPOSStorage=@DefaultPOSStorage,
                                                            UseFlag=@UseFlag,ReceiptPrintFlag=@ReceiptPrintFlag,SystemId=@SystemId,ManageScope=@ManageScope,
                                                            DeliveryBranchId=@DeliveryBranchId,Other2=@Other2,LeagueCreditLine=@LeagueCreditLine,UnionPayFlag=@UnionPayFlag,
                                                            DutyTimeFlag=@DutyTimeFlag,DutyTime=@DutyTime,PickType=@PickType,StoneWeightDiff=@StoneWeightDiff,
                                                            EInvoiceUrl=@EInvoiceUrl,RequestBeginTime=@RequestBeginTime,RequestEndTime=@RequestEndTime,MnemonicCode=@MnemonicCode 
                                                        where Id=@Id;";
                    // @Id comes from BranchId just as in InsertCommand and DeleteCommand, so all
                    // three address the same row.
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.BranchId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(this.Entity.Name)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@ParentId", BaseUtil.VarToStr(this.Entity.ParentId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DefaultPOSStorage", BaseUtil.VarToStr(this.Entity.DefaultPOSStorage)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@POSFlag", BaseUtil.VarToStr(this.Entity.POSFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Property", BaseUtil.VarToStr(this.Entity.Property)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@ReceiptPrintFlag", BaseUtil.VarToStr(this.Entity.ReceiptPrintFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SavingCardFlag", BaseUtil.VarToStr(this.Entity.SavingCardFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@UseFlag", BaseUtil.VarToStr(this.Entity.UseFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SystemId", BaseUtil.VarToStr(this.Entity.SystemId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@ManageScope", BaseUtil.VarToStr(this.Entity.ManageScope)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DeliveryBranchId", BaseUtil.VarToStr(this.Entity.DeliveryBranchId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Other2", BaseUtil.VarToStr(this.Entity.Other2)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@LeagueCreditLine", BaseUtil.VarToFloat(this.Entity.LeagueCreditLine)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DutyTimeFlag", BaseUtil.VarToStr(this.Entity.DutyTimeFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DutyTime", BaseUtil.VarToStr(this.Entity.DutyTime)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@PickType", BaseUtil.VarToStr(this.Entity.PickType)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@StoneWeightDiff", BaseUtil.VarToStr(this.Entity.StoneWeightDiff)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@UnionPayFlag", BaseUtil.VarToStr(this.Entity.UnionPayFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@EInvoiceUrl", BaseUtil.VarToStr(this.Entity.EInvoiceUrl)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@RequestBeginTime", BaseUtil.VarToStr(this.Entity.RequestBeginTime)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@RequestEndTime", BaseUtil.VarToStr(this.Entity.RequestEndTime)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@MnemonicCode", BaseUtil.VarToStr(this.Entity.MnemonicCode)));
                }
                return _updateCommand;
            }
        }
        /// <summary>
        /// Removes the single Branch row with this agent's Id; unlike the Temp_Deleted path, it
        /// needs one execution per branch.
        /// </summary>
        public override IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteCommand.CommandText = "delete from Branch where Id=@Id;";
                    _deleteCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.BranchId)));
                }
                return _deleteCommand;
            }
        }

        /// <summary>
        /// The key's name on the entity and in the table differ: BranchId on the entity is stored
        /// in the Id column of Branch.
        /// </summary>
        public override string PrimaryKeyFieldCode { get { return "BranchId"; } }
        public override string PrimaryKeyDbCode { get { return "Id"; } }
    }
    #endregion

    #region 配送路线
    /// <summary>
    /// 配送路线
    /// </summary>
    [ContainDetails(true)]
    [NeedUpload(false)]
    [ApiClientType(typeof(PickingClient))]
    public class DeliveryWayEntityAgent : EntityAgent<CybeLix.DeliveryWayEntity>
    {
        public DeliveryWayEntityAgent(CybeLix.DeliveryWayEntity entity) : base(entity) { }

        public override string Name { get { return "配送路线"; } }

        /// <summary>
        /// Empties DeliveryWay only; the route entries in DeliveryWayEntry are cleared separately
        /// by DeleteAllDetailCmd.
        /// </summary>
        public override IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteAllCmd.CommandText = "delete from DeliveryWay  ";
                }
                return _deleteAllCmd;
            }
        }

        /// <summary>
        /// Unlike the branch agent, the ID is bound directly without VarToStr, so the parameter
        /// carries whatever type Entity.ID has, while Name is still converted.
        /// </summary>
        public override IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _insertCommand.CommandText =
                    @"insert into DeliveryWay(ID,Name) values (@ID,@Name);";

                    _insertCommand.Parameters.Add(new SQLiteParameter("@ID", Entity.ID));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                }
                return _insertCommand;
            }
        }
        /// <summary>
        /// Builds one insert per element of DeliveryWayList, in list order, and caches the list. An
        /// empty list yields no commands, and a null DeliveryWayList would throw in the foreach.
        /// </summary>
        public override List<IDbCommand> InsertDetailsCommands
        {
            get
            {
                if (_insertDetailsCommands == null)
                {
                    _insertDetailsCommands = new List<IDbCommand>();
                    foreach (var f in Entity.DeliveryWayList)
                    {
                        // Each entry gets its own command object and parameters rather than
                        // sharing one command with changing values, so the cached commands stay
                        // independent of each other.
                        IDbCommand cmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                        cmd.CommandText =
                        @"insert into DeliveryWayEntry(FlowId, ID,Sequence,BranchId ) values ( @FlowId,@ID,@Sequence ,@BranchId);";
                        cmd.Parameters.Add(new SQLiteParameter("@FlowId", f.FlowId));
                        // Every entry row takes the parent route's ID from this.Entity rather than
                        // from the entry, tying each DeliveryWayEntry row to the route written by
                        // InsertCommand. Example: a route with ID 7 and entries of Sequence 1 and
                        // 2 gives two rows, both with ID 7.
                        cmd.Parameters.Add(new SQLiteParameter("@ID", this.Entity.ID));
                        cmd.Parameters.Add(new SQLiteParameter("@Sequence", f.Sequence));
                        cmd.Parameters.Add(new SQLiteParameter("@BranchId", f.BranchId));
                        _insertDetailsCommands.Add(cmd);
                    }
                }
                return _insertDetailsCommands;
            }
        }

        /// <summary>
        /// Clears every DeliveryWayEntry row for all routes, not just the entries of this agent's
        /// route.
        /// </summary>
        public override IDbCommand DeleteAllDetailCmd
        {
            get
            {
                if (_deleteAllDetailCmd == null)
                {
                    _deleteAllDetailCmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteAllDetailCmd.CommandText = "delete from DeliveryWayEntry ";
                }
                return _deleteAllDetailCmd;
            }
        }
       
        /// <summary>
        /// Deletes only the route header by ID; its DeliveryWayEntry rows stay in place unless
        /// removed through DeleteAllDetailCmd.
        /// </summary>
        public override IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteCommand.CommandText = "delete from DeliveryWay where ID=@ID;";
                    _deleteCommand.Parameters.Add(new SQLiteParameter("@ID", this.Entity.ID));
                }
                return _deleteCommand;
            }
        }

        /// <summary>
        /// Both key codes are FlowId, the same name on the entity and in the database.
        /// </summary>
        public override string PrimaryKeyFieldCode { get { return "FlowId"; } }
        public override string PrimaryKeyDbCode { get { return "FlowId"; } }
    }
    #endregion

    #region 字典信息
    /// <summary>
    /// 字典信息
    /// </summary>
    [NeedResetFlagOnServer(false)]
    [ApiClientType(typeof(SysClient))]
    public class DictTableEntityAgent : EntityAgent<CybeLix.DictTableEntity>
    {
        public DictTableEntityAgent(CybeLix.DictTableEntity entity) : base(entity) { }

        public override string Name { get { return "字典信息"; } }
        /// <summary>
        /// Clears the entire DictTable with no filter.
        /// </summary>
        public override IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteAllCmd.CommandText = "delete from DictTable  ";
                }
                return _deleteAllCmd;
            }
        }

        /// <summary>
        /// Writes one dictionary option; all four values go through VarToStr, FlowId included.
        /// </summary>
        public override IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _insertCommand.CommandText =
                    @"insert into DictTable(
                                                        DictType
                                                        ,OptionId 
                                                        ,OptionName
                                                        ,FlowId)
                                                 values (@DictType
                                                        ,@OptionId 
                                                        ,@OptionName
                                                        ,@FlowId);";
                    // Parameters are matched by name, so adding FlowId first here has no effect on
                    // where it lands in the column list.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@FlowId", BaseUtil.VarToStr(this.Entity.FlowId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DictType", BaseUtil.VarToStr(this.Entity.DictType)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@OptionId", BaseUtil.VarToStr(this.Entity.OptionId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@OptionName", BaseUtil.VarToStr(this.Entity.OptionName)));
                }
                return _insertCommand;
            }

        }
        /// <summary>
        /// Rows are found by the pair DictType and OptionId, so only FlowId and OptionName can
        /// change through this command; changing either key part takes a delete followed by an
        /// insert.
        /// </summary>
        public override IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _updateCommand.CommandText = @"update DictTable set FlowId=@FlowId
                                                        ,OptionName=@OptionName 
                                                 where DictType=@DictType and OptionId=@OptionId;";
                    _updateCommand.Parameters.Add(new SQLiteParameter("@FlowId", BaseUtil.VarToStr(this.Entity.FlowId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@OptionName", BaseUtil.VarToStr(this.Entity.OptionName)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DictType", BaseUtil.VarToStr(this.Entity.DictType)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@OptionId", BaseUtil.VarToStr(this.Entity.OptionId)));
                }
                return _updateCommand;
            }
        }
        /// <summary>
        /// Uses the same two-part key as the update, so it removes only rows whose DictType and
        /// OptionId both match this entity.
        /// </summary>
        public override IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _deleteCommand.CommandText = "delete from DictTable where DictType=@DictType and OptionId=@OptionId;";
                    _deleteCommand.Parameters.Add(new SQLiteParameter("@DictType", BaseUtil.VarToStr(this.Entity.DictType)));
                    _deleteCommand.Parameters.Add(new SQLiteParameter("@OptionId", BaseUtil.VarToStr(this.Entity.OptionId)));
                }
                return _deleteCommand;
            }
        }

        /// <summary>
        /// The composite key is reported as one comma-joined string of the two names, identical on
        /// the entity and in the table.
        /// </summary>
        public override string PrimaryKeyFieldCode { get { return "DictType,OptionId"; } }
        public override string PrimaryKeyDbCode { get { return "DictType,OptionId"; } }
    }
    #endregion
}

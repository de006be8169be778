/*
 * Builds the SQLite commands that store one PickBranchItemEntity in the local PickBranchItem
 * table, keyed by FlowId: full insert, an update of PickTime and Flag only, delete by FlowId,
 * delete of all rows, and a two-step delete staged through Temp_Deleted. Each command is created
 * on first access and cached, so its parameters keep the entity values read at that time. Some
 * fields are bound as raw entity values, others through BaseUtil.VarToStr, and both date fields
 * are formatted as yyyy-MM-dd HH:mm:ss text.
 */
using System;
using System.Data;
using System.Data.SQLite;
using CybeLix;
using Quanerel.Core;

namespace PriroVex.Entity
{
    [ApiClientType(typeof(PickingClient))]
    public class PickBranchItemEntityAgent : EntityAgent<PickBranchItemEntity>
    {
        public PickBranchItemEntityAgent(PickBranchItemEntity entity)
            : base(entity)
        {

        }


        public override string Name
        {
            get { return "拣货单"; }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        public override bool IsDelete
        {
            // Func is upper-cased first, so "d" and "D" both mark a delete; a null Func throws
            // instead of returning false.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        /// <summary>
        /// 主键值
        /// </summary>
        public override string KeyWordValue
        {
            get { return BaseUtil.VarToStr(Entity.FlowId); }
        }

        #region Sql操作
        public override IDbCommand TempInsertCommand
        {
            get
            {
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    // Temp_Deleted receives the FlowId passed through BaseUtil.VarToStr, while
                    // TempDeleteCommand compares Temp_Deleted.Id with the FlowId column.
                    _tempInsertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.FlowId)));
                }
                return _tempInsertCommand;
            }
        }

        public override IDbCommand TempDeleteCommand
        {
            get
            {
                if (_tempDeleteCommand == null)
                {
                    _tempDeleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Removes every PickBranchItem whose FlowId is staged in Temp_Deleted, so all
                    // TempInsertCommand calls for the batch must run first; Temp_Deleted itself is
                    // left unchanged.
                    _tempDeleteCommand.CommandText = @"delete from PickBranchItem 
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=PickBranchItem.FlowId limit 1) ";
                }
                return _tempDeleteCommand;
            }
        }

        public override IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Clears the whole table with no filter, whichever entity this agent holds.
                    _deleteAllCmd.CommandText = @"delete from PickBranchItem  ";
                }
                return _deleteAllCmd;
            }
        }

        public override IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // 18 columns and 18 parameters; the two lists must keep the same order.
                    _insertCommand.CommandText = @"insert into PickBranchItem(
                            FlowId
                            ,SheetId
                            ,Sequence
                            ,PickState
                            ,BranchId
                            ,ItemId
                            ,Barcode
                            ,BoxId
                            ,OperId
                            ,PickTime
                            ,PsQty
                            ,PickQty
                            ,DiffQty
                            ,Flag
                            ,OperDate
                            ,Memo
                            ,SaleFlag
                            ,CustomerName
                        )
                        values (
                            @FlowId
                            ,@SheetId
                            ,@Sequence
                            ,@PickState
                            ,@BranchId
                            ,@ItemId
                            ,@Barcode
                            ,@BoxId
                            ,@OperId
                            ,@PickTime
                            ,@PsQty
                            ,@PickQty
                            ,@DiffQty
                            ,@Flag
                            ,@OperDate
                            ,@Memo
                            ,@SaleFlag
                            ,@CustomerName
                        );";
                    // FlowId, Sequence, the three quantities, Flag, Memo, SaleFlag and
                    // CustomerName go in as raw entity values, the other ids and codes through
                    // BaseUtil.VarToStr.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@FlowId", Entity.FlowId));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SheetId", BaseUtil.VarToStr(Entity.SheetId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Sequence", Entity.Sequence));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@PickState", BaseUtil.VarToStr(Entity.PickState)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@BoxId", BaseUtil.VarToStr(Entity.BoxId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@OperId", BaseUtil.VarToStr(Entity.OperId)));
                    // PickTime goes through BaseUtil.VarToDate and a fixed zero-padded 24-hour
                    // pattern, so 2:05:09 p.m. is stored as 14:05:09 after the date; OperDate uses
                    // the same pattern, and year-first padded text sorts in time order.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@PickTime", BaseUtil.VarToDate(Entity.PickTime).ToString("yyyy-MM-dd HH:mm:ss")));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@PsQty", Entity.PsQty));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@PickQty", Entity.PickQty));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DiffQty", Entity.DiffQty));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Flag", Entity.Flag));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@OperDate", BaseUtil.VarToDate(Entity.OperDate).ToString("yyyy-MM-dd HH:mm:ss")));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Memo", Entity.Memo));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SaleFlag", Entity.SaleFlag));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@CustomerName", Entity.CustomerName));
                }
                return _insertCommand;
            }
        }

        public override IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Only PickTime and Flag change; every other column keeps what the insert
                    // stored, and a FlowId with no matching row changes nothing.
                    _updateCommand.CommandText = @"update PickBranchItem set PickTime=@PickTime, Flag=@Flag
                        where FlowId=@FlowId;";
                    _updateCommand.Parameters.Add(new SQLiteParameter("@FlowId", Entity.FlowId));
                    // Same date pattern as the insert, so updated and inserted PickTime values
                    // share one text form.
                    _updateCommand.Parameters.Add(new SQLiteParameter("@PickTime", BaseUtil.VarToDate(Entity.PickTime).ToString("yyyy-MM-dd HH:mm:ss")));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Flag", Entity.Flag));
                }
                return _updateCommand;
            }
        }

        public override IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Deletes just the row with this entity's FlowId, unlike DeleteAllCmd.
                    _deleteCommand.CommandText = @"delete from PickBranchItem where FlowId=@FlowId;";
                    _deleteCommand.Parameters.Add(new SQLiteParameter("@FlowId", Entity.FlowId));
                }
                return _deleteCommand;
            }
        }
        #endregion Sql操作

        /// <summary>
        /// Property name and column name are both FlowId here, so a key lookup by either name uses
        /// the same word.
        /// </summary>
        public override string PrimaryKeyFieldCode
        {
            get { return "FlowId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "FlowId"; }
        }
    }
}

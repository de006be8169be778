/*
 * Builds the SQLite commands that copy one picking-group record and its item and operator child
 * rows into the local database reached through PosDataConn. Each command property creates its
 * command on first read, binds the entity's current values as parameters, and returns that same
 * cached command afterwards. Deletions take two routes: by key through DeleteCommand, or in bulk
 * by first inserting keys into Temp_Deleted and then running TempDeleteCommand and
 * TempDelDetailCmd, which remove every row whose PickingNo matches a stored Id. The key properties
 * and IsDelete report which record this is and whether it marks a deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanerel.Core;
using CybeLix;
using PriroVex.Entity;

namespace PriroVex.Entity
{
    /// <summary>
    /// Marks the picking group as a master record with detail rows, which the PickingItem and
    /// PickingOperator commands below supply.
    /// </summary>
    [ContainDetails(true)] /*主表是否有从表*/ 
    [ApiClientType(typeof(PickingClient))]/*此实体与服务器交互的方式，服务器提供了哪些接口给它调用*/
    public class PickingEntityAgent
        : EntityAgent<PickingEntity>
    {
        public PickingEntityAgent(PickingEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "拣货组"; }
        }

        public override bool IsDelete
        {
            // A record counts as deleted when Func equals "D" after upper-casing, so "d" and "D"
            // both qualify; Func has to be set for this call to succeed.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            // The picking number is passed through BaseUtil.VarToStr, the same conversion applied
            // to every parameter value below.
            get { return BaseUtil.VarToStr(Entity.PickingNo); }
        }

        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                // Built once and cached, so @Id holds Entity.PickingNo as it was at first access
                // and later changes to the entity do not reach this command.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values (@Id);";
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.PickingNo)));
                }
                return _tempInsertCommand;
            }
        }

        public override System.Data.IDbCommand TempDeleteCommand
        {
            get
            {
                if (_tempDeleteCommand == null)
                {
                    _tempDeleteCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Removes every Picking row whose PickingNo equals any Id already in
                    // Temp_Deleted; it takes no parameters, so it acts on whatever keys were
                    // inserted before it runs and removes nothing when that table is empty.
                    _tempDeleteCommand.CommandText = @"
                        delete from Picking 
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=PickingNo limit 1) ";
                }
                return _tempDeleteCommand;
            }
        }

        public override System.Data.IDbCommand TempDelDetailCmd
        {
            get
            {
                if (_tempDelDetailCmd == null)
                {
                    _tempDelDetailCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Clears both child tables for the same set of keys as TempDeleteCommand; each
                    // EXISTS check stops at the first matching Temp_Deleted row, so duplicate Ids
                    // there change nothing.
                    _tempDelDetailCmd.CommandText = @"
                        delete from PickingItem
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=PickingNo limit 1);
                        delete from PickingOperator
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=PickingNo limit 1);";
                }
                return _tempDelDetailCmd;
            }
        }

        public override System.Data.IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Clears only the master table; PickingItem and PickingOperator rows stay,
                    // unlike DeleteAllDetailCmd.
                    _deleteAllCmd.CommandText = @"delete from Picking ";
                }
                return _deleteAllCmd;
            }
        }

        public override System.Data.IDbCommand DeleteAllDetailCmd
        {
            get
            {
                if (_deleteAllDetailCmd == null)
                {
                    _deleteAllDetailCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Wipes the master table and both child tables as three statements run in
                    // order.
                    _deleteAllDetailCmd.CommandText = @"
                        delete from Picking;
                        delete from PickingItem;
                        delete from PickingOperator; ";
                }
                return _deleteAllDetailCmd;
            }
        }

        public override System.Data.IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Writes only the two master columns; child rows go through
                    // InsertDetailsCommands.
                    _insertCommand.CommandText = @"
                        insert into Picking(  
                            PickingNo
                            ,PickingName
                        )
                        values (
                            @PickingNo
                            ,@PickingName
                        );";
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingNo", BaseUtil.VarToStr(Entity.PickingNo)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingName", BaseUtil.VarToStr(Entity.PickingName)));
                }
                return _insertCommand;
            }
        }

        public override List<System.Data.IDbCommand> InsertDetailsCommands
        {
            get
            {
                // The list is built once from the detail collections at first access, so items or
                // operators added afterwards get no command.
                if (_insertDetailsCommands == null)
                {
                    _insertDetailsCommands = new List<System.Data.IDbCommand>();
                    string sql = @"insert into PickingItem(
                            PickingNo,
                            Sequence,
                            ItemId,
                            Barcode
                         )
                         values (
                            @PickingNo,
                            @Sequence,
                            @ItemId,
                            @Barcode
                         );";
                    // One command per PickingItem, all sharing this SQL text but each bound to
                    // that detail's own PickingNo rather than the master's; three items, for
                    // example, put three commands at the front of the list.
                    foreach (PickingItemEntity detail in Entity.PickingItem)
                    {
                        var sqliteCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                        sqliteCmd.CommandText = sql;
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingNo", BaseUtil.VarToStr(detail.PickingNo)));
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Sequence", BaseUtil.VarToStr(detail.Sequence)));
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(detail.ItemId)));
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(detail.Barcode)));
                        _insertDetailsCommands.Add(sqliteCmd);
                    }

                    // Operators are optional: a null collection adds no commands, and any operator
                    // commands come after all item commands.
                    if (Entity.PickingOperator != null)
                    {
                        sql = @"insert into PickingOperator(
                                PickingNo,
                                OperatoeId
                            )
                            values(
                                @PickingNo,
                                @OperatoeId
                            );";

                        foreach (PickingOperatorEntity detail in Entity.PickingOperator)
                        {
                            var sqliteCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                            sqliteCmd.CommandText = sql;
                            sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingNo", BaseUtil.VarToStr(detail.PickingNo)));
                            sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperatoeId", BaseUtil.VarToStr(detail.OperatoeId)));
                            _insertDetailsCommands.Add(sqliteCmd);
                        }
                    }
                }
                return _insertDetailsCommands;
            }
        }

        public override System.Data.IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Only PickingName is rewritten, matched by PickingNo; detail rows are not
                    // touched here.
                    _updateCommand.CommandText = @"update Picking set 
                                                    PickingName=@PickingName
                                                 where PickingNo=@PickingNo;";
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingNo", BaseUtil.VarToStr(Entity.PickingNo)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingName", BaseUtil.VarToStr(Entity.PickingName)));
                }
                return _updateCommand;
            }
        }

        public override System.Data.IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // The single @PickingNo parameter is used by all three statements, so the
                    // master row and its item and operator rows are removed for the same key.
                    _deleteCommand.CommandText = @"
                        delete from Picking where PickingNo=@PickingNo;
                        delete from PickingItem where PickingNo=@PickingNo;
                        delete from PickingOperator where PickingNo=@PickingNo; ";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PickingNo", BaseUtil.VarToStr(Entity.PickingNo)));
                }
                return _deleteCommand;
            }
        }

        #endregion

        /// <summary>
        /// Entity property and database column share the name PickingNo here, unlike the unit agent
        /// where UnitId maps to column Id.
        /// </summary>
        public override string PrimaryKeyFieldCode
        {
            get { return "PickingNo"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "PickingNo"; }
        }
    }
}

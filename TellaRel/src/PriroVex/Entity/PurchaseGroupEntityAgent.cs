/*
 * Turns one purchase-group record into SQLite commands on the local POS database: the header row
 * in PurchaseGroup, plus its entries and operators in PurchaseGroupEntry and
 * PurchaseGroupOperator, all linked by GroupId. Each command property builds its command on first
 * read, binds values from Entity at that moment, and returns the cached object while its field
 * stays set. The Temp_ commands work as a pair: TempInsertCommand stages a GroupId in
 * Temp_Deleted, and TempDeleteCommand and TempDelDetailCmd then remove rows for every staged key.
 * Staging has to run before those deletes, because an empty Temp_Deleted makes them remove
 * nothing.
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
    /// Mirrors a purchase group and its PurchaseGroupEntry and PurchaseGroupOperator detail rows.
    /// The ApiClientType attribute names PickingClient, as it does for picking groups.
    /// </summary>
    [ContainDetails(true)] /*主表是否有从表*/ 
    [ApiClientType(typeof(PickingClient))]/*此实体与服务器交互的方式，服务器提供了哪些接口给它调用*/
    public class PurchaseGroupEntityAgent
        : EntityAgent<PurchaseGroupEntity>
    {
        /// <summary>
        /// The entity is handed to the base class, and every command below reads its values through
        /// Entity. This constructor checks nothing.
        /// </summary>
        public PurchaseGroupEntityAgent(PurchaseGroupEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            // The label is fixed and does not depend on the record.
            get { return "采购组"; }
        }

        public override bool IsDelete
        {
            // Func is treated the same way as in the picking adapter: "D" in any case means
            // delete, and a null Func throws.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            // This is the same GroupId text that TempInsertCommand stages, so the keyword and the
            // staged key match for a given record.
            get { return BaseUtil.VarToStr(Entity.GroupId); }
        }

        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                // The null check means the command is built only once, with @Id taken from
                // Entity.GroupId at that first read. Changing GroupId afterwards does not change
                // the staged value.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Stages GroupId in Temp_Deleted, where the bulk delete commands match against
                    // it.
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values (@Id);";
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.GroupId)));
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
                    // GroupId is unqualified, so it binds to the PurchaseGroup row being tested as
                    // long as Temp_Deleted has no column of that name. The SysSetting adapter
                    // qualifies its column instead. No parameter is bound, so every key in
                    // Temp_Deleted is acted on, not only this entity's GroupId.
                    _tempDeleteCommand.CommandText = @"
                        delete from PurchaseGroup 
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=GroupId limit 1) ";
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
                    // Like TempDeleteCommand, this binds no parameter. It clears detail rows for
                    // every key present in Temp_Deleted.
                    _tempDelDetailCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Both detail tables are matched on GroupId against the staged keys.
                    _tempDelDetailCmd.CommandText = @"
                        delete from PurchaseGroupEntry
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=GroupId limit 1);
                        delete from PurchaseGroupOperator
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=GroupId limit 1);";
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
                    // Running this without DeleteAllDetailCmd leaves entry and operator rows
                    // behind whose GroupId no longer has a header row.
                    _deleteAllCmd.CommandText = @"delete from PurchaseGroup ";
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
                    // Unlike the picking adapter, this command clears only the two detail tables.
                    // The header table is cleared by DeleteAllCmd.
                    _deleteAllDetailCmd.CommandText = @"
                        delete from PurchaseGroupEntry;
                        delete from PurchaseGroupOperator; ";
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
                    // Only the two header columns are written, and both are bound as the text that
                    // BaseUtil.VarToStr returns.
                    _insertCommand.CommandText = @"
                        insert into PurchaseGroup(GroupId, GroupName)
                        values (@GroupId ,@GroupName);";
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupId", BaseUtil.VarToStr(Entity.GroupId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupName", BaseUtil.VarToStr(Entity.GroupName)));
                }
                return _insertCommand;
            }
        }

        /// <summary>
        /// Entry rows come first, then operator rows. A null PurchaseGroupEntry throws, while a
        /// null PurchaseGroupOperator is skipped.
        /// </summary>
        public override List<System.Data.IDbCommand> InsertDetailsCommands
        {
            get
            {
                if (_insertDetailsCommands == null)
                {
                    _insertDetailsCommands = new List<System.Data.IDbCommand>();
                    // The SQL text is shared across rows, but each row gets its own command object
                    // with its own parameters, so each command can run on its own.
                    string sql = @"insert into PurchaseGroupEntry(GroupId, Sequence, ItemId, Barcode)
                         values (@GroupId, @Sequence, @ItemId, @Barcode );";
                    foreach (PurchaseGroupEntryEntity detail in Entity.PurchaseGroupEntry)
                    {
                        var sqliteCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                        sqliteCmd.CommandText = sql;
                        // The detail row's own GroupId is bound rather than the header's. For
                        // example, a group with 3 entries and 2 operators yields 5 commands: the
                        // entries at indexes 0 to 2 and the operators at 3 to 4.
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupId", BaseUtil.VarToStr(detail.GroupId)));
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Sequence", BaseUtil.VarToStr(detail.Sequence)));
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(detail.ItemId)));
                        sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(detail.Barcode)));
                        _insertDetailsCommands.Add(sqliteCmd);
                    }

                    // An empty operator collection also adds nothing, so the list holds only the
                    // entry commands.
                    if (Entity.PurchaseGroupOperator != null)
                    {
                        // OperatoeId must match the column name exactly as it is spelled in the
                        // table.
                        sql = @"insert into PurchaseGroupOperator(GroupId, OperatoeId)
                            values(@GroupId, @OperatoeId);";

                        foreach (PurchaseGroupOperatorEntity detail in Entity.PurchaseGroupOperator)
                        {
                            var sqliteCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                            sqliteCmd.CommandText = sql;
                            sqliteCmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupId", BaseUtil.VarToStr(detail.GroupId)));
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
                    // The update is keyed by GroupId. If no PurchaseGroup row matches, the
                    // statement changes nothing and does not insert a row.
                    _updateCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Only GroupName is rewritten. The detail rows are left as they are.
                    _updateCommand.CommandText = @"update PurchaseGroup set 
                                                    GroupName=@GroupName
                                                 where GroupId=@GroupId;";
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupId", BaseUtil.VarToStr(Entity.GroupId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupName", BaseUtil.VarToStr(Entity.GroupName)));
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
                    // The detail deletes do not depend on a header row existing, so orphaned
                    // entries and operators under this GroupId are removed as well.
                    _deleteCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Three statements on the one @GroupId parameter remove the group together
                    // with its entries and operators.
                    _deleteCommand.CommandText = @"
                        delete from PurchaseGroup where GroupId=@GroupId;
                        delete from PurchaseGroupEntry where GroupId=@GroupId;
                        delete from PurchaseGroupOperator where GroupId=@GroupId; ";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@GroupId", BaseUtil.VarToStr(Entity.GroupId)));
                }
                return _deleteCommand;
            }
        }

        #endregion

        public override string PrimaryKeyFieldCode
        {
            // The entity property and the table column share the name GroupId.
            get { return "GroupId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "GroupId"; }
        }
    }
}

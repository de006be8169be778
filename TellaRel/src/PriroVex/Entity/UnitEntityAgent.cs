/*
 * Builds the SQLite commands that copy one unit record into the local Unit table through
 * PosDataConn. Each command property creates its command on first read, binds the entity's current
 * values, and returns the cached command afterwards. The unit has no detail rows, so there are
 * only master-table insert, update and delete commands plus two bulk delete routes: through keys
 * stored in Temp_Deleted, or all rows at once. The entity's UnitId property is stored in the
 * column Id, which is why the two key-name properties differ.
 */
using System;
using System.Linq;
using Quanerel.Core;
using CybeLix;
using PriroVex.Entity;

namespace PriroVex.Entity
{
    [ApiClientType(typeof(ItemClient))]/*此实体与服务器交互的方式，服务器提供了哪些接口给它调用*/
    public class UnitEntityAgent
        : EntityAgent<UnitEntity>
    {
        public UnitEntityAgent(UnitEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "包装单位"; }
        }

        public override bool IsDelete
        {
            // Deletion is flagged by Func equal to "D" in either letter case; Func has to be set.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            get { return BaseUtil.VarToStr(Entity.UnitId); }
        }

        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                // Cached after first access, so @Id keeps the UnitId value from that moment.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.UnitId)));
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
                    // Deletes every Unit row whose Id is listed in Temp_Deleted; with no keys
                    // stored there it removes nothing, so the key inserts have to run first.
                    _tempDeleteCommand.CommandText = @"delete from Unit 
                         where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=Unit.Id limit 1) ";
                }
                return _tempDeleteCommand;
            }
        }

        public override System.Data.IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Removes all units; this entity has no child tables, so nothing else is
                    // cleared.
                    _deleteAllCmd.CommandText = @"delete from Unit ";
                }
                return _deleteAllCmd;
            }
        }

        public override System.Data.IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Entity.UnitId is bound to column Id, with Name and Memo copied alongside it.
                    _insertCommand.CommandText = @"insert into Unit(Id,Name,Memo)
                                                 values (@Id,@Name,@Memo);";
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.UnitId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Memo", BaseUtil.VarToStr(Entity.Memo)));
                }
                return _insertCommand;
            }
        }

        public override System.Data.IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Name and Memo are overwritten for the row whose Id equals UnitId; if no such
                    // row exists the update changes nothing.
                    _updateCommand.CommandText = @"update Unit set Name=@Name,Memo=@Memo 
                                                 where Id=@Id;";
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.UnitId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Memo", BaseUtil.VarToStr(Entity.Memo)));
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
                    // Removes one unit by key; unlike the picking agent there are no detail
                    // deletes.
                    _deleteCommand.CommandText = @"delete from Unit where Id=@Id;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.UnitId)));
                }
                return _deleteCommand;
            }
        }
        
        #endregion

        public override string PrimaryKeyFieldCode
        {
            // This is the entity-side key name; PrimaryKeyDbCode gives the column name Id that
            // every SQL statement above uses.
            get { return "UnitId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "Id"; }
        }
    }
}

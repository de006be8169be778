/*
 * Maps one product-category record from the server onto the local ItemCls table. Each command
 * getter builds a SQLite command on PosDataConn the first time it is read, keeps it in a
 * base-class field, and binds the entity's values at that moment. The sync engine creates one
 * agent per record, so each agent's commands carry only that record. Deletes are staged:
 * TempInsertCommand puts the ClsId into Temp_Deleted, and after all records TempDeleteCommand
 * removes every staged ItemCls row in one statement.
 */
using CybeLix;
using Quanerel.Core;

namespace PriroVex.Entity
{
    /// <summary>
    /// 商品类别：ItemClsEntity 写入本地 ItemCls 表（实体的 ClsId 对应表的 Id）
    /// </summary>
    [ApiClientType(typeof(ItemClient))]
    public class ItemClsEntityAgent
        : EntityAgent<ItemClsEntity>
    {
        public ItemClsEntityAgent(ItemClsEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "商品类别"; }
        }

        public override bool IsDelete
        {
            // Compares the upper-cased Func with "D", so "d" also marks a delete. Any other value
            // sends the record through update or insert.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            // The key as a string: the same VarToStr(ClsId) value that the commands bind to @Id.
            get { return BaseUtil.VarToStr(Entity.ClsId); }
        }

        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                // Built once per agent, with the parameter values read from Entity here. A change
                // to Entity after the first read does not reach the command.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ClsId)));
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
                    // Takes no parameter and matches everything staged in Temp_Deleted, so any
                    // ItemCls agent's copy deletes the same rows. The engine runs the last agent's
                    // copy after its loop.
                    _tempDeleteCommand.CommandText = @"delete from ItemCls 
                         where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=ItemCls.Id limit 1) ";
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
                    // Has no parameter and never reads Entity, so it also works on the blank
                    // entity the engine creates for a full reload.
                    _deleteAllCmd.CommandText = @"delete from ItemCls ";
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
                    _insertCommand.CommandText = @"insert into ItemCls(Id,Name,ParentId,ClsLevel)
                        values (@Id,@Name,@ParentId,@ClsLevel);";
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ClsId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ParentId", BaseUtil.VarToStr(Entity.ParentId)));
                    // ClsLevel is bound as it is, not passed through VarToStr like the other three
                    // values.
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ClsLevel", Entity.ClsLevel));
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
                    // Affects zero rows when the Id is not stored yet, and the engine then falls
                    // back to InsertCommand.
                    _updateCommand.CommandText = @"update ItemCls set Name=@Name,ParentId=@ParentId,ClsLevel=@ClsLevel
                        where Id=@Id;";
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ClsId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ParentId", BaseUtil.VarToStr(Entity.ParentId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ClsLevel", Entity.ClsLevel));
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
                    _deleteCommand.CommandText = @"delete from ItemCls where Id=@Id;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ClsId)));
                }
                return _deleteCommand;
            }
        }

        #endregion

        public override string PrimaryKeyFieldCode
        {
            // Names the entity property that holds the key. PrimaryKeyDbCode names the column it
            // is written to, so ClsId goes into Id.
            get { return "ClsId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "Id"; }
        }
    }
}

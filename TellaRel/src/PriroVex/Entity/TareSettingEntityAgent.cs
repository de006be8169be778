/*
 * Maps one tare (preset container) record onto SQL commands against the local SQLite TareSetting
 * table for a synchronisation framework whose base class runs them. Each command property builds
 * its SQLiteCommand on first access, binds values read from the wrapped entity at that moment, and
 * returns the same object afterwards. Deletions can go row by row through DeleteCommand or as a
 * batch: TempInsertCommand collects ids in Temp_Deleted, then TempDeleteCommand removes every
 * matching row. After a change is applied, ExecAdditionAction refreshes the in-memory tare list.
 */
using CybeLix;
using Quanerel.Core;
using System.Data;
using System.Data.SQLite;
using TellaRel.App_Code;

namespace PriroVex.Entity
{
    [ApiClientType(typeof(PickingClient))]
    public class TareSettingEntityAgent : EntityAgent<TareSettingEntity>
    {
        public TareSettingEntityAgent(TareSettingEntity entity) :
            base(entity)
        {
        }
        /// <summary>
        /// 对象中文名称
        /// </summary>
        public override string Name
        {
            get { return "预置框"; }
        }

        /// <summary>
        /// 是否删除命令
        /// </summary>
        public override bool IsDelete
        {
            // Func "D" or "d" marks a delete record; any other value is treated as insert or
            // update.
            get { return this.Entity.Func.ToUpper().Equals("D"); }
        }



        /// <summary>
        /// 关键词，用于日志
        /// </summary>
        public override string KeyWordValue
        {
            get
            {
                // The id turned into a string is what log entries show for this record.
                return BaseUtil.VarToStr(this.Entity.Id);
            }
        }

        /// <summary>
        /// 本地临时插入操作命令
        /// </summary>
        public override IDbCommand TempInsertCommand
        {
            get
            {
                // Parameter values are captured here on the first call, so changing the entity
                // afterwards does not change what a cached command writes.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Only the id is staged; the matching rows are removed later as a batch by
                    // TempDeleteCommand.
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id)";
                    _tempInsertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.Id)));
                }
                return _tempInsertCommand;
            }

        }

        /// <summary>
        /// 本地临时删除操作命令
        /// </summary>
        public override IDbCommand TempDeleteCommand
        {
            get
            {
                if (_tempDeleteCommand == null)
                {
                    _tempDeleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Removes every TareSetting row whose Id was staged in Temp_Deleted, so the
                    // staging inserts must run first.
                    _tempDeleteCommand.CommandText = @"delete from TareSetting 
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id= TareSetting.Id limit 1)";
                }
                return _tempDeleteCommand;
            }
        }
        /// <summary>
        /// 插入操作命令
        /// </summary>
        public override IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);

                    _insertCommand.CommandText = @"insert into TareSetting(Id, Name, TareWeight)
                        values(@Id, @Name, @TareWeight
                        );";


                    _insertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.Id)));

                    _insertCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(this.Entity.Name)));

                    // TareWeight, like every other value, is bound as a string produced by
                    // BaseUtil.VarToStr.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@TareWeight", BaseUtil.VarToStr(this.Entity.TareWeight)));
                }
                return _insertCommand;
            }

        }

        /// <summary>
        /// 更新操作命令
        /// </summary>
        public override IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);

                    // Updates by Id; if no row has that Id, nothing changes and no row is added.
                    _updateCommand.CommandText = @"
                        update TareSetting set Name=@Name, TareWeight=@TareWeight where Id=@Id;";

                    _updateCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.Id)));

                    _updateCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(this.Entity.Name)));

                    _updateCommand.Parameters.Add(new SQLiteParameter("@TareWeight", BaseUtil.VarToStr(this.Entity.TareWeight)));
                }
                return _updateCommand;
            }

        }


        public override IDbCommand DeleteAllCmd
        {

            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Clears the whole table and takes no parameters.
                    _deleteAllCmd.CommandText = @"delete from TareSetting  ";


                }
                return _deleteAllCmd;
            }
        }
        /// <summary>
        /// 删除操作命令
        /// </summary>
        public override IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Deletes a single row by Id, unlike the batch path through Temp_Deleted.
                    _deleteCommand.CommandText = @"delete from TareSetting where Id=@Id;";

                    _deleteCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(this.Entity.Id)));
                }
                return _deleteCommand;
            }
        }
        #region 根据主键处理

        /// <summary>
        /// 代表主键的程序代码属性名称
        /// </summary>
        public override string PrimaryKeyFieldCode
        {
            get { return "Id"; }
        }
        /// <summary>
        /// 代表主键的数据库代码属性名称
        /// </summary>
        public override string PrimaryKeyDbCode
        {
            get { return "Id"; }
        }


        #endregion
        /// <summary>
        /// 执行AfterRetrieve
        /// </summary>
        public override void ExecAdditionAction()
        {
            // Reloads the buffered tare list so the in-memory copy matches the table after a
            // change.
            BufferList.LoadTareSettingList();


        }
    }
}

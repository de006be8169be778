/*
 * Maps one system setting onto a single SysSetting row keyed by Id, building SQLite commands for
 * staging, staged delete, insert, full update and single delete. Each command is created on first
 * read, binds Entity's values at that moment, and stays cached in its field. The staged path runs
 * TempInsertCommand to put Id into Temp_Deleted, then TempDeleteCommand to remove every SysSetting
 * row whose Id is staged. The class overrides no detail or delete-all commands.
 */
using System.Linq;
using Quanerel.Core;
using CybeLix;
using PriroVex.Entity;

namespace PriroVex.Entity
{
    /// <summary>
    /// Settings have no detail tables and no IsDelete override, so whether a setting is deleted
    /// comes from the base class. NeedResetFlagOnServer(false) is set on this adapter.
    /// </summary>
    [NeedResetFlagOnServer(false)]
    [ApiClientType(typeof(SysClient))]/*此实体与服务器交互的方式，服务器提供了哪些接口给它调用*/
    public class SysSettingEntityAgent
        : EntityAgent<SysSettingEntity>
    {
        /// <summary>
        /// Entity is kept by the base class. All commands read Id, Name, Value, ModifiableFlag and
        /// Description from it.
        /// </summary>
        public SysSettingEntityAgent(SysSettingEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "系统设置"; }
        }

        public override string KeyWordValue
        {
            // Id as text is both the keyword and the value staged in Temp_Deleted, so the two
            // agree for a record.
            get { return BaseUtil.VarToStr(Entity.Id); }
        }
        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                // Built on first read only, so @Id keeps the Id the entity had at that moment.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.Id)));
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
                    // The match is qualified as SysSetting.Id so the Id column of the deleted row
                    // is compared with the staged key.
                    _tempDeleteCommand.CommandText = @"delete from SysSetting 
                         where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=SysSetting.Id limit 1) ";
                }
                return _tempDeleteCommand;
            }
        }

        public override System.Data.IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // All five columns are written as the text from BaseUtil.VarToStr,
                    // ModifiableFlag included.
                    _insertCommand.CommandText = @"insert into SysSetting(
                                                         Id
                                                        ,Name 
                                                        ,Value 
                                                        ,ModifiableFlag 
                                                        ,Description)
                                                 values (@Id
                                                        ,@Name 
                                                        ,@Value 
                                                        ,@ModifiableFlag 
                                                        ,@Description);";
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.Id)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Value", BaseUtil.VarToStr(Entity.Value)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ModifiableFlag", BaseUtil.VarToStr(Entity.ModifiableFlag)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Description", BaseUtil.VarToStr(Entity.Description)));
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
                    // Every column except the key is rewritten from the entity, so a value left
                    // empty on the server becomes empty here too.
                    _updateCommand.CommandText = @"update SysSetting set   Name=@Name 
                                                        ,Value =@Value
                                                        ,ModifiableFlag =@ModifiableFlag
                                                        ,Description=@Description
                                                 where Id=@Id;";
                    // The parameters are named, so adding @Id first while it appears last in the
                    // SQL does not change the binding.
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.Id)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Value", BaseUtil.VarToStr(Entity.Value)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ModifiableFlag", BaseUtil.VarToStr(Entity.ModifiableFlag)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Description", BaseUtil.VarToStr(Entity.Description)));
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
                    // A single statement is enough, since settings have no detail rows to remove
                    // with the header.
                    _deleteCommand.CommandText = @"delete from SysSetting where Id=@Id;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.Id)));
                }
                return _deleteCommand;
            }
        }

        #endregion

        public override string PrimaryKeyFieldCode
        {
            // The entity property and the table column are both named Id, so no name mapping is
            // needed between them.
            get { return "Id"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "Id"; }
        }
    }
}

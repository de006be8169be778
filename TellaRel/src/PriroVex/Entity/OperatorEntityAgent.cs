/*
 * Builds the SQLite commands that mirror one OperatorEntity into the local Operator table: insert,
 * update, delete by id, delete of all rows, and a two-step delete through the Temp_Deleted table.
 * Each command is created on first access, kept in a field and bound to the values the entity
 * holds at that moment, so the agent serves a single entity. The entity's OperatorId becomes the
 * Id column in every command that takes a key. The two-step delete needs TempInsertCommand to run
 * for each id before TempDeleteCommand runs once.
 */
using System;
using System.Data;
using System.Data.SQLite;
using CybeLix;
using Quanerel.Core;

namespace PriroVex.Entity
{
    /// <summary>
    /// Marks OperatorClient as the API client type for this agent.
    /// </summary>
    [ApiClientType(typeof(OperatorClient))]
    public class OperatorEntityAgent : EntityAgent<OperatorEntity>
    {
        /// <summary>
        /// Passes the entity to the base class; every command below reads its values from that
        /// Entity when it is first built.
        /// </summary>
        public OperatorEntityAgent(OperatorEntity entity)
            : base(entity)
        {

        }


        /// <summary>
        /// Returns a fixed label for this entity kind, the same for every entity regardless of its
        /// data.
        /// </summary>
        public override string Name
        {
            get { return "收银员信息"; }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        public override bool IsDelete
        {
            // Func is upper-cased before the compare, so "d" and "D" both give true while "DEL"
            // gives false; a null Func throws NullReferenceException instead of returning false.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        /// <summary>
        /// 主键值
        /// </summary>
        public override string KeyWordValue
        {
            // The key is OperatorId passed through BaseUtil.VarToStr, the same form that is bound
            // to @Id in the insert, update, delete and Temp_Deleted commands.
            get { return BaseUtil.VarToStr(Entity.OperatorId); }
        }

        #region Sql操作
        public override IDbCommand TempInsertCommand
        {
            get
            {
                // Built only once per agent: the Id parameter captures OperatorId at first access,
                // so a later change to the entity does not reach the cached command.
                if (_tempInsertCommand == null)
                {
                    // The as cast yields null when PosDataConn is not a SQLiteConnection, and the
                    // command is then created with no connection.
                    _tempInsertCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Stages one id per call; together with TempDeleteCommand this lets a batch of
                    // ids be collected first and removed with a single statement.
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    _tempInsertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.OperatorId)));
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
                    // Deletes every Operator row whose Id is staged in Temp_Deleted, so it must
                    // run after the TempInsertCommand calls for the batch; with nothing staged it
                    // deletes nothing. It takes no parameters and leaves Temp_Deleted as it is,
                    // and limit 1 stops the subquery at the first match.
                    _tempDeleteCommand.CommandText = @"delete from Operator 
                        where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=Operator.Id limit 1) ";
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
                    // Removes all Operator rows with no condition, whichever entity this agent
                    // holds.
                    _deleteAllCmd.CommandText = @"delete from Operator ";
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
                    // The column list and the values list must keep the same order and count, 21
                    // each; a new column has to be added here, in the values list and as a
                    // parameter below.
                    _insertCommand.CommandText = @"insert into Operator( 
                                                    Id
                                                    ,Name
                                                    ,Status
                                                    ,BranchId
                                                    ,Password
                                                    ,SuperGrantFlag
                                                    ,SubordinateGrantFlag
                                                    ,ParticularGrantFlag
                                                    ,CashierGrant
                                                    ,HideCostPriceFlag
                                                    ,SortingMan
                                                    ,DiscountRate,RequireValidateMacAddr,RoleId,DiscountAmt,SheetDiscountAmtRate,DiscountAmtFlag,CashierFlag,SalesmanFlag,WeixinId,WeixinPhoto)
                                                 values (
                                                     @Id
                                                    ,@Name
                                                    ,@Status
                                                    ,@BranchId
                                                    ,@Password
                                                    ,@SuperGrantFlag
                                                    ,@SubordinateGrantFlag
                                                    ,@ParticularGrantFlag
                                                    ,@CashierGrant
                                                    ,@HideCostPriceFlag
                                                    ,@SortingMan
                                                    ,@DiscountRate,@RequireValidateMacAddr,@RoleId,@DiscountAmt,@SheetDiscountAmtRate
                                                    ,@DiscountAmtFlag,@CashierFlag,@SalesmanFlag,@WeixinId,@WeixinPhoto);";
                    // Every value, flags and amounts included, is bound as the result of
                    // BaseUtil.VarToStr rather than as the raw entity value.
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.OperatorId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Status", BaseUtil.VarToStr(Entity.Status)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@Password", BaseUtil.VarToStr(Entity.Password)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SuperGrantFlag", BaseUtil.VarToStr(Entity.SuperGrantFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SubordinateGrantFlag", BaseUtil.VarToStr(Entity.SubordinateGrantFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@ParticularGrantFlag", BaseUtil.VarToStr(Entity.ParticularGrantFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@CashierGrant", BaseUtil.VarToStr(Entity.CashierGrant)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@HideCostPriceFlag", BaseUtil.VarToStr(Entity.HideCostPriceFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SortingMan", BaseUtil.VarToStr(Entity.SortingMan)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DiscountRate", BaseUtil.VarToStr(Entity.DiscountRate)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@RequireValidateMacAddr", BaseUtil.VarToStr(Entity.RequireValidateMacAddr)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@RoleId", BaseUtil.VarToStr(Entity.RoleId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DiscountAmt", BaseUtil.VarToStr(Entity.DiscountAmt)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SheetDiscountAmtRate", BaseUtil.VarToStr(Entity.SheetDiscountAmtRate)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@DiscountAmtFlag", BaseUtil.VarToStr(Entity.DiscountAmtFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@CashierFlag", BaseUtil.VarToStr(Entity.CashierFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@SalesmanFlag", BaseUtil.VarToStr(Entity.SalesmanFlag)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@WeixinId", BaseUtil.VarToStr(Entity.WeixinId)));
                    _insertCommand.Parameters.Add(new SQLiteParameter("@WeixinPhoto", BaseUtil.VarToStr(Entity.WeixinPhoto)));
                }
                return _insertCommand;
            }
        }

        public override IDbCommand UpdateCommand
        {
            get
            {
                // Same once-only build as the insert command: reusing this command repeats the
                // update with the values captured on its first access.
                if (_updateCommand == null)
                {
                    _updateCommand = new SQLiteCommand(PosDataConn as SQLiteConnection);
                    // Sets every insert column except Id, which only selects the row; if no row
                    // has that Id the statement changes nothing and raises no error.
                    _updateCommand.CommandText = @"update Operator set 
                                                    Name=@Name
                                                    ,Status=@Status
                                                    ,BranchId=@BranchId
                                                    ,Password=@Password
                                                    ,SuperGrantFlag=@SuperGrantFlag
                                                    ,SubordinateGrantFlag=@SubordinateGrantFlag
                                                    ,ParticularGrantFlag=@ParticularGrantFlag
                                                    ,CashierGrant=@CashierGrant
                                                    ,DiscountRate=@DiscountRate
                                                    ,RequireValidateMacAddr=@RequireValidateMacAddr
                                                    ,RoleId=@RoleId
                                                    ,DiscountAmt=@DiscountAmt
                                                    ,SheetDiscountAmtRate=@SheetDiscountAmtRate
                                                    ,DiscountAmtFlag=@DiscountAmtFlag
                                                    ,CashierFlag = @CashierFlag
                                                    ,HideCostPriceFlag = @HideCostPriceFlag
                                                    ,SortingMan=@SortingMan
                                                    ,SalesmanFlag=@SalesmanFlag 
                                                    ,WeixinId=@WeixinId 
                                                    ,WeixinPhoto=@WeixinPhoto 
                                                 where Id=@Id;";
                    // SQLite matches parameters by name, so their order here differs from the SET
                    // list (SortingMan comes before DiscountRate) without effect; still, every one
                    // of the 21 names in the text must be added.
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.OperatorId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Name", BaseUtil.VarToStr(Entity.Name)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Status", BaseUtil.VarToStr(Entity.Status)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@Password", BaseUtil.VarToStr(Entity.Password)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SuperGrantFlag", BaseUtil.VarToStr(Entity.SuperGrantFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SubordinateGrantFlag", BaseUtil.VarToStr(Entity.SubordinateGrantFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@ParticularGrantFlag", BaseUtil.VarToStr(Entity.ParticularGrantFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@CashierGrant", BaseUtil.VarToStr(Entity.CashierGrant)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SortingMan", BaseUtil.VarToStr(Entity.SortingMan)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DiscountRate", BaseUtil.VarToStr(Entity.DiscountRate)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@RequireValidateMacAddr", BaseUtil.VarToStr(Entity.RequireValidateMacAddr)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@RoleId", BaseUtil.VarToStr(Entity.RoleId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DiscountAmt", BaseUtil.VarToStr(Entity.DiscountAmt)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SheetDiscountAmtRate", BaseUtil.VarToStr(Entity.SheetDiscountAmtRate)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@DiscountAmtFlag", BaseUtil.VarToStr(Entity.DiscountAmtFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@CashierFlag", BaseUtil.VarToStr(Entity.CashierFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@HideCostPriceFlag", BaseUtil.VarToStr(Entity.HideCostPriceFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@SalesmanFlag", BaseUtil.VarToStr(Entity.SalesmanFlag)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@WeixinId", BaseUtil.VarToStr(Entity.WeixinId)));
                    _updateCommand.Parameters.Add(new SQLiteParameter("@WeixinPhoto", BaseUtil.VarToStr(Entity.WeixinPhoto)));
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
                    // Removes only the row for this entity's OperatorId, unlike DeleteAllCmd,
                    // which clears the table.
                    _deleteCommand.CommandText = @"delete from Operator where Id=@Id;";
                    _deleteCommand.Parameters.Add(new SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.OperatorId)));
                }
                return _deleteCommand;
            }
        }
        #endregion Sql操作

        public override string PrimaryKeyFieldCode
        {
            get { return "OperatorId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "Id"; }
        }
    }
}

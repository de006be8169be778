/*
 * Maps one promotion record onto the local Promotion table, whose key column is FlowId rather than
 * Id. As in the other agents, each command is built and cached on first read with values captured
 * from Entity, and deletes are staged through Temp_Deleted and applied in one batch. The insert
 * and update share AddParameters, so they always bind the same six values. Day turns the optional
 * dates into day-only text, or into SQL NULL.
 */
using System;
using Quanerel.Core;
using CybeLix;

namespace PriroVex.Entity
{
    /// <summary>
    /// Promotions (促销): an item's special price at a branch, keyed by FlowId. The dates are written
    /// as yyyy-MM-dd, and a standing promotion keeps both of them null.
    /// </summary>
    [ApiClientType(typeof(PromotionClient))]
    public class PromotionEntityAgent
        : EntityAgent<PromotionEntity>
    {
        public PromotionEntityAgent(PromotionEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "促销"; }
        }

        public override bool IsDelete
        {
            // Case-insensitive check for "D". Any other Func value is saved by update or insert.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            // FlowId as a string, the value staged in Temp_Deleted for deletes.
            get { return BaseUtil.VarToStr(Entity.FlowId); }
        }

        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    // Stages FlowId converted by VarToStr, while DeleteCommand binds the raw
                    // FlowId.
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.FlowId)));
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
                    // Compares Temp_Deleted.Id with the FlowId column, since Promotion has no Id
                    // column.
                    _tempDeleteCommand.CommandText = @"delete from Promotion 
                         where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=Promotion.FlowId limit 1) ";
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
                    _deleteAllCmd.CommandText = @"delete from Promotion ";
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
                    _insertCommand.CommandText = @"insert into Promotion(FlowId,BranchId,ItemId,SpecialPrice,BeginDate,EndDate)
                                                 values (@FlowId,@BranchId,@ItemId,@SpecialPrice,@BeginDate,@EndDate);";
                    // Binds all six named parameters.
                    AddParameters(_insertCommand);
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
                    // FlowId is bound by AddParameters too, but here it only selects the row. When
                    // no row matches, zero rows are affected and the engine inserts instead.
                    _updateCommand.CommandText = @"update Promotion set BranchId=@BranchId,ItemId=@ItemId,SpecialPrice=@SpecialPrice,BeginDate=@BeginDate,EndDate=@EndDate 
                                                 where FlowId=@FlowId;";
                    AddParameters(_updateCommand);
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
                    _deleteCommand.CommandText = @"delete from Promotion where FlowId=@FlowId;";
                    // Binds FlowId unconverted.
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FlowId", Entity.FlowId));
                }
                return _deleteCommand;
            }
        }

        /// <summary>
        /// The insert and the update take the same values.
        /// </summary>
        private void AddParameters(System.Data.IDbCommand command)
        {
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FlowId", Entity.FlowId));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SpecialPrice", Entity.SpecialPrice));
            // Both dates go through Day, so the insert and update store the same day-only form.
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BeginDate", Day(Entity.BeginDate)));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@EndDate", Day(Entity.EndDate)));
        }

        /// <summary>
        /// Keeps only the calendar day: a value with a time of 15:30 still yields only its
        /// yyyy-MM-dd text. Null becomes DBNull.Value, so the column gets SQL NULL rather than a
        /// string.
        /// </summary>
        private static object Day(DateTime? date)
        {
            if (date.HasValue)
            {
                return date.Value.ToString("yyyy-MM-dd");
            }
            return DBNull.Value;
        }

        #endregion

        public override string PrimaryKeyFieldCode
        {
            // Both key codes are FlowId because the entity property and the column share that
            // name.
            get { return "FlowId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "FlowId"; }
        }
    }
}

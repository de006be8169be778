using CybeLix;
using Quanerel.Core;
using System.Data;

namespace PriroVex.Entity
{
    /// <summary>
    /// 商品类别：ItemClsEntity 写入本地 ItemCls 表（实体的 ClsId 对应表的 Id）
    /// </summary>
    [ApiClientType(typeof(ItemClient))]
    public class ItemClsEntityAgent : EntityAgent<ItemClsEntity>
    {
        public ItemClsEntityAgent(ItemClsEntity entity) : base(entity) { }

        public override string Name { get { return "商品类别"; } }

        public override bool IsDelete { get { return Entity.Func.ToUpper().Equals("D"); } }

        public override string KeyWordValue { get { return BaseUtil.VarToStr(Entity.ClsId); } }

        public override IDbCommand TempInsertCommand
        {
            get { return _tempInsertCommand ?? (_tempInsertCommand = NewCommand("insert into Temp_Deleted(Id) values(@Id)", "@Id", BaseUtil.VarToStr(Entity.ClsId))); }
        }

        public override IDbCommand TempDeleteCommand
        {
            get { return _tempDeleteCommand ?? (_tempDeleteCommand = NewCommand("delete from ItemCls where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=ItemCls.Id limit 1)")); }
        }

        public override IDbCommand DeleteAllCmd
        {
            get { return _deleteAllCmd ?? (_deleteAllCmd = NewCommand("delete from ItemCls")); }
        }

        public override IDbCommand InsertCommand
        {
            get { return _insertCommand ?? (_insertCommand = NewCommand("insert into ItemCls(Id, Name, ParentId, ClsLevel) values(@Id, @Name, @ParentId, @ClsLevel)", Values())); }
        }

        public override IDbCommand UpdateCommand
        {
            get { return _updateCommand ?? (_updateCommand = NewCommand("update ItemCls set Name=@Name, ParentId=@ParentId, ClsLevel=@ClsLevel where Id=@Id", Values())); }
        }

        public override IDbCommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = NewCommand("delete from ItemCls where Id=@Id", "@Id", BaseUtil.VarToStr(Entity.ClsId))); }
        }

        private object[] Values()
        {
            return new object[] { "@Id", BaseUtil.VarToStr(Entity.ClsId), "@Name", BaseUtil.VarToStr(Entity.Name), "@ParentId", BaseUtil.VarToStr(Entity.ParentId), "@ClsLevel", Entity.ClsLevel };
        }

        public override string PrimaryKeyFieldCode { get { return "ClsId"; } }

        public override string PrimaryKeyDbCode { get { return "Id"; } }
    }
}

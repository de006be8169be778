using CybeLix;
using Quanerel.Core;
using System.Data;

namespace PriroVex.Entity
{
    /// <summary>
    /// 商品：ItemEntity 写入本地 Item 表（实体的 ItemId 对应表的 Id）
    /// </summary>
    [ApiClientType(typeof(ItemClient))]
    public class ItemEntityAgent : EntityAgent<ItemEntity>
    {
        private const string Columns = "Id, ItemName, BarCode, ScaleCode, MnemonicCode, ItemClsId, UnitId, ValuationFlag, FreshFlag, ItemSize, ParentId, RetailPrice, VipPrice, PurchasePrice, DeliveryFactor";

        public ItemEntityAgent(ItemEntity entity) : base(entity) { }

        public override string Name { get { return "商品信息"; } }

        public override bool IsDelete { get { return Entity.Func.ToUpper().Equals("D"); } }

        public override string KeyWordValue { get { return BaseUtil.VarToStr(Entity.ItemId); } }

        public override IDbCommand TempInsertCommand
        {
            get { return _tempInsertCommand ?? (_tempInsertCommand = NewCommand("insert into Temp_Deleted(Id) values(@Id)", "@Id", BaseUtil.VarToStr(Entity.ItemId))); }
        }

        public override IDbCommand TempDeleteCommand
        {
            get { return _tempDeleteCommand ?? (_tempDeleteCommand = NewCommand("delete from Item where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=Item.Id limit 1)")); }
        }

        public override IDbCommand DeleteAllCmd
        {
            get { return _deleteAllCmd ?? (_deleteAllCmd = NewCommand("delete from Item")); }
        }

        public override IDbCommand InsertCommand
        {
            get { return _insertCommand ?? (_insertCommand = NewCommand("insert into Item(" + Columns + ") values(@" + Columns.Replace(", ", ", @") + ")", Values())); }
        }

        public override IDbCommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = NewCommand(@"update Item set ItemName=@ItemName, BarCode=@BarCode, ScaleCode=@ScaleCode, MnemonicCode=@MnemonicCode,
                    ItemClsId=@ItemClsId, UnitId=@UnitId, ValuationFlag=@ValuationFlag, FreshFlag=@FreshFlag, ItemSize=@ItemSize, ParentId=@ParentId,
                    RetailPrice=@RetailPrice, VipPrice=@VipPrice, PurchasePrice=@PurchasePrice, DeliveryFactor=@DeliveryFactor where Id=@Id", Values()));
            }
        }

        public override IDbCommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = NewCommand("delete from Item where Id=@Id", "@Id", BaseUtil.VarToStr(Entity.ItemId))); }
        }

        private object[] Values()
        {
            return new object[] { "@Id", BaseUtil.VarToStr(Entity.ItemId), "@ItemName", BaseUtil.VarToStr(Entity.ItemName), "@BarCode", BaseUtil.VarToStr(Entity.Barcode),
                "@ScaleCode", BaseUtil.VarToStr(Entity.ScaleCode), "@MnemonicCode", BaseUtil.VarToStr(Entity.MnemonicCode), "@ItemClsId", BaseUtil.VarToStr(Entity.ItemClsId),
                "@UnitId", BaseUtil.VarToStr(Entity.UnitId), "@ValuationFlag", BaseUtil.VarToStr(Entity.ValuationFlag), "@FreshFlag", BaseUtil.VarToStr(Entity.FreshFlag),
                "@ItemSize", BaseUtil.VarToStr(Entity.ItemSize), "@ParentId", BaseUtil.VarToStr(Entity.ParentId), "@RetailPrice", Entity.RetailPrice,
                "@VipPrice", Entity.VipPrice, "@PurchasePrice", Entity.PurchasePrice, "@DeliveryFactor", Entity.DeliveryFactor };
        }

        public override string PrimaryKeyFieldCode { get { return "ItemId"; } }

        public override string PrimaryKeyDbCode { get { return "Id"; } }
    }
}

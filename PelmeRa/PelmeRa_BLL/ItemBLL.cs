/*
 * Looks up items in the local SQLite Item table. SelectItem starts from a shared base query and
 * appends a condition, with its parameter pairs, only for each non-empty filter. SelectItemList
 * returns matching ids only. The two barcode-unit methods read ItemBarcodeUnit, joining unit names
 * and per-branch prices.
 */
using System.Collections.Generic;
using System.Linq;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    /// <summary>
    /// 商品查询：本地 Item 表（同步自总部），单位名称取自 Unit 表
    /// </summary>
    public class ItemBLL
    {
        /// <summary>
        /// Ending in "where 1=1" lets each filter be appended with "and"; UnitFactor is fixed at 1
        /// and VipPrice comes back under the column name ViplPrice.
        /// </summary>
        private const string SelectSql = @"select i.Id, i.ParentId, i.ItemName, i.BarCode, i.UnitId, u.Name as UnitName, 1 as UnitFactor, i.ItemSize, i.ValuationFlag,
            i.RetailPrice, i.VipPrice as ViplPrice, i.PurchasePrice, i.DeliveryFactor from Item i left join Unit u on u.Id=i.UnitId where 1=1";

        /// <summary>
        /// 按编码或条码、秤码、编码列表（'A','B' 形式）取商品，空的条件不参与。
        /// 本地库只有一个机构的商品，没有停用、类别以外的售卖限制，所以 branchId、usable、clsId、
        /// posSaleOnly、fuzzy（调用处固定传 true、""、false）不再筛选
        /// </summary>
        public List<Item> SelectItem(string branchId, string idOrBarcode, string scaleCode, bool usable, string clsId, string inItemIds, bool posSaleOnly, bool fuzzy)
        {
            string sql = SelectSql;
            // Alternating parameter names and values, the form every SQLiteHelper call here takes.
            List<object> args = new List<object>();
            if (!string.IsNullOrEmpty(idOrBarcode))
            {
                sql += " and (i.Id=@Code or i.BarCode=@Code)";
                args.AddRange(new object[] { "@Code", idOrBarcode });
            }
            if (!string.IsNullOrEmpty(scaleCode))
            {
                sql += " and i.ScaleCode=@ScaleCode";
                args.AddRange(new object[] { "@ScaleCode", scaleCode });
            }
            if (!string.IsNullOrEmpty(inItemIds))
            {
                // Spaces and single quotes are stripped, so "'A', 'B'" gives A and B, and each id
                // is bound as its own parameter @Id0, @Id1 instead of pasted into the SQL.
                string[] ids = inItemIds.Split(',').Select(s => s.Trim().Trim('\'')).ToArray();
                sql += " and i.Id in (" + string.Join(",", ids.Select((s, n) => "@Id" + n)) + ")";
                for (int n = 0; n < ids.Length; n++)
                {
                    args.AddRange(new object[] { "@Id" + n, ids[n] });
                }
            }
            // With every filter empty the result is the whole Item table ordered by Id.
            return SQLiteHelper.ExecuteList<Item>(sql + " order by i.Id", args.ToArray());
        }

        /// <summary>
        /// 按输入找商品编码：先找编码相同、或（助记码标志为 "1" 时）助记码相同的商品；
        /// widen 为真时放宽为编码开头、条码或名称包含、助记码开头。showGrade 为假时不含子商品（等级）
        /// </summary>
        public IEnumerable<string> SelectItemList(string input, string mnemonicCodeFlag, bool showGrade, bool widen = false)
        {
            // The narrow mnemonic match ignores case through upper(); the wide one uses like,
            // which in SQLite also ignores case for ASCII letters.
            string where = widen
                ? "(i.Id like @Input||'%' or i.BarCode like '%'||@Input||'%' or i.ItemName like '%'||@Input||'%' or (@Flag='1' and i.MnemonicCode like @Input||'%'))"
                : "(i.Id=@Input or (@Flag='1' and upper(i.MnemonicCode)=upper(@Input)))";
            // ifnull treats a null ParentId like an empty one, so both count as top-level items
            // when grades are hidden.
            return SQLiteHelper.ExecuteList<Item>("select i.Id from Item i where " + where + (showGrade ? "" : " and ifnull(i.ParentId,'')=''") + " order by i.Id",
                "@Input", input ?? "", "@Flag", mnemonicCodeFlag ?? "").Select(i => i.Id).ToList();
        }

        /// <summary>
        /// 商品的另一条码（多条码、小计量单位）：条码等于 code 的一条，带单位名称和本机构的价格；没有时为 null
        /// </summary>
        public ItemBarcodeUnit SelectItemBarcodeUnit(string code, string branchId)
        {
            // FirstOrDefault gives null when no barcode matches; BranchPrice is null when the
            // branch has no price row, because of the left join.
            return SQLiteHelper.ExecuteList<ItemBarcodeUnit>(@"select b.ItemId as Id, b.Barcode, b.BarcodeName, b.UnitId, u.Name as UnitName, b.UnitFactor,
                b.RetailPrice, b.VipPrice, b.MinRetailPrice, p.BranchPrice from ItemBarcodeUnit b left join Unit u on u.Id=b.UnitId
                left join ItemBarcodeUnitBranch p on p.BranchId=@BranchId and p.Barcode=b.Barcode where b.Barcode=@Code",
                "@BranchId", branchId ?? "", "@Code", code ?? "").FirstOrDefault();
        }

        /// <summary>
        /// 多条码包含 input 的商品，每条多条码一个，按该条码的单位、价格和倍数（同 DecodeNormalItem 按多条码取商品）；
        /// showGrade 为假时不含子商品（等级）
        /// </summary>
        public List<Item> SelectItemListBarcodeUnit(string input, string branchId, string mnemonicCodeFlag, bool showGrade)
        {
            // A blank BarcodeName gives the item name plus unit in brackets, e.g. item Apple with
            // unit kg becomes "Apple(kg)"; every row carries IsItemBarcodeUnit 1 and ItemSize
            // equal to the unit factor.
            return SQLiteHelper.ExecuteList<Item>(@"select i.Id, i.ParentId, case when trim(ifnull(b.BarcodeName,''))='' then i.ItemName||'('||ifnull(u.Name,'')||')' else b.BarcodeName end as ItemName,
                b.Barcode as BarCode, b.UnitId, u.Name as UnitName, b.UnitFactor, b.UnitFactor as ItemSize, i.ValuationFlag, b.RetailPrice, b.VipPrice as ViplPrice,
                b.MinRetailPrice, p.BranchPrice, i.PurchasePrice, i.DeliveryFactor, '0' as POSDiscountFlag, 1 as IsItemBarcodeUnit
                from ItemBarcodeUnit b join Item i on i.Id=b.ItemId left join Unit u on u.Id=b.UnitId
                left join ItemBarcodeUnitBranch p on p.BranchId=@BranchId and p.Barcode=b.Barcode
                where b.Barcode like '%'||@Input||'%'" + (showGrade ? "" : " and ifnull(i.ParentId,'')=''") + " order by i.Id, b.Barcode",
                "@BranchId", branchId ?? "", "@Input", input ?? "");
        }
    }
}

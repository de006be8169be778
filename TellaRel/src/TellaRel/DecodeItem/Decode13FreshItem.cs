/*
 * Decodes a 13-character scale label into a priced fresh item. The constructor takes the item id
 * from characters 2–6 and reads the decoding settings once. GetItemInfo then looks the item up for
 * the POS branch, settles its selling price and turns characters 7–11 into quantity and amount.
 * Fresh_13ScalesCode_Flag decides whether those five digits hold the amount ("0") or the weight or
 * count ("1").
 */
using PelmeRa_BLL;
using PelmeRa_Model;
using TellaRel.App_Code;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TellaRel.DecodeItem
{
    public class Decode13FreshItem : DecodeItems
    {
        /// <summary>
        /// Decoding mode, read from settings or forced to "1" when the caller says the code carries
        /// weight; any value other than "0" or "1" leaves ItemQty and ItemAmt as the lookup
        /// returned them.
        /// </summary>
        string Fresh_13ScalesCode_Flag;
        int Fresh_Money_Decimal = 2;


        public Decode13FreshItem(string inputStr,bool isWeightCode=false)
        {
            this.inputStr = inputStr;
            // The input must have at least 12 characters for this call and the later Substring(7,
            // 5), or Substring throws.
            this.ItemId = inputStr.Substring(2, 5);
            if (isWeightCode==false)
            {
                this.Fresh_13ScalesCode_Flag = BufferList.GetSysSettingById("Fresh_13ScalesCode_Flag").Value;
            }
            else
            {
                this.Fresh_13ScalesCode_Flag = "1";
            }
            
            // Replaces the default of 2 on every construction; a non-numeric setting makes
            // Convert.ToInt32 throw.
            this.Fresh_Money_Decimal = Convert.ToInt32(BufferList.GetSysSettingById("Fresh_Money_Decimal").Value);
        }

        public override Item GetItemInfo(bool isIdselect, bool IsShowGrade = true, bool isSearch = false, string itemId = "", string Func = "")
        {
            Item scaleItem = null;
            ItemBLL itemBLL = new ItemBLL();
            // With IsShowGrade false only rows with an empty ParentId are kept; the first
            // remaining row is used, and no match returns null.
            List<Item> ItemList = itemBLL.SelectItem(User.posBranchId, "", this.ItemId, true, "", "", false, false)
                .Where(a => { return IsShowGrade || (!IsShowGrade && string.IsNullOrEmpty(a.ParentId)); }).ToList();
            if (ItemList == null || ItemList.Count() == 0)
            {
                return scaleItem;
            }
            scaleItem = ItemList.First();
            if (scaleItem.ValuationFlag == "0")
            {
                throw new ExceptionInfo("普通商品不能通过生鲜码销售。");
            }
            scaleItem.ItemSellprice = scaleItem.RetailPrice;
            // A special price is looked up only when IsExistItemPSDate reports false and
            // Fresh_SendScales_SpecialPrice is "1", and it is taken only if positive and below
            // retail.
            if (!new PromotionBLL().IsExistItemPSDate(User.posBranchId, scaleItem.Id) && BufferList.GetSysSettingById("Fresh_SendScales_SpecialPrice").Value == "1")
            {
                double ctme = new PromotionBLL().GetItemPS(User.posBranchId, scaleItem.Id, scaleItem.RetailPrice);
                if (ctme > 0 && ctme < scaleItem.ItemSellprice)
                {
                    scaleItem.ItemSellprice = ctme;
                }
            }
            string len = inputStr.Substring(7, 5);
            if (this.Fresh_13ScalesCode_Flag == "0")
            {
                // Amount mode: with 2 decimals, "01250" becomes "012.50" = 12.5, and the quantity
                // is that amount over the selling price, e.g. 12.5 / 5 = 2.5.
                scaleItem.ItemAmt = Convert.ToDouble(len.Insert(5 - this.Fresh_Money_Decimal, "."));
                scaleItem.ItemQty = scaleItem.ItemAmt / scaleItem.ItemSellprice;
            }
            else if (this.Fresh_13ScalesCode_Flag == "1")
            {
                if (scaleItem.ValuationFlag == "2")//计件商品
                {
                    // Reads the first Fresh_GetWeightIndex characters from position 7 as a whole
                    // count; a count of zero, such as one read with a wrong digit setting, throws.
                    int getInexCount = Quanerel.Core.BaseUtil.VarToInt(BufferList.GetSysSettingById("Fresh_GetWeightIndex").Value);
                    len = inputStr.Substring(7, getInexCount);
                    scaleItem.ItemQty = Quanerel.Core.BaseUtil.VarToInt(len);
                    if (scaleItem.ItemQty == 0)
                    {
                        throw new ExceptionInfo("计件商品数量为0,请查看后台生鲜设置计件商品数量位数设置是否正确");
                    }
                }
                else
                {
                    SysSetting tmpItemSetting = BufferList.GetSysSettingById("Fresh_Weight_Int");
                    int FixedWeightPostion = 2;
                    if (!string.IsNullOrEmpty(tmpItemSetting.Value))
                    {
                        FixedWeightPostion = Quanerel.Core.BaseUtil.VarToInt(tmpItemSetting.Value);
                    }
                    // Weight: with Fresh_Weight_Int empty, the default of 2 integer digits gives
                    // "01250" / 10^3 = 1.25, rounded to 3 places.
                    scaleItem.ItemQty = Math.Round(Convert.ToDouble(len) / Math.Pow(10, 5-FixedWeightPostion),3);
                }
                // The amount is quantity times selling price, rounded to Fresh_Money_Decimal
                // places, e.g. 1.25 × 8 = 10.00.
                scaleItem.ItemAmt = Math.Round(scaleItem.ItemQty * scaleItem.ItemSellprice, this.Fresh_Money_Decimal);
            }
            scaleItem.IsFresh = true;
            return scaleItem;
        }

    }
}

/*
 * Decodes an 18-character scale label into a priced fresh item. The constructor takes the item id
 * from characters 2–6 and reads three settings. GetItemInfo looks the item up, applies an optional
 * special price, then splits characters 7–11 and 12–16 into two five-digit fields.
 * Fresh_18ScalesCode_Flag picks which field holds the quantity and whether the other is an amount
 * ("0", "2") or a unit price ("1", "3"). With ScaleCode_18_CodePrice_Flag "1", the label sets the
 * selling price instead of the item record. GetItemQtyByWeightStr converts a weight field into a
 * quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelmeRa_Model;
using PelmeRa_BLL;
using TellaRel.App_Code;
using Quanerel.Core;

namespace TellaRel.DecodeItem
{
    class Decode18FreshItem : DecodeItems
    {
        string Fresh_18ScalesCode_Flag;//解析方式
        string ScaleCode_18_CodePrice_Flag;//按条码解析单价
        int Fresh_Money_Decimal = 2;//金额保留位数

        public Decode18FreshItem(string inputStr)
        {
            this.inputStr = inputStr;
            // The input needs at least 17 characters, because GetItemInfo later reads
            // Substring(12, 5).
            this.ItemId = inputStr.Substring(2, 5);
            this.Fresh_Money_Decimal = Convert.ToInt32(BufferList.GetSysSettingById("Fresh_Money_Decimal").Value);
            this.Fresh_18ScalesCode_Flag = BufferList.GetSysSettingById("Fresh_18ScalesCode_Flag").Value;
            this.ScaleCode_18_CodePrice_Flag = BufferList.GetSysSettingById("ScaleCode_18_CodePrice_Flag").Value;
        }

        public override Item GetItemInfo(bool isIdselect, bool IsShowGrade = true, bool isSearch = false, string itemId = "", string Func = "")
        {
            Item scaleItem = null;
            ItemBLL itemBLL = new ItemBLL();
            // With IsShowGrade false only rows with an empty ParentId are kept; no match returns
            // null before any field is parsed.
            List<Item> ItemList = itemBLL.SelectItem(User.posBranchId, "", this.ItemId, true, "", "", false, false)
                .Where(a => { return IsShowGrade || (!IsShowGrade && string.IsNullOrEmpty(a.ParentId)); }).ToList();
            if (ItemList == null || ItemList.Count() == 0)
            {
                return scaleItem;
            }
            scaleItem = ItemList.First();
            string WeightStr = inputStr.Substring(7, 5);
            string ContStr = inputStr.Substring(12, 5);
            // The Substring calls above run first, so a short input throws from Substring before
            // this flag check.
            if (scaleItem.ValuationFlag == "0")
            {
                throw new ExceptionInfo("普通商品不能通过生鲜码销售。");
            }
            scaleItem.ItemSellprice = scaleItem.RetailPrice;
            // The special price is applied before the switch, so with ScaleCode_18_CodePrice_Flag
            // "1" a price decoded from the label replaces it.
            if (!new PromotionBLL().IsExistItemPSDate(User.posBranchId, scaleItem.Id) && BufferList.GetSysSettingById("Fresh_SendScales_SpecialPrice").Value == "1")
            {
                double ctme = new PromotionBLL().GetItemPS(User.posBranchId, scaleItem.Id, scaleItem.RetailPrice);
                if (ctme > 0 && ctme < scaleItem.ItemSellprice)
                {
                    scaleItem.ItemSellprice = ctme;
                }
            }
            // A flag other than "0" to "3" skips all decoding; quantity and amount stay as the
            // lookup returned them, but the item is still marked fresh.
            switch (Fresh_18ScalesCode_Flag)
            {
                case "0":
                    if (scaleItem.ValuationFlag == "2")
                    {
                        int getInexCount = BaseUtil.VarToInt(BufferList.GetSysSettingById("Fresh_GetWeightIndex").Value);
                        // Count items take the first Fresh_GetWeightIndex characters of the
                        // quantity field as a whole number; zero throws.
                        scaleItem.ItemQty = BaseUtil.VarToInt(WeightStr.Substring(0, getInexCount));
                        if (scaleItem.ItemQty == 0)
                        {
                            throw new ExceptionInfo("计件商品数量为0,请查看后台生鲜设置计件商品数量位数设置是否正确");
                        }
                    }
                    else
                    {
                        scaleItem.ItemQty = GetItemQtyByWeightStr(WeightStr);
                    }
                    // Amount from the label, with Fresh_Money_Decimal places.
                    scaleItem.ItemAmt = Math.Round(Convert.ToDouble(ContStr.Insert(5 - this.Fresh_Money_Decimal, ".")), this.Fresh_Money_Decimal);
                    // Derived price example: weight "01500" = 1.5 and amount "02700" = 27.00 give
                    // 27 / 1.5 = 18 per unit, left unrounded.
                    if (ScaleCode_18_CodePrice_Flag == "1")
                    {
                        scaleItem.ItemSellprice = scaleItem.ItemAmt / scaleItem.ItemQty;
                    }
                    break;
                case "1":
                    if (scaleItem.ValuationFlag == "2")
                    {
                        int getInexCount = BaseUtil.VarToInt(BufferList.GetSysSettingById("Fresh_GetWeightIndex").Value);
                        scaleItem.ItemQty = BaseUtil.VarToInt(WeightStr.Substring(0, getInexCount));
                        if (scaleItem.ItemQty == 0)
                        {
                            throw new ExceptionInfo("计件商品数量为0,请查看后台生鲜设置计件商品数量位数设置是否正确");
                        }
                    }
                    else
                    {
                        scaleItem.ItemQty = GetItemQtyByWeightStr(WeightStr);
                    }
                    if (ScaleCode_18_CodePrice_Flag == "1")
                    {
                        // The price field is always read with two decimals, whatever
                        // Fresh_Money_Decimal says: "00880" becomes 8.80.
                        scaleItem.ItemSellprice = Math.Round(Convert.ToDouble(ContStr) / 100, 2);
                    }
                    // The amount is computed here rather than read from the label, e.g. 1.5 × 8.80
                    // = 13.20, rounded to Fresh_Money_Decimal places.
                    scaleItem.ItemAmt = Math.Round(scaleItem.ItemQty * scaleItem.ItemSellprice, this.Fresh_Money_Decimal);
                    break;
                // Modes "2" and "3" mirror "0" and "1" with the fields swapped: the quantity comes
                // from characters 12–16, and the amount or price comes from 7–11.
                case "2":
                    if (scaleItem.ValuationFlag == "2")
                    {
                        int getInexCount = BaseUtil.VarToInt(BufferList.GetSysSettingById("Fresh_GetWeightIndex").Value);
                        scaleItem.ItemQty = BaseUtil.VarToInt(ContStr.Substring(0, getInexCount));
                        if (scaleItem.ItemQty == 0)
                        {
                            throw new ExceptionInfo("计件商品数量为0,请查看后台生鲜设置计件商品数量位数设置是否正确");
                        }
                    }
                    else
                    {
                        scaleItem.ItemQty = GetItemQtyByWeightStr(ContStr);
                    }
                    scaleItem.ItemAmt = Math.Round(Convert.ToDouble(WeightStr.Insert(5 - this.Fresh_Money_Decimal, ".")), this.Fresh_Money_Decimal);
                    if (ScaleCode_18_CodePrice_Flag == "1")
                    {
                        scaleItem.ItemSellprice = scaleItem.ItemAmt / scaleItem.ItemQty;
                    }
                    break;
                case "3":
                    if (scaleItem.ValuationFlag == "2")
                    {
                        int getInexCount = BaseUtil.VarToInt(BufferList.GetSysSettingById("Fresh_GetWeightIndex").Value);
                        scaleItem.ItemQty = BaseUtil.VarToInt(ContStr.Substring(0, getInexCount));
                        if (scaleItem.ItemQty == 0)
                        {
                            throw new ExceptionInfo("计件商品数量为0,请查看后台生鲜设置计件商品数量位数设置是否正确");
                        }
                    }
                    else
                    {
                        scaleItem.ItemQty = GetItemQtyByWeightStr(ContStr);
                    }
                    if (ScaleCode_18_CodePrice_Flag == "1")
                    {
                        scaleItem.ItemSellprice = Math.Round(Convert.ToDouble(WeightStr) / 100, 2);
                    }
                    scaleItem.ItemAmt = Math.Round(scaleItem.ItemQty * scaleItem.ItemSellprice, this.Fresh_Money_Decimal);
                    break;
            }
            scaleItem.IsFresh = true;
            // RetailPrice on the returned item is overwritten with the decoded selling price, so
            // both carry the label price.
            if (ScaleCode_18_CodePrice_Flag == "1")
            {
                scaleItem.Is_18_CodePrice = true;
                scaleItem.RetailPrice = scaleItem.ItemSellprice;
            }
            return scaleItem;
        }

        /// <summary>
        /// Reads Fresh_Weight_Int (default 2 when empty) as the count of integer digits in the
        /// five-digit field and divides by 10^(5 − n): "01500" gives 1.5 with n = 2 and 15 with n =
        /// 3, rounded to 3 places.
        /// </summary>
        private double GetItemQtyByWeightStr(string str)
        {
            SysSetting tmpItemSetting = BufferList.GetSysSettingById("Fresh_Weight_Int");
            int FixedWeightPostion = 2;
            if (!string.IsNullOrEmpty(tmpItemSetting.Value))
            {
                FixedWeightPostion = BaseUtil.VarToInt(tmpItemSetting.Value);
            }
            return Math.Round(Convert.ToDouble(str) / Math.Pow(10, 5 - FixedWeightPostion), 3);
        }
    }
}

/*
 * Resolves typed or scanned input to a single item in up to three stages. First, unless isIdselect
 * is set, it gathers ids matched by short code plus unit-barcode matches. It merges them and
 * returns the match directly, or asks the user through selectItem when there are several. Next,
 * when IsBarcodeUnit is set, it tries an exact unit barcode. Last, it looks the input up as an
 * item directly and uses selectItemBlock to choose among several results. Cancelling either dialog
 * throws ExceptionInfo(false), and finding nothing returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelmeRa_Model;
using PelmeRa_BLL;
using TellaRel.App_Code;
using System.Windows.Forms;

namespace TellaRel.DecodeItem
{
    public class DecodeNormalItem : DecodeItems
    {

        public DecodeNormalItem(string inputStr)
        {
            this.inputStr = inputStr;
        }

        public override Item GetItemInfo(bool isIdselect,bool IsShowGrade=true,bool isSearch = false, string itemId = "",string Func="")
        {
            Item item = null;
            string itemStr;
            ItemBLL itemBLL = new ItemBLL();
            List<Item> itemList = new List<Item>();
            List<Item> SameItemList = new List<Item>();
            // When this stage finds no items, control falls through to the unit-barcode and direct
            // lookups below.
            if (!isIdselect)
            {
                #region 助记码
                string MnemonicCodeFlag = BufferList.GetSysSettingById("Retail_Item_MnemonicCode_Flag").Value;
                bool VagueSearchBarcodeUnit = BufferList.GetSysSettingById("Retail_VagueSearchBarcodeUnit_Flag").Value == "1";
                // Ids matched by the input, with the search mode taken from the
                // Retail_Item_MnemonicCode_Flag setting.
                List<string> itemIdl = itemBLL.SelectItemList(inputStr, MnemonicCodeFlag, IsShowGrade).ToList();
                #endregion
                #region 摸糊查询  商品多条码中的单品条码
                // The unit-barcode search runs when no ids matched, when a search is requested, or
                // when IsSearchBarcodeUnit is set.
                if (itemIdl == null || itemIdl.Count() == 0 || isSearch || IsSearchBarcodeUnit)
                {

                    ItemBarcodeUnit ibu = itemBLL.SelectItemBarcodeUnit(inputStr, User.posBranchId);
                    // An exact unit-barcode hit returns at once and overrides the base item's
                    // barcode, unit, prices and size with the unit's values, with quantity 1 and
                    // POSDiscountFlag "0".
                    if (ibu != null)
                    {
                        List<Item> tempItems = itemBLL.SelectItem(User.posBranchId, ibu.Id, "", true, "", "", false, false)
                            .Where(a => { return IsShowGrade || (!IsShowGrade && string.IsNullOrEmpty(a.ParentId)); }).ToList();
                        // The barcode exists, but its item is missing or was removed by the grade
                        // filter.
                        if (tempItems.Count < 1)
                        {
                            throw new ExceptionInfo("此商品不存在。");
                        }
                        else
                        {
                            item = tempItems[0];
                            item.BarCode = ibu.BarCode;
                            item.UnitId = ibu.UnitId;
                            item.UnitName = ibu.UnitName;
                            item.RetailPrice = ibu.RetailPrice;
                            item.ViplPrice = ibu.VipPrice;
                            item.MinRetailPrice = ibu.MinRetailPrice;
                            item.POSDiscountFlag = "0";
                            item.ItemSize = ibu.UnitFactor.ToString();
                            item.UnitFactor = ibu.UnitFactor;
                            item.BranchPrice = ibu.BranchPrice;
                            item.ItemSellprice = item.RetailPrice;
                            item.ItemQty = 1;
                            item.InputValue = "1";
                            item.IsItemBarcodeUnit = true;
                            // Uses the barcode's own name when it is not blank; otherwise the unit
                            // is appended to the item name, e.g. "Rice(Bag)".
                            if (ibu.BarCodeName != null && ibu.BarCodeName.Trim() != "")
                            {
                                item.ItemName = ibu.BarCodeName;
                            }
                            else
                            {
                                item.ItemName = string.Format("{0}({1})", item.ItemName, item.UnitName);
                            }
                            return item;
                        }
                    }
                    else if (itemIdl.Count() == 0 || (IsSearchBarcodeUnit&& VagueSearchBarcodeUnit))
                    {
                        List<Item> tempItems = itemBLL.SelectItemListBarcodeUnit(inputStr, User.posBranchId, MnemonicCodeFlag, IsShowGrade);
                        if (tempItems.Any())
                        {
                            itemList.AddRange(tempItems);

                        }
                    }

                    // Replaces itemIdl with a second query that passes an extra true argument,
                    // when the first query found nothing or a search was requested.
                    if ((itemIdl == null || itemIdl.Count() == 0) || isSearch)
                    {
                        itemIdl = itemBLL.SelectItemList(inputStr, MnemonicCodeFlag, IsShowGrade, true).ToList();
                    }
                }
                #endregion
                #region 正常查询
                itemStr = "";
                List<Item> resItemList = new List<Item>();
                // Builds a quoted list for SelectItem: ids A1 and B2 give "'A1','B2',", and the
                // trailing comma is cut below to "'A1','B2'".
                itemIdl.ForEach(x => itemStr = itemStr + "'" + x + "',");
                if (!string.IsNullOrEmpty(itemStr))
                {
                    itemStr = itemStr.Substring(0, itemStr.Length - 1);

                    List<Item> resItem = itemBLL.SelectItem(User.posBranchId, "", "", true, "", itemStr, false, false)
                        .Where(a => { return IsShowGrade || (!IsShowGrade && string.IsNullOrEmpty(a.ParentId)); }).ToList();
                    // Walks itemIdl rather than resItem, so results follow the id order; ids with
                    // no returned row are skipped.
                    foreach (var item2 in itemIdl)
                    {
                        if (resItem.Exists(i => i.Id == item2))
                        {
                            resItemList.Add(resItem.First(i => i.Id == item2));
                        }
                    }
                }

                // An item found both by short code and by unit barcode with the same id and barcode
                // is kept once, as the unit-barcode match.
                resItemList.ForEach(x =>
                {
                    itemList.ForEach(y =>
                    {
                        if (x.Id == y.Id && x.BarCode == y.BarCode)
                        {
                            SameItemList.Add(x);
                        }
                    });
                });
                // Short-code results are appended after the unit-barcode matches, and then the
                // duplicates collected above are removed.
                resItemList.ForEach(x => itemList.Add(x));
                SameItemList.ForEach(x => itemList.Remove(x));
                // A single candidate is returned directly, priced at retail with quantity 1.
                if (itemList.Count == 1)
                {
                    item = itemList[0];
                    item.ItemSellprice = item.RetailPrice;
                    item.ItemQty = 1;
                    return item;
                }
                else if (itemList.Count > 1)
                {

                    // Several candidates: the dialog receives the list and the current search
                    // settings; only an OK result yields an item, and anything else throws
                    // ExceptionInfo(false).
                    selectItem dlgselectItem = new selectItem(itemList);
                    dlgselectItem.InputStr = this.inputStr;
                    dlgselectItem.IsShowGrade = IsShowGrade;
                    dlgselectItem.IsSearch = isSearch;
                    dlgselectItem.MnemonicCodeFlag = MnemonicCodeFlag;
                    dlgselectItem.VagueSearchBarcodeUnit = VagueSearchBarcodeUnit;
                    dlgselectItem.IsSearchBarcodeUnit = IsSearchBarcodeUnit;
                    if (dlgselectItem.ShowDialog() == DialogResult.OK)
                    {
                        item = dlgselectItem.item;
                        item.ItemSellprice = item.RetailPrice;
                        item.ItemQty = 1;
                        dlgselectItem.Dispose();
                    }
                    else
                    {
                        throw new ExceptionInfo(false);
                    }
                    return item;
                }
                #endregion
            }
            // Exact unit-barcode lookup, used when isIdselect skipped the stage above or that
            // stage found no candidates; it builds the item the same way as the earlier barcode
            // hit.
            if (IsBarcodeUnit)
            {
                #region 商品多条码  小计量单位
                ItemBarcodeUnit ibu = itemBLL.SelectItemBarcodeUnit(inputStr, User.posBranchId);
                if (ibu != null)
                {
                    List<Item> tempItems = itemBLL.SelectItem(User.posBranchId, ibu.Id, "", true, "", "", false, false)
                        .Where(a => { return IsShowGrade || string.IsNullOrEmpty(a.ParentId); }).ToList();
                    if (tempItems.Count < 1)
                    {
                        throw new ExceptionInfo("此商品不存在。");
                    }
                    else
                    {
                        item = tempItems[0];
                        item.BarCode = ibu.BarCode;
                        item.UnitId = ibu.UnitId;
                        item.UnitName = ibu.UnitName;
                        item.RetailPrice = ibu.RetailPrice;
                        item.ViplPrice = ibu.VipPrice;
                        item.MinRetailPrice = ibu.MinRetailPrice;
                        item.POSDiscountFlag = "0";
                        item.ItemSize = ibu.UnitFactor.ToString();
                        item.UnitFactor = ibu.UnitFactor;
                        item.BranchPrice = ibu.BranchPrice;
                        item.ItemSellprice = item.RetailPrice;
                        item.ItemQty = 1;
                        item.InputValue = "1";
                        item.IsItemBarcodeUnit = true;
                        if (ibu.BarCodeName != null && ibu.BarCodeName.Trim() != "")
                        {
                            item.ItemName = ibu.BarCodeName;
                        }
                        else
                        {
                            item.ItemName = string.Format("{0}({1})", item.ItemName, item.UnitName);
                        }
                        return item;
                    }
                }
                #endregion
            }


            // Direct lookup with the input as the second argument; the seventh argument is true
            // only for an id selection from "PosSale".
            List<Item> itemReInfo = itemBLL.SelectItem(User.posBranchId, inputStr, "", true, "", "", isIdselect && Func == "PosSale", false)
                 .Where(a => { return IsShowGrade || (!IsShowGrade && string.IsNullOrEmpty(a.ParentId)); }).ToList();
            // Several rows: the user picks one, and only rows matching both the chosen id and the
            // chosen barcode are kept.
            if (itemReInfo.Count() > 1)
            {
                selectItemBlock itemSelect = new selectItemBlock(null, null, itemReInfo);
                if (itemSelect.ShowDialog() == DialogResult.OK)
                {
                    itemReInfo = itemReInfo.FindAll(c => c.Id == itemSelect.ItemId && c.BarCode == itemSelect.ItemBarcode);
                    itemSelect.Dispose();
                }
                else
                {
                    throw new ExceptionInfo(false);
                }
            }
            // Nothing found, or nothing matched the pick: the caller receives null.
            if (itemReInfo.Count() == 0)
            {
                return null;
            }
            // The first remaining row is returned, priced at retail with quantity 1.
            item = itemReInfo.First();
            item.ItemSellprice = item.RetailPrice;
            item.ItemQty = 1;
            return item;
        }

    }
}

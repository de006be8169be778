/*
 * Base decoder that holds the raw input, the parsed item id and the barcode-unit switches;
 * subclasses override GetItemInfo, and this default returns null.
 */
using System;
using PelmeRa_Model;

namespace TellaRel.DecodeItem
{
    public class DecodeItems
    {
        public string inputStr;
        public string ItemId;
        public bool IsBarcodeUnit;
        public bool IsSearchBarcodeUnit;
        /// <summary>
        /// 解析信息
        /// </summary>
        /// <returns></returns>
        public virtual Item GetItemInfo(bool isIdselect,bool IsShowGrade=true, bool isSearch = false, string itemId = "",string Func="")
        {
            Item item = null;
            return item;
        }
    }
}

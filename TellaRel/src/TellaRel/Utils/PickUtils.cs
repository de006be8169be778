/*
 * Helpers for the picking screens: they turn pick-state codes into display text, summarise
 * shortage across a product's per-store rows, copy fields between PickBranchItem, StoreEntity and
 * PickItemData, filter lists and swap ints. Throughout, state "2" means out of stock and "1" means
 * picked. GetItemStatus counts rows in either state to grade a product as untouched, partly
 * handled or fully handled.
 */
using TellaRel.App_Code;
using TellaRel.Pick;
using PriroVex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using PelmeRa_Model;

namespace TellaRel.Utils
{
    public static class PickUtils
    {
        /// <summary>
        /// 将拣货状态转换为文字
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetPickStatus(string code)
        {
            // Unknown, null or empty codes hit default and read as unpicked, the same as "0".
            switch (code)
            {
                case "0":
                    return "未拣";
                case "1":
                    return "已拣";
                case "2":
                    return "缺货";
                default:
                    return "未拣";
            }
        }

        /// <summary>
        /// 根据门店缺货状态判断商品是不是缺货
        /// </summary>
        /// <param name="itlist"></param>
        /// <returns></returns>
        public static string GetLackStatus(this List<PickBranchItem> itlist)
        {
            // An empty list has 0 of 0 rows in state 2, so it returns 缺货; with 3 rows, one in
            // state 2 gives 部分缺货 and none gives an empty string.
            if (itlist.Where(s => s.PickState == "2").Count() == itlist.Count)
            {
                return "缺货";
            }
            else if (itlist.Where(s => s.PickState == "2").Count() > 0)
            {
                return "部分缺货";
            }
            else
            {
                return "";
            }
        }


        public static List<T> GetFindListData<T>(List<T> surceData, Func<T, bool> whereExpression) where T : class,new()
        {
            // The filter runs once, when ToList enumerates it, giving a new list; a null source
            // throws ArgumentNullException from Where.
            var result = surceData.Where(whereExpression);

            if (result != null)
            {
                return result.ToList();
            }
            return new List<T>();
        }
        /// <summary>
        /// 转换门店拣货信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static StoreEntity ConvertStoreInfo(PickBranchItem entity)
        {
            // Copies the per-store fields, FlowId, Memo and SaleFlag included, into a new
            // StoreEntity without changing the source.
            var storeEntity = new StoreEntity()
            {
                FlowId = entity.FlowId,
                SheetId = entity.SheetId,
                BranchId = entity.BranchId,
                BranchName = entity.BranchName,
                DiffQty = entity.DiffQty,
                PickQty = entity.PickQty,
                PickState = entity.PickState,
                PickTime = entity.PickTime,
                PsQty = entity.PsQty,
                IsPrint = entity.IsPrint,
                Memo = entity.Memo,
                SaleFlag = entity.SaleFlag
            };
            return storeEntity;
        }

        public static PickBranchItem GetPickEntryEntity(PickItemData data, int StoreIndex)
        {
            // Fields from store row StoreIndex are written onto the PicEntity value, which is then
            // returned; FlowId, Memo and SaleFlag are not copied, and an index outside StoreInfo
            // throws.
            PickBranchItem pItem = data.PicEntity;
            var entity = data.StoreInfo[StoreIndex];
            pItem.SheetId = entity.SheetId;
            pItem.DiffQty = entity.DiffQty;
            pItem.PickQty = entity.PickQty;
            pItem.PickState = entity.PickState;
            pItem.PickTime = entity.PickTime;
            pItem.PsQty = entity.PsQty;
            pItem.IsPrint = entity.IsPrint;
            pItem.BranchId = entity.BranchId;
            pItem.BranchName = entity.BranchName;


            return pItem;
        }

        /// <summary>
        /// 0未拣 状态值  1已拣 数量值   2缺货
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static int GetItemStatus(PickItemData entity)
        {
            // Counts rows in state 1 or 2; with 4 stores, 0 such rows gives 0, 2 gives 1 and 4
            // gives 2. An empty StoreInfo returns 0.
            var unPickCount = entity.StoreInfo.Where(s => new string[] { "1", "2" }.Contains(s.PickState)).Count();
            if (unPickCount == 0)
            {
                return 0;
            }
            else if (unPickCount > 0 && unPickCount < entity.StoreInfo.Count)
            {
                return 1;
            }
            else
            {
                return 2;
            }

        }

        public static void SwapIntData(ref int first, ref int second)
        {
            int temp = first;
            first = second;
            second = temp;
        }
    }
}

/*
 * Coordinates automatic pick tasks between the server, reached through PickingClient, and the
 * local PickTask table. Distribute claims free candidate lines on the server, reads back the day's
 * tasks and mirrors this picker's open ones locally; GetPickFlowIds reads those local rows, and
 * UpdatePiackState marks one finished in both places.
 */
using System.Collections.Generic;
using System.Linq;
using CybeLix;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    /// <summary>
    /// 自动称重的拣货任务：向服务端认领拣货行（PickingClient），认领到的记在本地 PickTask 表
    /// </summary>
    public class PickTaskBLL
    {
        /// <summary>
        /// 把候选行中未被别人占用的分给拣货员：没有任务的先向服务端认领，再按服务端当天的任务取回归这个拣货员的；返回分到的 FlowId
        /// </summary>
        public List<int> Distribute(string operId, string sheetDate, List<PickItemWithBranch> candidates, List<PickTask> serverTasks)
        {
            // A candidate is free when no server task has its FlowId: candidates 10, 11, 12 with a
            // server task for 11 leave 10 and 12 to claim.
            List<PickItemWithBranch> free = candidates.Where(c => !serverTasks.Any(t => t.PickFlowId == c.FlowId)).ToList();
            PickingClient client = new PickingClient();
            if (free.Count > 0)
            {
                client.SavePickTask(free.Select(c => new PickTaskRequest { LoginUserId = operId, PickFlowId = c.FlowId, SheetId = c.SheetId, ItemId = c.ItemId, Barcode = c.Barcode, SheetDate = sheetDate, PickState = "0" }).ToList());
            }
            // Keeps open tasks (PickState "0") of this picker among the candidates, so lines
            // claimed earlier come back too and lines held by others do not.
            List<PickTaskRequest> mine = client.SelectBySheetDate(sheetDate)
                .Where(t => t.LoginUserId == operId && t.PickState == "0" && candidates.Any(c => c.FlowId == t.PickFlowId)).ToList();
            foreach (PickTaskRequest t in mine)
            {
                // Deleting any row for the same FlowId and date first keeps one local row per
                // line.
                SQLiteHelper.ExecuteNonQuery("delete from PickTask where PickFlowId=@PickFlowId and SheetDate=@SheetDate", "@PickFlowId", t.PickFlowId, "@SheetDate", sheetDate);
                SQLiteHelper.ExecuteNonQuery(@"insert into PickTask(Id, LoginUserId, No, PickFlowId, SheetId, ItemId, Barcode, SheetDate, PickState)
                    values(@Id, @LoginUserId, @No, @PickFlowId, @SheetId, @ItemId, @Barcode, @SheetDate, @PickState)", "@Id", t.Id, "@LoginUserId", t.LoginUserId,
                    "@No", t.No, "@PickFlowId", t.PickFlowId, "@SheetId", t.SheetId, "@ItemId", t.ItemId, "@Barcode", t.Barcode, "@SheetDate", sheetDate, "@PickState", t.PickState);
            }
            // PickFlowId is cast to int, dropping any fraction.
            return mine.Select(t => (int)t.PickFlowId).ToList();
        }

        /// <summary>
        /// 某商品分给拣货员的 FlowId
        /// </summary>
        public List<int> GetPickFlowIds(string itemId, string barcode, string operId, string sheetDate)
        {
            return SQLiteHelper.ExecuteList<PickTask>("select PickFlowId from PickTask where ItemId=@ItemId and Barcode=@Barcode and LoginUserId=@OperId and SheetDate=@SheetDate order by PickFlowId",
                "@ItemId", itemId, "@Barcode", barcode, "@OperId", operId, "@SheetDate", sheetDate).Select(t => (int)t.PickFlowId).ToList();
        }

        /// <summary>
        /// 拣完一行：任务在本地与服务端都标为完成
        /// </summary>
        public bool UpdatePiackState(string operId, string itemId, string flowId, string sheetDate)
        {
            // flowId is parsed with the invariant culture, so "12.0" reads alike on any locale;
            // non-numeric text throws FormatException before anything is written.
            SQLiteHelper.ExecuteNonQuery("update PickTask set PickState='1' where LoginUserId=@OperId and ItemId=@ItemId and PickFlowId=@FlowId and SheetDate=@SheetDate",
                "@OperId", operId, "@ItemId", itemId, "@FlowId", double.Parse(flowId, System.Globalization.CultureInfo.InvariantCulture), "@SheetDate", sheetDate);
            // The server's answer is returned as is; the local update above stands whatever it
            // says.
            return new PickingClient().UpdateState(new PickTaskRequest { LoginUserId = operId, ItemId = itemId, PickFlowId = double.Parse(flowId, System.Globalization.CultureInfo.InvariantCulture), SheetDate = sheetDate, PickState = "1" });
        }
    }
}

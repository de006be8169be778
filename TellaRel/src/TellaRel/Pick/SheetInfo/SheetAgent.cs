/*
 * Holds the state shared by a sheet page (sheet type, function id, sheet id and status flags)
 * around the LeftItemList that owns the detail rows. Drafts are saved as XML in the program
 * folder, with one Field element per header control plus the serialized detail list. LoadDraft
 * reverses this, writing values onto the controls by name. The remaining methods reset to a new
 * sheet, run the pre-save checks and build the print details from the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CybeLix;
using PriroVex;
using Quanerel.Core;
using TellaRel.UserControls.SheetInfo;

namespace TellaRel.Pick.SheetInfo
{
    /// <summary>
    /// 单据页面的状态和公共操作：单据类型、功能号、单号、明细（leftItemList 的行）、本地草稿文件
    /// </summary>
    public class SheetAgent
    {
        public string sheetType = "";
        public string FuncId = "";
        public string SheetId = "";
        /// <summary>
        /// 允许使用余额
        /// </summary>
        public bool isUseBalance;
        /// <summary>
        /// 新单（未保存到服务端）
        /// </summary>
        public bool IsNewEntity = true;
        /// <summary>
        /// 草稿有未保存的改动
        /// </summary>
        public bool isUpdateDraft;
        /// <summary>
        /// 正在离开页面
        /// </summary>
        public bool isLeave;
        /// <summary>
        /// 单据已审核
        /// </summary>
        public bool ApproveFlag;

        public readonly LeftItemList leftItemList;

        public SheetAgent(LeftItemList leftItemList)
        {
            this.leftItemList = leftItemList;
        }

        public List<SheetDetailItem> ItemListAll { get { return leftItemList.Items; } }

        /// <summary>
        /// 草稿文件的完整路径（文件名以 \ 开头，放在程序目录下）
        /// </summary>
        public static string DraftPath(string fileName)
        {
            // Plain concatenation, so the name must carry its own separator: "\a.xml" becomes
            // StartupPath + "\a.xml".
            return Application.StartupPath + fileName;
        }

        /// <summary>
        /// 草稿：抬头控件的值和全部明细
        /// </summary>
        public void SaveDraft(List<SheetMasterTable> header, string fileName)
        {
            // A null control value is stored as an empty string.
            XElement root = new XElement("Draft", header.Select(h => new XElement("Field", new XAttribute("Name", h.ControlName), new XAttribute("Value", h.ControlValue ?? ""))));
            // XmlSerializer names a List<SheetDetailItem> root ArrayOfSheetDetailItem, which is
            // the element LoadDraft looks for.
            root.Add(XElement.Parse(XmlTypeUtil.Serializer(typeof(List<SheetDetailItem>), ItemListAll)));
            root.Save(DraftPath(fileName));
            // Cleared only after the file is written; if Save throws, the flag stays set.
            isUpdateDraft = false;
        }

        /// <summary>
        /// 读草稿：抬头的值写回 panel 里同名的控件，明细放回列表；没有草稿时不动
        /// </summary>
        public void LoadDraft(Panel panel, string fileName)
        {
            string path = DraftPath(fileName);
            if (!File.Exists(path))
            {
                return;
            }
            try
            {
                XElement root = XElement.Load(path);
                foreach (XElement field in root.Elements("Field"))
                {
                    // Find also searches nested controls and sets every control with that name;
                    // names with no match are skipped.
                    foreach (Control control in panel.Controls.Find((string)field.Attribute("Name"), true))
                    {
                        control.Text = (string)field.Attribute("Value");
                    }
                }
                XElement items = root.Element("ArrayOfSheetDetailItem");
                // Existing rows are dropped even when the draft has no detail element.
                leftItemList.Items.Clear();
                if (items != null)
                {
                    leftItemList.Items.AddRange((List<SheetDetailItem>)XmlTypeUtil.Deserialize(typeof(List<SheetDetailItem>), items.ToString()));
                }
                leftItemList.ReSetItemList(false);
                isUpdateDraft = false;
            }
            catch (Exception e)
            {
                // A failure part-way keeps whatever was already applied and leaves isUpdateDraft
                // as it was.
                LogRecorder.AddExceptionRec("读取草稿异常", "LoadDraft", "", e.Message, e);
            }
        }

        public void ClearFile(string fileName)
        {
            // File.Delete does nothing when the file does not exist.
            File.Delete(DraftPath(fileName));
        }

        /// <summary>
        /// 回到新单：清空明细和单号
        /// </summary>
        public void ClearControls()
        {
            // Also resets the status flags so the next save treats the sheet as new.
            leftItemList.ReSetItemList(true);
            SheetId = "";
            IsNewEntity = true;
            ApproveFlag = false;
        }

        /// <summary>
        /// 保存前的本地检查：要有明细
        /// </summary>
        public bool Validation()
        {
            if (ItemListAll.Count == 0)
            {
                MessageHelper.ShowInfo("请添加商品");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 整单数量和金额都为 0 时问是否保存；不保存时返回真
        /// </summary>
        public bool RemoveItemList()
        {
            // An empty list never prompts and returns false; the result is true only when the user
            // declines to save a sheet whose quantity and amount both total 0.
            if (ItemListAll.Count > 0 && leftItemList.SumQty() == 0 && leftItemList.SumAmt() == 0)
            {
                return MessageHelper.ShowYesNo("整单数量和金额为0，是否保存") != DialogResult.Yes;
            }
            return false;
        }

        /// <summary>
        /// 打印用的明细：数量、进价取列表里的值
        /// </summary>
        public List<SheetDetail> GetPrintSheet()
        {
            // ItemQty is parsed from the typed InputNum, and ActualPrice takes the purchase price.
            return ItemListAll.Select(x => new SheetDetail
            {
                FlowId = x.FlowId, ItemId = x.ItemId, Barcode = x.ItemBarcode, ItemName = x.ItemName, ItemQty = BaseUtil.VarToFloat(x.InputNum),
                RetailPrice = x.RetailPrice, ActualPrice = x.PurchasePrice, HidActualPrice = x.HidActualPrice, Sequence = x.SeqNum.ToString()
            }).ToList();
        }
    }
}

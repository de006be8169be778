/*
 * Reads the picture rows of one receipt template from local SQLite as a DataTable.
 */
using System.Data;
using PelmeRa_DAO;

namespace PelmeRa_BLL
{
    public class POSTemplateBLL
    {
        /// <summary>
        /// 小票模板的图片：Position（"Top" 票头 / "Bottom" 票尾）、PicWidth、PicHeight、FileData（图片文件）
        /// </summary>
        public DataTable GetPosTemplatePics(string templateId)
        {
            // Rows come back in table order; nothing sorts Top before Bottom.
            return SQLiteHelper.ExecuteDataTable("select Position, PicWidth, PicHeight, FileData from POSTemplatePic where TemplateId=@TemplateId", "@TemplateId", templateId);
        }
    }
}

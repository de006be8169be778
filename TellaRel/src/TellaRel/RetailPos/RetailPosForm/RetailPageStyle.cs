using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.RetailPos.RetailPosForm
{
    /// <summary>
    /// 页面样式 数据库相关
    /// </summary>
    public class RetailPageStyle
    {

        #region 系统相关
        /// <summary>
        /// 左侧列表宽度
        /// </summary>
        public int RetailLeftWeight = 335;
        //结算按钮 背景
        public Color PayBjColor { get { return System.Drawing.ColorTranslator.FromHtml("#65A8FF"); } }
        //结算按钮字体颜色
        public Color PayLabColor { get { return System.Drawing.ColorTranslator.FromHtml("#FFFFFF"); } }

        /// <summary>
        /// 结算按钮 字体
        /// </summary>
        public Font RetailPayFont { get { return new System.Drawing.Font("微软雅黑", 20, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134))); } }

        /// <summary>
        /// 选中背景色
        /// </summary>
        public string selectBackColor { get { return System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(100, 170, 255)); } }

        #endregion



        #region 上部分类
        /// <summary>
        /// 分类：最大分类，列数
        /// </summary>
        public int MaxClsCount_X = 10;
        /// <summary>
        /// 分类：最大分类，行数
        /// </summary>
        public int MaxClsCount_Y = 1;
        /// <summary>
        /// Each category row is 48 px high; with the default one row the bar is 48 px, and two rows
        /// give 96.
        /// </summary>
        public int MaxClsHeight { get { return MaxClsCount_Y * 48; } }
        /// <summary>
        /// 分类：最大分类，背景色
        /// </summary>
        public string MaxClsBackGround = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(214, 214, 216));
        /// <summary>
        /// 分类：最大分类，选中背景色
        /// </summary>
        public string MaxClsSelectColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(100, 170, 255));
        /// <summary>
        /// 分类：最大分类，选中字体色
        /// </summary>
        public string MaxClsSelectForeColor ="#ffffff";

        /// <summary>
        /// 分类：最大分类，字体
        /// </summary>
        public string MaxClsLabFont = new System.Drawing.FontConverter().ConvertToInvariantString(new System.Drawing.Font("微软雅黑", 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134))));
        /// <summary>
        /// 分类：最大分类，字体色
        /// </summary>
        public string MaxClsLabColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(75, 73, 80));
        /// <summary>
        /// 分类：最大分类，文字大小
        /// </summary>
        public float MaxClsSize = 16;


        #endregion

        #region 选中类别


        /// <summary>
        /// 分类：最小分类，列数
        /// </summary>
        public int MinClsCount_X = 10;
        /// <summary>
        /// 分类：最小分类，行数
        /// </summary>
        public int MinClsCount_Y = 1;
        /// <summary>
        /// Same 48 px per row as the top category bar, so both bars line up at equal row counts.
        /// </summary>
        public int MinClsHeight { get { return MinClsCount_Y * 48; } }

        /// <summary>
        /// 分类：最小分类，字体
        /// </summary>
        public string MinClsLabFont = new System.Drawing.FontConverter().ConvertToInvariantString(new System.Drawing.Font("微软雅黑", 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134))));
        /// <summary>
        /// 分类：最小分类，背景
        /// </summary>
        public string MinClsBackGround = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(214, 214, 216));
        /// <summary>
        /// 分类：最小分类，选中背景色
        /// </summary>
        public string MinClsSelectColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(100, 170, 255));
        /// <summary>
        /// 分类：最小分类，选中字体色
        /// </summary>
        public string MinClsSelectForeColor = "#ffffff";
        /// <summary>
        /// 分类：最小分类，字体色
        /// </summary>
        public string MinClsLabColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(75, 73, 80));
        /// <summary>
        /// 分类：最小分类，文字大小
        /// </summary>
        public float MinClsSize = 16;
        #endregion


        #region 商品列表


        /// <summary>
        /// 列数
        /// </summary>
        public int ItemCount_X = 8;
        /// <summary>
        /// 行数
        /// </summary>
        public int ItemCount_Y = 7;

        /// <summary>
        /// 商品背景色
        /// </summary>
        public string ItemBackGround = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(252, 252, 252));
        /// <summary>
        /// 商品选中边框色
        /// </summary>
        public string selectBorderColor = "#64A8FF";
        ///按键背景色
        public string KeyItemBackGround = "#D2D2D4";
        ///新功能按钮背景色
        public string NewItemBackGround = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(9, 146, 253));

        /// <summary>
        /// 商品字体
        /// </summary>
        public string ItemLabFont = new System.Drawing.FontConverter().ConvertToInvariantString(new System.Drawing.Font("微软雅黑", 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134))));
        //新功能按钮字体
        public string NewItemLabFont = new System.Drawing.FontConverter().ConvertToInvariantString(new System.Drawing.Font("微软雅黑", 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134))));

        /// <summary>
        /// 商品字体色
        /// </summary>
        public string ItemLabColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(92, 92, 95));
        /// <summary>
        /// 价格字体色
        /// </summary>
        public string ItemPriceColor = "#FE2E2A";
        //新功能按钮字体颜色
        public string NewItemLabColor = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(246, 248, 249));

        /// <summary>
        /// 商品显示类型：1 图片  2 文字
        /// </summary>
        public int ItemShowType = 1;

        /// <summary>
        /// 文字大小
        /// </summary>
        public float ItemSize = 16;

        /// <summary>
        /// Kept as an int flag rather than bool; 0 is the default.
        /// </summary>
        public int ItemsOrder = 0;//是否添加序列号
        /// <summary>
        /// Has no default, so it stays 0 until a caller sets it.
        /// </summary>
        public int ItemeleHeight;//每行占比


        /// <summary>
        /// 功能列表,包含 m值赠送 折扣商品
        /// </summary>
        public List<string> FunList;//带过来的列表

        #endregion

        #region 侧边功能


        /// <summary>
        /// 侧边数字键盘 行列
        /// </summary>
        public int KeyNum_X;
        /// <summary>
        /// Like KeyNum_X, this has no default and stays 0 until set; the keypad is used only when
        /// IsKeyRetail is true.
        /// </summary>
        public int KeyNum_Y;

        /// <summary>
        ///是否启用 侧边数字键盘
        /// </summary>
        public bool IsKeyRetail = false;


        #endregion
    }
}

/*
 * A settings page for the weighing scale: type, port and serial line parameters. Each field is
 * bound to a setting id through SettingPage's Field, Choice and Editable helpers. The list of
 * scale types comes from the rows of weightCalculateFactory's type table. Saving checks that a
 * chosen scale has a port, writes all fields, then reinitialises the scale with
 * AppStartUtil.loadData so the new values take effect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalculateWeightScale;
using TellaRel.UpgradeService;

namespace TellaRel.Pick
{
    /// <summary>
    /// 硬件设置：电子秤类型（"0" 为无秤）和串口参数。保存后按新设置初始化电子秤（AppStartUtil.loadData），
    /// 之后打开的分拣、收货界面就用这台秤称重
    /// </summary>
    public class FrmPickGetWeigetSetting : SettingPage
    {
        public FrmPickGetWeigetSetting()
        {
            Text = "硬件设置";
            List<string> types = new List<string>();
            foreach (DataRow row in weightCalculateFactory.GetWeightSacleTypeList().Rows)
            {
                // Entries are added as code and name pairs, the same alternating layout the other
                // Choice lists use, such as "0","无".
                types.AddRange(new[] { row["ScaleType"].ToString(), row["ScaleName"].ToString() });
            }
            Header(0, 0, "电子秤");
            Field("Retail_WeighScale_Type", 0, 1, "秤类型", Choice(types.ToArray())).Width = 420;
            // Offers COM1 to COM8.
            Field("Retail_weighScale_Port", 0, 2, "端口", Editable(Enumerable.Range(1, 8).Select(i => "COM" + i).ToArray()));
            Field("Pos_Scale_BaudRate", 0, 3, "波特率", Choice("9600", "9600", "1200", "1200", "2400", "2400", "4800", "4800", "19200", "19200", "38400", "38400", "57600", "57600", "115200", "115200"));
            Field("Pos_Scale_DataLength", 0, 4, "数据位", Choice("8", "8", "7", "7", "6", "6", "5", "5"));
            // 停止位、校验位的代码是秤驱动 ScaleInit 认的代码
            Field("Pos_Scale_StopLength", 0, 5, "停止位", Choice("1", "1", "2", "1.5", "3", "2"));
            Field("Pos_Scale_OddEven", 0, 6, "校验位", Choice("0", "无", "1", "奇校验", "2", "偶校验", "3", "标记", "4", "空格"));
        }

        /// <summary>
        /// 选了秤就要有端口；失败时已提示原因
        /// </summary>
        public bool SaveSetting()
        {
            // Type "0" means no scale, so an empty port is allowed only in that case.
            if (Value("Retail_WeighScale_Type") != "0" && Value("Retail_weighScale_Port") == "")
            {
                MessageHelper.ShowInfo("请选择电子秤端口");
                return false;
            }
            try
            {
                WriteAll();
                // loadData runs after WriteAll so that scale initialisation reads the saved
                // values. An exception from either step is shown and turned into false.
                new AppStartUtil().loadData();
                return true;
            }
            catch (Exception ex)
            {
                MessageHelper.ShowInfo("保存硬件设置失败：" + ex.Message);
                return false;
            }
        }

        protected override bool SaveAlone()
        {
            // Page-level saves go through the same validation and reinitialisation.
            return SaveSetting();
        }
    }
}

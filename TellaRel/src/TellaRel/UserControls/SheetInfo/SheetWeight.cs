using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalculateWeightScale;
using Quanerel.Core;
using TellaRel.App_Code;

namespace TellaRel.UserControls.SheetInfo
{
    /// <summary>
    /// 秤上重量的显示：设置了秤（Retail_WeighScale_Type 不为空、不为 "0"）时打开秤并每 200 毫秒读一次
    /// </summary>
    public class SheetWeight : UserControl
    {
        private readonly Label weightLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight, Text = "0.000" };
        private readonly Label unitLabel = new Label { Dock = DockStyle.Right, Width = 44, TextAlign = ContentAlignment.MiddleLeft, Text = "kg" };
        private readonly Timer timer = new Timer { Interval = 200 };
        private string scaleType = "";

        public SheetWeight()
        {
            BackColor = Color.FromArgb(41, 46, 58);
            ForeColor = Color.FromArgb(62, 173, 250);
            weightLabel.Font = new Font("微软雅黑", 26F, FontStyle.Bold);
            unitLabel.Font = new Font("微软雅黑", 14F);
            Controls.Add(weightLabel);
            Controls.Add(unitLabel);
            timer.Tick += Timer_Tick;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
            {
                return;
            }
            scaleType = BufferList.GetSysSettingById("Retail_WeighScale_Type").Value;
            if (string.IsNullOrEmpty(scaleType) || scaleType == "0")
            {
                return;
            }
            weightCalculateFactory.UIControl(scaleType, new Dictionary<string, string>());
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            Dictionary<string, string> result;
            try
            {
                weightCalculateFactory.GetScaleReturnParams(scaleType, out result);
            }
            catch (Exception exp)
            {
                PriroVex.LogRecorder.AddExceptionRec("称重异常", "SheetWeight", "", exp.Message, exp);
                return;
            }
            // 没有读数时保留上一次显示的重量
            if (result.ContainsKey("IsNoData") && BaseUtil.VarToBool(result["IsNoData"]))
            {
                return;
            }
            double weight = BaseUtil.VarToFloat(BaseUtil.VarToStr(result["Weight"]).Replace(" kg", "").Trim());
            weightLabel.Text = BaseUtil.VarToBool(result["IsOverLoad"]) ? "┏━┓" : BaseUtil.VarToBool(result["IsBelowLoad"]) ? "┗━┛" : weight.ToString("0.000");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

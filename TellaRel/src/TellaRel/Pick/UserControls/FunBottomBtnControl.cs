using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 拣货界面底栏：换箱、连续称重、拣货清单、预置筐、拣货完成、置零；按钮只发出事件，连续称重另切换 SuccessionWeight
    /// </summary>
    public class FunBottomBtnControl : UserControl
    {
        public event EventHandler ClickFrameChangeBtnEvent;
        public event EventHandler ClickContinuWeightBtnEvent;
        public event EventHandler ClickPickingListEvent;
        public event EventHandler ClickPresetBoxEvent;
        public event EventHandler ClickPickingCompletedEvent;
        public event EventHandler ClickZeroBtnEvent;

        private readonly RadiusButton ContinuWeightBtn;

        public FunBottomBtnControl()
        {
            AddButton("换箱", () => ClickFrameChangeBtnEvent);
            ContinuWeightBtn = AddButton("连续称重", () =>
            {
                SuccessionWeight.IsContinuWeight = !SuccessionWeight.IsContinuWeight;
                ShowContinuWeight();
                return ClickContinuWeightBtnEvent;
            });
            AddButton("拣货清单", () => ClickPickingListEvent);
            AddButton("预置筐", () => ClickPresetBoxEvent);
            AddButton("拣货完成", () => ClickPickingCompletedEvent);
            AddButton("置零", () => ClickZeroBtnEvent);
            Resize += (s, e) => LayoutCtrl();
            VisibleChanged += (s, e) => ShowContinuWeight();
        }

        private RadiusButton AddButton(string text, Func<EventHandler> click)
        {
            RadiusButton btn = new RadiusButton
            {
                Text = text, Name = text, Radius = 10, BorderWidth = 2, FlatStyle = FlatStyle.Flat, BackColor = Color.Transparent,
                BtnBackColor = Color.FromArgb(41, 46, 58), BtnBorderColor = Color.FromArgb(62, 173, 250), BtnForeColor = Color.White,
                HoverBackColor = Color.White, HoverForeColor = Color.Black, PressBackColor = Color.White, PressForeColor = Color.Black,
                Font = new Font("黑体", 16F), UseVisualStyleBackColor = false
            };
            btn.FlatAppearance.BorderSize = 0;
            btn.Click += (s, e) =>
            {
                EventHandler handler = click();
                if (handler != null)
                {
                    handler(this, e);
                }
            };
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// 连续称重开着时按钮以蓝底显示
        /// </summary>
        private void ShowContinuWeight()
        {
            ContinuWeightBtn.BtnBackColor = SuccessionWeight.IsContinuWeight ? Color.FromArgb(62, 173, 250) : Color.FromArgb(41, 46, 58);
        }

        private void LayoutCtrl()
        {
            int count = Controls.Count;
            int interval = 12;
            int width = (Width - interval * (count + 1)) / count;
            int height = Math.Max(Height - 24, 20);
            for (int i = 0; i < count; i++)
            {
                Control btn = Controls[i];
                btn.SetBounds(interval + i * (width + interval), (Height - height) / 2, width, height);
            }
        }
    }
}

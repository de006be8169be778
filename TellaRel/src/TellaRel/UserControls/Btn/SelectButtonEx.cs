/*
 * A text button that flips a selected flag on each click, shows the selectd resource image,
 * zoomed, while selected, and writes the flag back to SelModel.IsSelect.
 */
using PelmeRa_Model;
using TellaRel.Properties;
using System.Windows.Forms;


namespace TellaRel.UserControls.Btn
{
    /// <summary>
    /// 选中按钮
    /// </summary>
    public class SelectButtonEx : BaseTextBtn
    {
        bool selectFlag = false;
        public SelectButtonEx()
        {
            this.Visible = false;
        }
        public SelectButtonEx(SelectModel model) : base(model)
        {
            // Going through the setter applies the matching background at construction.
            IsSelect = SelModel.IsSelect;
        }

        /// <summary>
        /// 选中
        /// </summary>
        public bool IsSelect
        {
            get { return selectFlag; }
            set
            {
                selectFlag = value;
                if (value)
                {
                    this.BackgroundImage = Resources.selectd;
                    this.BackgroundImageLayout = ImageLayout.Zoom;
                }
                else
                {
                    this.BackgroundImage = null;
                }
                SelModel.IsSelect = selectFlag;
            }
        }

        protected override void ClickBtnData()
        {
            // The flag flips before the base click runs, so that handling sees the new value.
            IsSelect = !IsSelect;
            base.ClickBtnData();
        }
    }
}

/*
 * Hosts one picking control inside a bordered page and routes events between them. The constructor
 * chooses the control from the pick type (by item, by branch, otherwise by sheet) and sets the
 * page title. The page's search text goes to the control's FindStrData, the control's resize
 * numbers go back to the page's SetFullBoardNum, and the close button closes the form. Data
 * loading waits until the form is shown, and closing replaces the shared BufferList selections
 * with new objects.
 */
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Pick.UserControls;
using System;
using System.Windows.Forms;

namespace TellaRel.Pick
{
    public partial class PickForm : Form
    {
        /// <summary>
        /// 分拣操作类型
        /// </summary>
        public static PickTypeEnum fPickType = PickTypeEnum.PickByItem;
        /// <summary>
        /// 当前功能的控件
        /// </summary>
        private PickControl pickControl;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Adds the Win32 WS_EX_COMPOSITED extended style, so the window and its children
                // paint double-buffered, which cuts flicker on this maximized form.
                createParams.ExStyle |= 0x02000000;
                return createParams;
            }
        }
        public PickForm(PickTypeEnum pickType)
        {
            // Static, so it holds the type of the most recently constructed form for every reader.
            fPickType = pickType;

            InitializeComponent();
            pageBorder1.eleClickClose += new EventHandler((o, args) =>
            {
                OnExit();
            });
            pageBorder1.SelectTextEvent += pageBorder1_SelectTextEvent;
            this.Shown += PickForm_Shown;
            this.FormClosing += PickForm_FormClosing;
            // PickType.PickByItem
            if (fPickType == PickTypeEnum.PickByItem)
            {
                pageBorder1.labStrText = "按商品分拣";
                pickControl = new PickItemControl();
            }
            // PickType.PickByStore
            else if (fPickType == PickTypeEnum.PickByBranch)
            {
                pageBorder1.labStrText = "按门店分拣";
                pickControl = new PickStoreControl();
            }
            // PickType.PickBySheet
            else
            {
                // Any pick type other than by item or by branch lands here.
                pageBorder1.labStrText = "按单拣货";
                pickControl = new PickSheetControl();
            }
            pickControl.ReSizeNumEvent += pickControl_ReSizeNumEvent;
            pickControl.pickType = pickType;
            pickControl.Dock = DockStyle.Fill;
            pageBorder1.MainPanel.Controls.Add(pickControl);
        }

        private void PickForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            BufferList.SelectCls = new ItemCls();
            BufferList.SelectWay = new DeliveryWayItem();
        }

        private void pickControl_ReSizeNumEvent(int width, int left)
        {
            pageBorder1.SetFullBoardNum(width, left);
        }

        private void pageBorder1_SelectTextEvent(string findStr)
        {
            pickControl.FindStrData(findStr);
        }

        private void PickForm_Shown(object sender, EventArgs e)
        {
            // Runs only once the form is on screen, and InitData comes before InitMultiplePicking.
            pickControl.InitData();
            pickControl.InitMultiplePicking();
        }

        private void OnExit()
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is swallowed at form level and never reaches the child controls' key handling.
            if (keyData == Keys.Return)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

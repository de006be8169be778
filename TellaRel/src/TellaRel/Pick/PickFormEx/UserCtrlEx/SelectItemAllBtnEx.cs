/*
 * Select button that also reports a select-all toggle. It handles its own base click event and
 * raises it again as ClickAllEnent, passing the model's IsSelect flag.
 */
using System;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.UserControls.Btn;
using System.Drawing.Drawing2D;

namespace TellaRel.Pick.PickFormEx.UserCtrlEx
{
    public class SelectItemAllBtnEx : SelectButtonEx
    {
        public delegate void ClickAllDateDelegate(object sender, Boolean IsAll);
        public event ClickAllDateDelegate ClickAllEnent;
        public SelectItemAllBtnEx(SelectModel model)
            : base(model)
        {
            ClickEnent += new ClickDateDelegate(SelectItemAllBtnEx_ClickEnent);
        }
        private void SelectItemAllBtnEx_ClickEnent(object sender, SelectModel model)
        {
            // Raising is skipped when no handler is attached. The flag is read after the base
            // click has fired.
            if (ClickAllEnent != null)
            {
                ClickAllEnent(sender, model.IsSelect);
            }
        }
    }
}

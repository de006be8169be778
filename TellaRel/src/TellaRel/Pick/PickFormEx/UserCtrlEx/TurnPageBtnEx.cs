/*
 * Paging text button built from a SelectModel. It carries only the IsPrevious direction flag, set
 * in the constructor, for the code that handles its clicks.
 */
using System;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.UserControls.Btn;
using System.Drawing.Drawing2D;

namespace TellaRel.Pick.PickFormEx.UserCtrlEx
{
    public class TurnPageBtnEx : BaseTextBtn
    {
        public Boolean IsPrevious { get; set; }
        public TurnPageBtnEx(SelectModel model, Boolean isPrevious)
            : base(model)
        {
            IsPrevious = isPrevious;
        }
    }
}

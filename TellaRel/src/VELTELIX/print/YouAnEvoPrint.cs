/*
 * Sends POS tickets to YouAnEvo as text lines rather than as a drawn page. ExecPrint sets the
 * contrast and loads the template at PrintXmlName. It then picks NewPrint when the root element
 * has new="yes", and OldPrint otherwise. Both pass each line with size 24 and width panelWidth -
 * 6. After the content come four lines of charWidth spaces, and BeginPrint(0) is called only once
 * all lines have been passed.
 */
using System;
using TellaRel;
using System.Xml;
using Quanerel.Core;
using PelmeRa_Model;
using TellaRel.App_Code;
using CalculateWeightScale;

namespace VELTELIX.print
{
    public class YouAnEvoPrint : PosPrint
    {
        /// <summary>
        /// 执行打印
        /// </summary>
        public override void ExecPrint()
        {
            try
            {
                // Nothing is sent while the global POS-print flag is off. Errors are only shown to
                // the user, not logged.
                if (!TellaRel.App_Code.BufferList.isPosPrint)
                    return;

                //设置打印机的打印颜色深度
                YouAnEvo.SetPrintContrast(5);

                XmlDocument doc = new XmlDocument();
                doc.Load(PrintXmlName);

                XmlElement docEle = doc.DocumentElement;
                XmlNodeList personNodes = docEle.GetElementsByTagName("ele");

                if (docEle.GetAttribute("new") == "yes")
                {
                    NewPrint(personNodes);
                }
                else
                {
                    OldPrint(personNodes);
                }

                // Four lines of charWidth spaces add blank paper after the ticket content.
                YouAnEvo.PrintTextByPaperWidth(new string(' ', charWidth), 24, panelWidth - 6);
                YouAnEvo.PrintTextByPaperWidth(new string(' ', charWidth), 24, panelWidth - 6);
                YouAnEvo.PrintTextByPaperWidth(new string(' ', charWidth), 24, panelWidth - 6);
                YouAnEvo.PrintTextByPaperWidth(new string(' ', charWidth), 24, panelWidth - 6);

                YouAnEvo.BeginPrint(0);
            }
            catch (Exception ee)
            {
                MessageHelper.ShowInfo(ee.Message);
            }
        }
        /// <summary>
        /// 新打印方式,每一行一个div
        /// </summary>
        /// <param name="personNodes"></param>
        private void NewPrint(XmlNodeList personNodes)
        {
            string s;
            s = "";
            // Each ele becomes one line that joins its div texts. A div with row="br" sends a
            // blank line at once, so blanks come before that ele's joined text: divs A and a
            // br-marked B print a blank line, then AB. An ele whose divs are all empty prints
            // nothing.
            foreach (XmlNode pNode in personNodes)
            {
                s = "";
                foreach (XmlNode dNode in ((XmlElement)pNode).GetElementsByTagName("div"))
                {
                    bool isBr = ((XmlElement)dNode).GetAttribute("row").ToString() == "br";
                    string div = ((XmlElement)dNode).InnerText;
                    s += div;
                    if (isBr)
                    {
                        YouAnEvo.PrintTextByPaperWidth(" ", 24, panelWidth - 6);
                    }
                }
                if (s != "")
                {
                    YouAnEvo.PrintTextByPaperWidth(s, 24, panelWidth - 6);
                }
            }
        }
        /// <summary>
        /// 旧打印方式
        /// </summary>
        /// <param name="personNodes"></param>
        private void OldPrint(XmlNodeList personNodes)
        {
            foreach (XmlNode personNode in personNodes)
            {
                string strFont = ((XmlElement)personNode).GetAttribute("font").ToString();
                string strShow = ((XmlElement)personNode).GetAttribute("display").ToString();
                string strAlign = ((XmlElement)personNode).GetAttribute("align").ToString();
                string strTest = FormatStr(((XmlElement)personNode).InnerText, strAlign, 0, true);
                // Only elements with display="1" are printed, aligned by FormatStr with width 0.
                // Any other value, including a missing one, skips the element.
                switch (strShow)
                {
                    case "1":
                        YouAnEvo.PrintTextByPaperWidth(strTest, 24, panelWidth - 6);
                        break;

                }
            }
        }
    }
}

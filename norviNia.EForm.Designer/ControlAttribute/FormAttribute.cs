/*
 * Supplies a base Windows Forms dialog and static helpers for editing the attributes of HTML
 * controls in an MSHTML editor. The helpers fill a list view with border style choices, apply a
 * border style to an element's inline style, and switch absolute positioning on or off.
 * IsAlreadySetDBField first calls CheckDelCtrl to drop data-source and domain entries whose
 * controls are no longer in the document. It then looks for a table and field already bound to
 * another control. Its out name feeds WriteDataObjectShowMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using mshtml;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.Comm;

namespace norviNia.EForm.Designer.ControlAttribute
{
    /// <summary>
    /// 控件属性设置窗口
    /// </summary>
    public class FormAttribute : Form
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when disposing managed
        /// resources.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public mshtml.IHTMLElement Element = null;    //设置控件元素

        public norviNia.EForm.Comm.FormExtHost _exthost;
        public norviNia.EForm.HTMLControl.HTMLEditor _htmleditor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormAttribute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FormAttribute";
            this.Text = "FormAttribute";
            this.ResumeLayout(false);

        }

        #endregion


        public FormAttribute()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Switches the list to Details view and adds one row per border choice. Column one holds
        /// the label shown to the user, and the subitem holds the CSS border-style keyword. The
        /// last row pairs its label with an empty keyword, which setTextCtrlBorders treats as no
        /// border.
        /// </summary>
        public static void lstvBordLoad(ListView lv)
        {
            lv.View = System.Windows.Forms.View.Details;
            lv.Items.Add(new ListViewItem(new string[] { "实线", "solid" }));
            lv.Items.Add(new ListViewItem(new string[] { "虚线", "dotted" }));
            lv.Items.Add(new ListViewItem(new string[] { "破折线", "dashed" }));
            lv.Items.Add(new ListViewItem(new string[] { "双线", "double" }));
            lv.Items.Add(new ListViewItem(new string[] { "槽线", "groove" }));
            lv.Items.Add(new ListViewItem(new string[] { "脊线", "ridge" }));
            lv.Items.Add(new ListViewItem(new string[] { "内嵌", "inset" }));
            lv.Items.Add(new ListViewItem(new string[] { "突起", "outset" }));
            lv.Items.Add(new ListViewItem(new string[] { "无", "" }));

        }
        /// <summary>
        /// 文本框及下拉框，常用的边框样式设置
        /// </summary>
        /// <param name="oStyle"></param>
        /// <param name="borderStyleText"></param>
        internal static void setTextCtrlBorders(IHTMLStyle oStyle, string borderStyleText)
        {
            // Concatenating with "" turns a null argument into an empty string, so the ToLower and
            // Trim calls below cannot receive null.
            borderStyleText = borderStyleText + "";
            borderStyleText = borderStyleText.ToLower().Trim();
            // Both an empty value and "remove" map to an empty style text, which means the
            // border-style is cleared at the end of the method.
            string styleText = ((borderStyleText == "" || borderStyleText == "remove") ? "" : borderStyleText);

            // The four simple styles get an explicit black colour. For example, " Double" becomes
            // "double", so the width is 3px and the style is "double"; "dashed" gets 1px.
            if (borderStyleText == "solid" || borderStyleText == "dotted" || borderStyleText == "dashed" || borderStyleText == "double")
            {
                oStyle.borderColor = "#000000";
                oStyle.borderWidth = borderStyleText == "double" ? "3px" : "1px";
            }
            else
            {
                // Any other style, such as groove, ridge, inset or outset, has its colour and
                // width cleared so that the style's own rendering applies.
                oStyle.borderColor = "";
                oStyle.borderColor = null;
                oStyle.borderWidth = "";
                oStyle.borderWidth = null;

                // A cleared or "none" border gets a transparent colour; for example, "remove" ends
                // with a transparent colour and a null borderStyle.
                if (styleText == "" || styleText == "none")
                    oStyle.borderColor = "transparent";
            }

            oStyle.borderStyle = styleText;
            if (styleText == "")
                oStyle.borderStyle = null;
        }

        /// <summary>
        /// 设置或取消绝对定位
        /// </summary>
        /// <param name="Element"></param>
        public void SetPosition(IHTMLElement Element, CheckBox chkAbsolute)
        {
            if (Element == null || chkAbsolute == null)
            {
                return;
            }
            mshtml.IHTMLStyle oStyle = Element.style;
            if (chkAbsolute.Checked)
            {
                if (oStyle != null)
                {
                    // Setting the attribute to an empty string removes the absolute positioning
                    // again when the box is unchecked.
                    oStyle.setAttribute("POSITION", "absolute", 0);
                }
            }
            else
            {
                if (oStyle != null)
                {
                    oStyle.setAttribute("POSITION", "", 0);
                }
            }
        }

        /// <summary>
        /// 判断是否已经设置数据库
        /// </summary>
        /// <returns></returns>
        public static bool IsAlreadySetDBField(HTMLEditor htmlEditor, FormExtHost extHost, CtrlDataSourceItem dsItem, out string setControlName)
        {
            // Stays false when either argument is null; the out name stays empty unless a match is
            // found.
            bool alreadySet = false;
            setControlName = string.Empty;
            try
            {
                if (extHost == null || dsItem == null)
                    return alreadySet;

                // Purges entries for deleted controls first, so a field bound only to a removed
                // control is not reported as taken.
                CheckDelCtrl(extHost, htmlEditor);
                foreach (CtrlDataSourceItem item in extHost.CtrlDataSourceList.CtrlDbSourceList)
                {
                    // A match needs the same table and field, compared without regard to case, and
                    // compatible types. The types are compatible when they are equal, or when one
                    // side is CheckBox or TextBox and the other is NumberRegion, TextArea or
                    // EmbedOffice. For example, a TextBox on table T field F blocks a new TextArea
                    // on T.F.
                    if (item.FieldName != null && dsItem.FieldName != null && item.TableName != null && dsItem.TableName != null &&
                            item.FieldName.Trim().ToLower() == dsItem.FieldName.ToLower() && item.TableName.ToLower() == dsItem.TableName.ToLower() &&
                               ((item.DataSourceType == dsItem.DataSourceType) || ((item.DataSourceType == CtrlDataSourceType.CheckBox || item.DataSourceType == CtrlDataSourceType.TextBox) && (dsItem.DataSourceType == CtrlDataSourceType.NumberRegion || dsItem.DataSourceType == CtrlDataSourceType.TextArea || dsItem.DataSourceType == CtrlDataSourceType.EmbedOffice)) ||
                            ((dsItem.DataSourceType == CtrlDataSourceType.CheckBox || dsItem.DataSourceType == CtrlDataSourceType.TextBox) && (item.DataSourceType == CtrlDataSourceType.NumberRegion || item.DataSourceType == CtrlDataSourceType.TextArea || item.DataSourceType == CtrlDataSourceType.EmbedOffice))
                          ))
                    {
                        alreadySet = true;
                        if (item.FieldCNName != null && item.FieldCNName != string.Empty)
                        {
                            // On the first match the loop stops, and the name becomes the control
                            // ID, followed by its Chinese name when one is set.
                            setControlName = item.HtmlControlID + "，中文名称为【" + item.FieldCNName + "】";
                            break;
                        }
                        else
                        {
                            setControlName = item.HtmlControlID;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user rather than thrown, and the current flag is still
                // returned.
                Common.MessageShow(ex.Message + ex.Source);
            }

            return alreadySet;
        }
        /// <summary>
        /// 检测是否有控件被删
        /// </summary>
        /// <param name="extHost"></param>
        /// <param name="htmlEditor"></param>
        internal static void CheckDelCtrl(FormExtHost extHost, HTMLEditor htmlEditor)
        {
            // Walks the list returned by Clone while deleting from extHost's own list, so each
            // removal does not disturb the loop.
            IList<CtrlDataSourceItem> t = extHost.CtrlDataSourceList.Clone();
            foreach (CtrlDataSourceItem item in t)
            {
                mshtml.HTMLDocument doc = (mshtml.HTMLDocument)htmlEditor.Document;
                if (item.HtmlControlID == null || item.HtmlControlID.Trim() == "" || doc.getElementById(item.HtmlControlID.Trim()) == null)
                {
                    extHost.CtrlDataSourceList.DeleteCtrlDataSource(item);
                }
            }
            // Domain entries are handled the same way, but by position: i counts entries in the
            // returned list and indexes extHost.DomainList.DomainInfoList. The two lists must
            // therefore keep the same order.
            IList<DomainItem> list = extHost.DomainList.Clone(extHost.DomainList.DomainInfoList);
            {
                int i = 0;
                {
                    List<string> controlIdList = new List<string>();
                    foreach (DomainItem domItem in list)
                    {

                        foreach (string ctrlId in domItem.ControlInfoList.Keys)
                        {
                            controlIdList.Add(ctrlId);
                        }

                        // Each control ID that is blank or has no matching element in the editor's
                        // document is removed from that domain's ControlInfoList.
                        foreach (string controlID in controlIdList)
                        {
                            mshtml.HTMLDocument doc = (mshtml.HTMLDocument)htmlEditor.Document;
                            if (controlID == null || controlID.Trim() == "" || doc.getElementById(controlID.Trim()) == null)
                            {
                                if (extHost.DomainList.DomainInfoList[i] != null)
                                    extHost.DomainList.DomainInfoList[i].ControlInfoList.Remove(controlID);
                            }
                        }
                        // The ID list is cleared so that the next domain only checks its own
                        // control IDs.
                        controlIdList.Clear();
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 提示是否已经存在字段
        /// </summary>
        /// <param name="setControlName"></param>
        /// <param name="selectFieldText"></param>
        public static void WriteDataObjectShowMessage(string setControlName, string selectFieldText)
        {
            // An empty name comes from IsAlreadySetDBField when no match was found or the name was
            // not set, so a generic duplicate-field message is shown.
            if (setControlName == string.Empty)
            {
                norviNia.EForm.Comm.Common.MessageShow("已经存在【" + selectFieldText + "】字段的控件！");
            }
            else
            {
                norviNia.EForm.Comm.Common.MessageShow("ID为" + setControlName + "的控件已经设置了【" + selectFieldText + "】字段！");
            }
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using mshtml;
using norviNia.EForm.Comm;
using norviNia.EForm.HTMLControl;

namespace norviNia.EForm.Designer.ControlAttribute
{
    /// <summary>
    /// 控件属性窗口的最简形式：控件的编号与类型，以及关闭按钮（其属性的设置不在代码中）
    /// </summary>
    public class FormControlInfo : FormAttribute
    {
        protected FormControlInfo(string title, IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor)
        {
            Element = element;
            _exthost = extHost;
            _htmleditor = htmlEditor;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 90);
            Controls.Add(new Label { Text = "控件编号：" + element.id, Left = 10, Top = 12, Width = 280 });
            Controls.Add(new Label { Text = "控件类型：" + element.tagName, Left = 10, Top = 34, Width = 280 });
            Button close = new Button { Text = "关闭", Left = 210, Top = 58, Width = 75, DialogResult = DialogResult.Cancel };
            Controls.Add(close);
            CancelButton = close;
        }
    }

    public class FormText : FormControlInfo
    {
        public FormText(IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor) : base("控件属性-单行文本", element, extHost, htmlEditor) { }
    }

    public class FormTextArea : FormControlInfo
    {
        public FormTextArea(IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor) : base("控件属性-多行文本", element, extHost, htmlEditor) { }
    }

    public class FormCheckBox : FormControlInfo
    {
        public FormCheckBox(IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor, bool searchGroupInAllDoc) : base("控件属性-复选框", element, extHost, htmlEditor) { }
    }

    public class FormSelect : FormControlInfo
    {
        public FormSelect(IHTMLElement element, FormExtHost extHost, HTMLDocument document, HTMLEditor htmlEditor) : base("控件属性-下拉框", element, extHost, htmlEditor) { }
    }

    public class FormImage : FormControlInfo
    {
        public FormImage(IHTMLElement element, FormExtHost extHost) : base("控件属性-图片", element, extHost, null) { }
    }

    public class FormTableTd : FormControlInfo
    {
        public FormTableTd(IHTMLTableCell cell, FormExtHost extHost) : base("单元格属性", (IHTMLElement)cell, extHost, null) { }

        /// <summary>
        /// 边框样式的中文名称，如 solid 为“实线”；不认识的样式原样返回
        /// </summary>
        public static string GetBorderStyleName(string borderStyle)
        {
            switch (borderStyle.Trim().ToLower())
            {
                case "solid": return "实线";
                case "dotted": return "虚线";
                case "dashed": return "破折线";
                case "double": return "双线";
                case "groove": return "槽线";
                case "ridge": return "脊线";
                case "inset": return "内嵌";
                case "outset": return "突起";
                case "none": return "无";
                default: return borderStyle;
            }
        }
    }
}

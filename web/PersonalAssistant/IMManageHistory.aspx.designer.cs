using System;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class PersonalAssistant_IMManageHistory
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected Panel Panel1;
    protected Panel Panel2;
    protected RadioButtonList radMessageType;
    protected RadioButtonList RadioButtonList1;
    protected Label Lab_Start;
    protected TextBox txtStartTime;
    protected Label Lab_End;
    protected TextBox txtEndTime;
    protected Button btnArcSearch;
    protected Panel Panel5;
    protected Panel Panel6;
    protected GridView CtrlGrid;
    protected HtmlGenericControl CustomPager;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildLayout();
    }

    private void BuildLayout()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));

        Head1 = new HtmlHead("head");
        Head1.ID = "Head1";
        HtmlTitle title = new HtmlTitle();
        title.Text = "即时消息今日消息";
        Head1.Controls.Add(title);
        Controls.Add(Head1);

        Controls.Add(new LiteralControl("\r\n<body scroll=\"no\">\r\n    "));

        form1 = new HtmlForm();
        form1.ID = "form1";
        form1.Controls.Add(BuildPanel1());
        form1.Controls.Add(new LiteralControl("\r\n            "));
        form1.Controls.Add(BuildPanel2());
        form1.Controls.Add(new LiteralControl("\r\n            "));
        form1.Controls.Add(BuildPanel5());
        form1.Controls.Add(new LiteralControl("\r\n            "));
        form1.Controls.Add(BuildPanel6());
        form1.Controls.Add(new LiteralControl("\r\n            \r\n        </div>\r\n     <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCss(\"../\",\"Main.css\");\r\n     </script>\r\n    "));
        Controls.Add(form1);

        Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }

    private Panel BuildPanel1()
    {
        Panel1 = new Panel();
        Panel1.ID = "Panel1";
        Panel1.CssClass = "SearchPanelNoCursor";
        Panel1.Width = Unit.Percentage(100);
        Panel1.Height = Unit.Pixel(28);
        return Panel1;
    }

    private Panel BuildPanel2()
    {
        Panel2 = new Panel();
        Panel2.ID = "Panel2";
        Panel2.Width = Unit.Percentage(100);
        Panel2.Height = Unit.Pixel(60);

        radMessageType = new RadioButtonList();
        radMessageType.ID = "radMessageType";
        radMessageType.RepeatDirection = RepeatDirection.Horizontal;
        radMessageType.AutoPostBack = false;
        ListItem allItem = new ListItem("全部", "1000");
        allItem.Selected = true;
        radMessageType.Items.Add(allItem);
        Panel2.Controls.Add(radMessageType);

        RadioButtonList1 = new RadioButtonList();
        RadioButtonList1.ID = "RadioButtonList1";
        RadioButtonList1.RepeatDirection = RepeatDirection.Horizontal;
        RadioButtonList1.AutoPostBack = true;
        ListItem threeDays = new ListItem("三天之内", "3");
        threeDays.Selected = true;
        RadioButtonList1.Items.Add(threeDays);
        RadioButtonList1.Items.Add(new ListItem("七天之内", "7"));
        RadioButtonList1.Items.Add(new ListItem("自定义", "0"));
        RadioButtonList1.SelectedIndexChanged += new EventHandler(RadList_Date_SelectedIndexChanged);
        Panel2.Controls.Add(RadioButtonList1);

        Panel2.Controls.Add(new LiteralControl("</p>\r\n                            <p style=\"width: 23px; float: left;\">\r\n                            </p>\r\n                            <p style=\"float: left; margin-top: 3px;\">\r\n                                "));

        Lab_Start = BuildDateLabel("Lab_Start", "从");
        Panel2.Controls.Add(Lab_Start);
        Panel2.Controls.Add(new LiteralControl("\r\n                                "));

        txtStartTime = BuildDateTextBox("txtStartTime");
        Panel2.Controls.Add(txtStartTime);
        Panel2.Controls.Add(new LiteralControl("\r\n                                "));

        Lab_End = BuildDateLabel("Lab_End", "到");
        Panel2.Controls.Add(Lab_End);
        Panel2.Controls.Add(new LiteralControl("\r\n                                "));

        txtEndTime = BuildDateTextBox("txtEndTime");
        Panel2.Controls.Add(txtEndTime);
        Panel2.Controls.Add(new LiteralControl("\r\n                            </p>\r\n                            <p style=\"width: 23px; float: left;\">\r\n                            </p>\r\n                            <p style=\"float: left; margin-top: 5px;\">\r\n                                "));

        btnArcSearch = new Button();
        btnArcSearch.ID = "btnArcSearch";
        btnArcSearch.CssClass = "ButtonCss";
        btnArcSearch.Text = "查  询";
        btnArcSearch.OnClientClick = "javascript:return CheckSubmit();";
        btnArcSearch.Click += new EventHandler(btnArcSearch_Click);
        Panel2.Controls.Add(btnArcSearch);

        return Panel2;
    }

    private static Label BuildDateLabel(string id, string text)
    {
        Label label = new Label();
        label.ID = id;
        label.Text = text;
        label.Visible = false;
        label.Font.Size = FontUnit.Point(9);
        return label;
    }

    private static TextBox BuildDateTextBox(string id)
    {
        TextBox textBox = new TextBox();
        textBox.ID = id;
        textBox.CssClass = "TEXT";
        textBox.Visible = false;
        textBox.Width = Unit.Pixel(81);
        textBox.Attributes["onkeydown"] = "return false;";
        textBox.Attributes["onblur"] = "CheckDateByText(this)";
        textBox.Attributes["onClick"] = "ShowDateControl(this);";
        return textBox;
    }

    private Panel BuildPanel5()
    {
        Panel5 = new Panel();
        Panel5.ID = "Panel5";
        Panel5.CssClass = "SearchPanelNoCursor";
        Panel5.Width = Unit.Percentage(100);
        Panel5.Height = Unit.Pixel(28);
        return Panel5;
    }

    private Panel BuildPanel6()
    {
        Panel6 = new Panel();
        Panel6.ID = "Panel6";
        Panel6.Width = Unit.Percentage(100);
        Panel6.Height = Unit.Pixel(330);
        Panel6.Controls.Add(BuildCtrlGrid());
        Panel6.Controls.Add(new LiteralControl("\r\n                            "));
        Panel6.Controls.Add(BuildCustomPager());
        return Panel6;
    }

    private GridView BuildCtrlGrid()
    {
        CtrlGrid = new GridView();
        CtrlGrid.ID = "CtrlGrid";
        CtrlGrid.EmptyDataTemplate = new LayoutTemplate(delegate(Control container)
        {
            container.Controls.Add(new LiteralControl("\r\n                                    <span class=\"GVEmptyTemplate\">没有桌面消息</span>\r\n                                "));
        });
        CtrlGrid.CssClass = "GVBody";
        CtrlGrid.Width = Unit.Percentage(100);
        CtrlGrid.AllowSorting = true;
        CtrlGrid.CellSpacing = 1;
        CtrlGrid.CellPadding = 3;
        CtrlGrid.BorderWidth = Unit.Pixel(0);
        CtrlGrid.AutoGenerateColumns = false;
        CtrlGrid.PageSize = 10;
        CtrlGrid.AllowPaging = true;

        CtrlGrid.AlternatingRowStyle.CssClass = "GVAlertRow";
        CtrlGrid.AlternatingRowStyle.Wrap = true;
        CtrlGrid.FooterStyle.BackColor = Color.FromArgb(153, 204, 204);
        CtrlGrid.FooterStyle.Font.Bold = false;
        CtrlGrid.FooterStyle.ForeColor = Color.FromArgb(0, 51, 153);
        CtrlGrid.RowStyle.CssClass = "GVRow";
        CtrlGrid.RowStyle.ForeColor = Color.FromArgb(0, 51, 153);
        CtrlGrid.RowStyle.HorizontalAlign = HorizontalAlign.Center;
        CtrlGrid.HeaderStyle.CssClass = "GVHeader";
        CtrlGrid.EmptyDataRowStyle.HorizontalAlign = HorizontalAlign.Center;
        CtrlGrid.EmptyDataRowStyle.VerticalAlign = VerticalAlign.Middle;

        BoundField oidField = new BoundField();
        oidField.DataField = "Oid";
        oidField.HeaderText = "业务OID编号";
        oidField.Visible = false;
        CtrlGrid.Columns.Add(oidField);

        TemplateField typeField = new TemplateField();
        typeField.HeaderText = "消息类型";
        typeField.HeaderStyle.Width = Unit.Percentage(10);
        typeField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        typeField.ItemTemplate = new LayoutTemplate(delegate(Control container)
        {
            Literal typeName = new Literal();
            typeName.DataBinding += delegate(object sender, EventArgs e)
            {
                Literal literal = (Literal)sender;
                literal.Text = "\r\n                                            "
                    + Convert.ToString(DataBinder.Eval(DataItemOf(literal), "typename"), CultureInfo.CurrentCulture)
                    + "\r\n                                        ";
            };
            container.Controls.Add(typeName);
        });
        CtrlGrid.Columns.Add(typeField);

        TemplateField contentField = new TemplateField();
        contentField.HeaderText = "消息内容";
        contentField.HeaderStyle.Width = Unit.Percentage(56);
        contentField.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        contentField.ItemTemplate = new LayoutTemplate(delegate(Control container)
        {
            container.Controls.Add(new LiteralControl("\r\n                                            "));
            HyperLink hlNR = new HyperLink();
            hlNR.ID = "hlNR";
            container.Controls.Add(hlNR);
            container.Controls.Add(new LiteralControl("\r\n                                        "));
        });
        CtrlGrid.Columns.Add(contentField);

        TemplateField sendTimeField = new TemplateField();
        sendTimeField.HeaderText = "发送时间";
        sendTimeField.HeaderStyle.Width = Unit.Percentage(15);
        sendTimeField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        sendTimeField.ItemTemplate = new LayoutTemplate(delegate(Control container)
        {
            container.Controls.Add(new LiteralControl("\r\n                                                        "));
            Label label1 = new Label();
            label1.ID = "Label1";
            label1.DataBinding += delegate(object sender, EventArgs e)
            {
                Label label = (Label)sender;
                object dataItem = DataItemOf(label);
                label.ToolTip = Convert.ToString(DataBinder.Eval(dataItem, "sendtime"), CultureInfo.CurrentCulture);
                label.Text = Convert.ToString(DataBinder.Eval(dataItem, "sendtime", "{0:yy-MM-dd HH:mm}"), CultureInfo.CurrentCulture);
            };
            container.Controls.Add(label1);
            container.Controls.Add(new LiteralControl("\r\n                                                    "));
        });
        CtrlGrid.Columns.Add(sendTimeField);

        TemplateField senderField = new TemplateField();
        senderField.HeaderText = "发送人";
        senderField.HeaderStyle.Width = Unit.Percentage(20);
        senderField.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        senderField.ItemTemplate = new LayoutTemplate(delegate(Control container)
        {
            container.Controls.Add(new LiteralControl("\r\n                                            "));
            Label label3 = new Label();
            label3.ID = "Label3";
            label3.DataBinding += delegate(object sender, EventArgs e)
            {
                Label label = (Label)sender;
                object dataItem = DataItemOf(label);
                label.ToolTip = Convert.ToString(DataBinder.Eval(dataItem, "name").ToString() + " " + DataBinder.Eval(dataItem, "SENDERNAME").ToString(), CultureInfo.CurrentCulture);
                label.Text = Convert.ToString(CutString(DataBinder.Eval(dataItem, "name").ToString(), 11), CultureInfo.CurrentCulture);
            };
            container.Controls.Add(label3);

            Literal senderName = new Literal();
            senderName.DataBinding += delegate(object sender, EventArgs e)
            {
                Literal literal = (Literal)sender;
                literal.Text = "\r\n                                            "
                    + Convert.ToString(DataBinder.Eval(DataItemOf(literal), "SENDERNAME"), CultureInfo.CurrentCulture)
                    + "\r\n                                        ";
            };
            container.Controls.Add(senderName);
        });
        CtrlGrid.Columns.Add(senderField);

        CtrlGrid.PagerStyle.BorderStyle = BorderStyle.None;
        CtrlGrid.RowDataBound += new GridViewRowEventHandler(CtrlGrid_RowDataBound);
        return CtrlGrid;
    }

    private HtmlGenericControl BuildCustomPager()
    {
        CustomPager = new HtmlGenericControl("div");
        CustomPager.ID = "CustomPager";
        CustomPager.Attributes["style"] = "float: left; width: 100%;";
        CustomPager.Attributes["align"] = "right";

        CustomPager.Controls.Add(new LiteralControl("\r\n                                "));
        lblPageNavigate = new Label();
        lblPageNavigate.ID = "lblPageNavigate";
        lblPageNavigate.Text = "当前第0页 / 总共0页";
        lblPageNavigate.Width = Unit.Pixel(240);
        CustomPager.Controls.Add(lblPageNavigate);

        CustomPager.Controls.Add(new LiteralControl("\r\n                                "));
        btnFirstPage = BuildPagerButton("btnFirstPage", "~/Images/pager/frist.gif");
        CustomPager.Controls.Add(btnFirstPage);

        CustomPager.Controls.Add(new LiteralControl("&nbsp;\r\n                                "));
        btnPriorPage = BuildPagerButton("btnPriorPage", "~/Images/pager/pageup.gif");
        CustomPager.Controls.Add(btnPriorPage);

        CustomPager.Controls.Add(new LiteralControl("&nbsp;\r\n                                "));
        btnNextPage = BuildPagerButton("btnNextPage", "~/Images/pager/pagedown.gif");
        CustomPager.Controls.Add(btnNextPage);

        CustomPager.Controls.Add(new LiteralControl("&nbsp;\r\n                                "));
        btnLastPage = BuildPagerButton("btnLastPage", "~/Images/pager/end.gif");
        CustomPager.Controls.Add(btnLastPage);

        CustomPager.Controls.Add(new LiteralControl("&nbsp; 跳转到第"));
        txtGoToPage = new HtmlInputText();
        txtGoToPage.ID = "txtGoToPage";
        txtGoToPage.Attributes["class"] = "TEXT";
        txtGoToPage.Attributes["style"] = "width: 40px";
        CustomPager.Controls.Add(txtGoToPage);

        CustomPager.Controls.Add(new LiteralControl("&nbsp; 页&nbsp;"));
        btnGotoPage = BuildPagerButton("btnGotoPage", "~/Images/pager/submit.gif");
        CustomPager.Controls.Add(btnGotoPage);

        CustomPager.Controls.Add(new LiteralControl("&nbsp;&nbsp;\r\n                            "));
        return CustomPager;
    }

    private ImageButton BuildPagerButton(string id, string imageUrl)
    {
        ImageButton button = new ImageButton();
        button.ID = id;
        button.Attributes["align"] = "absmiddle";
        button.ImageUrl = imageUrl;
        button.Click += new ImageClickEventHandler(btnPageButton_Click);
        return button;
    }

    private static object DataItemOf(Control control)
    {
        return ((IDataItemContainer)control.BindingContainer).DataItem;
    }

    private sealed class LayoutTemplate : ITemplate
    {
        private readonly Action<Control> build;

        public LayoutTemplate(Action<Control> build)
        {
            this.build = build;
        }

        public void InstantiateIn(Control container)
        {
            build(container);
        }
    }
}

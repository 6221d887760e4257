using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class common_bktimes
{
    protected HtmlForm form1;
    protected HiddenField hdLastSelType;
    protected HiddenField hdSelDeptOrUserOID;
    protected HiddenField hdSelBizOID;
    protected Label lbMngRootDeptName;
    protected RadioButton rdByDept;
    protected RadioButton rdByUser;
    protected Button btnSelDeptOrUser;
    protected TextBox txtDeptOrUserName;
    protected Button btnSelBiz;
    protected TextBox txtBizName;
    protected TextBox txtStartDate;
    protected TextBox txtEndDate;
    protected DropDownList ddlProcState;
    protected DropDownList ddlWorkImportance;
    protected Label lbImpLevel;
    protected DropDownList ddlImpLevel;
    protected TextBox txtBackTimes;
    protected Button btnOK;
    protected LinkButton lnkbtnExport;
    protected LinkButton lnkbtnExport2;
    protected Label lbPageTip;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlInputHidden hidPageCount;
    protected HtmlInputHidden hidPageNumber;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        InitializeCulture();
        BuildPageLayout();
    }

    private void BuildPageLayout()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));

        HtmlHead head = new HtmlHead("head");
        HtmlTitle title = new HtmlTitle();
        title.Text = "退回次数统计";
        head.Controls.Add(title);
        HtmlLink gridCss = new HtmlLink();
        gridCss.Href = "../css/grid.css";
        gridCss.Attributes["type"] = "text/css";
        gridCss.Attributes["rel"] = "stylesheet";
        head.Controls.Add(gridCss);
        // The scripts of the statistics pages (as rjtimes.aspx includes them) and the department they count in.
        Literal scripts = new Literal { Mode = LiteralMode.PassThrough };
        PreRender += delegate
        {
            scripts.Text = "<script type=\"text/javascript\" src=\"../Js/ModalDialog.js\"></script>"
                + "<script type=\"text/javascript\" src=\"../Js/CurWork/Include_Script0.js\"></script>"
                + "<script type=\"text/javascript\" src=\"../Js/CurWork/wkcomm.js\"></script>"
                + "<script type=\"text/javascript\" src=\"../Js/CurWork/wkprocs.js\"></script>"
                + "<script type=\"text/javascript\" src=\"../Js/CurWork/wkstats.js\"></script>"
                + "<script type=\"text/javascript\">var rootDeptOID = \"" + rootDeptOIDForSelection + "\";</script>";
        };
        head.Controls.Add(scripts);
        Controls.Add(head);

        Controls.Add(new LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
        form1 = new HtmlForm { ID = "form1" };
        BuildForm();
        Controls.Add(form1);
        Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }

    private void BuildForm()
    {
        hdLastSelType = new HiddenField { ID = "hdLastSelType" };
        hdSelDeptOrUserOID = new HiddenField { ID = "hdSelDeptOrUserOID" };
        hdSelBizOID = new HiddenField { ID = "hdSelBizOID" };
        AddToForm(hdLastSelType, hdSelDeptOrUserOID, hdSelBizOID);

        lbMngRootDeptName = new Label { ID = "lbMngRootDeptName", Text = "" };
        lbMngRootDeptName.Font.Size = FontUnit.Point(9);
        AddToForm(lbMngRootDeptName);

        rdByDept = new RadioButton { ID = "rdByDept", CssClass = "chkorrdbox", GroupName = "seltype", Checked = true, Text = "按部门统计" };
        rdByUser = new RadioButton { ID = "rdByUser", CssClass = "chkorrdbox", GroupName = "seltype", Text = "按人员统计" };
        btnSelDeptOrUser = new Button { ID = "btnSelDeptOrUser", CssClass = "imgbtn", Text = "选择部门", OnClientClick = "return onseldeptoruser()" };
        txtDeptOrUserName = new TextBox { ID = "txtDeptOrUserName", CssClass = "inputbox", Width = Unit.Pixel(200) };
        btnSelBiz = new Button { ID = "btnSelBiz", CssClass = "imgbtn", Text = "选择流程", OnClientClick = "return onselbiz()" };
        txtBizName = new TextBox { ID = "txtBizName", CssClass = "inputbox", Width = Unit.Pixel(200) };
        AddToForm(rdByDept, rdByUser, btnSelDeptOrUser, txtDeptOrUserName, btnSelBiz, txtBizName);

        txtStartDate = new TextBox { ID = "txtStartDate", ToolTip = "双击选择日期", Width = Unit.Pixel(80), CssClass = "inputbox" };
        txtEndDate = new TextBox { ID = "txtEndDate", ToolTip = "双击选择日期", Width = Unit.Pixel(80), CssClass = "inputbox" };
        AddToForm(new LiteralControl("<span>退回时间从：</span>"), txtStartDate,
            new LiteralControl("<span>到：</span>"), txtEndDate);

        ddlProcState = new DropDownList { ID = "ddlProcState" };
        ddlProcState.Items.Add(new ListItem("(全部)", "-1") { Selected = true });
        ddlProcState.Items.Add(new ListItem("运行中", "2"));
        ddlProcState.Items.Add(new ListItem("已暂停", "4"));
        ddlProcState.Items.Add(new ListItem("已结束", "10"));
        ddlProcState.Items.Add(new ListItem("被中止", "14"));
        AddToForm(new LiteralControl("<span>业务状态：</span>"), ddlProcState);

        ddlWorkImportance = new DropDownList { ID = "ddlWorkImportance" };
        ddlWorkImportance.Font.Size = FontUnit.Point(9);
        ddlWorkImportance.Items.Add(new ListItem("全部", "-1") { Selected = true });
        ddlWorkImportance.Items.Add(new ListItem("一般", "0"));
        ddlWorkImportance.Items.Add(new ListItem("紧急", "1"));
        ddlWorkImportance.Items.Add(new ListItem("非常紧急", "2"));
        lbImpLevel = new Label { ID = "lbImpLevel", Visible = false };
        lbImpLevel.Font.Size = FontUnit.Point(9);
        ddlImpLevel = new DropDownList { ID = "ddlImpLevel", Visible = false };
        ddlImpLevel.Items.Add(new ListItem("(全部)", "") { Selected = true });
        AddToForm(new LiteralControl("<span>工作紧急程度：</span>"), ddlWorkImportance, lbImpLevel, ddlImpLevel);

        txtBackTimes = new TextBox { ID = "txtBackTimes", Width = Unit.Pixel(30), Text = "3" };
        btnOK = new Button { ID = "btnOK", CssClass = "imgbtn", Text = "统 计", OnClientClick = "return checksels()" };
        btnOK.Click += btnOK_Click;
        Literal queryText = new Literal { Mode = LiteralMode.PassThrough };
        PreRender += delegate { queryText.Text = dsHtmlString; };
        AddToForm(new LiteralControl("<span>统计被退回</span>"), txtBackTimes,
            new LiteralControl("<span>次及以上的用户</span>"), btnOK,
            new LiteralControl("<div id=\"divList\">"), queryText, new LiteralControl("</div>"));

        lnkbtnExport = new LinkButton { ID = "lnkbtnExport", CssClass = "dllinkbtn", Text = "下载数据" };
        lnkbtnExport.Click += lnkbtnExport_Click;
        lnkbtnExport2 = new LinkButton { ID = "lnkbtnExport2", CssClass = "dllinkbtn", Visible = false, Text = "下载" };
        lnkbtnExport2.Click += lnkbtnExport2_Click;
        AddToForm(lnkbtnExport, lnkbtnExport2);

        lbPageTip = new Label { ID = "lbPageTip", Text = "第0页 / 共0页" };
        imgbtnFirstPage = CreatePagerButton("imgbtnFirstPage", "first", "~/Images/pager/frist.gif");
        imgbtnPriorPage = CreatePagerButton("imgbtnPriorPage", "previous", "~/Images/pager/pageup.gif");
        imgbtnNextPage = CreatePagerButton("imgbtnNextPage", "next", "~/Images/pager/pagedown.gif");
        imgbtnLastPage = CreatePagerButton("imgbtnLastPage", "last", "~/Images/pager/end.gif");
        txtGoToPage = new TextBox { ID = "txtGoToPage", CssClass = "inputbox", Width = Unit.Pixel(20) };
        imgbtnGotoPage = CreatePagerButton("imgbtnGotoPage", "goto", "~/Images/pager/submit.gif");
        hidPageCount = new HtmlInputHidden { ID = "hidPageCount" };
        hidPageNumber = new HtmlInputHidden { ID = "hidPageNumber" };
        AddToForm(new LiteralControl("<div style=\"float: right; overflow: hidden; font-size: 9pt; padding-right: 5px;\">"),
            lbPageTip, imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage,
            new LiteralControl("&nbsp;跳到第"), txtGoToPage, new LiteralControl("页"), imgbtnGotoPage,
            hidPageCount, hidPageNumber,
            new LiteralControl("</div>"));
    }

    private ImageButton CreatePagerButton(string id, string commandArgument, string imageUrl)
    {
        ImageButton button = new ImageButton { ID = id, CommandArgument = commandArgument, ImageUrl = imageUrl };
        button.Attributes["align"] = "absmiddle";
        button.Click += btnPageButton_Click;
        return button;
    }

    private void AddToForm(params Control[] controls)
    {
        foreach (Control control in controls)
        {
            form1.Controls.Add(control);
        }
    }
}

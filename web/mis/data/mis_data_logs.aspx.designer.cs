using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class mis_data_logs
{
    protected TextBox txtSearchDTFrom;
    protected DropDownList ddlStartTimeHH;
    protected DropDownList ddlStartTimeMM;
    protected TextBox txtSearchDTTo;
    protected DropDownList ddlEndTimeHH;
    protected DropDownList ddlEndTimeMM;
    protected TextBox txtSearchText;
    protected Button btnSearch;
    protected Label lbPageTip;
    protected TextBox txtPageSize;
    protected ImageButton imgbtnFirstPage;
    protected ImageButton imgbtnPriorPage;
    protected ImageButton imgbtnNextPage;
    protected ImageButton imgbtnLastPage;
    protected TextBox txtGoToPage;
    protected ImageButton imgbtnGotoPage;
    protected HtmlForm form1;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();

        this.Controls.Add(new LiteralControl("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));

        //页头
        HtmlHead head = new HtmlHead("head");
        HtmlTitle title = new HtmlTitle();
        title.Text = "操作日志";
        head.Controls.Add(title);
        head.Controls.Add(CreateStyleLink("../../Css/grid.css"));
        head.Controls.Add(CreateStyleLink("../mis.css"));
        // the date boxes' picker, a record's form in a dialog (onviewrec), a table's rows in the page around (onviewtb)
        head.Controls.Add(new LiteralControl("\r\n    <script src=\"../../Js/CurWork/Include_Script0.js\" type=\"text/javascript\"></script>" +
            "\r\n    <script src=\"../../Js/ModalDialog.js\" type=\"text/javascript\"></script>" +
            "\r\n    <script src=\"../mis.js\" type=\"text/javascript\"></script>" +
            "\r\n    <script type=\"text/javascript\">function onviewtb(tb, catPath, cnname) { parent.setSelTb(tb, catPath, cnname); }</script>\r\n"));
        this.Controls.Add(head);

        this.Controls.Add(new LiteralControl("\r\n<body>\r\n    "));

        //表单
        this.form1 = new HtmlForm();
        this.form1.ID = "form1";

        this.txtSearchDTFrom = CreateTextBox("txtSearchDTFrom", 70);
        this.ddlStartTimeHH = CreateDropDownList("ddlStartTimeHH");
        this.ddlStartTimeMM = CreateDropDownList("ddlStartTimeMM");
        this.txtSearchDTTo = CreateTextBox("txtSearchDTTo", 70);
        this.ddlEndTimeHH = CreateDropDownList("ddlEndTimeHH");
        this.ddlEndTimeMM = CreateDropDownList("ddlEndTimeMM");
        this.txtSearchText = CreateTextBox("txtSearchText", 0);

        this.btnSearch = new Button();
        this.btnSearch.ID = "btnSearch";
        this.btnSearch.CssClass = "imgbtn";
        this.btnSearch.Text = "搜索";
        this.btnSearch.Click += new EventHandler(btnSearch_Click);

        this.lbPageTip = new Label();
        this.lbPageTip.ID = "lbPageTip";
        this.lbPageTip.Text = "第0页 / 共0页";

        this.txtPageSize = CreateTextBox("txtPageSize", 30);
        this.txtPageSize.Text = "100";

        this.imgbtnFirstPage = CreatePageButton("imgbtnFirstPage", "first", "~/Images/pager/frist.gif");
        this.imgbtnPriorPage = CreatePageButton("imgbtnPriorPage", "previous", "~/Images/pager/pageup.gif");
        this.imgbtnNextPage = CreatePageButton("imgbtnNextPage", "next", "~/Images/pager/pagedown.gif");
        this.imgbtnLastPage = CreatePageButton("imgbtnLastPage", "last", "~/Images/pager/end.gif");
        this.txtGoToPage = CreateTextBox("txtGoToPage", 30);
        this.imgbtnGotoPage = CreatePageButton("imgbtnGotoPage", "goto", "~/Images/pager/submit.gif");

        //数据列表
        PlaceHolder dataHolder = new PlaceHolder();
        dataHolder.SetRenderMethodDelegate(delegate(HtmlTextWriter writer, Control container)
        {
            writer.Write(this.dsHtmlString);
        });

        ControlCollection fc = this.form1.Controls;
        fc.Add(new LiteralControl("\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                                            "));
        fc.Add(this.txtSearchDTFrom);
        fc.Add(new LiteralControl("\r\n                                            "));
        fc.Add(this.ddlStartTimeHH);
        fc.Add(new LiteralControl("<span>点</span>"));
        fc.Add(this.ddlStartTimeMM);
        fc.Add(new LiteralControl("<span>分</span>\r\n                                            到\r\n                                            "));
        fc.Add(this.txtSearchDTTo);
        fc.Add(new LiteralControl("\r\n                                            "));
        fc.Add(this.ddlEndTimeHH);
        fc.Add(new LiteralControl("<span>点</span>"));
        fc.Add(this.ddlEndTimeMM);
        fc.Add(new LiteralControl("<span>分</span>\r\n                                            操作内容包含\r\n                                            "));
        fc.Add(this.txtSearchText);
        fc.Add(new LiteralControl("\r\n                                            <input type=\"button\" class=\"imgbtn\" onclick=\"resetctrlvals()\" value=\"重置\" />\r\n                                            "));
        fc.Add(this.btnSearch);
        fc.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <div>\r\n"));
        fc.Add(dataHolder);
        fc.Add(new LiteralControl("\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td style=\"height: 30px; font-size: 9pt; text-align: center; background-color: #EEEEEE;\">\r\n                    "));
        fc.Add(this.lbPageTip);
        fc.Add(new LiteralControl("\r\n                    (每页显示"));
        fc.Add(this.txtPageSize);
        fc.Add(new LiteralControl("条记录)\r\n                    "));
        fc.Add(this.imgbtnFirstPage);
        fc.Add(new LiteralControl("\r\n                    "));
        fc.Add(this.imgbtnPriorPage);
        fc.Add(new LiteralControl("\r\n                    "));
        fc.Add(this.imgbtnNextPage);
        fc.Add(new LiteralControl("\r\n                    "));
        fc.Add(this.imgbtnLastPage);
        fc.Add(new LiteralControl("\r\n                    &nbsp;跳到第"));
        fc.Add(this.txtGoToPage);
        fc.Add(new LiteralControl("页"));
        fc.Add(this.imgbtnGotoPage);
        fc.Add(new LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    "));

        this.Controls.Add(this.form1);
        this.Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }

    private static HtmlLink CreateStyleLink(string href)
    {
        HtmlLink link = new HtmlLink();
        link.Href = href;
        link.Attributes["type"] = "text/css";
        link.Attributes["rel"] = "stylesheet";
        return link;
    }

    private static TextBox CreateTextBox(string id, int width)
    {
        TextBox tb = new TextBox();
        tb.ID = id;
        tb.CssClass = "inputbox";
        if (width > 0) tb.Width = Unit.Pixel(width);
        return tb;
    }

    private static DropDownList CreateDropDownList(string id)
    {
        DropDownList ddl = new DropDownList();
        ddl.ID = id;
        return ddl;
    }

    private ImageButton CreatePageButton(string id, string commandArgument, string imageUrl)
    {
        ImageButton btn = new ImageButton();
        btn.ID = id;
        btn.CommandArgument = commandArgument;
        btn.Attributes["align"] = "absmiddle";
        btn.ImageUrl = imageUrl;
        btn.Click += new ImageClickEventHandler(btnPageButton_Click);
        return btn;
    }
}

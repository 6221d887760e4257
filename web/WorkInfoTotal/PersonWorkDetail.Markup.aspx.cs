/*
 * Builds this page's whole control tree in code rather than from markup. FrameworkInitialize runs
 * the build and then calls Request.ValidateInput. Each Build method creates a control, stores it
 * in the matching protected field and adds it to its parent through
 * IParserAccessor.AddParsedSubObject, with LiteralControl HTML in between, so the order of calls
 * is the order the page renders in. The head gets a script whose body depends on NewAssistant
 * flags, and the form holds a search row, a six-column GridView whose cells are filled by
 * DataBinding handlers calling Eval on the current row, and an image-button pager. Handlers such
 * as btnQuery_Click, CtrlGrid_RowDataBound, CtrlGrid_RowCommand and btnPageButton_Click are only
 * attached here.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using norviNia.Web.Business;
using System.Drawing;
using ZedGraph;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Web.DataEntity;

public partial class WorkInfoTotal_PersonWorkDetail : System.Web.UI.Page
{
    /// <summary>
    /// Opens a deferred script block and the view() function; RenderHead1 writes the body of view()
    /// immediately after this text.
    /// </summary>
    private const string HeadScriptStart = "\r\n     <script defer language=\"javascript\">\r\n        function view(){ \r\n            ";
    /// <summary>
    /// Closes view() and opens an if whose quoted left operand is the
    /// NewAssistant.nEnableAllCovering value written next, which is then compared with "1".
    /// </summary>
    private const string HeadScriptMiddle = "\r\n        }\r\n        //覆盖body\r\n        if(\"";
    private const string FormHeaderHtml = "\r\n        <div>\r\n            ";
    private const string SearchHeaderHtml = "\r\n                ";
    private const string UserHeaderHtml = "\r\n                <div>\r\n                    ";

    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected HtmlGenericControl CheckRight;
    protected TextBox txtName;
    protected Button btnSearch;
    protected Button btnReturn;
    protected System.Web.UI.WebControls.Label lblUserName;
    protected GridView CtrlGrid;
    protected HtmlGenericControl CustomPager;
    protected System.Web.UI.WebControls.Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlInputHidden hidPageCount;
    protected HtmlInputHidden hidPageNumber;

    /// <summary>
    /// The base call comes first, then the tree is built, so the controls exist before later page
    /// stages; ValidateInput turns on request validation for the request collections when they are
    /// next read.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildControlTree();
        Request.ValidateInput();
    }

    /// <summary>
    /// Produces the html element: literal opening text, the head, the body opening, the form, and
    /// the closing tags, in exactly the order they must appear in the output.
    /// </summary>
    private void BuildControlTree()
    {
        IParserAccessor parser = this;
        parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
        parser.AddParsedSubObject(BuildHead1());
        parser.AddParsedSubObject(new LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
        parser.AddParsedSubObject(BuildForm1());
        parser.AddParsedSubObject(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }

    /// <summary>
    /// The title is added as the head's first parsed child, and RenderHead1 depends on it being at
    /// index 0.
    /// </summary>
    private HtmlHead BuildHead1()
    {
        HtmlHead head = new HtmlHead("head");
        Head1 = head;
        head.ID = "Head1";
        HtmlTitle title = new HtmlTitle();
        ((IParserAccessor)title).AddParsedSubObject(new LiteralControl("流转监控"));
        ((IParserAccessor)head).AddParsedSubObject(title);
        // With a render delegate set, the head's children are written by RenderHead1 rather than
        // by the default child rendering.
        head.SetRenderMethodDelegate(new RenderMethod(RenderHead1));
        return head;
    }

    private void RenderHead1(HtmlTextWriter writer, Control container)
    {
        // Only the title at index 0 is rendered here; any other control added to the head's
        // Controls collection is not written by this method.
        container.Controls[0].RenderControl(writer);
        writer.Write(HeadScriptStart);
        // When newui is set, view() calls wkcomm_showprocui with vAssignOID; otherwise it opens
        // TraceEntryList.aspx in a modal dialog with vAssignOID passed as the proc query value.
        if (NewAssistant.newui)
        {
            writer.Write("\r\n            var ret = wkcomm_showprocui(vAssignOID, 'wkstatistic', 0 /* 业务信息始终在新窗口中查看 */, ");
            // The value is written raw as the last script argument, so its text must itself be a
            // valid JavaScript expression.
            writer.Write(NewAssistant.n_isInECOS);
            writer.Write(");\r\n            ");
        }
        else
        {
            writer.Write("\r\n            window.showModalDialog('../CurWork/TraceEntryList.aspx?proc='+vAssignOID,'','status:no;center=yes;dialogwidth:1000px;dialogHeight:500px;scroll:yes;help:no;');\r\n            ");
        }
        writer.Write(HeadScriptMiddle);
        // Written between quotes, so a value of 1 produces if("1" == "1") and coverDocBody2("../")
        // runs; any other value skips the call.
        writer.Write(NewAssistant.nEnableAllCovering);
        writer.Write("\" == \"1\")\r\n            coverDocBody2(\"../\");\r\n        return true;\r\n    }\r\n    </script>\r\n\r\n");
    }

    /// <summary>
    /// The form wraps CheckRight in a div and ends with a script calling LoadCss with a "../"
    /// prefix.
    /// </summary>
    private HtmlForm BuildForm1()
    {
        HtmlForm form = new HtmlForm();
        form1 = form;
        form.ID = "form1";
        IParserAccessor parser = form;
        parser.AddParsedSubObject(new LiteralControl(FormHeaderHtml));
        parser.AddParsedSubObject(BuildCheckRight());
        parser.AddParsedSubObject(new LiteralControl("\r\n        </div>\r\n         <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCss(\"../\",\"Main.css\");\r\n        </script>\r\n    "));
        return form;
    }

    /// <summary>
    /// CheckRight holds, in render order, the search text box, search and return buttons, the user
    /// label, the grid and the custom pager.
    /// </summary>
    private HtmlGenericControl BuildCheckRight()
    {
        HtmlGenericControl div = new HtmlGenericControl("div");
        CheckRight = div;
        div.ID = "CheckRight";
        div.Visible = true;
        IParserAccessor parser = div;
        parser.AddParsedSubObject(new LiteralControl(SearchHeaderHtml));

        txtName = new TextBox();
        // The stylesheet skin is applied before properties are set, so the ID, CssClass and other
        // values assigned afterwards take precedence over skin values.
        txtName.ApplyStyleSheetSkin(this);
        txtName.ID = "txtName";
        txtName.CssClass = "TEXT";
        parser.AddParsedSubObject(txtName);
        parser.AddParsedSubObject(new LiteralControl("\r\n                                                    "));

        btnSearch = new Button();
        btnSearch.ApplyStyleSheetSkin(this);
        btnSearch.ID = "btnSearch";
        btnSearch.CssClass = "ButtonCss";
        btnSearch.Text = "搜\u3000索";
        // The search button posts back and raises btnQuery_Click.
        btnSearch.Click += new EventHandler(btnQuery_Click);
        parser.AddParsedSubObject(btnSearch);
        parser.AddParsedSubObject(new LiteralControl("&nbsp;&nbsp;"));

        btnReturn = new Button();
        btnReturn.ApplyStyleSheetSkin(this);
        btnReturn.ID = "btnReturn";
        btnReturn.Text = "返  回";
        btnReturn.CssClass = "ButtonCss";
        btnReturn.Click += new EventHandler(btnReturn_Click);
        parser.AddParsedSubObject(btnReturn);
        parser.AddParsedSubObject(new LiteralControl(UserHeaderHtml));

        lblUserName = new System.Web.UI.WebControls.Label();
        lblUserName.ApplyStyleSheetSkin(this);
        lblUserName.ID = "lblUserName";
        // The label shows the placeholder text "Label" unless other code replaces it.
        lblUserName.Text = "Label";
        parser.AddParsedSubObject(lblUserName);
        parser.AddParsedSubObject(new LiteralControl("\r\n                </div>\r\n                "));

        parser.AddParsedSubObject(BuildCtrlGrid());
        parser.AddParsedSubObject(new LiteralControl("\r\n                "));
        parser.AddParsedSubObject(BuildCustomPager());
        parser.AddParsedSubObject(new LiteralControl("\r\n            "));
        return div;
    }

    private GridView BuildCtrlGrid()
    {
        GridView grid = new GridView();
        CtrlGrid = grid;
        grid.ApplyStyleSheetSkin(this);
        // The empty-data template is rendered in place of rows when the bound data source has no
        // rows.
        grid.EmptyDataTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(BuildEmptyDataTemplate));
        grid.ID = "CtrlGrid";
        grid.CssClass = "GvBody";
        grid.Width = Unit.Percentage(98);
        grid.AllowSorting = true;
        grid.CellSpacing = 1;
        grid.CellPadding = 3;
        grid.BorderWidth = Unit.Pixel(0);
        // Automatic column generation is off, so only the six template columns added below are
        // shown.
        grid.AutoGenerateColumns = false;
        // PageSize and the PagerSettings texts apply to the GridView's built-in pager, which is
        // separate from the image-button CustomPager built later.
        grid.PageSize = 14;

        grid.AlternatingRowStyle.CssClass = "GVAlertRow";
        grid.AlternatingRowStyle.Wrap = true;

        grid.FooterStyle.BackColor = Color.FromArgb(153, 204, 204);
        grid.FooterStyle.Font.Bold = false;
        grid.FooterStyle.ForeColor = Color.FromArgb(0, 51, 153);

        grid.RowStyle.CssClass = "GVRow";
        grid.RowStyle.HorizontalAlign = HorizontalAlign.Center;
        grid.RowStyle.VerticalAlign = VerticalAlign.Middle;
        grid.RowStyle.Height = Unit.Pixel(20);

        grid.PagerStyle.BackColor = Color.FromArgb(235, 243, 255);
        grid.PagerStyle.BorderColor = Color.White;
        grid.PagerStyle.ForeColor = Color.FromArgb(0, 51, 153);
        grid.PagerStyle.HorizontalAlign = HorizontalAlign.Center;

        grid.HeaderStyle.CssClass = "GVHeader";
        grid.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;

        grid.PagerSettings.FirstPageText = "第一页";
        grid.PagerSettings.LastPageText = "最后页";
        grid.PagerSettings.Mode = PagerButtons.NextPreviousFirstLast;
        grid.PagerSettings.NextPageText = "下一页";
        grid.PagerSettings.PreviousPageText = "上一页";

        grid.EmptyDataRowStyle.HorizontalAlign = HorizontalAlign.Center;
        grid.EmptyDataRowStyle.VerticalAlign = VerticalAlign.Middle;
        grid.EmptyDataRowStyle.CssClass = "GVEmptyRow";

        // Column widths are 40, 10, 20, 15, 10 and 5 percent, totalling 100 percent of the grid's
        // 98 percent width.
        TemplateField subjectField = CreateTemplateField("工作主题", BuildSubjectTemplate);
        subjectField.ItemStyle.Width = Unit.Percentage(40);
        subjectField.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
        subjectField.ItemStyle.Wrap = false;
        grid.Columns.Add(subjectField);

        TemplateField creatorField = CreateTemplateField("发起人", BuildCreatorTemplate);
        creatorField.ItemStyle.Width = Unit.Percentage(10);
        grid.Columns.Add(creatorField);

        TemplateField startTimeField = CreateTemplateField("发起时间", BuildStartTimeTemplate);
        startTimeField.ItemStyle.Width = Unit.Percentage(20);
        grid.Columns.Add(startTimeField);

        TemplateField catalogField = CreateTemplateField("所属分类", BuildCatalogTemplate);
        catalogField.ItemStyle.Width = Unit.Percentage(15);
        grid.Columns.Add(catalogField);

        TemplateField stateField = CreateTemplateField("状态", BuildStateTemplate);
        stateField.ItemStyle.Width = Unit.Percentage(10);
        grid.Columns.Add(stateField);

        TemplateField operationField = CreateTemplateField("操作", BuildOperationTemplate);
        operationField.ItemStyle.Width = Unit.Percentage(5);
        operationField.ItemStyle.Wrap = false;
        grid.Columns.Add(operationField);

        // RowDataBound runs for each row as it is bound, and RowCommand receives commands raised
        // by buttons inside rows, such as the delete LinkButton.
        grid.RowDataBound += new GridViewRowEventHandler(CtrlGrid_RowDataBound);
        grid.RowCommand += new GridViewCommandEventHandler(CtrlGrid_RowCommand);
        return grid;
    }

    /// <summary>
    /// CompiledTemplateBuilder calls the given build method once for each row, creating a fresh set
    /// of cell controls inside that row's container.
    /// </summary>
    private TemplateField CreateTemplateField(string headerText, BuildTemplateMethod buildTemplate)
    {
        TemplateField field = new TemplateField();
        field.ItemTemplate = new CompiledTemplateBuilder(buildTemplate);
        field.HeaderText = headerText;
        return field;
    }

    /// <summary>
    /// Renders a span with the GVEmptyTemplate class as the grid's only content when there is no
    /// data.
    /// </summary>
    private void BuildEmptyDataTemplate(Control container)
    {
        ((IParserAccessor)container).AddParsedSubObject(new LiteralControl("\r\n                        <span class=\"GVEmptyTemplate\">无工作</span>\r\n                    "));
    }

    /// <summary>
    /// The hySubject link is given only an ID here, with no text or URL, so code that fills it must
    /// find it by that ID within the row.
    /// </summary>
    private void BuildSubjectTemplate(Control container)
    {
        IParserAccessor parser = container;
        parser.AddParsedSubObject(new LiteralControl("\r\n                              "));
        HyperLink link = new HyperLink();
        // Setting TemplateControl to this page ties the control to the page for binding and for
        // resolving relative paths.
        link.TemplateControl = this;
        link.ApplyStyleSheetSkin(this);
        link.ID = "hySubject";
        parser.AddParsedSubObject(link);
        parser.AddParsedSubObject(new LiteralControl("\r\n                            "));
    }

    private void BuildCreatorTemplate(Control container)
    {
        ((IParserAccessor)container).AddParsedSubObject(CreateBoundLiteral("\r\n                                ", new EventHandler(CreatorLiteral_DataBinding)));
    }

    private void BuildStartTimeTemplate(Control container)
    {
        ((IParserAccessor)container).AddParsedSubObject(CreateBoundLiteral("\r\n                              ", new EventHandler(StartTimeLiteral_DataBinding)));
    }

    private void BuildCatalogTemplate(Control container)
    {
        ((IParserAccessor)container).AddParsedSubObject(CreateBoundLiteral("\r\n                                ", new EventHandler(CatalogLiteral_DataBinding)));
    }

    /// <summary>
    /// Like the subject column, the hlState link gets only an ID, so its text and target must be
    /// set by code that locates it in the row.
    /// </summary>
    private void BuildStateTemplate(Control container)
    {
        IParserAccessor parser = container;
        parser.AddParsedSubObject(new LiteralControl("\r\n                                "));
        HyperLink link = new HyperLink();
        link.TemplateControl = this;
        link.ApplyStyleSheetSkin(this);
        link.ID = "hlState";
        parser.AddParsedSubObject(link);
        parser.AddParsedSubObject(new LiteralControl("\r\n                            "));
    }

    /// <summary>
    /// The delete link starts hidden and skips validation; clicking it sends the DeleteProc command
    /// up to the grid's RowCommand handler.
    /// </summary>
    private void BuildOperationTemplate(Control container)
    {
        IParserAccessor parser = container;
        parser.AddParsedSubObject(new LiteralControl("\r\n                                "));
        LinkButton deleteButton = new LinkButton();
        deleteButton.TemplateControl = this;
        deleteButton.ApplyStyleSheetSkin(this);
        deleteButton.ID = "lnkbtnDelete";
        deleteButton.Visible = false;
        deleteButton.CausesValidation = false;
        deleteButton.CommandName = "DeleteProc";
        deleteButton.Text = "删除";
        // During row binding the handler stores that row's PROCESSOID as the button's
        // CommandArgument, which is how a DeleteProc command identifies its process.
        deleteButton.DataBinding += new EventHandler(DeleteButton_DataBinding);
        parser.AddParsedSubObject(deleteButton);
        parser.AddParsedSubObject(new LiteralControl("\r\n                            "));
    }

    /// <summary>
    /// A DataBoundLiteralControl with two static strings and one bound slot renders static 0, then
    /// bound 0, then static 1: for the creator column that is the leading whitespace, the
    /// CreatUserName value and the trailing whitespace.
    /// </summary>
    private DataBoundLiteralControl CreateBoundLiteral(string leading, EventHandler dataBinding)
    {
        DataBoundLiteralControl literal = new DataBoundLiteralControl(2, 1);
        literal.TemplateControl = this;
        literal.SetStaticString(0, leading);
        literal.SetStaticString(1, "\r\n                            ");
        literal.DataBinding += dataBinding;
        return literal;
    }

    private void CreatorLiteral_DataBinding(object sender, EventArgs e)
    {
        DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
        // Page.Eval reads the field from the data item currently being bound, and Convert.ToString
        // turns a null result into an empty string.
        literal.SetDataBoundString(0, Convert.ToString(Eval("CreatUserName"), CultureInfo.CurrentCulture));
    }

    private void StartTimeLiteral_DataBinding(object sender, EventArgs e)
    {
        DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
        // The format string produces a two-digit year, month and day joined by hyphens, then hours
        // on the 24-hour clock and minutes.
        literal.SetDataBoundString(0, Convert.ToString(Eval("STARTTIME", "{0:yy-MM-dd HH:mm}"), CultureInfo.CurrentCulture));
    }

    private void CatalogLiteral_DataBinding(object sender, EventArgs e)
    {
        DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
        literal.SetDataBoundString(0, Convert.ToString(Eval("DepCatalogName"), CultureInfo.CurrentCulture));
    }

    private void DeleteButton_DataBinding(object sender, EventArgs e)
    {
        LinkButton deleteButton = (LinkButton)sender;
        // CommandArgument is a string, so the process id reaches RowCommand as text and must be
        // parsed there if a number is needed.
        deleteButton.CommandArgument = Convert.ToString(Eval("PROCESSOID"), CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// The custom pager is a div holding a page label, four navigation image buttons, a go-to-page
    /// text box with its button, and two hidden inputs.
    /// </summary>
    private HtmlGenericControl BuildCustomPager()
    {
        HtmlGenericControl div = new HtmlGenericControl("div");
        CustomPager = div;
        div.Attributes["class"] = "pager";
        div.ID = "CustomPager";
        IParserAccessor parser = div;
        parser.AddParsedSubObject(new LiteralControl("\r\n                    "));

        lblPageNavigate = new System.Web.UI.WebControls.Label();
        lblPageNavigate.ApplyStyleSheetSkin(this);
        lblPageNavigate.ID = "lblPageNavigate";
        // The label starts with zero current and total pages until other code updates its text.
        lblPageNavigate.Text = "第0页 / 共0页";
        lblPageNavigate.Width = Unit.Pixel(240);
        parser.AddParsedSubObject(lblPageNavigate);
        parser.AddParsedSubObject(new LiteralControl("\r\n                    "));

        // Each navigation button carries a distinct CommandArgument (first, previous, next, last,
        // Goto), and all of them raise btnPageButton_Click, which can tell them apart by that
        // argument.
        btnFirstPage = CreatePageButton("btnFirstPage", "first", "~/Images/pager/frist.gif");
        parser.AddParsedSubObject(btnFirstPage);
        parser.AddParsedSubObject(new LiteralControl("&nbsp;\r\n                    "));

        btnPriorPage = CreatePageButton("btnPriorPage", "previous", "~/Images/pager/pageup.gif");
        parser.AddParsedSubObject(btnPriorPage);
        parser.AddParsedSubObject(new LiteralControl("&nbsp;\r\n                    "));

        btnNextPage = CreatePageButton("btnNextPage", "next", "~/Images/pager/pagedown.gif");
        parser.AddParsedSubObject(btnNextPage);
        parser.AddParsedSubObject(new LiteralControl("&nbsp;\r\n                    "));

        btnLastPage = CreatePageButton("btnLastPage", "last", "~/Images/pager/end.gif");
        parser.AddParsedSubObject(btnLastPage);
        parser.AddParsedSubObject(new LiteralControl("&nbsp;跳转到第\r\n                    "));

        txtGoToPage = new HtmlInputText();
        txtGoToPage.ID = "txtGoToPage";
        txtGoToPage.Attributes["class"] = "TEXT";
        txtGoToPage.Attributes["style"] = "width: 20px";
        // On each key press the box calls the client function onlynumber().
        txtGoToPage.Attributes["onkeypress"] = "onlynumber()";
        parser.AddParsedSubObject(txtGoToPage);
        parser.AddParsedSubObject(new LiteralControl("&nbsp;页&nbsp;\r\n                    "));

        btnGotoPage = CreatePageButton("btnGotoPage", "Goto", "~/Images/pager/submit.gif");
        parser.AddParsedSubObject(btnGotoPage);
        parser.AddParsedSubObject(new LiteralControl("\r\n                    "));

        // Hidden inputs are posted back with the form, so the page count and page number written
        // into them survive between requests.
        hidPageCount = new HtmlInputHidden();
        hidPageCount.ID = "hidPageCount";
        hidPageCount.Attributes["style"] = "width: 10px";
        parser.AddParsedSubObject(hidPageCount);
        parser.AddParsedSubObject(new LiteralControl("\r\n                    "));

        hidPageNumber = new HtmlInputHidden();
        hidPageNumber.ID = "hidPageNumber";
        hidPageNumber.Attributes["style"] = "width: 10px";
        parser.AddParsedSubObject(hidPageNumber);
        parser.AddParsedSubObject(new LiteralControl("\r\n                "));
        return div;
    }

    /// <summary>
    /// Builds one pager image button with a skin, ID, command argument, image URL and the shared
    /// click handler.
    /// </summary>
    private ImageButton CreatePageButton(string id, string commandArgument, string imageUrl)
    {
        ImageButton button = new ImageButton();
        button.ApplyStyleSheetSkin(this);
        button.ID = id;
        button.CommandArgument = commandArgument;
        // The align attribute is written as a plain HTML attribute, so the image sits vertically
        // centred with the surrounding pager text.
        button.Attributes["align"] = "absmiddle";
        button.ImageUrl = imageUrl;
        button.Click += new ImageClickEventHandler(btnPageButton_Click);
        return button;
    }
}

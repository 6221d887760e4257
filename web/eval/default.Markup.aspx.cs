/*
 * Builds the scoring statistics page's control tree in code rather than from markup.
 * FrameworkInitialize writes the html and body text around a head, holding a title and stylesheet
 * link, and a form, adding them in the order they render. BuildForm also assigns the protected
 * fields, so they hold the live controls once the framework has called FrameworkInitialize. The
 * form carries a tree view and a filter row with start and end day lists, a score-item list, a
 * comparison list and a value box.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Utility;
using norviNia.Core;

using System.Data.SqlClient;

public partial class eval_default
{
    protected HtmlForm form1;
    protected TreeView theTree;
    protected DropDownList ddlStartDay;
    protected DropDownList ddlEndDay;
    protected DropDownList ddlProperty;
    protected DropDownList ddlOP;
    protected TextBox txtOPVal;

    /// <summary>
    /// ASP.NET calls this before the page's Init stage, so handlers running later can rely on every
    /// field being set.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        Controls.Add(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
        Controls.Add(BuildHead());
        Controls.Add(new LiteralControl("\r\n<body scroll=\"no\" onunload=\"cleansks()\">\r\n    "));
        Controls.Add(BuildForm());
        Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }

    private HtmlHead BuildHead()
    {
        HtmlHead head = new HtmlHead("head");

        HtmlTitle title = new HtmlTitle();
        title.Controls.Add(new LiteralControl("评分统计"));
        head.Controls.Add(title);

        HtmlLink link = new HtmlLink();
        link.Href = "../Css/grid.css";
        link.Attributes["type"] = "text/css";
        link.Attributes["rel"] = "stylesheet";
        head.Controls.Add(link);

        return head;
    }

    private HtmlForm BuildForm()
    {
        // Sets the field rather than a local so later page code reaches this same form instance.
        form1 = new HtmlForm();
        form1.ID = "form1";

        theTree = new TreeView();
        theTree.ID = "theTree";
        theTree.ExpandImageToolTip = "展开";
        theTree.CollapseImageToolTip = "折叠";
        theTree.ShowLines = true;
        // On first display one level is expanded, so root nodes show their children while deeper
        // nodes stay collapsed.
        theTree.ExpandDepth = 1;
        theTree.Font.Size = new FontUnit(new Unit(9d, UnitType.Point));
        form1.Controls.Add(theTree);

        ddlStartDay = new DropDownList();
        ddlStartDay.ID = "ddlStartDay";
        form1.Controls.Add(ddlStartDay);

        form1.Controls.Add(new LiteralControl("<span>至</span>"));

        ddlEndDay = new DropDownList();
        ddlEndDay.ID = "ddlEndDay";
        form1.Controls.Add(ddlEndDay);

        form1.Controls.Add(new LiteralControl("<span>，分项：</span>"));

        ddlProperty = new DropDownList();
        ddlProperty.ID = "ddlProperty";
        // The empty value stands for the total score and is preselected, so an untouched list
        // means no single item.
        ListItem liTotal = new ListItem("(总分)", "");
        liTotal.Selected = true;
        ddlProperty.Items.Add(liTotal);
        form1.Controls.Add(ddlProperty);

        form1.Controls.Add(new LiteralControl("<span>，得分：</span>"));

        ddlOP = new DropDownList();
        ddlOP.ID = "ddlOP";
        // Values are the literal texts "<", ">" and "is not null"; the preselected empty value
        // means no limit on the score.
        ListItem liAny = new ListItem("(不限)", "");
        liAny.Selected = true;
        ddlOP.Items.Add(liAny);
        ddlOP.Items.Add(new ListItem("小于", "<"));
        ddlOP.Items.Add(new ListItem("大于", ">"));
        ddlOP.Items.Add(new ListItem("(仅被评过分的)", "is not null"));
        form1.Controls.Add(ddlOP);

        txtOPVal = new TextBox();
        txtOPVal.ID = "txtOPVal";
        txtOPVal.CssClass = "inputbox";
        txtOPVal.Width = new Unit(40d, UnitType.Pixel);
        form1.Controls.Add(txtOPVal);

        return form1;
    }
}

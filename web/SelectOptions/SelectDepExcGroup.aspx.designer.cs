using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class SelectOptions_SelectDepExcGroup
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected TreeView CtrlTree;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildPageControls();
    }

    /// <summary>
    /// 页面布局
    /// </summary>
    private void BuildPageControls()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));

        Head1 = new HtmlHead("head");
        Head1.ID = "Head1";
        HtmlTitle title = new HtmlTitle();
        title.Text = "机构列表";
        Head1.Controls.Add(title);
        HtmlLink css = new HtmlLink();
        css.Href = "../Css/Left.css";
        css.Attributes["type"] = "text/css";
        css.Attributes["rel"] = "stylesheet";
        Head1.Controls.Add(css);
        Controls.Add(Head1);

        Controls.Add(new LiteralControl("\r\n<body class=\"leftMenubg\">\r\n    "));

        form1 = new HtmlForm();
        form1.ID = "form1";

        CtrlTree = new TreeView();
        CtrlTree.ID = "CtrlTree";
        CtrlTree.ShowLines = true;
        CtrlTree.Width = Unit.Percentage(90);
        CtrlTree.ExpandDepth = 0;
        CtrlTree.EnableClientScript = false;
        CtrlTree.PopulateNodesFromClient = false;
        CtrlTree.SelectedNodeStyle.CssClass = "TreeSelect";
        CtrlTree.SelectedNodeStyle.Font.Bold = true;
        CtrlTree.NodeStyle.ImageUrl = "~/Images/TreeTop/Cert.gif";
        CtrlTree.TreeNodePopulate += new TreeNodeEventHandler(CtrlTree_TreeNodePopulate);
        form1.Controls.Add(CtrlTree);

        Controls.Add(form1);
        Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }
}

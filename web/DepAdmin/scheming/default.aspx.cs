/*
 * Shows a department picker and opens the first department's list in the browser. Page_Load
 * compares the admin's post with the corporate admin post. For that post it shows the tree:
 * BindTree loads departments, fills theTreeView and stores the first sorted row in rootdeptoid and
 * rootdeptname. Page_Load then reads those fields into a golist startup script, so BindTree must
 * run first. Any other post hides the tree and opens its own department, read from
 * Session["PostDep"]. Errors are logged and shown in lbTip.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using System.Drawing;
using norviNia.Core;

using System.Xml.Serialization;

using norviNia.EConsole.Business;
using norviNia.Core.Utility;
using norviNia.Core.Database;

using norviNia.EConsole.Entity;

public class DepAdmin_scheming_default : BasePage
{
    /// <summary>
    /// Page_Load sets this to "block" for the corporate admin post and "none" otherwise; it is
    /// protected so the page can read it.
    /// </summary>
    protected string deptdisplay = "block";

    private long currentUserPostOID;

    DataSet ds;
    /// <summary>
    /// Set by BindTree from the first sorted row; stays 0 and "" when no department row is found.
    /// </summary>
    long rootdeptoid = 0;
    string rootdeptname = "";

    protected TreeView theTreeView;
    protected Label lbTip;
    protected HtmlForm form1;


    protected void Page_Load(object sender, EventArgs e)
    {
        currentUserPostOID = NewAssistant.CurrentAdminPostOID;
        if(currentUserPostOID == ConstData.GetCorpAdminOid())
        {
            deptdisplay = "block";
            // Only the first request builds the tree and registers the script; postbacks skip
            // both.
            if(!IsPostBack)
            {
                try
                {
                    //获取组织结构树
                    BindTree();
                    // Nodes exist only when BindTree found rows, so the script is never registered
                    // with the default root values.
                    if(theTreeView.Nodes.Count > 0)
                    {
                        ClientScript.RegisterStartupScript(GetType(), "gorootdept",
                            string.Format(JSFormatString, string.Format("golist({0}, '{1}');",rootdeptoid, rootdeptname)));
                    }
                }
                catch(System.Threading.ThreadAbortException) { }
                catch(Exception ex)
                {
                    PublicAssistant.NewException(ex);
                    lbTip.ForeColor = System.Drawing.Color.Red;
                    lbTip.Text = " 错误：无法初始化部门列表。";
                }
            }
        }
        else
        {
            deptdisplay = "none";
            if(!IsPostBack)
            {
                try
                {
                    DatabaseHelper dbhlpr = new DatabaseHelper();
                    long postDep;
                    // A missing or non-numeric session value leaves postDep at 0, and the lookup
                    // still runs with that value.
                    long.TryParse(Convert.ToString(Session["PostDep"]), out postDep);
                    object dept = dbhlpr.ExecuteScalar(string.Format("select shortname from eng_department where oid = {0}", postDep));
                    // The script uses the raw session value for the oid and the looked-up short
                    // name; nothing is registered when the scalar is null.
                    if(dept != null)
                        ClientScript.RegisterStartupScript(GetType(), "gorootdept",  
                            string.Format(JSFormatString, string.Format("golist({0}, '{1}');", Session["PostDep"], dept)));
                }
                catch(System.Threading.ThreadAbortException) { }
                catch(Exception ex)
                {
                    PublicAssistant.NewException(ex);
                    lbTip.ForeColor = System.Drawing.Color.Red;
                    lbTip.Text = " 错误：无法初始化当前部门。";
                }
            }
        }
    }


    #region Other routine procedures
    
    private void BindTree()
    {
        DepartmentBll deptbll = new DepartmentBll();
        ds = deptbll.GetList("(oid = 5000 or parentoid = 5000)");
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // Sorting by level and then order makes dv[0] the row that becomes the root.
        dv.Sort = "levelno, orderid";
        // On an empty result the method returns before clearing the tree, and the root fields keep
        // their defaults.
        if(dv.Count == 0)
        {
            return;
        }
        theTreeView.Nodes.Clear();
        TreeNode root = new TreeNode();
        // The name is wrapped in a span that calls selthislnk on click, while NavigateUrl calls
        // golist with the oid and name.
        root.Text = string.Format( "<span onclick=\"selthislnk()\">{0}</span>", dv[0]["shortname"] );
        root.Value = dv[0]["oid"].ToString();
        root.NavigateUrl = string.Format("javascript:golist({0}, '{1}');", root.Value, dv[0]["shortname"] );
        root.ImageUrl = "../../Images/Treetop/Dep.gif";
        theTreeView.Nodes.Add( root );
        // long.Parse throws on a non-numeric oid, and Page_Load's catch reports that.
        rootdeptoid = long.Parse(dv[0]["oid"].ToString());
        rootdeptname = dv[0]["shortname"].ToString();
        if (dv.Count < 2)
        {
            return;
        }

        // Every remaining row becomes a direct child of the root, whatever its parentoid, so the
        // tree is only two levels deep.
        for (int i = 1; i < dv.Count; i++)
        {
            TreeNode child1 = new TreeNode();
            child1.Text = string.Format("<span onclick=\"selthislnk()\">{0}</span>", dv[i]["shortname"]);
            child1.Value = dv[i]["oid"].ToString();
            child1.NavigateUrl = string.Format("javascript:golist({0}, '{1}');", child1.Value, dv[i]["shortname"]);
            child1.ImageUrl = "../../Images/Treetop/Dep.gif";
            root.ChildNodes.Add(child1);
        }

        theTreeView.ExpandDepth = 1;
    }

    #endregion

}

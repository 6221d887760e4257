/*
 * Builds a department tree menu whose nodes open report pages in the frame named MainFrame,
 * carrying the selected date range in each link. Page_Load reads the query parameters, fills in
 * the current month when no dates are given, and builds the root nodes on the first request only.
 * A node that has children is marked populate-on-demand, so expanding it raises
 * CtrlTree_TreeNodePopulate, which calls BindChildNode to add its children for the same date
 * range. JudgeSub decides, per node, whether it links to Main.aspx (has children) or
 * MainForBasicLeader.aspx (no children).
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.Console;
using norviNia.Web.Business;
using norviNia.Utility;

public partial class WorkInfoTotal_Menu : BasePage
{
    protected long userOid;
    protected DataTable dtDeps;
    protected string returndeptOid;
    protected string DateType;
    protected string StartDate;
    protected string EndDate;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // long.Parse throws if userOid is not a whole number.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        DateType = GetParaValue("DateType");
        StartDate = GetParaValue("StartDate");
        EndDate = GetParaValue("EndDate");
        returndeptOid = GetParaValue("depOid");

        // Defaults apply only when all three date values are empty. StartDate is the first of the
        // current month; adding one month and then subtracting one day gives the month's last day,
        // e.g. the 30th in a 30-day month.
        if (DateType == "" && StartDate == "" && EndDate == "")
        {
            DateType = "ByMonth";
            StartDate = DateTime.Parse(DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/1").ToString("yyyy-MM-dd");
            EndDate = DateTime.Parse(DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/1").AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");
        }

        // Root nodes are added only on the first request, so a postback does not add them again.
        if (!IsPostBack)
        {
            TopNodes();
        }
    }

    /// <summary>
    ///  建立初始节点
    /// </summary>
    private void TopNodes()
    {
        string url = "";
        List<DeptData> deps = NewAssistant.GetDeptsThatCurrentUserCanManage(null, "根机构工作统计权");
      
        foreach (DeptData dep in deps)
        {
            //初始化root节点
            TreeNode node = new TreeNode();
            node.Text = dep.shortName;
            node.Value = dep.OID.ToString();
            if (dep.isGroup)
            {
                node.ImageUrl = "../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                node.ImageUrl = "../Images/Treetop/Dep.gif";
            }
            node.Target = "MainFrame";
            string strUrl = "";
            // Each root costs one child-department query here, which decides its target page and
            // whether it can expand.
            if (JudgeSub(dep.OID))
            {
                strUrl = "Main.aspx";
                node.PopulateOnDemand = true;//动态增加子节点
            }
            else
            {
                strUrl = "MainForBasicLeader.aspx";
            }

            node.NavigateUrl = string.Format(strUrl + "?OID={0}&ShortName={1}&isRoot=1&DateType={2}&StartDate={3}&EndDate={4}", dep.OID, dep.shortName, DateType, StartDate, EndDate);
            node.SelectAction = TreeNodeSelectAction.Select;//设置根节点的跳转方式为选中跳转
            // url keeps the page chosen for the first root node, which the default navigation
            // below reuses.
            if (CtrlTree.Nodes.Count == 0)
            {
                url = strUrl;
            }
            CtrlTree.Nodes.Add(node);
        }

        //根结点默认链接
        if (returndeptOid == "" && CtrlTree.Nodes.Count > 0 )
        {
            string target = string.Format("{0}?OID={1}&ShortName={2}&isRoot=1&DateType={3}&StartDate={4}&EndDate={5}", url, CtrlTree.Nodes[0].Value, CtrlTree.Nodes[0].Text, DateType, StartDate, EndDate);
            // The target is run through JsString because it is placed inside a single-quoted
            // JavaScript string literal.
            RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", JsString(target)));
        }
    }

    /// <summary>
    /// 转义字符串以便放入 JavaScript 单引号字符串中
    /// </summary>
    private static string JsString(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in value)
        {
            if (c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029')
            {
                sb.AppendFormat("\\u{0:x4}", (int)c);
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    ///为父节点绑定数据源（二级组织名）
    /// </summary>
    /// <param name="node">父节点的对象实例</param>
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            // The node's Value holds the department OID set when the node was created.
            long oid = long.Parse(node.Value);
            // Children are the departments whose parentoid equals this OID, looked up for the
            // current StartDate and EndDate.
            DataTable dtdept = DepBll.GetHistroyDep(string.Format("parentoid ={0}", oid),StartDate,EndDate);
            if (dtdept.Rows.Count > 0)
            {
                foreach (DataRow dr in dtdept.Rows)
                {
                    TreeNode childnode = new TreeNode();
                    childnode.Text = dr["ShortName"].ToString();
                    childnode.Value = dr["OID"].ToString();
                    // Any nonzero isgroup value gets the work-group icon.
                    if (int.Parse(dr["isgroup"].ToString()) != 0)
                    {
                        childnode.ImageUrl = "../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        childnode.ImageUrl = "../Images/Treetop/Dep.gif";
                    }
                    childnode.Target = "MainFrame";
                    // A child that has its own children links to Main.aspx without isRoot and can
                    // expand; a child with no children links to MainForBasicLeader.aspx with
                    // isRoot=1.
                    if (JudgeSub(long.Parse(childnode.Value)))
                    {
                        childnode.NavigateUrl = string.Format("Main.aspx?OID={0}&ShortName={1}&DateType={2}&StartDate={3}&EndDate={4}", childnode.Value, childnode.Text, DateType, StartDate, EndDate);
                        childnode.PopulateOnDemand = true;//动态增加子节点
                        childnode.SelectAction = TreeNodeSelectAction.Select;//设置子节点的跳转方式为选中跳转
                    }
                    else
                    {
                        childnode.NavigateUrl = string.Format("MainForBasicLeader.aspx?OID={0}&ShortName={1}&isRoot=1&DateType={2}&StartDate={3}&EndDate={4}", childnode.Value, childnode.Text, DateType, StartDate, EndDate);
                    }
                    node.ChildNodes.Add(childnode);
                }
            }
        }
    }

    /// <summary>
    /// 动态生成树形结构菜单。
    /// 根据需要对子节点的状态进行更新，动态的增加新节点。
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        //得到的节点通过指定的函数BindChildNode进行数据绑定

        BindChildNode(e.Node);
    }

    /// <summary>
    /// 节点下有子节点为true,没有子节点节点为false
    /// </summary>
    /// <param name="oid">节点的OID</param>
    /// <returns>返回节点下如果有子节点为true,没有则为false</returns>
    protected bool JudgeSub(long oid)
    {
        // Runs the same query that BindChildNode uses; a null table or zero rows both mean no
        // children.
        DataTable dt = DepBll.GetHistroyDep(string.Format("parentoid ={0}",oid),StartDate,EndDate);
        if (dt != null && dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }
}

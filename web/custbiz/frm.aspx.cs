/*
 * Builds a two-branch navigation tree for one business record, whose id comes from the "o" query
 * string. Page_Load rejects users who are not logged in or requests without a valid positive id,
 * then reads the ENG_BUSINESS row. It fills theTree with a root "running" node, one child per
 * status listed in RUNSTFLAGS, and a top-level "finished" node. Each node calls a client-side
 * script function through its NavigateUrl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business;
using norviNia.Utility;

public class custbiz_frm : BasePageV3
{
    DatabaseHelper _dbHelper = new DatabaseHelper();
    protected long bizOID;
    protected string bizName;
    protected string bizAltName;
    protected string runProcDesc;
    protected string finProcDesc;
    protected System.Web.UI.WebControls.TreeView theTree;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Placeholders are {0} node index used as the span id suffix, {1} label and {2} CSS class;
    /// index 0 with "ndsel" gives a span with id "nd0".
    /// </summary>
    string nodeTextFmt = @"<span id=""nd{0}"" class=""{2}"">{1}</span>";
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0L)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // TryParse leaves bizOID at 0 when "o" is missing or non-numeric, so the next check
        // rejects it.
        long.TryParse(Request.QueryString["o"], out bizOID);
        if (bizOID <= 0L)
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }

        try
        {
            DataTable dtBiz = _dbHelper.ExecuteDataTable(string.Format("select * from ENG_BUSINESS where oid={0}", bizOID));
            if (dtBiz.Rows.Count == 0)
                throw new Exception("未找到该业务信息。");
            DataRow row = dtBiz.Rows[0];
            bizName = row["name"].ToString();
            // When the trimmed altname is blank, the display name falls back to name.
            bizAltName = row["altname"].ToString().Trim();
            if (bizAltName == "")
                bizAltName = bizName;

            // RUNSTFLAGS holds semicolon-separated statuses: "a;b" yields two child nodes, and an
            // empty value yields none.
            string ssBizStas = row["RUNSTFLAGS"].ToString();
            List<string> ssBizStasList = new List<string>();
            if (ssBizStas != "")
            {
                ssBizStasList = new List<string>(ssBizStas.Split(';'));
            }

            runProcDesc = row["RUNPROCDESC"].ToString().Trim();
            finProcDesc = row["FINPROCDESC"].ToString().Trim();
            if (runProcDesc == "")
                runProcDesc = "运行中业务";
            if (finProcDesc == "")
                finProcDesc = "已结束业务";
            // iNd numbers nodes in creation order: root 0, statuses 1 to n, finished node n+1;
            // with two statuses the finished node gets 3.
            int iNd = 0;
            TreeNode node = new TreeNode();
            node.Text = string.Format(nodeTextFmt, iNd, runProcDesc, "ndsel");
            node.ImageUrl = "../images/works/start.png";
            node.SelectAction = TreeNodeSelectAction.SelectExpand;
            // The root passes an empty status argument, unlike the child nodes.
            node.NavigateUrl = string.Format(@"javascript:showrunproc('{0}', '{1}');", iNd, "");
            theTree.Nodes.Add(node);
            iNd++;
            foreach (string sbizsta in ssBizStasList)
            {
                node = new TreeNode();
                node.Text = string.Format(nodeTextFmt, iNd, BaseHelper.WebReplaceForInnerText(sbizsta), "ndnormal");
                node.SelectAction = TreeNodeSelectAction.SelectExpand;
                // The label is passed through WebReplaceForInnerText, while the script argument
                // uses sbizsta unchanged.
                node.NavigateUrl = string.Format(@"javascript:showrunproc('{0}', '{1}');", iNd, sbizsta);
                // Status nodes are nested under the root node, not placed at top level.
                theTree.Nodes[0].ChildNodes.Add(node);
                iNd++;
            }
            node = new TreeNode();
            node.Text = string.Format(nodeTextFmt, iNd, finProcDesc, "ndnormal");
            node.ImageUrl = "../images/works/stop.png";
            node.SelectAction = TreeNodeSelectAction.SelectExpand;
            node.NavigateUrl = string.Format(@"javascript:showendproc('{0}');", iNd);
            // The finished node is a top-level sibling of the root.
            theTree.Nodes.Add(node);
            iNd++;
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception err)
        {
            BaseHelper.WebClearResponseAndShowError(err);
            return;
        }

        // This is reached only when the tree was built without an error.
        BaseHelper.WebRegJSMustInFrame();
    }

    /// <summary>
    /// These properties hide the base members with typed casts of the current context's profile and
    /// application instance.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
}

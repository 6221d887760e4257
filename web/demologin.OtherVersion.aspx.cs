using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.Common.Cache;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;

public partial class demologin : System.Web.UI.Page
{
    #region Event
    protected void Page_Load(object sender, EventArgs e)
    {
#if !WEB_DEBUG
        if (HttpContext.Current.Request.UserAgent != null && HttpContext.Current.Request.UserAgent.IndexOf("MSIE 6.0") >= 0 && HttpContext.Current.Request.Cookies["norviNiaReg2"] == null)
        {
            if (SysBizString.Instance.EcOsEngineVersion == SysBizConst.ECOS_ENG_YH)
            {
                if (!IsPostBack && !HandleBrowser6.HandleSkipFlag(Response, Request))
                {
                    Response.Redirect("InsertActiveOper.aspx?ReturnUrl=" + Server.UrlEncode(SysBizString.Instance.WebRootFullUrl + "/" + SysBizString.Instance.EcOsLoginPageUrl));
                    return;
                }
            }
        }
#endif

        try
        {
            #region 绑定第1级

            DataTable tblByDeptTop = norviNia.Web.Business.Console.DepBll.DataSetByDepLevel(1);
            if (null != tblByDeptTop && tblByDeptTop.Rows.Count > 0)
            {
                TreeNode node = new TreeNode();
                node.Value = "";
                node.Text = "请选择:";
                theTree.Nodes.Add(node);

                foreach (DataRow dr in tblByDeptTop.Rows)
                {
                    TreeNode child = new TreeNode();

                    child.Value = dr["OID"].ToString() + "," + dr["DESCRIPTION"].ToString();
                    child.Text = dr["FULLNAME"].ToString();

                    node.ChildNodes.Add(child);

                    #region 绑定第2级

                    child.PopulateOnDemand = true;
                    child.SelectAction = TreeNodeSelectAction.Expand;

                    #endregion
                }

                #region 绑定第2级


                theTree.ExpandDepth = 1;

                #endregion
            }

            #endregion

            errMsg = (Request.QueryString["errMsg"] == null || Convert.ToString(Request.QueryString["errMsg"]) == "") ? "&nbsp;" : Server.HtmlEncode(Convert.ToString(Request.QueryString["errMsg"]));
        }
        catch (Exception ex)
        {
            errMsg = "默认为空！错误:" + Server.HtmlEncode(ex.Message);
        }
    }

    #endregion

    #region Function

    /// <summary>
    /// 绑定树
    /// </summary>
    /// <param name="parentNode"></param>
    /// <param name="deptOid"></param>
    /// <param name="iLevel"></param>
    public void BindTree(TreeNode parentNode, long deptOid, int iLevel)
    {
        DataTable tbl = norviNia.Web.Business.Console.DepBll.DataSetByNextDepOid(deptOid);
        if (null != tbl && tbl.Rows.Count > 0)
        {
            foreach (DataRow dr in tbl.Rows)
            {
                TreeNode child = new TreeNode();
                child.Value = dr["OID"].ToString() + "," + dr["DESCRIPTION"].ToString();  //存机构号
                child.Text = dr["FULLNAME"].ToString();

                parentNode.ChildNodes.Add(child);

                if (0 == iLevel)
                {
                    child.PopulateOnDemand = true;
                }
                else
                {
                    child.ToolTip = "此分支下可能包含子节点。";
                    BindTree(child, Convert.ToInt64(dr["OID"].ToString()), iLevel - 1);
                }
            }
        }
    }

    #endregion

    protected string urlQuery
    {
        get
        {
            string str = "?networkaddr=" + Server.UrlEncode(Request.ServerVariables["REMOTE_HOST"]) + "&urlstr=" + Server.UrlEncode(Request.Form["urlstr"] + "&UserKey=" + Request["UserKey"]) + "&errMsg=" + Server.UrlEncode(errMsg) + "&userOid=" + Server.UrlEncode(Request.Form["LoginUserOID"]);
            return str;
        }
    }
}

/*
 * Builds, on first load only, a tree of catalog entries for the department named by the BCDepCode
 * query string. Entries from GetDepBussinessCatalog become roots or children of a root by code
 * length and prefix; when the code is missing or empty a single placeholder node with value "root"
 * is shown instead.
 */
using System;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Utilities;
using norviNia.Utility;
using norviNia.EConsole.Business;
using System.Collections.Generic;

public partial class SysAdmin_ShowDepBusinessCatalog : System.Web.UI.Page
{
    #region  变量

    BCDepFixedWFBL BLL = new BCDepFixedWFBL();

    static int _pagerindex;

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dtbind();
        }
    }

    /// <summary>
    /// 重新绑定数据
    /// </summary>
    protected void dtbind()
    {
        if (Request.QueryString["BCDepCode"] != null)
        {
            CtrlTree.Nodes.Clear();
            string DepCode = Request.QueryString["BCDepCode"].ToString();
            if (DepCode != "")
            {
                // The tree shape depends on the list order. A code no longer than the current
                // root length becomes a new root and sets that length. For example, with "01" then
                // "0102", "0102" is placed under "01". A longer code is placed under the root whose value
                // equals its prefix. If no such root exists, it is skipped.
                List<DepBusinessCatalogEntity> list = BLL.GetDepBussinessCatalog(DepCode);
                int nCodeLen = 0;
                string strLastCode = "";
                CtrlTree.ShowLines = true;
                foreach (var DepBCatalog in list)
                {
                    TreeNode nNode = new TreeNode();
                    // nCodeLen is 0 only before the first entry, so the first entry always becomes
                    // a root and fixes the root length.
                    if (nCodeLen != 0 && DepBCatalog.CCode.Length > nCodeLen)
                    {
                        int parentLen = strLastCode.Length;
                        // Cannot overrun, because this code is longer than parentLen, which always
                        // equals nCodeLen.
                        string sCode = DepBCatalog.CCode.Substring(0, parentLen);
                        // Only top-level nodes are searched, so the tree has at most two levels:
                        // with root "01", both "0102" and "010203" match prefix "01" and become
                        // siblings under it.
                        foreach (TreeNode tmpNode in CtrlTree.Nodes)
                        {
                            if (tmpNode.Value == sCode)
                            {
                                nNode.Value = DepBCatalog.CCode;
                                // Text shows name and code, e.g. name Sales with code 01 gives
                                // "Sales[01]"; Value keeps the bare code used for prefix matching.
                                nNode.Text = string.Format("{0}[{1}]", DepBCatalog.Name, DepBCatalog.CCode);
                                tmpNode.ChildNodes.Add(nNode);
                                break;
                            }
                        }
                    }
                    else
                    {
                        nCodeLen = DepBCatalog.CCode.Length;
                        strLastCode = DepBCatalog.CCode;
                        nNode.Value = DepBCatalog.CCode;
                        nNode.Text = string.Format("{0}[{1}]", DepBCatalog.Name, DepBCatalog.CCode);
                        CtrlTree.Nodes.Add(nNode);
                    }
                }
            }
            else
            {
                // Used when BCDepCode is present but empty; the same placeholder is built when it
                // is absent.
                CtrlTree.ShowLines = true;
                TreeNode TopNode = new TreeNode();
                TopNode.Value = "root";
                TopNode.Text = "无业务流程";
                CtrlTree.Nodes.Add(TopNode);
            }
        }
        else
        {
            CtrlTree.ShowLines = true;
            TreeNode TopNode = new TreeNode();
            TopNode.Value = "root";
            TopNode.Text = "无业务流程";
            CtrlTree.Nodes.Add(TopNode);
        }
    }
}

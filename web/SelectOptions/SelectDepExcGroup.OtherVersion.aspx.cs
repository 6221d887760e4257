/*
 * Shows a department tree for a picker; depending on SelectOptions, it either leaves out one
 * department or starts from the top-level departments. On the first request, BindTree seeds the
 * TreeView with the OIDs returned by a filter built from SelectOptions and ExceptOID. Expanding a
 * node raises CtrlTree_TreeNodePopulate, which hands the node to a BindTreeOnNodePopulateMut along
 * with a Hashtable naming the mode, and that object calls back into BindDepartment to add child
 * nodes. BindTree and BindDepartment build the same filter from SelectOptions, so a change to one
 * should be matched in the other.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Web.Common;
using norviNia.Core.Validation;

/// <summary>
/// 说明：选择部门（除了XX部门）
/// </summary>
public partial class SelectOptions_SelectDepExcGroup : System.Web.UI.Page
{

    #region 加载
    /// <summary>
    /// 加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The tree is built once, on the first request; postbacks keep whatever nodes the TreeView
        // already holds.
        if (!IsPostBack)
        {
            BindTree(false);
        }
    }
    private void BindTree(bool PostBack)
    {
        string strFilter = "";
        // Any other SelectOptions value leaves the filter empty; ALLEXCSELF lists every live
        // department except ExceptOID, while ALLWITHSELF lists only live departments that have no
        // parent.
        switch (SelectOptions)
        {
            case SelectOptions.ALLEXCSELF:
                strFilter = "IsDeleted='N' and OID!=" + ExceptOID + " order by OID";
                break;
            case SelectOptions.ALLWITHSELF:
                strFilter = "IsDeleted='N' and ParentOID IS NULL order by OID";
                break;
        }

        object org = DBHelper.GetObject(Department.DBProvider, strFilter);
        TreeBind tb = new TreeBind(this.CtrlTree);
        tb.IsNeedClickNodeValue = true;
        if (!PostBack)
        {
            if (org != null)
            {
                // The result is treated as a List<Department> when its type is generic and as one
                // Department otherwise, and either shape becomes the array of OIDs BindTreeView
                // starts from; for example, matches with OIDs 7 and 9 give {"7","9"}.
                if (org.GetType().IsGenericType)
                {
                    List<Department> lstOrg = (List<Department>)org;
                    tb.NeedTreeViewValues = new string[lstOrg.Count];
                    for (int i = 0; i < lstOrg.Count; i++)
                    {
                        tb.NeedTreeViewValues[i] = lstOrg[i].OID.ToString();
                    }
                    tb.TreeViewNotNeedLeafNodeValue = "Dept";
                    tb.BindTreeView(Department.DBProvider, strFilter, tb.NeedTreeViewValues, Department._.Layer);
                }
                else
                {
                    Department orgSingle = (Department)org;
                    tb.NeedTreeViewValues = new string[] { orgSingle.OID.ToString() };
                    tb.TreeViewNotNeedLeafNodeValue = "Dept";
                    tb.BindTreeView(Department.DBProvider, strFilter, tb.NeedTreeViewValues, Department._.Layer);
                }
            }
        }
        else
        {
            strFilter = "IsDeleted='N' and ParentOID =" + DBNull.Value;
            object orgs = DBHelper.GetObject(Department.DBProvider, strFilter);
            // On this path the tree starts from one OID: the first entry of a list result, or the
            // single Department.
            tb.NeedTreeViewValues = new string[1];
            if (org != null)
            {
                if (orgs.GetType().IsGenericType)
                {
                    List<Department> lstOrg = (List<Department>)orgs;
                    tb.NeedTreeViewValues[0] = lstOrg[0].OID.ToString();
                }
                else
                {
                    Department orgSingle = (Department)orgs;
                    tb.NeedTreeViewValues[0] = orgSingle.OID.ToString();
                }
            }
            tb.TreeViewNotNeedLeafNodeValue = "Dept";
            tb.BindTreeView(Department.DBProvider, strFilter, tb.NeedTreeViewValues, Department._.Layer);
        }
    }
    #endregion
    #region 树形数架加事件
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
       
        string strFilter = "IsDeleted='N' ";
        DataTable dt = Department.DBProvider.GetInfosTableByOidArray(strFilter);
        // Population stops when no live department exists at all; the Layer ordering is appended
        // only after that query, so it shapes just the filter passed on.
        if (dt.Rows.Count == 0) { return; }
        strFilter += "order by " + Department._.Layer + " asc ";
        BindTreeOnNodePopulateMut btnpstr = new BindTreeOnNodePopulateMut(Department.DBProvider,
                 (e.Node.Value),
                  Department._.OID,
                   "*",
                  Department._.ManagerUserOID,
                  strFilter,
                   e.Node.ChildNodes,
                  false);
        // Children are matched on ParentOID equal to the expanded node's value, with single quotes
        // doubled so the value stays inside the SQL string literal.
        btnpstr.SelectFilterStr = "ParentOID='" + (e.Node.Value ?? "").Replace("'", "''") + "'";
        System.Collections.Hashtable hash = new System.Collections.Hashtable();
        // The Hashtable carries the mode to BindDepartment; for ALLEXCSELF the excluded OID
        // follows a comma, for example "ALLEXCSELF,42".
        switch (SelectOptions)
        {
            case SelectOptions.ALLEXCSELF:
                hash.Add("ALLEXCSELF", "ALLEXCSELF," + ExceptOID);
                break;
            case SelectOptions.ALLWITHSELF:
                hash.Add("ALLWITHSELF", "ALLWITHSELF");
                break;
        }
        btnpstr.Params = hash;
        btnpstr.IsNeedClickNodeValue = true;
        btnpstr.IsAddEmptyNode = true;
        btnpstr.FieldValueIsInAttribute = true;

        btnpstr.FieldValueIsInAttribute = true;
        btnpstr.AttributeType = new Type[] { typeof(Department) };
        // The callback is assigned before BindTreeOnNode runs, so it is in place when child nodes
        // are bound.
        btnpstr.BindTreeOnNodePopulate = new BindTreeOnNodePopulateEventHandler(BindDepartment);
        btnpstr.BindTreeOnNode();

    }
  
    /// <summary>
    /// 绑定部门
    /// </summary>
    /// <param name="node"></param>
    /// <param name="e"></param>
    public void BindDepartment(TreeView node, TreeNodeEventArgs e, System.Collections.Hashtable h)
    {
        //递归前10层的组织机构
        if (e.Node.Depth <= 10 - 1)
        {
            string strFilter = "IsDeleted='N' ";
            switch (SelectOptions)
            {
                case SelectOptions.ALLEXCSELF:
                    strFilter = "IsDeleted='N' and OID!=" + ExceptOID + " order by OID";
                    break;
                case SelectOptions.ALLWITHSELF:
                    strFilter = "IsDeleted='N' and ParentOID IS NULL order by OID";
                    break;
            }
            // The value is split on commas: index 1 names the mode and, for ALLEXCSELF, index 2
            // holds the excluded OID, so "x,ALLEXCSELF,42" gives mode ALLEXCSELF and OID 42; a
            // missing key or fewer parts throws here.
            string[] parms = h["ValueParent"].ToString().Split(',');
            switch (parms[1])
            {
                case "ALLEXCSELF":
                    // The node's parent must carry an object[] DataItem whose first element is
                    // passed on, and the node value is parsed as Int64, so a non-numeric value
                    // throws.
                    BindIncludeChild(e.Node.ChildNodes, strFilter, new object[] { e.Node.Value, ((object[])(e.Node.Parent.DataItem))[0].ToString(), "Dept", Convert.ToInt64(parms[2]) }, Convert.ToInt64(e.Node.Value), true);
                    break;
                case "ALLWITHSELF":
                    BindIncludeChild(e.Node.ChildNodes, strFilter, new object[] { e.Node.Value, ((object[])(e.Node.Parent.DataItem))[0].ToString(), "Dept" }, Convert.ToInt64(e.Node.Value), true);
                    break;
            }
                      
        }
    }
    #endregion

}

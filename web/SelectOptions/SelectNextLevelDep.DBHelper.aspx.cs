/*
 * Lists next-level departments to choose from as a checkbox grid, showing each row's long name and
 * manager. fillData builds a SQL filter from the parent OID, g_comoid, g_Department and request
 * values, loads the matches through DBHelper.GetObject and binds them to CtrlGrid as a DataTable.
 * The selection lives in Session under selDepOid and selDepName. The OK, cancel and remove
 * handlers each answer with a script that calls assignValue or hid in the parent window, and OK
 * first requires selDepOid to be set. GetReLeaderUserName feeds both the leader column and whether
 * a row's checkbox is enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Web.Common;
using norviNia.Core.Validation;

/// <summary>
/// 说明：往下一个级别机构发送，特指部门机构
/// </summary>
public partial class SelectOptions_SelectNextLevelDep : System.Web.UI.Page
{
    #region 部门
    private void fillData(string _parentid)
    {
        string managerUserOIDformat = Department._.ManagerUserOID;
        // FromType CD or PM switches the sort column to the ManagerUserOID name from
        // BaseCenterCompany; any other value sorts on the one from Department.
        if ((Request.QueryString["FromType"] != null && Request.QueryString["FromType"] == "CD")///财会集团推送
            || (Request.QueryString["FromType"] != null && Request.QueryString["FromType"] == "PM"))//工程管理项目集团推送
        {
            managerUserOIDformat = BaseCenterCompany._.ManagerUserOID;
        }
        // The parenthesis opened here is closed after the extra OID clauses, so IsDeleted='N'
        // covers them too; for example, parent 12 with g_Department OID 5 and ParentOID 3 gives
        // IsDeleted='N' and (ParentOID = '12' or the OID column in (5,3) ).
        string strFilter = "IsDeleted='N' and (ParentOID = '" + (_parentid ?? "").Replace("'", "''") + "'";
        // When g_comoid is long.MinValue, the filter adds g_Department and its parent; when it is
        // 0, only g_Department; any other value adds both, for either FromType. If g_Department is
        // null, only the ParentOID match remains.
        if (g_comoid == long.MinValue)
        {
            if (g_Department != null)
            {
                strFilter += " or " + Department._.OID + " in (" + g_Department.OID + "," + g_Department.ParentOID + ") ";
            }
        }
        else
        {
            if (Request.QueryString["FromType"] != null && Request.QueryString["FromType"] == "CD")///财会集团推送
            {
                if (g_comoid == 0)
                {
                    if (g_Department != null)
                    {
                        strFilter += " or " + Department._.OID + " in (" + g_Department.OID + ") ";
                    }
                }
                else
                {
                    if (g_Department != null)
                    {
                        strFilter += " or " + Department._.OID + " in (" + g_Department.OID + "," + g_Department.ParentOID + ") ";
                    }
                }
            }
            else
            {
                if (g_comoid == 0)
                {
                    if (g_Department != null)
                    {
                        strFilter += " or " + Department._.OID + " in (" + g_Department.OID + ") ";
                    }
                }
                else
                {
                    if (g_Department != null)
                    {
                        strFilter += " or " + Department._.OID + " in (" + g_Department.OID + "," + g_Department.ParentOID + ") ";
                    }
                }
            }
        }
        strFilter += ")";
        if (Request["MUform"] == null)
        {
            if (Request["BaseType"] != null)
            {
                int baseType;
                // A BaseType that fails to parse becomes 0, so the filter then asks for
                // BaseType=0.
                int.TryParse(Request["BaseType"], out baseType);
                strFilter += " and  BaseType=" + baseType + "   Order By " + managerUserOIDformat + " Desc";
            }
            else
            {
                strFilter += "  Order By " + managerUserOIDformat + " Desc";
            }
            // Without MUform the table also gets the leader columns, and the two reTrans columns
            // are filled with empty strings.
            object org = DBHelper.GetObject(Department.DBProvider, strFilter);
            DataTable dt = new DataTable();
            dt.Columns.Add("Selected");
            dt.Columns.Add("ShortName");
            dt.Columns.Add(Department._.OID);
            dt.Columns.Add("reLeaderUserOID");
            dt.Columns.Add("reLeaderUserOIDtxt");
            dt.Columns.Add("reTransUserOID");
            dt.Columns.Add("reTransUserOIDtxt");
            // A generic result is read as a List<Department> and anything else as one Department;
            // a null result leaves the table empty, so the grid shows its empty template.
            if (org != null)
            {
                if (org.GetType().IsGenericType)
                {
                    List<Department> lstOrg = (List<Department>)org;
                    foreach (Department _org in lstOrg)
                    {
                        // Values follow the column order above: the unchecked flag, long name,
                        // OID, manager OID, manager name, then two empty strings.
                        dt.Rows.Add("False", Department.GetOIDLongNameByOID(_org.OID), _org.OID, _org.ManagerUserOID, GetReLeaderUserName(_org.OID), "", "");
                    }
                }
                else
                {
                    Department _org = (Department)org;
                    dt.Rows.Add("False", Department.GetOIDLongNameByOID(_org.OID), _org.OID, _org.ManagerUserOID, GetReLeaderUserName(_org.OID), "", "");
                }
            }
            this.CtrlGrid.DataSource = dt;
            this.CtrlGrid.DataBind();
        }
        else
        {
            // With MUform set, a list result is added row by row, a single result as one row.
            object org = DBHelper.GetObject(Department.DBProvider, strFilter);
            DataTable dt = new DataTable();
            dt.Columns.Add("Selected");
            dt.Columns.Add("ShortName");
            dt.Columns.Add(Department._.OID);
            if (org != null)
            {
                if (org.GetType().IsGenericType)
                {
                    foreach (Department _org in (List<Department>)org)
                    {
                        dt.Rows.Add("False", Department.GetOIDLongNameByOID(_org.OID), _org.OID);
                    }
                }
                else
                {
                    Department _org = (Department)org;
                    dt.Rows.Add("False", Department.GetOIDLongNameByOID(_org.OID), _org.OID);
                }
            }
            this.CtrlGrid.DataSource = dt;
            this.CtrlGrid.DataBind();
        }
    }
    #endregion

    #region 取消选择
    protected void CtrlGridDepHaveSelect_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Removing any selected row clears the whole session selection, not just that row, and
        // then lets the parent window reread it.
        Session["selDepOid"] = null;
        Session["selDepName"] = null;
        Response.Clear();
        Response.Write("<script type='text/javascript'>{window.parent.assignValue();}</script>");
    }
    #endregion

    #region GridView行绑定事件
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows with this one fixed OID get their checkbox disabled here, after the row is
            // bound, which overrides the leader-based Enabled value set while the checkbox was
            // binding.
            if (Convert.ToString(DataBinder.Eval(e.Row.DataItem, "OID")) == "5247191878657477513")
            {
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkDepName");
                chk.Enabled = false;
            }
        }
    }
    #endregion

    #region 确定
    protected void btnOk_Click(object sender, EventArgs e)
    {
        // OK succeeds only once selDepOid holds something; the grid's checkboxes are not
        // consulted.
        object obj = Session["selDepOid"];
        if (obj == null)
        {
            MessageBox.Show(this, "请最少选择一个机构！");
        }
        else
        {
            Response.Clear();
            Response.Write("<script type='text/javascript'>{window.parent.assignValue();}</script>");
        }
    }
    #endregion

    //获取部门负责人姓名
    public string GetReLeaderUserName(long _depoid)
    {
        //获取部门负责人姓名
        Department org = Department.DBProvider.GetObject(_depoid) as Department;
        if (org != null)
        {
            // A ManagerUserOID of -1 gives an empty name, as does a department that is not found,
            // and an empty name leaves that row's checkbox disabled.
            if (org.ManagerUserOID != -1)
            {
                string strUserName = User.GetNameByOID(org.ManagerUserOID);
                return strUserName;
            }
            return "";
        }
        return "";
    }
    //协作业务接收人
    public string GetReTransUserName(long _depoid)
    {
        Department org = Department.DBProvider.GetObject(_depoid) as Department;
        if (org != null)
        {
            return "";
        }
        return "";
    }

    #region 取消和确认
    /// <summary>
    /// Cancel leaves Session untouched and only calls hid in the parent window.
    /// </summary>
    protected void btnCancle_Click(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Write("<script type='text/javascript'>{window.parent.hid();}</script>");
    }
    #endregion
}

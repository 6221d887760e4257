/*
 * Lets the user pick either positions from the current department's list or one user found by
 * name, then returns the choice to the parent page. Page_Load reads the role type and the ShowDuty
 * setting on every request, so the event handlers, which run after it, can use them. The two grids
 * are bound only on the first request. btnByUser and btnBypost switch which grid is visible. btnOk
 * checks that visibility to decide where the selection comes from, then writes a script that fills
 * two parent fields named by the ReflectAttribute query value and navigates to the close page.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI;
using norviNia.BaseData.Business;
using norviNia.Util;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using norviNia.Web.Common;
using System.Web.UI.HtmlControls;

/// <summary>
/// 选择岗位+用户
/// </summary>
public partial class SelectOptions_SelectDepPostUserSingleMain : System.Web.UI.Page
{
    /// <summary>
    /// 选择类型
    /// </summary>
    private eFlowRoleType _roleType;
    /// <summary>
    /// Set from the ShowDuty config entry being "1". It picks the stored procedure in btnOk_Click,
    /// and it decides whether the name search also requires activeflag=1.
    /// </summary>
    private bool showDuty;

    /// <summary>
    /// SysUser is only a default, because Page_Load overwrites it from the query string on every
    /// request.
    /// </summary>
    public SelectOptions_SelectDepPostUserSingleMain()
    {
        _roleType = eFlowRoleType.SysUser;
    }

    public eFlowRoleType RoleType
    {
        get { return _roleType; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Request.ValidateInput();

        // Parsed again on postbacks because the field is not kept between requests, and both
        // RowDataBound handlers and the OK search depend on it.
        _roleType = eFlowRoleTypeUtil.Parse(Request["RoleType"]);

        showDuty = BaseSystemInfo.BaseDataCfg.Find(o => o.KeyCode == "ShowDuty").ValueCfg.Equals("1");

        // On postback the grids keep their rows and DataKeys without a new query, which
        // btnOk_Click relies on in position mode.
        if (!this.IsPostBack)
        {
            InitGrid();
            InitGridUser();
        }
    }

    private void InitGrid()
    {
        BusinessDB bd = new BusinessDB(BaseSystemInfo.UserInfo.ConnectString, BaseSystemInfo.UserInfo.DataBaseType);
        // With department "A" and current department "B" outside CrossGroup, the label reads
        // "【A【B岗位】".
        lblDep.Text = "【" + BaseSystemInfo.UserInfo.DepartmentCnName;
        if (BaseSystemInfo.UserInfo.CurrentManagerDepartmentCode.Equals("CrossGroup"))
        {
            lblDep.Text += "【" + BaseSystemInfo.UserInfo.CurrentDepartmentName + "集团】";
        }
        else
        {
            lblDep.Text += "【" + BaseSystemInfo.UserInfo.CurrentDepartmentName + "岗位】";
        }

        // The role type is passed by its enum name, so a SysUser selection sends "SysUser".
        DataTable dt =
            bd.ProcedureExecute("SelectOptions_SelectDepPosListByType",
                                new string[,] {
                                    {"p_DepartmentCode", BaseSystemInfo.UserInfo.CurrentDepartmentCode},
                                    {"p_Type", _roleType.ToString()}
                                });
        CtrlGrid.DataSource = dt;
        CtrlGrid.DataBind();
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        // Encoded because the value is placed inside single-quoted JavaScript strings below.
        string strReflectAttribute = HttpUtility.JavaScriptStringEncode(this.Request.QueryString["ReflectAttribute"]);
        // With the user grid hidden the page is in position mode. Here "radio" holds
        // comma-separated row indexes into CtrlGrid.DataKeys, so "0,2" gives names "N0,N2" and the
        // matching Oids.
        if (CtrlGridUser.Visible == false)
        {
            string strName = "";
            string strOid = "";
            string str = Request["radio"];
            string[] CheckBoxIds = str.Split(new char[] { ',' });
            for (int i = 0; i < CheckBoxIds.Length; i++)
            {
                strName += HttpUtility.JavaScriptStringEncode(CtrlGrid.DataKeys[int.Parse(CheckBoxIds[i])].Values["Name"].ToString()) + ",";
                strOid += HttpUtility.JavaScriptStringEncode(CtrlGrid.DataKeys[int.Parse(CheckBoxIds[i])].Values["Oid"].ToString()) + ",";
            }
            // Writes the Oids into the parent field named by ReflectAttribute and the names into
            // that name plus "_Name", then redirects to the close page.
            StringBuilder sendString = new StringBuilder();
            sendString.Append("<script language=javascript>");
            sendString.Append("parent.document.getElementById('" + strReflectAttribute + "').value = '" +
                              strOid.TrimEnd(',') + "';");
            sendString.Append("parent.document.getElementById('" + strReflectAttribute + "_Name').value = '" +
                              strName.TrimEnd(',') + "';");
            sendString.Append("window.location.href='SelectDepPostUserSingleClose.aspx';");
            sendString.Append("</script>");
            Response.Write(sendString.ToString());
        }
        else
        {
            // In user mode the posted "radio" value is sent as P_OID, and only the first returned
            // row is used.
            string strName = "";
            string strOid = "";
            string str = Request["radio"];
            BusinessDB bd = new BusinessDB(BaseSystemInfo.UserInfo.ConnectString, BaseSystemInfo.UserInfo.DataBaseType);
            DataTable dt = null;
            if (showDuty)
            {
                dt = bd.ProcedureExecute("SelectOptions_SelectDepPosUser",
                                        new string[,]{ { "P_OID",str},
                        { "P_Type",Request["RoleType"]},
                        { "p_DepartmentCode",  BaseSystemInfo.UserInfo.CurrentDepartmentCode},
                        { "p_PositionCode",  "0"}});
            }
            else
            {
                dt = bd.ProcedureExecute("SelectOptions_SelectDepPosUser_Ex",
                                        new string[,]{ { "P_OID",str},
                        { "P_Type",Request["RoleType"]},
                        { "p_DepartmentCode",  BaseSystemInfo.UserInfo.CurrentDepartmentCode},
                        { "p_PositionCode",  "0"}});
            }

            // If no row comes back, both strings stay empty and the parent fields are set to empty
            // values.
            if (dt.Rows.Count > 0)
            {
                strOid = HttpUtility.JavaScriptStringEncode(dt.Rows[0]["oid"].ToString()) + ",";
                strName += HttpUtility.JavaScriptStringEncode(dt.Rows[0]["UserName"].ToString()) + ",";
            }
            StringBuilder sendString = new StringBuilder();
            sendString.Append("<script language=javascript>");
            sendString.Append("parent.document.getElementById('" + strReflectAttribute + "').value = '" +
                              strOid.TrimEnd(',') + "';");
            sendString.Append("parent.document.getElementById('" + strReflectAttribute + "_Name').value = '" +
                              strName.TrimEnd(',') + "';");
            sendString.Append("window.location.href='SelectDepPostUserSingleClose.aspx';");
            sendString.Append("</script>");
            Response.Write(sendString.ToString());
        }
    }

    protected void btnByUser_Click(object sender, EventArgs e)
    {
        // A blank name leaves the page in position mode without querying.
        if (txtUserNameCn.Text.Trim() == "")
        {
            return;
        }

        BusinessDB bd = new BusinessDB(BaseSystemInfo.UserInfo.ConnectString, BaseSystemInfo.UserInfo.DataBaseType);
        string action = "";
        // If DepartmentLimit is exactly "0", users from any department match. Otherwise the search
        // is limited to the current department. Because return_Fun1 turns "0|1" or null into "",
        // those values also limit the search to the current department.
        if (return_Fun1(bd.ExecuteScalarBySql("select  value_cfg from t_base_data_cfg where key_code='DepartmentLimit'"), 0) == "0")
        {
            action = "is not null";
        }
        else
        {
            action = "='" + BaseSystemInfo.UserInfo.CurrentDepartmentCode + "'";
        }
        DataTable dt = null;
        if (showDuty)
        {
            // Matches users with a default_flag '1' join in the chosen department or departments
            // whose Chinese name contains the text, ignoring case. Inactive users are not filtered
            // out here.
            dt = bd.ExecuteDataTableBySql(@"select * from t_base_office_user where user_code in ( 
                                                            select distinct user_code from t_base_office_join where UPPER(department_code) "
                                                + action + " and UPPER(default_flag)='1' ) and UPPER(user_name_cn) like '%'+UPPER('" +
                                                sys_DbProvider.RemoveInjection(txtUserNameCn.Text) + "')+'%'");
        }
        else
        {
            dt = bd.ExecuteDataTableBySql(@"select * from t_base_office_user 
where user_code in ( select distinct user_code from t_base_office_join where  UPPER(department_code) "
                                                + action + " and UPPER(default_flag)='1'  ) and activeflag=1 and UPPER(user_name_cn) like '%'+UPPER('" +
                                                sys_DbProvider.RemoveInjection(txtUserNameCn.Text) + "')+'%'");
        }


        CtrlGridUser.DataSource = dt;
        CtrlGridUser.DataBind();
        // Hiding CtrlGrid and showing CtrlGridUser is what switches btnOk_Click to its user
        // branch.
        CtrlGrid.Visible = false;
        CtrlGridUser.Visible = true;
        btnBypost.Visible = true;
        btnByUser.Visible = false;
        txtUserNameCn.Visible = false;
    }

    /// <summary>
    /// Returns to position mode. The user grid keeps its rows and is only hidden.
    /// </summary>
    protected void btnBypost_Click(object sender, EventArgs e)
    {
        CtrlGridUser.Visible = false;
        CtrlGrid.Visible = true;
        btnBypost.Visible = false;
        btnByUser.Visible = true;
        txtUserNameCn.Visible = true;
    }

    protected void btnCancle_Click(object sender, EventArgs e)
    {
        // Cancel leaves the parent fields untouched.
        Response.Write("<script language=javascript>window.location.href='SelectDepPostUserSingleClose.aspx';</script>");
    }

    /// <summary>
    /// Returns the whole value only when index is 0 and the text has no '|'. A null value, any '|',
    /// or another index gives "".
    /// </summary>
    public string return_Fun1(object parameter, int index)
    {
        if (parameter == null)
            return "";
        string[] strArr = parameter.ToString().Split('|');
        if (strArr.Length == 1 && index == 0)
            return strArr[0];
        return "";
    }

    /// <summary>
    /// Picks the client check for SysUser versus other role types. A false result from the script
    /// stops the postback.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lb = e.Row.Cells[0].Controls[0] as LinkButton;
            if (lb == null)
                return;
            if (_roleType == eFlowRoleType.SysUser)
                lb.OnClientClick = "return Checkradio2();";
            else lb.OnClientClick = "return Checkradio3();";
        }
    }

    /// <summary>
    /// Applies the same client check to the user grid's rows as CtrlGrid_RowDataBound does.
    /// </summary>
    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lb = e.Row.Cells[0].Controls[0] as LinkButton;
            if (lb == null)
                return;
            if (_roleType == eFlowRoleType.SysUser)
                lb.OnClientClick = "return Checkradio2();";
            else lb.OnClientClick = "return Checkradio3();";
        }
    }
}

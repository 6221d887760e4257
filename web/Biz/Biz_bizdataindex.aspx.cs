/*
 * Sets up which departments the business data index page starts from: a root department to browse
 * and a default selection with its display name. Page_Load fills the protected fields deptOID,
 * defSelOID, defSelName and lastSelType. The default selection comes from GetDefaultDeptOID, which
 * calls stored procedures to check the session user's rights; if that yields nothing, the user's
 * own OID is used instead. Database errors go to Alert rather than being thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Data;
using norviNia.Core.Database;
using norviNia.Web.Common.SysBizInfo;

public partial class Biz_bizdataindex : BasePage
{
    /// <summary>
    /// One helper with the configured command timeout, shared by Page_Load and GetDefaultDeptOID.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    /// <summary>
    /// 1 means defSelOID is a department OID and 0 means it is the user's own OID; Page_Load uses
    /// this to decide how to look up defSelName.
    /// </summary>
    protected int lastSelType = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        NewAssistant.ClearResponseAndShowError(Response, "此页面已失效。");

        // CanBrowseAllDepts returns "1", so deptOID is set to the configured root department.
        if (CanBrowseAllDepts() == "1")
        {
            deptOID = SysBizString.Instance.DepRoot.ToString();
        }
        else
        {
            deptOID = Session["Userdepartmentoid"].ToString();
        }
        defSelOID = GetDefaultDeptOID();
        // Null means neither rights query found a department, or the query failed.
        if (defSelOID == null)
        {
            lastSelType = 0;
            defSelOID = Session["UserOid"].ToString();
        }
        if (defSelOID != null)
        {
            if (lastSelType == 0)
            {
                defSelName = Session["UserCNName"].ToString();
            }
            else
            {
                long deptOidValue;
                // If parsing fails, deptOidValue stays 0 and the query runs with oid = 0.
                long.TryParse(defSelOID, out deptOidValue);
                string sqlQueryDeptName = string.Format("select shortname from eng_department where oid = {0}", deptOidValue);
                try
                {
                    object deptName = _dbHelper.ExecuteScalar(sqlQueryDeptName);
                    if (deptName != null)
                    {
                        defSelName = deptName.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Alert(ex.Message);
                }

                // Covers three cases: no matching row, a null scalar, or a query error that was
                // alerted.
                if (string.IsNullOrEmpty(defSelName))
                {
                    defSelName = "<未知部门>";
                }

            }
        }

    }
    /// <summary>
    /// deptOID is the browsing root, and defSelOID/defSelName are the initial selection; all are
    /// set in Page_Load.
    /// </summary>
    protected string deptOID;
    protected string defSelOID;
    protected string defSelName;

    //权限设置是否浏览所有部门数据
    protected string CanBrowseAllDepts()
    {
        return "1";
    }

    //默认选择的部门
    private string GetDefaultDeptOID()
    {
        string sp;
        DbParameter parameterUserOID, parameterRightName, parameterHasRight;
        object result;

        try
        {
            // Oracle takes the package-qualified dotted name, while other databases take the
            // underscore form of the same name.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sp = "PKG_CON_COMMON.funIsUserHasRight";
            }
            else
            {
                sp = "PKG_CON_COMMON_funIsUserHasRight";
            }
            parameterUserOID = _dbHelper.CreateParameter("v_userOID", norviNiaDataType.BigInt, Convert.ToInt64(Session["UserOid"]));
            parameterRightName = _dbHelper.CreateParameter("v_rightName", norviNiaDataType.String, "根机构业务数据查看权");
            // Receives the function's return value; a value of 1 means the user holds the
            // root-level right.
            parameterHasRight = _dbHelper.CreateParameter("RETURN_VALUE", norviNiaDataType.Int32, null, ParameterDirection.ReturnValue);
            _dbHelper.ExecuteSPNonQuery(sp, new DbParameter[] { parameterHasRight, parameterUserOID, parameterRightName }, true);

            result = _dbHelper.GetParameterValue(parameterHasRight);
            // A null result or any value other than 1 falls through to the department-level query.
            if (result != null && Convert.ToInt32(result) == 1)
            {
                return SysBizString.Instance.DepRoot.ToString();
            }
            else
            {
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sp = "PKG_CON_COMMON.GetRootDeptsThatUserHasRight";
                }
                else
                {
                    sp = "PKG_CON_COMMON_GetRootDeptsThatUserHasRight";
                }
                parameterUserOID = _dbHelper.CreateParameter("v_userOID", norviNiaDataType.BigInt, Convert.ToInt64(Session["UserOid"]));
                parameterRightName = _dbHelper.CreateParameter("v_rightName", norviNiaDataType.String, "部门业务数据查看权");
                // The procedure returns a cursor through this output parameter; its rows fill the
                // DataSet, and only the first row's oid is used.
                parameterHasRight = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);
                DataSet ds = _dbHelper.ExecuteSPDataSet(sp, new DbParameter[] { parameterUserOID, parameterRightName, parameterHasRight }, true);
                if (ds.Tables[0].Rows.Count > 0)
                    return ds.Tables[0].Rows[0]["oid"].ToString();
            }
            return null;

        }
        catch (Exception ex)
        {
            // After the alert, null is returned, so Page_Load falls back to the current user.
            Alert(ex.Message);
        }
        return null;
    }

    private void CheckUserRights(ref bool canQueryDataOfAllDepts, ref bool canQueryDataOfTopDept)
    {
    }
}

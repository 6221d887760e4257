/*
 * Maintains the set of departments linked to one business catalog, stored as a comma-separated OID
 * string in ENG_BUSINESSCATALOG.BIZRPTDEPTOIDS. The catalog comes from query parameter "o". On
 * first load the stored string is expanded into listDepts. Each button handler rewrites the
 * column, mirrors the change in the list box and writes an operation log. OID 5000 always shows as
 * "(根机构直属用户)" instead of a department name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.EConsole.Common;
using norviNia.EConsole.Business;
using norviNia.Utility;

public partial class DepAdmin_BusinessPlan_Catalog_bizrptright : BasePageV3
{
    protected ListBox listDepts;
    protected Button btnAdd;
    protected Button btnAddAll;
    protected Button btnRemove;
    protected Button btnClose;
    protected HtmlForm form1;

    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// TryParse leaves 0 when "o" is missing or not numeric; Page_Load rejects that on first load.
    /// </summary>
    protected long catOID
    {
        get
        {
            long v;
            long.TryParse(Request.QueryString["o"], out v);
            return v;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching so the list is rebuilt from the database on every request.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A request without a logged-in user gets only an error message.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!IsPostBack)
        {
            if (catOID <= 0)
            {
                BaseHelper.WebClearResponseAndShowError("");
                return;
            }

            try
            {
                // 初始化已添加在录入部门名单里的部门
                // 类型为“5000”代表指这些用户为"根机构直属"
                string depts = _dbHelper.ExecuteScalarString(string.Format(@"select BIZRPTDEPTOIDS from ENG_BUSINESSCATALOG where oid={0}", catOID));
                // The stored string is used directly as an IN list, and departments are ordered by
                // ORDERID; an OID with no department row is not shown.
                if (!string.IsNullOrEmpty(depts))
                {
                    DataTable tb = _dbHelper.ExecuteDataTable(
                        string.Format(@"select OID, SHORTNAME from ENG_DEPARTMENT where oid in ({0}) order by ORDERID", depts));
                    foreach (DataRow row in tb.Rows)
                    {
                        if (row["OID"].ToString() == "5000")
                            listDepts.Items.Add(new ListItem("(根机构直属用户)", "5000"));
                        else
                            listDepts.Items.Add(new ListItem(row["SHORTNAME"].ToString(), row["OID"].ToString()));
                    }
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                norviNia.Utility.BaseHelper.WebClearResponseAndShowError(ex);
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // The OID and name arrive in the hidden fields fieldVal1 and fieldVal2; a non-numeric
            // OID throws and ends as an alert.
            long oid = long.Parse(Request.Form["fieldVal1"]);
            string name = Request.Form["fieldVal2"] + "";

            // Duplicates are checked against the list box items, which come back from view state.
            foreach (ListItem item in listDepts.Items)
            {
                if (item.Value == oid.ToString())
                {
                    norviNia.Utility.BaseHelper.WebAlert("该部门已添加。");
                    return;
                }
            }

            // The current string is re-read from the database and extended. For example, "12,34"
            // plus 56 gives "12,34,56", and an empty value gives "56".
            string oldDepts = _dbHelper.ExecuteScalarString(string.Format(@"select BIZRPTDEPTOIDS from ENG_BUSINESSCATALOG where oid={0}", catOID));
            if (string.IsNullOrEmpty(oldDepts))
                oldDepts = oid.ToString();
            else
                oldDepts = oldDepts + "," + oid.ToString();
            _dbHelper.ExecuteNonQuery(string.Format(@"update ENG_BUSINESSCATALOG set BIZRPTDEPTOIDS = '{0}' where oid={1}", oldDepts, catOID));
            // 添加到页面
            listDepts.Items.Add(new ListItem(oid == 5000 ? "(根机构直属用户)" : name, oid.ToString()));

            norviNia.Core.PublicAssistant.NewOperationLog("表单分类", "控制台", "ENG_BUSINESSCATALOG", "统计模版授权(添加)", catOID.ToString(), string.Format("{0},{1}", oid, name));
        }
        catch (Exception ex)
        {
            norviNia.Utility.BaseHelper.WebAlert(ex);
        }
    }

    protected void btnAddAll_Click(object sender, EventArgs e)
    {
        try
        {
            List<ListItem> itemList = new List<ListItem>();
            // Replaces the whole set with 5000 followed by its direct children that are neither
            // groups nor deleted. For example, children 11 and 12 give "5000,11,12".
            itemList.Add(new ListItem("(根机构直属用户)", "5000"));
            string depts = "5000";

            string cmdtext = @"select OID, SHORTNAME from ENG_DEPARTMENT where parentoid = 5000 and ISGROUP=0 and ISDELETED=0 order by ORDERID";
            DataTable tb = _dbHelper.ExecuteDataTable(cmdtext);
            foreach (DataRow row in tb.Rows)
            {
                itemList.Add(new ListItem(row["SHORTNAME"].ToString(), row["OID"].ToString()));
                depts = depts + "," + row["OID"].ToString();
            }
            // 更新数据库
            _dbHelper.ExecuteNonQuery(string.Format(@"update ENG_BUSINESSCATALOG set BIZRPTDEPTOIDS = '{0}' where oid={1}", depts, catOID));

            // 更新页面, 先清空
            listDepts.Items.Clear();
            // The list is refilled in the same order as the stored string.
            foreach (ListItem item in itemList)
                listDepts.Items.Add(item);

            norviNia.Core.PublicAssistant.NewOperationLog("表单分类", "控制台", "ENG_BUSINESSCATALOG", "统计模版授权(添加所有)", catOID.ToString());
        }
        catch (Exception ex)
        {
            norviNia.Utility.BaseHelper.WebAlert(ex);
        }
    }

    protected void btnRemove_Click(object sender, EventArgs e)
    {
        try
        {
            List<ListItem> itemList = new List<ListItem>();
            string deptsLeft = "";
            string deptsOutput = "";
            // 分出哪些留下，哪些移除
            foreach (ListItem item in listDepts.Items)
            {
                // Splits the items by selection. For example, items 11, 12 and 13 with 12 selected
                // give deptsLeft "11,13" and deptsOutput "12". When every item is removed, the
                // column is set to SQL null.
                if (item.Selected)
                {
                    itemList.Add(item);
                    if (deptsOutput == "")
                        deptsOutput = item.Value;
                    else
                        deptsOutput = deptsOutput + "," + item.Value;
                }
                else
                {
                    if (deptsLeft == "")
                        deptsLeft = item.Value;
                    else
                        deptsLeft = deptsLeft + "," + item.Value;
                }
            }

            // With nothing selected, the handler alerts and changes nothing.
            if (itemList.Count == 0)
            {
                norviNia.Utility.BaseHelper.WebAlert("请先选取要移除的部门。");
                return;
            }
            // 更新数据
            _dbHelper.ExecuteNonQuery(
                string.Format(@"update ENG_BUSINESSCATALOG set BIZRPTDEPTOIDS = {0} where oid={1}", deptsLeft == "" ? "null" : "'" + deptsLeft + "'", catOID));
            // 更新页面
            foreach (ListItem item in itemList)
                listDepts.Items.Remove(item);

            // The log records the removed OIDs.
            norviNia.Core.PublicAssistant.NewOperationLog("表单分类", "控制台", "ENG_BUSINESSCATALOG", "统计模版授权(移除)", catOID.ToString(), deptsOutput);
        }
        catch (Exception ex)
        {
            // Errors in any handler are shown as an alert, and the list box keeps its previous
            // items.
            norviNia.Utility.BaseHelper.WebAlert(ex);
        }
    }
}

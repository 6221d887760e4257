/*
 * Adds or edits one row of eng_xformdefinition. Page_Load reads the xform and catalog ids from the
 * query string; a positive xform id means edit mode and takes precedence over catalog. On the
 * first load in edit mode it fills the controls from the row. On every request in edit mode it
 * builds a list of business definitions that link to the form. btnSave_Click validates the input,
 * rejects duplicates, writes the row, logs the change and calls the client function onadded with
 * the id, relying on the ids that Page_Load parsed earlier in the same request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Utility;
using norviNia.EConsole.Entity;
using norviNia.Utility;

public partial class DepAdmin_BusinessPlan_Catalog_addczxforms : BasePage
{
    protected string pageTitle = "添加定制表单";
    /// <summary>
    /// Set to "block" only in edit mode, alongside usedBizs, which holds the HTML-encoded list of
    /// linked businesses or a placeholder.
    /// </summary>
    protected string usedDisplay = "none";
    protected string usedBizs = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling caching stops the browser from reusing an earlier
        // response for the form.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Both ids are parsed on every request, postbacks included, because the fields start at 0
        // each time. The page errors only when neither id is positive; for example,
        // xform=abc&catalog=0 fails, while xform=0&catalog=4 means add.
        if ((long.TryParse(Request.QueryString["xform"], out xformOID) == false || xformOID <= 0) && (long.TryParse(Request.QueryString["catalog"], out catalogOID) == false || catalogOID <= 0))
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        if (xformOID > 0)
        {
            pageTitle = "修改定制表单";
        }

        if (!Page.IsPostBack)
        {
            // Returning false from keydown blocks typing into the page box on the client.
            txtPage.Attributes["onkeydown"] = "return false;";

            if (xformOID > 0)
            {
                try
                {
                    DataSet ds = dbHelper.ExecuteDataSet(string.Format("select * from eng_xformdefinition where oid = {0}", xformOID));
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        throw new Exception(string.Format("找不到记录({0})。", xformOID));
                    }
                    DataRow r = ds.Tables[0].Rows[0];

                    txtName.Text = r["name"].ToString();
                    // The stored integer codes are used directly as dropdown indexes, so item
                    // order in each dropdown must match the stored values.
                    ddlType.SelectedIndex = Convert.ToInt32(r["xformtype"]);
                    ddlFullyCustomized.SelectedIndex = Convert.ToInt32(r["fullycustomized"]);
                    ddlDefVisible.SelectedIndex = Convert.ToInt32(r["defaultvisible"]);
                    ddlPublic.SelectedIndex = Convert.ToInt32(r["ispublic"]);
                    txtPage.Text = r["custompage"].ToString();
                }
                catch (Exception exce)
                {
                    NewAssistant.ClearResponseAndShowError(Response, exce.Message);
                    return;
                }
            }

            // Only type index 1 enables the three options; on save, type 0 replaces them with
            // fixed values.
            ddlFullyCustomized.Enabled = ddlType.SelectedIndex == 1;
            ddlDefVisible.Enabled = ddlType.SelectedIndex == 1;
            ddlPublic.Enabled = ddlType.SelectedIndex == 1;

            // Only the corporate admin post sees the Save button; this just hides it.
            if (NewAssistant.CurrentAdminPostOID != ConstData.GetCorpAdminOid())
            {
                btnSave.Visible = false;
            }
        }

        // This is rebuilt on postbacks too, so the list still shows after a save or a type change.
        if (xformOID > 0)
        {
            usedDisplay = "block";
            try
            {
                // UNION merges links from both tables without duplicates, considers only rows with
                // a null xbiztbname, and sorts by name and then version.
                string strSql = string.Format("select b.name, b.version from eng_businessdefxform a inner join eng_businessdefinition b on a.bizdefoid = b.oid where a.xbiztbname is null and a.xformoid = {0} union select b.name, b.version from eng_activitydefxform a inner join eng_businessdefinition b on a.bizdefoid = b.oid where a.xbiztbname is null and a.xformoid = {0} order by 1, 2", xformOID);
                DataSet ds = dbHelper.ExecuteDataSet(strSql);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // At most five entries are listed. With 7 rows, five lines are followed by
                        // a total-count line showing 7.
                        if (i >= 5)
                        {
                            break;
                        }
                        string _s = string.Format("【{0}】v{1}", HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[i]["name"])), HttpUtility.HtmlEncode(Convert.ToString(ds.Tables[0].Rows[i]["version"])));
                        if (usedBizs == "")
                        {
                            usedBizs = _s;
                        }
                        else
                        {
                            usedBizs += "<br />" + _s;
                        }
                    }
                    if (ds.Tables[0].Rows.Count > 5)
                    {
                        usedBizs += "<br />" + string.Format("…等{0}个", ds.Tables[0].Rows.Count);
                    }
                }

                if (usedBizs == "")
                {
                    usedBizs = "(无)";
                }
            }
            catch (Exception exce)
            {
                // A query failure puts an error span in place of the list instead of failing the
                // page.
                usedBizs = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(exce.Message));
            }
        }
    }

    private DatabaseHelper dbHelper = new DatabaseHelper();
    protected long xformOID = 0;
    private long catalogOID = 0;

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // The trimmed values are written back so the checks, the stored values and the displayed
        // text all agree.
        txtName.Text = txtName.Text.Trim();
        txtPage.Text = txtPage.Text.Trim();

        if (txtName.Text == "" || txtPage.Text == "")
        {
            NewAssistant.Alert(this, "必须输入名称以及页面。");
            return;
        }

        string temp = txtPage.Text;
        // The query string is dropped before the extension check: "Form.aspx?id=3" becomes
        // "Form.aspx" and passes. A "?" at index 0 is not stripped, so the check then fails.
        if (temp.IndexOf("?") > 0)
        {
            temp = temp.Substring(0, temp.IndexOf("?"));
        }
        if (!temp.ToLower().EndsWith(".aspx"))
        {
            NewAssistant.Alert(this, "页面无效。");
            return;
        }

        try
        {
            // Names are compared case-insensitively across all catalogs, excluding the row itself
            // when editing. The returned catalogoid is used to tell the user where the clash is.
            string strSql = string.Format("select catalogoid from eng_xformdefinition where lower(name) = '{0}'", txtName.Text.ToLower().Replace("'", "''"));
            if (xformOID > 0)
            {
                strSql += string.Format(" and oid <> {0}", xformOID);
            }
            object obj = dbHelper.ExecuteScalar(strSql);
            if (obj != null)
            {
                long _cataloOID = Convert.ToInt64(obj.ToString());
                string _catalogPath = PublicAssistant.GetBizCatalogPath(_cataloOID);
                NewAssistant.Alert(this, string.Format("已存在名称为【{0}】的表单或报表(位于【{1}】)。", txtName.Text, _catalogPath));
                return;
            }

            strSql = string.Format("select catalogoid from eng_xformdefinition where lower(custompage) = '{0}'", txtPage.Text.ToLower().Replace("'", "''"));
            if (xformOID > 0)
            {
                strSql += string.Format(" and oid <> {0}", xformOID);
            }
            obj = dbHelper.ExecuteScalar(strSql);
            if (obj != null)
            {
                long _cataloOID = Convert.ToInt64(obj.ToString());
                string _catalogPath = PublicAssistant.GetBizCatalogPath(_cataloOID);
                NewAssistant.Alert(this, string.Format("已存在页面为【{0}】的表单或报表(位于【{1}】)。", txtPage.Text, _catalogPath));
                return;
            }

            // Starts as the edited id and is replaced by a new id on insert; the log and onadded
            // use it in both cases.
            long _oid = xformOID;
            if (xformOID > 0)
            {
                // For type 0, defaultvisible is forced to 1 and ispublic and fullycustomized to 0,
                // whatever the disabled dropdowns show.
                strSql = string.Format("update eng_xformdefinition set name = '{0}', xformtype = {1}, defaultvisible = {2}, ispublic = {3}, custompage = '{4}', fullycustomized = {5} where oid = {6}",
                    txtName.Text.Replace("'", "''"), ddlType.SelectedIndex, ddlType.SelectedIndex == 0 ? 1 : ddlDefVisible.SelectedIndex, ddlType.SelectedIndex == 0 ? 0 : ddlPublic.SelectedIndex,
                    txtPage.Text.Replace("'", "''"), ddlType.SelectedIndex == 0 ? 0 : ddlFullyCustomized.SelectedIndex, xformOID);
                // When the form becomes type 0 or ispublic is index 1, the eng_userxbiz rows with
                // xbiztype 1 for this form are deleted before the update, in the same
                // ExecuteNonQueries call.
                if (ddlType.SelectedIndex == 0 || ddlPublic.SelectedIndex == 1)
                {
                    dbHelper.ExecuteNonQueries(new string[] { string.Format("delete from eng_userxbiz where xbiztype = 1 and xbizoid = {0}", xformOID), strSql }, true);
                }
                else
                {
                    dbHelper.ExecuteNonQuery(strSql);
                }
            }
            else
            {
                // The new row uses the catalog id from the query string, and its creation time
                // comes from the database clock, chosen by database type.
                _oid = PublicAssistant.NewObjectID("ENG_XFORMDEFINITION");
                strSql = string.Format("insert into eng_xformdefinition(oid, catalogoid, name, xformtype, defaultvisible, ispublic, custompage, fullycustomized, creatoroid, createtime) values({0}, {1}, '{2}', {3}, {4}, {5}, '{6}', {7}, {8}, {9})",
                    _oid, catalogOID, txtName.Text.Replace("'", "''"), ddlType.SelectedIndex, ddlType.SelectedIndex == 0 ? 1 : ddlDefVisible.SelectedIndex, ddlType.SelectedIndex == 0 ? 0 : ddlPublic.SelectedIndex,
                    txtPage.Text.Replace("'", "''"), ddlType.SelectedIndex == 0 ? 0 : ddlFullyCustomized.SelectedIndex, NewAssistant.CurrentUserOID, (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "sysdate" : "getdate()"));
                dbHelper.ExecuteNonQuery(strSql);
            }

            // The action text depends on xformOID, so an insert is logged as an add even though
            // _oid is now set.
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "定制表单设置", "控制台",
            BaseHelper.GetClientIPInHttpRequest(Request), "ENG_XFORMDEFINITION", xformOID > 0 ? "修改" : "添加",
            string.Format("OID={0}", _oid), string.Format("{0},{1}", txtName.Text, txtPage.Text));

            // Registered only after a successful write, so onadded is never called when validation
            // or the database step fails.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "onaddedokJS", string.Format(NewAssistant.JSFormatString, string.Format("onadded({0});", _oid)));
        }
        catch (Exception exce)
        {
            // Any failure in the duplicate checks, the write or the logging is shown as an alert,
            // leaving the form as entered.
            NewAssistant.Alert(this, exce.Message);
            return;
        }
    }
    
    protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reapplies the Page_Load enable rule when the type changes on a postback.
        ddlFullyCustomized.Enabled = ddlType.SelectedIndex == 1;
        ddlDefVisible.Enabled = ddlType.SelectedIndex == 1;
        ddlPublic.Enabled = ddlType.SelectedIndex == 1;
    }
}

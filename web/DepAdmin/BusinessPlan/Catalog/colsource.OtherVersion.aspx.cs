/*
 * Lets a signed-in user choose where one column's values come from: a source column, a field of
 * the table that column references, an optional filter, and two flags. The column is named by a
 * comma list "colid,sourceIndex,sourceColid". The first GET reads it from workitemoid in the query
 * string and fills every control in init. A posted fieldCmd of "coldata" refills only the lists,
 * through reloadcoldata. Both paths end in bindddlcol, which builds the field list from whatever
 * is selected in ddlSource. btnSave_Click turns the selections into the stored filter and type,
 * saves through UpdateColumn, and reopens colsources.aspx.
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
using norviNia.Core.Utility.Encoder;
using norviNia.Core.Controller;
using System.Data.Common;

public partial class DepAdmin_BusinessPlan_Catalog_colsource : System.Web.UI.Page
{
    #region page events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the page at once and disabling caching makes every request rebuild the lists
        // from the database.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A user OID of zero or less means nobody is signed in, so the response is replaced by an
        // error and nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        try
        {
            // Appending "" turns a missing form field into an empty string, so the comparison
            // below cannot meet null.
            string filed = Request.Form["fieldCmd"] + "";
            if (filed == "coldata")
            {
                reloadcoldata();
                return;
            }
            // Ordinary postbacks keep the control state from the previous request; only the first
            // GET runs init.
            if (IsPostBack)
            {
                return;
            }
            init();
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Reads the same "colid,sourceIndex,sourceColid" list as init, but from the fieldArg form
    /// field. It shows a message without clearing the response, and fills ddlSource with key and
    /// view-reference fields hidden.
    /// </summary>
    private void reloadcoldata()
    {
        string arg = Request.Form["fieldArg"] + "";
        string[] iids = arg.Split(',');
        long colid;
        int dstype = 0;
        long dscolid = 0;
        // A failed parse leaves colid at 0, so "abc" and "" are both rejected by the check below.
        // Missing parts keep their defaults: "12" gives dstype 0 and dscolid 0, while "12,3,45"
        // gives 3 and 45.
        long.TryParse(iids[0], out colid);
        if (colid <= 0)
        {
            NewAssistant.ResponseShowMessage(Response, "未取到选择的字段信息。");
            return;
        }
        if (iids.Length > 1)
        {
            int.TryParse(iids[1], out dstype);
        }
        if (iids.Length > 2)
        {
            long.TryParse(iids[2], out dscolid);
        }
        string tablename;
        {
            string sql = string.Format("select a.*, b.tablename from mdm_col a, mdm_table b where a.tableoid = b.oid and a.oid = {0}", colid);
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count <= 0)
            {
                NewAssistant.ResponseShowMessage(Response, "未取到选择的字段信息。");
                return;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            tablename = dr["tablename"].ToString();
            CommonAssistant.BindDataList(colsourceListdata, ds);
        }

        DataSet ds3 = PublicAssistant.GetTableColsData(tablename, false, FormatType.HideKeyViewRefField);
        PublicAssistant.FillDropDown(true, true, true, true, false, true, ddlSource, ds3.Tables[1], "英文名", dstype);
        bindddlcol(dscolid);
    }

    /// <summary>
    /// colid only locates a table through its mdm_col row; its first matching column supplies
    /// grouptype. With colid 0, as ddlSource_SelectedIndexChanged passes, no row is found, so gtype
    /// is "" and the plain list is used.
    /// </summary>
    private void bindddlcol(long colid, bool removeNullValue = false)
    {
        ddlCol.Items.Clear();
        lbTipDept.Visible = false;
        lbTipFmt.Visible = false;
        // Index 0 is treated as the placeholder, and -1 means the list is empty; in either case
        // ddlCol stays empty.
        if (ddlSource.SelectedIndex <= 0)
        {
            return;
        }
        string tablename = ddlSource.SelectedValue + "";
        string sql = string.Format("select * from mdm_col where tableoid = (select tableoid from mdm_col where oid = {0}) and (isnull(visible, '1') <> '0' or grouptype = 'key' or grouptype = 'viewreffield') order by sorting", colid);
        DataSet ds = _dbHelper.ExecuteDataSet(sql);
        DataRow dr = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : null;
        string gtype = dr == null ? "" : dr["grouptype"] + "";
        // For usertable and bizfield groups, key and view-reference fields are left out of the
        // source table's columns.
        DataSet ds3 = PublicAssistant.GetTableColsData(tablename, false, "usertable".Equals(gtype, StringComparison.OrdinalIgnoreCase) || "bizfield".Equals(gtype, StringComparison.OrdinalIgnoreCase) ? FormatType.HideKeyViewRefField : FormatType.Normal);
        DataTable fdt = ds3.Tables[1];

        if (!"bizfield".Equals(gtype, StringComparison.OrdinalIgnoreCase))
        {
            PublicAssistant.FillDropDown(true, false, removeNullValue, false, false, true, ddlCol, fdt, "英文名");
            return;
        }

        string str3 = "选择值及相应属性设置";
        string hidecolname = "";
        foreach (DataRow dr3 in fdt.Rows)
        {
            var listitem = new ListItem();
            string ename = dr3["英文名"].ToString();
            string cname = dr3["中文名"].ToString();
            string RealFieldName = dr3["RealFieldName"] + "";
            string str2 = "";
            // str2 is always empty here, so the text is "ename / RealFieldName". Text longer than
            // 30 characters is cut to 27 plus "...", which keeps every entry at 30 characters or
            // fewer.
            string text = ename + " / " + str2 + "" + RealFieldName;
            if (text.Length > 30)
            {
                text = text.Substring(0, 27) + "...";
            }
            listitem.Text = text;
            listitem.Value = ename;
            ddlCol.Items.Add(listitem);

            // Takes the first main field whose real name ends in "name" and uses the part before
            // it: "DevName" gives bizsysname "DEV". Once bizsysname is non-empty, later fields no
            // longer match.
            if (bizusageds != null && bizsysname == "" && dr3["ismain"] + "" == "1" && RealFieldName.EndsWith("name", StringComparison.OrdinalIgnoreCase))
            {
                bizsysname = RealFieldName.Substring(0, RealFieldName.Length - 4);
                bizsysname = bizsysname.ToUpper();
                hidecolname = ename + "";
                str3 = str3 + "..." + cname + "(" + ename + ")";
            }
        }

        if (removeNullValue == false)
        {
            var item = new ListItem("(请选择)", "");
            ddlCol.Items.Insert(0, item);
        }

        // The base text is 10 characters, so only an appended field name can push it past 16.
        // Longer text is cut to 13 characters plus "...".
        if (str3.Length > 16)
        {
            str3 = str3.Substring(0, 13) + "...";
        }
        var listitem2 = new ListItem(str3);
        // Values starting with "~!" mark entries that are not real columns; btnSave_Click
        // recognises the "~!item" family by this prefix.
        listitem2.Value = "~!" + bizsysname;
        ddlCol.Items.Add(listitem2);
        // hidecol keeps the matched column's English name for the postback, where btnSave_Click
        // builds the "~!item" filter from it.
        hidecol.Value = hidecolname;
        var listitem3 = new ListItem("录入设备名称");
        listitem3.Value = "~!davname";
        ddlCol.Items.Add(listitem3);
        var listitem4 = new ListItem("录入设备来源系统");
        listitem4.Value = "~!davsysname";
        ddlCol.Items.Add(listitem4);
    }

    private void init()
    {
        // Uses the same list format as fieldArg in reloadcoldata, and rejects it the same way when
        // colid does not parse to a positive value.
        string arg = Request.QueryString["workitemoid"] + "";
        string[] iids = arg.Split(',');
        long colid;
        int dstype = 0;
        long dscolid = 0;
        long.TryParse(iids[0], out colid);
        if (colid <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "未取到选择的字段信息。");
            return;
        }
        if (iids.Length > 1)
        {
            int.TryParse(iids[1], out dstype);
        }
        if (iids.Length > 2)
        {
            long.TryParse(iids[2], out dscolid);
        }

        // Formatting through "{0}" turns a missing query value into "", so only an explicit "1"
        // checks the box.
        string selvalonly = String.Format("{0}", Request.QueryString["selvalonly"]);
        chkSelValOnly.Checked = selvalonly == "1";

        string lnkothsamerefcols = String.Format("{0}", Request.QueryString["lnkothsamerefcols"]);
        chkLNKOTHSAMEREFCOLS.Checked = lnkothsamerefcols == "1";

        string tablename;
        {
            string sql = string.Format("select a.*, b.tablename from mdm_col a, mdm_table b where a.tableoid = b.oid and a.oid = {0}", colid);
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, "未取到选择的字段信息。");
                return;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            tablename = dr["tablename"].ToString();
            lbCurCol.Text = string.Format("[ {0} / {1} ]", dr["name"], dr["cnname"]);
        }

        DataSet ds2 = PublicAssistant.GetTableColsData(tablename, false, FormatType.Normal);
        PublicAssistant.FillDropDown(true, true, true, true, false, true, ddlSource, ds2.Tables[1], "英文名", dstype);
        bindddlcol(dscolid);

        // The four fixed options occupy indices 0 to 3; btnSave_Click maps index 3 to a stored
        // value of 1. Each MDM_DEPT column whose viewreffield names this table adds one more
        // option, starting at index 4.
        ddlColFilter.Items.Clear();
        ddlColFilter.Items.Add("不加筛选");
        ddlColFilter.Items.Add("筛选机构");
        ddlColFilter.Items.Add("用当前机构筛选");
        ddlColFilter.Items.Add("筛选当前表");
        {
            string sql = string.Format("select a.cnname from mdm_col a, mdm_table b where a.tableoid = b.oid and upper(b.tablename) = 'MDM_DEPT' and a.viewreffield = '{0}' order by sorting", tablename);
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string linkoid = dr["cnname"] + "";
                ddlColFilter.Items.Add(string.Format("筛选{0}机构", linkoid));
            }
        }
        int colfilter = dlListdata.colfilter;
        // When at least one department option exists, a stored value below 5 is raised to 5. With
        // exactly one such option, index 5 does not exist, so the selection falls back to 0.
        if (ddlColFilter.Items.Count >= 5 && colfilter < 5)
        {
            colfilter = 5;
        }
        if (colfilter < ddlColFilter.Items.Count)
        {
            ddlColFilter.SelectedIndex = colfilter;
        }
        else
        {
            ddlColFilter.SelectedIndex = 0;
        }
        txtColFilterValue.Text = dlListdata.colfilterparam;
        // The filter text box appears only for option 1, and the recursive checkbox is hidden only
        // for option 2. ddlColFilter_SelectedIndexChanged applies the same rule.
        txtColFilterValue.Visible = colfilter == 1;
        chkColFilterRecursively.Checked = dlListdata.recursively;
        chkColFilterRecursively.Visible = colfilter != 2;

        if (dlListdata.grouptype == "usertable")
        {
            lbTipDept.Visible = "~!username".Equals(ddlCol.SelectedValue + "");
            lbTipFmt.Visible = "~!userfmt".Equals(ddlCol.SelectedValue + "");
        }
        else if (dlListdata.grouptype == "bizfield" && "~!?".Equals(ddlCol.SelectedValue))
        {
            lbTipFmt.Visible = true;
        }
        // An empty stored source filter disables saving; otherwise the item text box is shown and
        // filled only when "~!items" is selected.
        if (dlListdata.sourcefilter == "")
        {
            btnSave.Enabled = false;
        }
        else
        {
            txtColSourceItems.Visible = "~!items".Equals(ddlCol.SelectedValue + "");
            if (txtColSourceItems.Visible)
            {
                txtColSourceItems.Text = dlListdata.sourcefilter;
            }
        }
    }


    #endregion


    #region event handlers
    protected void ddlSource_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Passing colid 0 gives the plain field list, and true leaves out the "(请选择)" entry.
        bindddlcol(0, true);
    }

    protected void ddlColFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        int colfilter = ddlColFilter.SelectedIndex;
        txtColFilterValue.Visible = colfilter == 1;
        chkColFilterRecursively.Visible = colfilter != 2;
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string selval = ddlSource.SelectedValue + "";
        string selcol = ddlCol.SelectedValue + "";
        // Without both a source and a field the click does nothing, and no message is shown.
        if
        (
            selval == ""
            || selcol == ""
        )
        {
            return;
        }
        int type = 0;
        string sourcefilter = txtColFilterValue.Text.Trim();
        int colfilter = ddlColFilter.SelectedIndex;
        // Index 5 stores a department subquery built from the option text with "筛选" removed, as in
        // "筛选X机构" becoming "X机构", and saves filter type 0. Indices 3 and 4 are stored as types 1
        // and 2 with fixed expressions, which differ when bizusageds is set. Indices 0 to 2 keep
        // the text box value.
        if (colfilter == 5)
        {
            sourcefilter = string.Format("{0} IN (SELECT OID FROM MDM_DEPT WHERE PARENTCOLVALUE='~'+XLINKTABLE)", ddlColFilter.SelectedItem.Text.Replace("筛选", ""));
            colfilter = 0;
        }
        else
        {
            if (colfilter == 3)
            {
                colfilter = 1;
                sourcefilter = string.Format("{0}='~'+XLINKTABLE", bizusageds == null ? "$USERDEPTOID" : "'~'+MDMMODAPPROVERDEPTREF");
            }
            else if (colfilter == 4)
            {
                colfilter = 2;
                sourcefilter = string.Format("{0}=0", bizusageds == null ? "$USERDEPTOID" : "0");
            }
        }
        // Each "~!item" variant replaces the filter with its own item source: "~!items" uses the
        // text box, "~!item" uses the hidden column or "(单位ID)", and "~!item2" uses the source
        // column. Type 1 marks the value as item-sourced.
        if (selcol.StartsWith("~!item"))
        {
            if (selcol == "~!items")
            {
                sourcefilter = txtColSourceItems.Text.Trim();
            }
            else if (selcol == "~!item")
            {
                if (bizusageds == null)
                {
                    sourcefilter = "(单位ID)";
                }
                else
                {
                    sourcefilter = "(" + hidecol.Value + ")";
                }
            }
            else if (selcol == "~!item2")
            {
                sourcefilter = "(" + selval + ")";
            }
            if (sourcefilter == "")
            {
                NewAssistant.Alert(this, "填写“来源项目”。");
                return;
            }
            type = 1;
        }
        int selvalonly = 0;
        if (chkSelValOnly.Checked)
        {
            selvalonly = 1;
        }

        int lnkothsamerefcols = 0;
        if (chkLNKOTHSAMEREFCOLS.Checked)
        {
            lnkothsamerefcols = 1;
        }

        UpdateColumn(Request.QueryString["workitemoid"], selval, type, selcol, colfilter, sourcefilter, chkColFilterRecursively.Checked, selvalonly, lnkothsamerefcols);
        // workitemtypeoid is URL-encoded and then JavaScript-string-encoded, so it is safe inside
        // both the query string and the single-quoted script literal. It is sent on as the
        // workitemoid parameter.
        ScriptManager.RegisterStartupScript(this, base.GetType(), "script", string.Format("<script language='javascript' type='text/javascript'>MM_showModalDialog('colsources.aspx?workitemoid={0}', window.self, 'fdjhasldfkjsakdfjadsfj', null)</script>", HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["workitemtypeoid"]))), false);
    }
    #endregion
}

/*
 * Edits one business record chosen by the OID parameter. On first load it reads the record and
 * extra ENG_BUSINESS columns into the form. It also fills the version list with approved
 * definitions of the same name, the state list from BusinessState, and an importance-level list
 * when CON_TABLES allows it. On postback the category and department come back as raw form fields.
 * btnUpdate_Click checks them, blocks a definition change when the business layer reports a
 * reason, then saves through BusinessBll and DatabaseHelper and redisplays. The return button
 * redirects to a relative URL or to Index.aspx.
 */
#region

using System;
using System.Data;
using System.Threading;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;
using norviNia.Utility;

#endregion

public partial class DepAdmin_FixWFManage_Edit : BasePage
{
    private DatabaseHelper dbHelper = new DatabaseHelper();
    /// <summary>
    /// Set in DispEntityData to the loaded definition OID as text, or empty when the record has
    /// none.
    /// </summary>
    protected string orgVersion = "";

    protected long OID;
    protected string CodeName;
    protected string returnUrl;
    /// <summary>
    /// The category and department ids and names come from the record on first load and from posted
    /// form fields on postback; btnUpdate_Click parses catoid and deptoid from these.
    /// </summary>
    protected string catoid;
    protected string catname;
    protected string deptoid;
    protected string deptname;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A non-numeric OID makes Convert.ToInt64 throw here, before any branch runs.
        OID = Convert.ToInt64(GetParaValue("OID"));
        CodeName = GetParaValue("BusinessName");
        returnUrl = GetParaValue("returnUrl");

        // These values must be read on every postback because Page_Load runs before
        // btnUpdate_Click, which validates them.
        if (IsPostBack)
        {
            //为什么不用GetParaValue而要直接取值，因为这里的参数是从客户端发来的
            catoid = Request.Form["catoid"];
            catname = Request.Form["catname"];
            deptoid = Request.Form["deptoid"];
            deptname = Request.Form["deptname"];
        }
        else
        {
            // Any error reading the flag is swallowed, which leaves con_implevel at 0 so no levels
            // are loaded.
            try
            {
                var v = dbHelper.ExecuteScalar(
                        "select ISALLOWEDIT from CON_TABLES where upper(TABLENAME) = 'CON_IMPLEVEL'");
                // Only a stored value whose text is exactly 1 turns the importance levels on.
                if (v != null && v.ToString() == '1'.ToString())
                    con_implevel = 1;
            }
            catch
            { }

            if (con_implevel == 1)
            {
                var dbValues = PublicAssistant.GetImpLevels();
                foreach (var item in dbValues)
                {
                    ddlImpLevel.Items.Add(item);
                }
                // The label text comes from the impLevelText config value with a colon appended.
                lbImpLevel.Text = "{0}:".FormatWith(Utility.GetNorviNiaWebCfgVal("impLevelText"));
            }

            // The state items must exist before DispEntityData, because it selects the stored
            // state among them.
            InitRadList();
            DispEntityData();
        }
    }

    /// <summary>
    /// Fills the controls in two steps: first from the BusinessBll model, then from the raw
    /// ENG_BUSINESS row for the columns the model lacks. It runs on first load and again after a
    /// successful update. Only the second step is guarded: its errors, including the
    /// record-not-found exception, go to WebClearResponseAndShowError.
    /// </summary>
    private void DispEntityData()
    {
        var businessMgr = new BusinessBll();
        BusinessData busidata = businessMgr.GetModel(OID);
        
        if (busidata != null)
        {
            if (busidata.Catalogoid != null)
            {
                catoid = busidata.Catalogoid.Value.ToString();
                catname = dbHelper.ExecuteScalar("select name from eng_deptbusinesscatalog where oid = {0}".FormatWith(catoid)).ToString();
            }

            if (busidata.Deparentmentoid != null)
            {
                deptoid = busidata.Deparentmentoid.Value.ToString();
                deptname = dbHelper.ExecuteScalar("select shortname from eng_department where oid = {0}".FormatWith(deptoid)).ToString();
            }

            txtCode.Text = busidata.Code.ToString();
            txtName.Text = busidata.Name.ToString();

            //不是从回发那里过来就执行，HACK的第二处，Dropdowntreeview里面都是表格而不是box，渲染两遍会形成双份的列表框
            if (!IsPostBack)
            {
                InitDropDownTreeVersion(busidata.Name);
            }

            txtMemo.Text = busidata.Memo.ToString();

            orgVersion = busidata.Definitionoid != null ? busidata.Definitionoid.ToString() : "";

            // The versions were loaded just above; the value is the definition OID text, which is
            // empty when the record has none.
            SetDropSelByValue(drpVersion, busidata.Definitionoid.ToString());

            SetRadioListByValue(rabState, busidata.State.ToString());
            // An empty level selects the first entry, while a level missing from the list leaves
            // the selection as it was.
            if (String.IsNullOrEmpty(busidata.ImpLevel))
                ddlImpLevel.SelectedIndex = 0;
            else
            {
                var item = ddlImpLevel.Items.FindByValue(busidata.ImpLevel);
                if (item != null)
                    ddlImpLevel.SelectedIndex = ddlImpLevel.Items.IndexOf(item);
            }
        }

        try
        {
            DataRow dr = dbHelper.ExecuteDataRow("select * from ENG_BUSINESS where oid={0}".FormatWith(OID));
            if (dr == null)
            {
                throw new Exception("记录已找不到。");
            }
            txtAltName.Text = dr["ALTNAME"].ToString();
            txtRunProcDesc.Text = dr["RUNPROCDESC"].ToString();
            txtFinProcDesc.Text = dr["FINPROCDESC"].ToString();
            // The flags are stored as integers, and only 1 counts as checked.
            chkUseSimplifiedUI.Checked = Convert.ToInt32(dr["USESMPUI"]) == 1;
            chkIsCustomizedBiz.Checked = Convert.ToInt32(dr["ISCUSTBIZ"]) == 1;

            txtOrderID.Text = dr["ORDERID"].ToString();

            // The table and column description and the run flags are built only on first load, so
            // after an update they keep the values already in the controls.
            if (!IsPostBack)
            {
                txtBizTbAndCol.Text = "";

                var t = dr["BIZTBNAME"].ToString().ToUpper();
                var c = dr["BIZKEYCOLNAME"].ToString().ToUpper();

                if (t != "")
                {
                    txtBizTbAndCol.Text = t;
                    // Names starting with XBIZ_ are looked up in eng_xbiztable, and others in
                    // eng_biztable. For table ABC named X, with column ID named Y, the box reads
                    // ABC【X】/ID【Y】. A missing name adds nothing.
                    var c_name = dbHelper.ExecuteScalarString(@"select cnname from {0} where upper(tablename) = '{1}'".FormatWith(t.StartsWith("XBIZ_") ? "eng_xbiztable" : "eng_biztable", t.Replace("'", "''"))) ?? "";
                    if (c_name != "")
                    {
                        txtBizTbAndCol.Text += string.Format("【{0}】", c_name);
                    }

                    if (c != "")
                    {
                        txtBizTbAndCol.Text += "/" + c;
                        c_name = dbHelper.ExecuteScalarString(@"select cnname from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'".FormatWith(t.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn", t.Replace("'", "''"), c.Replace("'", "''"))) ?? "";
                        if (c_name != "")
                        {
                            txtBizTbAndCol.Text += string.Format("【{0}】", c_name);
                        }
                    }
                }

                txtRunFlags.Text = dr["RUNSTFLAGS"].ToString();
            }
        }
        catch (Exception x)
        {
            BaseHelper.WebClearResponseAndShowError(x);
        }
    }

    /// <summary>
    /// 初始化流程版本下拉框
    /// </summary>
    /// <param name="name"></param>
    private void InitDropDownTreeVersion(string name)
    {
        // Entry -1 is the no-version choice. Each approved definition whose name matches
        // case-insensitively follows it, shown by Version and valued by OID. Quotes in the name
        // are doubled before it goes into the filter.
        drpVersion.Items.Clear();
        drpVersion.Items.Add(new ListItem("请选择版本", "-1"));

        var state = Convert.ToInt16(BusinessDefinition.Approved);
        var busiDefiBll = new BusinessDefinitionBll();
        DataSet ds = busiDefiBll.GetList("lower(name)=lower('" + (name ?? "").Replace("'", "''") + "') and state =" + (int)state);
        var dv = new DataView {Table = ds.Tables[0]};
        if (dv.Count > 0)
        {
            foreach (DataRowView item in dv)
            {
                drpVersion.Items.Add(new ListItem(item["Version"].ToString(), item["OID"].ToString()));
            }
        }
    }

    private void InitRadList()
    {
        // Each BusinessState name becomes an item whose value is its number as text; a member X
        // equal to 2 gives text X and value 2.
        var strs = Enum.GetNames(typeof (BusinessState));
        foreach (var str in strs)
        {
            rabState.Items.Add(new ListItem(str,
                Convert.ToInt16(Enum.Parse(typeof (BusinessState), str)).ToString()));
        }
    }
    /// <summary>
    /// Kept in ViewState so the first-load decision survives postbacks; it reads 0 when never set.
    /// </summary>
    protected int con_implevel
    {
        get { return ViewState["con_implevel"] == null ? 0 : (int)ViewState["con_implevel"]; }
        set { ViewState["con_implevel"] = value; }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        txtAltName.Text = txtAltName.Text.Trim();
        txtRunProcDesc.Text = txtRunProcDesc.Text.Trim();
        txtFinProcDesc.Text = txtFinProcDesc.Text.Trim();
        int orderid;
        // A non-numeric order id becomes 0 and is written back, so abc shows and saves as 0.
        int.TryParse(txtOrderID.Text, out orderid);
        txtOrderID.Text = orderid.ToString();

        long cat;
        // A missing posted field fails TryParse, and a negative id is rejected, while 0 passes.
        if (!long.TryParse(catoid, out cat) || cat < 0)
        {
            TipInfo.Text = "必须选择所属分类。";
            return;
        }

        long dept;
        if (!long.TryParse(deptoid, out dept) || dept < 0)
        {
            TipInfo.Text = "必须选择所属部门。";
            return;
        }

        bool ok = true;

        //老的改过来，需要判断一下是不是有任务在下面
        long? newDifid = null; //新来的eid

        var businessMgr = new BusinessBll();
        BusinessData busidata = businessMgr.GetModel(OID);
        // The -1 placeholder and no selection both mean no definition.
        if (drpVersion.SelectedIndex != -1)
        {
            newDifid = drpVersion.SelectedValue == "-1"
                ? (long?)null
                : Convert.ToInt64(drpVersion.SelectedValue);
        }

        //假如老的EID和新的Oid不等，那么判断是否有任务，并以此回退
        if (busidata.Definitionoid != newDifid)
        {
            // Nullable comparison treats two nulls as equal, so the check runs only when the
            // definition really changes. Any non-empty text returned here blocks the whole update
            // and is shown.
            var reTmp = businessMgr.IsWorkFlowHaveDelteSet(OID);
            if (reTmp != "")
            {
                ok = false;
                TipInfo.Text = "更新失败，{0}".FormatWith(reTmp);
            }
        }

        if (ok)
        {
            busidata.Name = txtName.Text.Trim();
            busidata.Code = txtCode.Text.Trim();
            busidata.Definitionoid = newDifid;
            busidata.State = Convert.ToInt16(rabState.SelectedValue);
            busidata.Memo = txtMemo.Text.Trim();
            busidata.ImpLevel = ddlImpLevel.SelectedValue;
            busidata.Deparentmentoid = dept;
            busidata.Catalogoid = cat;

            try
            {
                // A result of -1 means failure, with the reason taken from GetError; any other
                // value goes on to the extra columns.
                var ret = businessMgr.Update(busidata);
                if (ret == -1)
                {
                    TipInfo.Text = businessMgr.GetError();
                }
                else
                {
                    // The log entry is written before the extra columns are saved, so it exists
                    // even if that second write fails.
                    WriteOperateLog("部门固定流程管理", "ENG_BUSINESS", "更新", "OID=" + busidata.Oid, "更新固定流程：" + busidata.Name);
                    try
                    {
                        // Updates the ENG_BUSINESS row matched on OID, or inserts one when none is
                        // found, with the trimmed texts, the 1/0 flags and the parsed order id.
                        dbHelper.UpdateOrInsertDataRow("ENG_BUSINESS",
                                                       new[]
                                                           {
                                                               "OID", "ALTNAME", "RUNPROCDESC", "FINPROCDESC", "USESMPUI", "ISCUSTBIZ", "ORDERID"
                                                           },
                                                       new object[]
                                                           {
                                                               busidata.Oid, txtAltName.Text, txtRunProcDesc.Text, txtFinProcDesc.Text,
                                                               chkUseSimplifiedUI.Checked ? 1 : 0, chkIsCustomizedBiz.Checked ? 1 : 0, orderid
                                                           }, new[] { "OID" },
                                                       DatabaseHelper.WhatToDoWhenNoDataRowFound.Insert, true);
                        TipInfo.Text = "更新成功";
                        // Reloads the controls from storage so they show what was actually saved.
                        DispEntityData();
                    }
                    catch (ThreadAbortException)
                    { }
                    catch (Exception exy)
                    {
                        // The outer catch turns this wrapped error into the tip text, so a failed
                        // second write shows a message after the model is already updated.
                        throw new Exception("数据项未能全部更新："+exy.Message);
                    }
                }
            }
            catch (ThreadAbortException)
            { }
            catch (Exception x)
            {
                // The empty ThreadAbortException catches keep that exception out of the tip text;
                // the runtime raises it again after the catch.
                TipInfo.Text = x.Message;
            }
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Any returnUrl that IsLocalUrl rejects, including an empty one, falls back to Index.aspx.
        Response.Redirect(IsLocalUrl(returnUrl) ? returnUrl : "Index.aspx");
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
            return false;
        foreach (var ch in url)
        {
            if (char.IsControl(ch))
                return false;
        }
        var u = url.Trim();
        if (u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\"))
            return false;
        Uri uri;
        return Uri.TryCreate(u, UriKind.Relative, out uri);
    }
}

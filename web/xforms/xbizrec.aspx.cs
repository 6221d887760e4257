/*
 * Shows and saves one record of a table whose name comes from the query string and must start with
 * XBIZ_. Page_Load checks the request and picks add, copy or edit mode. It then builds the input
 * card from the column schema. The schema table is cached in session under a key made from the
 * table name, and page load, card building and saving all read it from there. On OK, btnOK_Click
 * checks that the work item can still be edited, reads and validates every input control, and
 * checks that the key is unique. It then writes the row through a data adapter inside a
 * transaction and asks the parent window to reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common;
using norviNia.Web.Business.CurWork;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.Common;

/// <summary>
/// The page needs session state because the column schema table is kept in Session between
/// requests.
/// </summary>
public class xforms_xbizrec : BasePageV3, IRequiresSessionState {
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlTable tbCard;
    protected HtmlForm form1;
    protected String cfmmsg;

    new protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    new protected global::ASP.global_asax ApplicationInstance {
        get { return (global::ASP.global_asax)Context.ApplicationInstance; }
    }

    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
    private HandlerBll hdbll = new HandlerBll();
	private ADClass2 ad = new ADClass2();

    /// <summary>
    /// This is the ID pattern for input controls. It is passed to constructCardUI and also used by
    /// FindControl when saving, so both sides must share it. For example, column AMOUNT gets the ID
    /// "_xbizcol_AMOUNT".
    /// </summary>
    private String ctrlIDFmt = "_xbizcol_{0}";
    protected String xbizName;
    private String noDefValTip = "<未取到默认值,请联系管理员检查字段设置>";
	private Int64 performerPostOID, assignOID;
    /// <summary>
    /// This is a raw SQL condition taken from the query string. Empty means a new record. Page_Load
    /// replaces it with "1 = 2" when it matches no row.
    /// </summary>
    private String pkFilter;
    protected int isCopying;

    /// <summary>
    /// Copying counts as adding: the record is loaded through pkFilter but saved as a new row. For
    /// example, pks empty gives add; pks set with copy=1 gives add with prefilled values; pks set
    /// with copy=0 gives edit.
    /// </summary>
    private bool isAdding {
        get {
            return (pkFilter == "" || isCopying != 0);
        }
    }

    private List<String> buildInCols;

    protected void Page_Load(object sender, EventArgs e) {
        // Caching is disabled so that each request shows the current state of the record.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

		xbizName = Request.QueryString["xbiz"] + "";
		xbizName = xbizName.Trim().ToUpper();
		// TryParse leaves 0 when a value is missing or invalid, and the check below rejects an
		// assign value of 0.
		Int64.TryParse(Request.QueryString["post"], out performerPostOID);
		Int64.TryParse(Request.QueryString["assign"], out assignOID);
        pkFilter = Request.QueryString["pks"] + "";
        int.TryParse(Request.QueryString["copy"], out isCopying);

        // The table name is concatenated into SQL text below, so only uppercase letters, digits
        // and underscores pass. A copy request must also name the key of the record to copy.
        if (NewAssistant.CurrentUserOID <= 0
            || assignOID <= 0
            || !xbizName.StartsWith("XBIZ_")
            || !Regex.IsMatch(xbizName, "^[A-Z0-9_]+$")
            || (isCopying != 0 && pkFilter == "")) {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // The key condition is taken as SQL only as the list writes it for a row of the table (xbiztb.aspx); another finds no row.
        if (pkFilter != "" && !_dbHelper.ExecuteDataTable("select * from " + xbizName).Rows.Cast<DataRow>().Any(r => xforms_xbiztb.pkFilter(xbizSchemas, r) == pkFilter)) {
            pkFilter = "1 = 2";
        }

        if (isAdding) {
            cfmmsg = "确定添加吗？";
            this.btnOK.Text = "确定添加";
        }
        else {
            cfmmsg = "确定修改吗？";
            this.btnOK.Text = "确定修改";
        }

        // This must be set before initinputui, which passes it to the card builder. On postback
        // Page_Load runs before the click event, so btnOK_Click also sees it.
        buildInCols = NewAssistant.xbizDataBuildInCols;
        initinputui();
    }

    protected void btnOK_Click(object sender, EventArgs e) {
        DbConnection dbConn = null;
        DbTransaction dbTran = null;
        try {
            // The work item is fetched again on each save, so a state change made since the page
            // was loaded is caught here.
            WorkItem aWorkItem = hdbll.GetWorkItem(assignOID, false, false, false);
            if (aWorkItem == null) {
                throw new Exception(hdbll.Error);
            }
            if (aWorkItem.ProcState != ProcessState.Running
                || aWorkItem.ActState != ActivityState.Running
                || (aWorkItem.State != AssignmentState.Accepted && aWorkItem.State != AssignmentState.Forwarded)) {
                throw new Exception("当前工作项已不可编辑。");
            }

            List<XBizColumnSchema> clist = new List<XBizColumnSchema>();
            Dictionary<String, object> cvallist = new Dictionary<String, object>();
            Dictionary<String, String> cvaldesclist = new Dictionary<String, String>();
            bool IsErrorClsDisp = false;
            bool hadKey = false;

            XBizColumnSchema aColumn;
            String ctrid;
            Control ctr;
            String inputstr, rMsg;
            Label lbl;
            // The first pass keeps every column in clist and its display name in cvaldesclist.
            // Built-in and expression columns are never read from a control. A bad input gets a
            // red label next to its control, and the loop carries on so that every error is shown
            // at once.
            foreach (DataRow schemaRow in xbizSchemas.Rows) {
                aColumn = new XBizColumnSchema(schemaRow);
                if (aColumn.Name == "OID" && aColumn.IsKey) {
                    hadKey = true;
                }

                clist.Add(aColumn);
                cvaldesclist.Add(aColumn.Name, aColumn.CNName);

                if (buildInCols.Contains(aColumn.Name)
                    || aColumn.ColExp != "") {
                    continue;
                }

                ctrid = string.Format(ctrlIDFmt, aColumn.Name);
                ctr = FindControl(ctrid);
                if (ctr == null) {
                    throw new Exception(string.Format("未找到字段 {0}({1}) 的输入控件。", aColumn.CNName, aColumn.Name));
                }

                inputstr = "";
                if (ctr is TextBox) {
                    inputstr = ((TextBox)ctr).Text;
                }
                else if (ctr is DropDownList) {
                    inputstr = ((DropDownList)ctr).SelectedValue;
                }
                else {
                    throw new Exception(string.Format("无法识别字段 {0}({1}) 的输入控件。", aColumn.CNName, aColumn.Name));
                }

                rMsg = aColumn.checkInputString(inputstr, null);
                if (rMsg != null) {
                    IsErrorClsDisp = true;
                    lbl = new Label();
                    lbl.Text = rMsg;
                    lbl.ForeColor = System.Drawing.Color.Red;
                    ctr.Parent.Controls.Add(lbl);
                }
                else {
                    cvallist[aColumn.Name] = aColumn.getInputVal(inputstr);
                }
            }

            // Returning here renders the page again with the error labels, and nothing is written.
            if (IsErrorClsDisp) {
                return;
            }

            IsErrorClsDisp = false;
            string colEQStr = "", colEQDescStr = "", err;
            // The second pass joins the key columns' equality expressions with " and " for SQL and
            // with ", " for the message. For example, keys CODE and YEAR give "exprCODE and
            // exprYEAR". Every editable column has an entry in cvallist here, since any failed
            // conversion returned above.
            foreach (XBizColumnSchema colSchema in clist) {
                if (buildInCols.Contains(colSchema.Name)
                    || colSchema.ColExp != "") {
                    continue;
                }

                if (colSchema.IsKey) {
                    colEQStr = colEQStr == "" ? colSchema.getColEQExp(cvallist[colSchema.Name]) : colEQStr + " and " + colSchema.getColEQExp(cvallist[colSchema.Name]);
                    colEQDescStr = colEQDescStr == "" ? colSchema.getColEQExpDesc(cvallist[colSchema.Name]) : colEQDescStr + ", " + colSchema.getColEQExpDesc(cvallist[colSchema.Name]);
                }

                err = colSchema.validatRules(cvallist, clist);
                if (err != null) {
                    IsErrorClsDisp = true;
                    ctrid = string.Format(ctrlIDFmt, colSchema.Name);
                    ctr = FindControl(ctrid);
                    if (ctr == null) {
                        throw new Exception(string.Format("未能识别字段 {0}({1}) 的输入控件。", colSchema.CNName, colSchema.Name));
                    }

                    lbl = new Label();
                    lbl.Text = err;
                    lbl.ForeColor = System.Drawing.Color.Red;
                    ctr.Parent.Controls.Add(lbl);
                }
            }
            if (IsErrorClsDisp) {
                return;
            }

            string sql;
            // The duplicate check is skipped when the table has an OID key. It is also skipped for
            // an edit whose rebuilt key expression text equals pkFilter, because the key is
            // unchanged.
            if (!hadKey && (isAdding || pkFilter != colEQStr)) {
                sql = string.Format("select count(*) from {0} where {1}", xbizName, colEQStr);
                if (Convert.ToInt32(_dbHelper.ExecuteScalar(sql)) > 0) {
                    string errA = string.Format("保存失败：已经存在相同主键的记录。\r\n({0})\r\n", colEQDescStr);
                    if (isAdding && isCopying != 0)
                        errA += "(复制记录时主键字段值必须重新设置)\r\n";
                    errA += "(若此时您并没有看到该记录，说明其他人已经录入了，只是没有对您公开)";
                    throw new Exception(errA);
                }
            }

            // The connection and transaction are opened only after every input check has passed.
            dbConn = _dbHelper.CreateConnection();
            dbConn.Open();
            DbCommand cmd = dbConn.CreateCommand();
            dbTran = dbConn.BeginTransaction();
            cmd.Transaction = dbTran;

            if (isAdding) {
                // "1 = 2" returns no rows but gives the adapter the table's columns for NewRow.
                cmd.CommandText = string.Format("select * from {0} where 1 = 2", xbizName);
            }
            else {
                cmd.CommandText = string.Format("select * from {0} where {1}", xbizName, pkFilter);
            }

            DbDataAdapter adapter = _dbHelper.GetDataAdapter(cmd);
            // Attaching a command builder lets adapter.Update generate the insert or update
            // command from the select.
            _dbHelper.GetCommandBuilder(adapter);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "TbToUpdate");

            DataRow dr;
            if (isAdding) {
                dr = ds.Tables[0].NewRow();

                // An OID value is set here only for Oracle tables that have an OID key.
                if (hadKey && _dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle) {
                    dr["OID"] = PublicAssistant.NewOracleXBIZOID();
                }

                // Creator fields are filled only when a row is inserted; edits leave them as
                // stored.
                dr["CREATORASSIGNOID"] = assignOID;
                dr["CREATOROID"] = aWorkItem.PerformerOID;
                dr["CREATETIME"] = DateTime.Now;
                dr["CONSIGNEROID"] = aWorkItem.ConsignerOID > 0 ? aWorkItem.ConsignerOID : (object)DBNull.Value;
                dr["POSTDEPTOID"] = ad.GetPostDeptOID(aWorkItem.PerformerPostOID);
                dr["PROCOID"] = aWorkItem.ProcessOID;
                dr["STATE"] = 2;
            }
            else {
                // The checks run in order: no row means deleted, then the first row's PROCOID must
                // equal the work item's process, then more than one row is rejected.
                if (ds.Tables[0].Rows.Count == 0) {
                    throw new Exception("无法保存编辑：该记录可能已被其他用户删除。");
                }
                else if (Convert.ToString(ds.Tables[0].Rows[0]["PROCOID"]) != aWorkItem.ProcessOID.ToString()) {
                    throw new Exception("无法保存编辑：该记录不属于此业务。");
                }
                else if (ds.Tables[0].Rows.Count > 1) {
                    throw new Exception("无法保存编辑：找到多条相同主键的记录。");
                }

                dr = ds.Tables[0].Rows[0];
            }

            foreach (XBizColumnSchema colSchema in clist) {
                if (buildInCols.Contains(colSchema.Name)
                    || colSchema.ColExp != "") {
                    continue;
                }

                // Only editable columns are copied into the row; built-in and expression columns
                // keep the values set above or already stored.
                dr[colSchema.Name] = cvallist[colSchema.Name];
            }

            // The last-update fields are set for both inserts and edits.
            dr["LASTUPDUSEROID"] = aWorkItem.PerformerOID;
            dr["LASTUPDASSIGNOID"] = assignOID;
            dr["LASTUPDTIME"] = DateTime.Now;

            if (isAdding) {
                ds.Tables[0].Rows.Add(dr);
            }

            adapter.Update(ds, "TbToUpdate");

            dbTran.Commit();
            // The transaction is set to null after commit so the catch block cannot roll back a
            // committed transaction.
            dbTran = null;
            ClientScript.RegisterClientScriptBlock(GetType(), "savedokJS",
                string.Format(NewAssistant.JSFormatString, "window.parent.onreload();"));
            return;
        }
        catch (Exception ex) {
            // A rollback happens only when a transaction was begun and not committed. The message
            // is then shown by Alert.
            if (dbTran != null) {
                dbTran.Rollback();
            }
            NewAssistant.Alert(this, ex.Message);
            return;
        }
        finally {
            // The connection is closed on every path, including the early returns before it was
            // opened.
            if (dbConn != null && dbConn.State == ConnectionState.Open) {
                dbConn.Close();
            }
        }
    }

    private void initinputui() {
        try {
            // widthKor is 3 only with more than 20 columns and a client screen at least 1366 wide,
            // otherwise 2. For example, 25 columns at 1920 gives 3, and 25 columns at 1280 gives
            // 2.
            int widthKor = 2;
            if (xbizSchemas.Rows.Count > 20) {
                if (NewAssistant.ClientScreenWidth >= 1366) {
                    widthKor = 3;
                }
            }

            DataRow pkRow = null;
            // Edit and copy both load the record and require exactly one matching row.
            if (pkFilter != "") {
                DataSet ds = _dbHelper.ExecuteDataSet(string.Format("select * from {0} where {1}", xbizName, pkFilter));
                if (ds.Tables[0].Rows.Count == 0) {
                    throw new Exception("无法" + (isCopying != 0 ? "复制" : "编辑") + "：该记录可能已被其他用户删除。");
                }
                else if (ds.Tables[0].Rows.Count > 1) {
                    throw new Exception("无法" + (isCopying != 0 ? "复制" : "编辑") + "：找到多条相同主键的记录。");
                }

                pkRow = ds.Tables[0].Rows[0];
            }

            // Add and copy open the card in New mode, and copy also passes the loaded row. Edit
            // opens it in Edit mode.
            ad.constructCardUI(xbizName, isAdding ? CardOpenMode.New : CardOpenMode.Edit, tbCard, widthKor, ctrlIDFmt, buildInCols, this, assignOID, performerPostOID, noDefValTip, xbizSchemas, pkRow, null, false, new EventHandler(ddlOnSelectedIndexChanged));
        }
        catch (Exception ex) {
            // On any failure, OK is disabled and the card is replaced by one red cell. The message
            // is escaped for inner text, and its CRLF breaks become <br />.
            btnOK.Enabled = false;
            tbCard.Rows.Clear();

            HtmlTableRow tr = new HtmlTableRow();
            HtmlTableCell td = new HtmlTableCell();
            td.Attributes["class"] = "inputTDCtrl2";
            td.Style["color"] = "red";
            td.InnerHtml = NewAssistant.ReplaceForInnerText(ex.Message).Replace("\r\n", "<br />");
            tr.Cells.Add(td);
            tbCard.Rows.Add(tr);
        }
    }

    protected void ddlOnSelectedIndexChanged(object sender, EventArgs e) {
        if (sender == null || !(sender is DropDownList)) {
            return;
        }
        DropDownList ddl = sender as DropDownList;
    }

    /// <summary>
    /// Each table name gets its own session key, for example XBIZ_ORDER gives
    /// "__xbizsc_XBIZ_ORDER".
    /// </summary>
    protected String SchemasSSkeyname {
        get {
            return "__xbizsc_" + xbizName;
        }
    }

    /// <summary>
    /// The schema is loaded on first read and cached, and later reads in the same session get the
    /// cached table. Setting null clears and disposes the cached table and removes the key.
    /// </summary>
    private DataTable xbizSchemas {
        get {
            if (Session[SchemasSSkeyname] == null) {
                DataTable dtm = ad.getFormattedSchemaTable(xbizName);
                Session[SchemasSSkeyname] = dtm;
                return dtm;
            }
            else {
                return (DataTable)Session[SchemasSSkeyname];
            }
        }
        set {
            if (value == null) {
                if (Session[SchemasSSkeyname] != null) {
                    DataTable dtm = (DataTable)Session[SchemasSSkeyname];
                    dtm.Clear();
                    dtm.Dispose();
                    dtm = null;
                }
                Session.Remove(SchemasSSkeyname);
            }
            else {
                Session[SchemasSSkeyname] = value;
            }
        }
    }
}

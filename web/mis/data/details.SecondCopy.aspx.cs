/*
 * Shows, adds or edits one row of the table named by the "tb" query value, the row picked by the
 * OID in "o", and lays its columns out as label and input pairs in htmltbCard. Page_Load resolves
 * the table, keeps the OID in ViewState, sets the title and buttons, then rebuilds the card
 * through initinputui on every request. constructCardUI places the columns into rows with
 * addColumnTD and addBlankTD and names each input from ctrlIDFmt. btnOK_Click finds those inputs
 * by the same IDs, converts their text and writes the row keyed by OID, then logs the change and
 * registers a notification. Because the inputs are built at runtime, the card must exist on a
 * postback before the save handler runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Model;
using System.Web.SessionState;
using norviNia.Core.Database.DatabaseHelper;
using norviNia.Core.Database;
using norviNia.Utility;

public class mis_data_details : BasePageMIS, IRequiresSessionState
{
    protected HtmlTable htmltbCard;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;
    protected string pageTitle;


    /// <summary>
    /// Names of the bookkeeping columns: they are shown read-only when listed, are never read back
    /// from the form, and are filled by the save handler itself.
    /// </summary>
    List<string> buildInCols = NewAssistant.xbizDataBuildInCols;
    /// <summary>
    /// Input IDs are built from the column name, so a column NAME gets the ID "_miscol_NAME"; the
    /// build and save code must both use this same format.
    /// </summary>
    string ctrlIDFmt = "_miscol_{0}";
    /// <summary>
    /// Collects the IDs of full-width text boxes whose width is set by client script once the page
    /// has loaded.
    /// </summary>
    List<string> resetWidthIDs = new List<string>();
    /// <summary>
    /// 0 means a new record, a positive value is an existing OID, and a negative value is refused
    /// as a deleted record. It is kept in ViewState so that postbacks keep it, including the OID
    /// assigned by the first save.
    /// </summary>
    protected long recOID
    {
        get { return (ViewState["recOID"] == null ? 0 : (long)ViewState["recOID"]); }
        set { ViewState["recOID"] = value; }
    }
    /// <summary>
    /// Set to 1 when the query value "r" is "1", which forces view-only mode even when the table
    /// allows changes.
    /// </summary>
    protected int rdOnly = 0;
    /// <summary>
    /// Static, so every request in this process shares it while it takes max(oid)+1 and writes the
    /// row.
    /// </summary>
    private static readonly object oidLock = new object();
    #region 公共显示部分属性
    /// <summary>
    /// 当前表的信息
    /// </summary>
    private misCanViewTableInfo _curMisTb = null;
    /// <summary>
    /// 需要显示的列信息
    /// </summary>
    List<MisColumnSchema> _showColSchemas = null;
    /// <summary>
    /// Computed once per request: ordinary columns are always shown, and bookkeeping columns only
    /// when IsInDic is set. Order follows curMisTb.colSchemas, which also decides the layout order
    /// and which control receives focus.
    /// </summary>
    List<MisColumnSchema> showColSchemas
    {
        get {
            if (_showColSchemas == null) {
                _showColSchemas = new List<MisColumnSchema>();
                foreach (MisColumnSchema colSchema in curMisTb.colSchemas) {
                    if (buildInCols.Contains(colSchema.Name)) {
                        if (colSchema.IsInDic) {
                            _showColSchemas.Add(colSchema);
                        }
                    }
                    else {
                        _showColSchemas.Add(colSchema);
                    }
                }
            }
            return _showColSchemas;
        }
    }
    /// <summary>
    /// 当前表的信息
    /// </summary>
    private misCanViewTableInfo curMisTb
    {
        // Resolved lazily by matching the "tb" query value against misCanViewTables. It stays null
        // when "tb" is missing or matches nothing, and Page_Load then stops with an error.
        get {
            if (_curMisTb == null) {
                string tb = Request.QueryString["tb"] + "";
                if (tb != "") {
                    foreach (misCanViewTableInfo mvt in misCanViewTables) {
                        if (mvt.tbName == tb) {
                            _curMisTb = mvt;
                            break;
                        }
                    }
                }
            }
            return _curMisTb;
        }
    }
    #endregion 公共显示部分属性


    /// <summary>
    /// Runs on every request. The card is rebuilt each time because the inputs are created at
    /// runtime, and btnOK_Click can only find them if they exist again on the postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (curMisTb == null) {
            NewAssistant.ClearResponseAndShowError(Response, "数据表未知。");
            return;
        }
        // The OID is read from the query only on the first request. On a postback ViewState
        // supplies it, so after saving a new record the page keeps editing that record.
        if (!IsPostBack) {
            long o = 0;
            long.TryParse(Request.QueryString["o"], out o);
            recOID = o;
        }
        // Read again on each request, because this field is not kept in ViewState.
        if (Request.QueryString["r"] == "1") {
            rdOnly = 1;
        }
        if (recOID < 0) {
            NewAssistant.ClearResponseAndShowError(Response, "该记录已被删除。");
            return;
        }

        // The later checks override the earlier ones: "add" by default, "details" for an existing
        // OID, and "modify" when the row exists, the table allows changes and the page is not
        // read-only.
        pageTitle = string.Format("添加数据【{0}】", curMisTb.tbCNName);
        if (recOID > 0) {
            pageTitle = string.Format("数据详情【{0}】", curMisTb.tbCNName);
        }
        if (recOID > 0 && curMisTb.canMod && rdOnly == 0) {
            pageTitle = string.Format("修改数据【{0}】", curMisTb.tbCNName);
        }
        if (!IsPostBack) {
            // Column schemas are loaded on demand. A failure here ends the response with the error
            // text before any UI is built.
            try {
                // 如果还未获取该表的列信息
                if (curMisTb.colSchemas.Count == 0) {
                    curMisTb.resetColSchemas(null, this.misCanViewTables);
                }
            }
            catch (Exception err) {
                NewAssistant.ClearResponseAndShowError(Response, err.Message);
                return;
            }
            // For an existing row, a missing change right or read-only mode hides the save button.
            // For a new row, the same canMod flag is needed, or access is refused.
            if (recOID > 0) {
                // 如果没有修改权限
                if (!curMisTb.canMod || rdOnly == 1) {
                    btnOK.Visible = false;
                    btnCancel.Text = " 关 闭 ";
                }
            }
            else {
                // 如果没有添加权限
                if (!curMisTb.canMod) {
                    NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
                    return;
                }
            }
            btnCancel.Visible = false;
        }
        // Runs on first loads and on postbacks alike, so the dynamic inputs exist before the click
        // handler reads them.
        initinputui();
    }
    /// <summary>
    /// Loads the current row when editing, works out whether the card is read-only, and builds the
    /// card. Errors are shown in the response instead of being thrown.
    /// </summary>
    void initinputui()
    {
        try {
            DataRow dr = null;
            // 如果是编辑
            if (recOID > 0) {
                // A missing row yields zero rows here, which is reported as "deleted" in the same
                // way as a negative OID.
                DataTable dt = dbHelper.ExecuteDataTable(string.Format("select * from {0} where OID={1}", curMisTb.tbName, recOID));
                if (dt.Rows.Count == 0) {
                    throw new Exception("该记录已被删除。");
                }
                dr = dt.Rows[0];
            }
            // Read-only applies only to existing rows; a new record is always editable, because
            // Page_Load already refuses adding without canMod.
            bool readOnly = false;
            if (recOID > 0) {
                // 如果没有修改权限
                if (!curMisTb.canMod || rdOnly == 1) {
                    readOnly = true;
                }
            }
            // 构造界面  --- 第1次加载
            constructCardUI(dr, readOnly);
        }
        catch (ThreadAbortException) {
            // 这是构造输出过程导致的断点
        }
        catch (Exception err) {
            NewAssistant.ClearResponseAndShowError(Response, err.Message);
        }
        return;
    }
    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Remembers which input failed to convert, so the catch block can put the cursor back on
        // it.
        string currCtrlID = null;
        try {
            string keyVal = "";
            Dictionary<string, object> updCols = new Dictionary<string, object>();
            // Bookkeeping columns are skipped here because they get no user value; their values
            // are set further down.
            foreach (MisColumnSchema cs in showColSchemas) {
                if (!this.buildInCols.Contains(cs.Name)) {
                    // The ID must match the one given in addColumnTD, or the lookup fails and the
                    // whole save is aborted with an error.
                    string ctrlID = string.Format(ctrlIDFmt, cs.Name);
                    Control curCtrl = FindControl(ctrlID);
                    if (curCtrl == null) {
                        throw new Exception(string.Format("未找到字段 {0}({1}) 的输入控件。", cs.CNName, cs.Name));
                    }
                    string inputStr = "";
                    if (curCtrl is TextBox) {
                        inputStr = ((TextBox)curCtrl).Text;
                    }
                    else if (curCtrl is DropDownList) {
                        inputStr = ((DropDownList)curCtrl).SelectedValue;
                    }
                    else {
                        throw new Exception(string.Format("无法识别字段 {0}({1}) 的输入控件。", cs.CNName, cs.Name));
                    }

                    // getValFromInputString turns the text into the column's value. A failure
                    // stops the save before any database write.
                    try {
                        updCols[cs.Name] = cs.getValFromInputString(inputStr);
                    }
                    catch (Exception errWTC) {
                        currCtrlID = ctrlID;
                        throw errWTC;
                    }
                    // Key column inputs are joined with commas for the log and the notification;
                    // for example, keys "A01" and "X" give "A01,X".
                    if (cs.IsKeyCol) {
                        if (keyVal == "") {
                            keyVal = inputStr;
                        }
                        else {
                            keyVal = keyVal + "," + inputStr;
                        }
                    }
                }
            }
            DateTime now = DateTime.Now;
            long oid = recOID;
            // Finding the new OID and writing the row happen under one lock, so two saves in this
            // process cannot take the same max(oid)+1.
            lock (oidLock) {
            if (recOID > 0) {
                updCols["LASTUPDUSER"] = NewAssistant.CurrentUserCNName;
                updCols["LASTUPDTIME"] = now;
            }
            else {
                oid = 1;
                // 获取OID
                object oidObj = dbHelper.ExecuteScalar(string.Format("select max(oid) from {0}", curMisTb.tbName));
                // An empty table returns null or DBNull, which leaves the OID at 1. Otherwise a
                // max of 41 gives 42.
                if (oidObj != null && oidObj != DBNull.Value) {
                    oid = Convert.ToInt64(oidObj) + 1;
                }
                updCols["CREATOR"] = NewAssistant.CurrentUserCNName;
                updCols["CREATETIME"] = now;
                updCols["LASTUPDUSER"] = NewAssistant.CurrentUserCNName;
                updCols["LASTUPDTIME"] = now;
            }
            Dictionary<string, norviNiaDataType> paramColDataTypes = new Dictionary<string, norviNiaDataType>();
            paramColDataTypes["OID"] = norviNiaDataType.Int32;
            Dictionary<string, object> whereCols = new Dictionary<string, object>();
            whereCols["OID"] = oid;
            // Add and edit both go through this call, keyed by OID. On an add, whereCols carries
            // the newly computed OID.
            dbHelper.UpdateTableRow(curMisTb.tbName, paramColDataTypes, whereCols, updCols, true, true);
            }
            // Runs after the write, and still sees the old recOID, so the log records "添加" or "修改"
            // correctly.
            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "协作门户", curMisTb.tbName, (recOID > 0 ? "修改" : "添加"), oid.ToString(), keyVal);

            string msg = "保存成功。";
            // A failure to register the notification does not undo the save; it only changes the
            // message shown to the user.
            try {
                string subject = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, curMisTb.tbCNName, (recOID > 0 ? "修改" : "添加"));
                string body = string.Format("用户 {0} 于 {1} {2}了【{3}】中的一条{4}。{5}",
                    NewAssistant.CurrentUserCNName, now.ToString("yyyy-MM-dd HH:mm:ss"),
                    (recOID > 0 ? "修改" : "添加"), curMisTb.tbCNName, fkTip, (keyVal == "" ? "" : string.Format("\r\n(操作内容：{0})", keyVal))
                    );
                hdbll.RegMISEmail(NewAssistant.CurrentUserOID, curMisTb.catOID, oid, subject, body, sendIMWhenMod, sendSMSWhenMod);
            }
            catch (Exception eBD) {
                msg = string.Format("{0}保存成功，但未能注册需要发送的电子邮件，错误信息：\r\n{1}", fkTip, eBD.Message);
            }

            // Updated only after the log and the notification texts have used the old value. From
            // now on, further clicks update this row instead of adding another.
            recOID = oid;
            pageTitle = string.Format("修改数据【{0}】", curMisTb.tbCNName);
            NewAssistant.Alert(this, (msg));
        }
        catch (Exception err) {
            if (!string.IsNullOrEmpty(currCtrlID)) {
                NewAssistant.tryFocusControl(this, currCtrlID, false);
            }
            NewAssistant.Alert(this, err.Message);
        }
    }

    #region 显示部分==========
    /// <summary>
    /// 构造数据游览用html界面
    /// </summary>
    /// <param name="dataRow"></param>
    void constructCardUI(DataRow dataRow, bool readOnly)
    {
        // Builds one card from the displayed columns in order. Type 1 columns take a label cell
        // plus one value cell, two to a row. Other columns fill a whole row with a value cell
        // spanning 3, in a 4-column grid.
        try {
            if (showColSchemas.Count == 0) {
                throw new Exception("无法构造数据详情页：未找到可显示字段信息。");
            }
            // Cleared first because the card is rebuilt on every request.
            htmltbCard.Rows.Clear();
            MisColumnSchema colSchema = null;
            HtmlTableRow tr = null;
            object colVal = null;
            for (int i = 0; i < showColSchemas.Count; i++) {
                colSchema = showColSchemas[i];
                colVal = null;
                if (dataRow != null) {
                    colVal = dataRow[colSchema.Name];
                }

                // New cells go into the last row if it still has room; otherwise a new row is
                // started.
                tr = null;
                if (htmltbCard.Rows.Count > 0) {
                    tr = htmltbCard.Rows[htmltbCard.Rows.Count - 1];
                }
                if (tr == null) {
                    tr = new HtmlTableRow();
                    htmltbCard.Rows.Add(tr);
                }
                else if (colSchema.TextBoxType == 1) {
                    // A half-width field needs a new row only if the last row already holds a
                    // full-width field or two pairs. For types 1,1,1 this gives A|B in the first
                    // row and C in the second.
                    if ((tr.Cells.Count == 2 && tr.Cells[1].ColSpan == 3) || tr.Cells.Count > 2) {
                        tr = new HtmlTableRow();
                        htmltbCard.Rows.Add(tr);
                    }
                }
                else {
                    // A wide field first pads a row holding a single half pair with a blank cell
                    // spanning 2, so every row spans 4 columns, and then starts its own row.
                    if (tr.Cells.Count == 2 && tr.Cells[1].ColSpan != 3) {
                        addBlankTD(tr, 2);
                    }
                    // 新增加一行
                    tr = new HtmlTableRow();
                    htmltbCard.Rows.Add(tr);
                }
                // 增加一个单元格
                addColumnTD(tr, colSchema, colVal, readOnly, i == showColSchemas.Count - 1);
            }
            // 强制使上一行补齐
            tr = htmltbCard.Rows[htmltbCard.Rows.Count - 1];
            // The same padding applied to the final row, for example when the column count ends on
            // a lone half pair.
            if (tr.Cells.Count == 2 && tr.Cells[1].ColSpan != 3) {
                addBlankTD(tr, 2);
            }
            // 第一次加载-----------构造初始化界面
            string resetAllCtrlWidthsJS = "";
            // Each wide box is set to 97% of its cell's client width plus 2 px. The wrapper
            // function retries every 100 ms until the document has finished loading.
            foreach (string ctrlID in resetWidthIDs) {
                resetAllCtrlWidthsJS += string.Format(
                    "document.all.{0}.style.width= (parseInt((document.all.{0}.parentElement.clientWidth * 0.97)+'',10)+2)+'px';",
                    ctrlID);
            }
            // The first displayed column always exists here, because an empty list threw above.
            resetAllCtrlWidthsJS += string.Format("document.all." + ctrlIDFmt + ".focus();", showColSchemas[0].Name); // 将光标资源放到第一个控件上

            resetAllCtrlWidthsJS = string.Format(
                "function _funresetctrlwidths(){{ try{{ if(document.readyState == \"complete\"){{ {0} }} else {{ window.setTimeout(_funresetctrlwidths, 100); }} }}catch(e){{}} }} \r\n _funresetctrlwidths();",
                resetAllCtrlWidthsJS);
            ClientScript.RegisterStartupScript(this.GetType(), "_funresetctrlwidthsJSm7m32n56kd73",
                string.Format(NewAssistant.JSFormatString, resetAllCtrlWidthsJS));
        }
        catch (ThreadAbortException) {
            // 这是构造输出过程导致的断点
        }
        catch (Exception errcc) {
            throw errcc;
        }
    }
    /// <summary>
    /// 在指定的行中增加一组字段名标签和对应的控件
    /// </summary>
    /// <param name="tr"></param>
    /// <param name="colSchema"></param>
    /// <param name="colVal"></param>
    /// <param name="readOnly"></param>
    /// <param name="lastCol"></param>
    void addColumnTD(HtmlTableRow tr, MisColumnSchema colSchema, object colVal, bool readOnly, bool lastCol)
    {
        // Null and DBNull both become an empty string. A DateTime at midnight is cut to its first
        // 10 characters, giving only yyyy-MM-dd.
        string valStr = "";
        if (colVal != null && colVal != DBNull.Value) {
            if (colVal is DateTime) {
                valStr = ((DateTime)colVal).ToString("yyyy-MM-dd HH:mm:ss");
                if (valStr.EndsWith(" 00:00:00")) {
                    valStr = valStr.Substring(0, 10);
                }
            }
            else {
                valStr = colVal.ToString();
            }
        }
        // 生成字段名标签
        HtmlTableCell colNameTD = new HtmlTableCell();
        colNameTD.NoWrap = true;
        colNameTD.VAlign = "top";
        colNameTD.Attributes["class"] = "inputTDLabel10pt";
        colNameTD.InnerHtml = NewAssistant.ReplaceForInnerText(colSchema.CNName) + "：";
        // The required-field star is shown only on user-entered columns that do not allow null.
        if (!colSchema.AllowDBNull && !this.buildInCols.Contains(colSchema.Name)) {
            // 如果不允许为空，则在字段名号前加 *
            colNameTD.InnerHtml = "<span class=\"notnullsp\">*</span>" + colNameTD.InnerHtml;
        }
        tr.Cells.Add(colNameTD);

        // 生成字段输入控件
        HtmlTableCell colValTD = new HtmlTableCell();
        colValTD.VAlign = "top";
        colValTD.Attributes["class"] = "inputTDCtrl10pt";
        // 如果是多行显示，则多占一个单元格
        if (colSchema.TextBoxType != 1 && !this.buildInCols.Contains(colSchema.Name)) {
            // Only non-type-1 user columns span 3 cells. Bookkeeping columns keep a span of 1 even
            // when they were placed on a row of their own.
            colValTD.ColSpan = 3;
        }
        WebControl colValCtrl = null;
        // 如果是有数据源的，强制使用DropDownList
        List<string> dataOPTList = colSchema.DataOPTList;
        // Columns with an option list get a drop-down. Bookkeeping columns always get a read-only
        // text box instead.
        if (dataOPTList.Count > 0 && !this.buildInCols.Contains(colSchema.Name)) {
            DropDownList ddl = new DropDownList();
            // When read-only, only the current value is listed, so nothing else can be picked.
            if (readOnly) {
                ddl.Items.Add(new ListItem(valStr, valStr));
                ddl.SelectedIndex = 0;
                if (valStr == "") {
                    ddl.Width = Unit.Pixel(50);
                }
                colValCtrl = ddl;
            }
            else {
                // An empty first item is added only when null is allowed. Blank options are
                // skipped, and the current value is matched against the options ignoring case,
                // with the first match winning.
                int foundDataOPTIndex = -1;
                if (colSchema.AllowDBNull) {
                    ddl.Items.Add(new ListItem("", ""));
                }
                foreach (string str in dataOPTList) {
                    if (str.Trim() == "") {
                        continue;
                    }
                    ddl.Items.Add(new ListItem(str, str));
                    if (foundDataOPTIndex < 0 && valStr.ToLower() == str.ToLower()) {
                        foundDataOPTIndex = ddl.Items.Count - 1;
                    }
                }
                // If no items remain (not nullable and every option blank), colValCtrl stays null
                // and a text box is used instead.
                if (ddl.Items.Count > 0) {
                    if (colSchema.AllowDBNull && ddl.Items.Count == 1) {
                        ddl.Width = Unit.Pixel(50);
                    }
                    if (foundDataOPTIndex >= 0) {
                        ddl.SelectedIndex = foundDataOPTIndex;
                    }
                    else if (valStr == "") {
                        ddl.SelectedIndex = 0;
                    }
                    else {
                        // A stored value that is not among the options is added as an extra item
                        // and selected, so saving unchanged keeps it.
                        ddl.Items.Add(new ListItem(valStr, valStr));
                        ddl.SelectedIndex = ddl.Items.Count - 1;
                    }
                    colValCtrl = ddl;
                }
            }
        }
        if (colValCtrl == null) {
            TextBox txtCol = new TextBox();
            colValCtrl = txtCol;
            txtCol.Text = valStr;
            txtCol.Width = Unit.Percentage(98);
            if (buildInCols.Contains(colSchema.Name)) {
                txtCol.ReadOnly = true;
                txtCol.CssClass = "buildinbox";
            }
            else if (readOnly) {
                // In read-only mode, long string columns (type 3) still show as 6-line boxes, so
                // the full text can be read.
                if (colSchema.PresumedECODataType == norviNiaDataType.String && colSchema.TextBoxType == 3) {
                    txtCol.TextMode = TextBoxMode.MultiLine;
                    txtCol.Rows = 6;
                }
                txtCol.ReadOnly = true;
                txtCol.CssClass = "inputbox2";
            }
            else {
                txtCol.CssClass = "inputbox2";
                if (colSchema.PresumedECODataType == norviNiaDataType.DateTime) {
                    NewAssistant.regDateTimeTextBoxNoInput(txtCol);
                }
                else if (colSchema.PresumedECODataType == norviNiaDataType.Numeric) {
                    // The digit limits come from Size and Scale. With Size 10 and Scale 2,
                    // IsNumeric allows 8 integer digits and 2 decimals, and the tooltip shows
                    // "8位整数, 2位小数".
                    txtCol.Attributes["onkeypress"] = string.Format("IsNumeric(true, {0}, {1})", colSchema.Size - colSchema.Scale, colSchema.Scale);
                    if (colSchema.Scale == 0) {
                        txtCol.ToolTip = string.Format("{0}位整数", colSchema.Size);
                    }
                    else {
                        txtCol.ToolTip = string.Format("{0}位整数, {1}位小数", colSchema.Size - colSchema.Scale, colSchema.Scale);
                    }
                }
                else if (colSchema.PresumedECODataType == norviNiaDataType.String) {
                    txtCol.ToolTip = string.Format("最多{0}字节", colSchema.Size);
                    if (colSchema.TextBoxType == 3) {
                        txtCol.TextMode = TextBoxMode.MultiLine;
                        txtCol.Rows = 6;
                    }
                    else {
                        // Single-line strings are limited to Size characters on the client.
                        // Multi-line boxes have no such limit set.
                        txtCol.MaxLength = colSchema.Size;
                    }
                }
            }
        }
        // The ID that btnOK_Click looks up. Its format must stay the same as ctrlIDFmt.
        colValCtrl.ID = string.Format(ctrlIDFmt, colSchema.Name);
        if (lastCol) {
            colValCtrl.Attributes["_lastcolctrl"] = "1";
        }
        // Only text boxes spanning more than one cell get their width reset by the startup script.
        if (colValTD.ColSpan > 1 && colValCtrl is TextBox) {
            this.resetWidthIDs.Add(colValCtrl.ID);
        }

        colValTD.Controls.Add(colValCtrl);
        tr.Cells.Add(colValTD);
    }
    /// <summary>
    /// 在指定的行中增加一个空白单元格（即放了 &nbsp;）
    /// </summary>
    /// <param name="tr"></param>
    void addBlankTD(HtmlTableRow tr, int colSpan)
    {
        // Filler cell that pads a half-filled row to the full grid width, so rows line up.
        HtmlTableCell tdBlank = new HtmlTableCell();
        tdBlank.Attributes["class"] = "inputTDCtrl2";
        tdBlank.InnerHtml = "&nbsp;";
        tdBlank.ColSpan = colSpan;
        tr.Cells.Add(tdBlank);
    }
    #endregion 显示部分==========
}

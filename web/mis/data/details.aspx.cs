/*
 * Shows one record of a table the user may view as a card-style form, and saves it as a new or
 * changed row. Page_Load finds the table from the "tb" query value, reads the record OID from "o"
 * and the view-only flag from "r", and checks rights on the first request only. On every request
 * it rebuilds the inputs through initinputui and constructCardUI, and addColumnTD gives each input
 * an ID from ctrlIDFmt. btnOK_Click finds those inputs by the same ID format, converts their text,
 * and writes the row under a static lock. It then logs the operation and registers a notification
 * email.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;

using norviNia.Core;
using norviNia.Core.Database;

public partial class mis_data_details : BasePageMIS
{
    protected string pageTitle;
    /// <summary>
    /// Zero, from a missing or unparsable "o", means adding a new record. A positive value means
    /// viewing or editing that OID, and Page_Load rejects a negative one.
    /// </summary>
    protected long recOID;
    /// <summary>
    /// Set to 1 when "r" is "1". It only forces read-only for an existing record, since add mode
    /// ignores it.
    /// </summary>
    protected int rdOnly;
    /// <summary>
    /// Backing cache for curMisTb, filled on first access in each request.
    /// </summary>
    private misCanViewTableInfo _curMisTb;

    /// <summary>
    /// Backing cache for showColSchemas, built once per page instance.
    /// </summary>
    private List<MisColumnSchema> _showColSchemas;

    /// <summary>
    /// System-filled column names. They are left out of the main card loop and of saved input, and
    /// addColumnTD renders them read-only.
    /// </summary>
    List<string> builtInCols = NewAssistant.xbizDataBuiltInCols;
    /// <summary>
    /// Shared ID pattern for the inputs, used by addColumnTD, btnOK_Click and the focus script. If
    /// one of these changes alone, FindControl no longer finds the inputs.
    /// </summary>
    string ctrlIDFmt = "_miscol_{0}";
    /// <summary>
    /// Static, so it is shared by all requests in the process. It serializes the max(oid)+1 step
    /// with the row write, so two adds in this process cannot pick the same OID.
    /// </summary>
    private static readonly object newOidLock = new object();
    /// <summary>
    /// Filled by addColumnTD with the IDs of full-width text boxes, then turned into resize script
    /// at the end of constructCardUI.
    /// </summary>
    List<string> resetWidthIDs = new List<string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Null when "tb" is missing or names a table that is not in the viewable list, so nothing
        // below can touch a null table.
        if (curMisTb == null)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, "数据表未知。");
            return;
        }

        // TryParse leaves recOID at 0 on bad input, which puts the page in add mode.
        long.TryParse(this.Request.QueryString["o"], out recOID);

        if (this.Request.QueryString["r"] == "1")
        {//仅查看
            rdOnly = 1;
        }

        if (recOID < 0)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, "该记录已被删除。");
            return;
        }

        pageTitle = string.Format("添加数据【{0}】", curMisTb.tbCNName);
        if (recOID > 0)
        {
            pageTitle = string.Format("数据详情【{0}】", curMisTb.tbCNName);
        }

        // Rights and schema checks run only on the first request. On postback, btnOK_Click repeats
        // the modify check itself.
        if (!IsPostBack)
        {
            #region 检查访问权限
            try
            {
                if (curMisTb.colSchemas.Count == 0)
                {
                    // Column schemas load lazily. Any failure here is shown as the error page
                    // instead of the form.
                    curMisTb.resetColSchemas(null, this.misCanViewTables);
                }
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
                return;
            }

            if (recOID > 0)
            {//查看、修改
                // For an existing record, a missing modify right or the "r" flag hides the save
                // button and turns Cancel into Close.
                if (curMisTb.canMod == false || rdOnly == 1)
                {//仅查看
                    this.btnOK.Visible = false;
                    this.btnCancel.Text = " 关 闭 ";
                }
            }
            else
            {//添加
                // Adding needs the same canMod right as editing.
                if (curMisTb.canMod == false)
                {//不允许添加
                    NewAssistant.ClearResponseAndShowError(this.Response, "拒绝访问。");
                    return;
                }
            }
            #endregion
        }

        // Runs on postbacks too. The dynamic inputs must exist again, with the same IDs, before
        // btnOK_Click reads their posted values.
        initinputui();

    }

    private void initinputui()
    {
        try
        {
            DataRow datarow = null;
            DataTable dt;
            if (recOID > 0)
            {
                // Loads the whole row by OID. No rows means the record was removed after the link
                // was made.
                dt = dbHelper.ExecuteDataTable(string.Format("select * from {0} where OID={1}", curMisTb.tbName, recOID));
                if (dt.Rows.Count == 0)
                {
                    throw new Exception("该记录已被删除。");
                }
                datarow = dt.Rows[0];
            }

            // Add mode is never read-only, so a new record is always editable once Page_Load lets
            // it through.
            bool readOnly = false;
            //构造输入控件
            if (recOID > 0)
            {//修改
                if (curMisTb.canMod == false || rdOnly == 1)
                {//仅查看
                    readOnly = true;
                }
            }

            // datarow is null in add mode, so every input starts empty.
            constructCardUI(datarow, readOnly);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Errors here, including the deleted-record exception, replace the response with the
            // message.
            NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Set only when a value fails to convert, so the catch below can focus the input that
        // caused it.
        string errDataCtrlID = null;//出现错误时需要Focus的对象的ID
        try
        {
            // Repeats Page_Load's rights check because that check is skipped on postback. The "r"
            // flag only blocks edits of existing records.
            if (curMisTb.canMod == false || (recOID > 0 && rdOnly == 1))
            {
                throw new Exception("拒绝访问。");
            }

            // Raw input text of the key columns joined by commas; for example, keys "A01" and "7"
            // give "A01,7". It is written to the operation log and appended to the email text.
            string fkVal = "";
            Dictionary<string, object> datacols = new Dictionary<string, object>();
            string ctrlID;
            Control ctrl;
            string inputOPTVal;
            foreach (MisColumnSchema colSchema in this.showColSchemas)
            {
                if (this.builtInCols.Contains(colSchema.Name))
                {
                    continue;
                }
                ctrlID = string.Format(ctrlIDFmt, colSchema.Name);
                // Works because initinputui ran earlier in this same postback and added inputs
                // with these IDs.
                ctrl = this.FindControl(ctrlID);
                if (ctrl == null)
                {
                    throw new Exception(string.Format("未找到字段 {0}({1}) 的输入控件。", colSchema.CNName, colSchema.Name));
                }

                inputOPTVal = "";
                if (ctrl is TextBox)
                {
                    inputOPTVal = ((TextBox)ctrl).Text;
                }
                else if (ctrl is DropDownList)
                {
                    inputOPTVal = ((DropDownList)ctrl).SelectedValue;
                }
                else
                {
                    throw new Exception(string.Format("无法识别字段 {0}({1}) 的输入控件。", colSchema.CNName, colSchema.Name));
                }

                try
                {
                    // Converts the text to the column's value. On a throw, the control ID is kept
                    // for focus and the outer catch shows the message.
                    datacols[colSchema.Name] = colSchema.getValFromInputString(inputOPTVal);
                }
                catch (Exception ex)
                {
                    errDataCtrlID = ctrlID;
                    throw ex;
                }

                if (colSchema.IsKeyCol)
                {
                    if (fkVal == "")
                    {
                        fkVal = inputOPTVal;
                    }
                    else
                    {
                        fkVal += "," + inputOPTVal;
                    }
                }
            }
            // One timestamp feeds the audit columns and the email text, so the two match.
            DateTime nowdatetime = DateTime.Now;
            long futlen;
            lock (newOidLock)
            {
            // futlen ends as the OID of the row written: recOID when editing, otherwise the next
            // free number.
            futlen = recOID;
            if (futlen > 0)
            {//修改
                datacols["LASTUPDUSER"] = NewAssistant.CurrentUserCNName;
                datacols["LASTUPDTIME"] = nowdatetime;
            }
            else
            {//添加
                // An empty table returns null or DBNull from max, so the first OID is 1. If max is
                // 41, the new OID is 42.
                futlen = 1;
                object maxoidObj = dbHelper.ExecuteScalar(string.Format("select max(oid) from {0}", curMisTb.tbName));
                if (maxoidObj != null && maxoidObj != DBNull.Value)
                {
                    futlen = Convert.ToInt64(maxoidObj) + 1;
                }

                //添加默认值
                datacols["CREATOR"] = NewAssistant.CurrentUserCNName;
                datacols["CREATETIME"] = nowdatetime;
                datacols["LASTUPDUSER"] = NewAssistant.CurrentUserCNName;
                datacols["LASTUPDTIME"] = nowdatetime;
            }

            Dictionary<string, norviNiaDataType> datatypes = new Dictionary<string, norviNiaDataType>();
            // The row is matched on OID, typed as BigInt for the condition.
            datatypes["OID"] = norviNiaDataType.BigInt;
            Dictionary<string, object> conditions = new Dictionary<string, object>();
            conditions["OID"] = futlen;
            dbHelper.UpdateTableRow(curMisTb.tbName, datatypes, conditions, datacols, true, true);
            }
            // Runs after the lock is released. recOID still tells whether this was a change or an
            // add, because only futlen was reassigned.
            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "协作门户", curMisTb.tbName, recOID > 0 ? "修改" : "添加", futlen.ToString(), fkVal);

            //register email
            string warnmsg = "";
            // Failing to register the email does not undo the save. It becomes a warning passed to
            // CloseWindow.
            try
            {
                string emlTitle = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, curMisTb.tbCNName, recOID > 0 ? "修改" : "添加");
                string emlContent = string.Format("用户 {0} 于 {1} {2}了【{3}】中的一条{4}。{5}"
                    , NewAssistant.CurrentUserCNName, nowdatetime.ToString("yyyy-MM-dd HH:mm:ss"), recOID > 0 ? "修改" : "添加", curMisTb.tbCNName, fkTip
                    , fkVal == "" ? "" : string.Format("\r\n(操作内容：{0})", fkVal));
                hdbll.RegMISEmail(NewAssistant.CurrentUserOID, curMisTb.catOID, futlen, emlTitle, emlContent, sendIMWhenMod, sendSMSWhenMod);
            }
            catch (Exception ex)
            {
                warnmsg = string.Format("{0}保存成功，但未能注册需要发送的电子邮件，错误信息：\r\n{1}", fkTip, ex.Message);
            }

            // An empty warnmsg means everything succeeded.
            NewAssistant.CloseWindow(this, warnmsg, "1");
        }
        catch (Exception ex)
        {
            // Reached by a rights failure, a missing or unknown input, a conversion error or a
            // failed write. The window stays open and shows the message.
            if (!string.IsNullOrEmpty(errDataCtrlID))
            {
                NewAssistant.tryFocusControl(this, errDataCtrlID, false);
            }
            NewAssistant.Alert(this, ex.Message);
        }
    }

    /// <summary>
    /// Matches "tb" exactly against the user's viewable tables, so a table outside that list
    /// resolves to null. Appending "" turns a missing query value into an empty string.
    /// </summary>
    private misCanViewTableInfo curMisTb
    {
        get
        {
            if (_curMisTb == null)
            {
                string tbName = this.Request.QueryString["tb"] + "";
                if (tbName != "")
                {
                    List<misCanViewTableInfo> can_view_tbs = this.misCanViewTables;
                    foreach (misCanViewTableInfo can_view_tb in can_view_tbs)
                    {
                        if (can_view_tb.tbName == tbName)
                        {
                            _curMisTb = can_view_tb;
                            break;
                        }
                    }
                }
            }

            return _curMisTb;
        }
    }
    /// <summary>
    /// Non-built-in columns in schema order. Every main card field and every saved value comes from
    /// this list.
    /// </summary>
    private List<MisColumnSchema> showColSchemas
    {
        get
        {
            if (_showColSchemas == null)
            {
                _showColSchemas = new List<MisColumnSchema>();
                foreach (MisColumnSchema schema in curMisTb.colSchemas)
                {
                    if (builtInCols.Contains(schema.Name))
                    {
                        continue;
                    }
                    _showColSchemas.Add(schema);
                }
            }

            return _showColSchemas;
        }
    }

    /// <summary>
    /// Lays fields out in rows of four cells, as label/input pairs. Single-line fields (TextBoxType
    /// 1) sit two to a row, and other fields take a full row with a 3-span input. Example with
    /// Name(1), Code(1), Remark(3), Qty(1): row one holds Name and Code, row two holds Remark, and
    /// row three holds Qty plus a 2-span blank. The four audit fields then follow in two fixed
    /// rows.
    /// </summary>
    private void constructCardUI(DataRow dataRow, bool readOnly)
    {
        try
        {
            // This check also guarantees the showColSchemas[0] used by the focus script.
            if (showColSchemas.Count == 0)
            {
                throw new Exception("无法构造数据详情页：未找到可显示字段信息。");
            }

            htmltbCard.Rows.Clear();
            MisColumnSchema colSchema = null;
            HtmlTableRow tr = null;
            object colVal = null;
            int i;
            for (i = 0; i < showColSchemas.Count; i++)
            {
                colSchema = showColSchemas[i];

                colVal = null;
                if (dataRow != null)
                {
                    colVal = dataRow[colSchema.Name];
                }


                tr = null;
                // tr is the last row so far, or null for the first field.
                if (htmltbCard.Rows.Count > 0)
                {
                    tr = htmltbCard.Rows[htmltbCard.Rows.Count - 1];
                }
                if (tr == null)
                {
                    tr = new HtmlTableRow();
                    htmltbCard.Rows.Add(tr);
                }
                else if (colSchema.TextBoxType == 1)
                {//单行文本框
                    // A row is full when it holds one full-width pair (label plus 3-span input) or
                    // already has two pairs.
                    if ((tr.Cells.Count == 2 && tr.Cells[1].ColSpan == 3) || tr.Cells.Count > 2)
                    {//当前行已排满
                        tr = new HtmlTableRow();
                        htmltbCard.Rows.Add(tr);
                    }
                }
                else
                {//多行文本框
                    // A half-filled row is padded before a full-width field starts its own row.
                    if (tr.Cells.Count == 2 && tr.Cells[1].ColSpan != 3)
                    {
                        addBlankTD(tr, 2);
                    }
                    tr = new HtmlTableRow();
                    htmltbCard.Rows.Add(tr);
                }

                addColumnTD(tr, colSchema, colVal, readOnly, i == (showColSchemas.Count - 1));
            }


            tr = htmltbCard.Rows[htmltbCard.Rows.Count - 1];
            // Pads the last main row if it ended with a single narrow pair.
            if (tr.Cells.Count == 2 && tr.Cells[1].ColSpan != 3)
            {
                addBlankTD(tr, 2);
            }
            //最后添加一行：创建人、创建时间
            tr = new HtmlTableRow();
            htmltbCard.Rows.Add(tr);
            // Built-in columns are never given ColSpan 3 or a dropdown, so each audit row holds
            // exactly two narrow pairs. In add mode they stay blank.
            colSchema = curMisTb.getColSchema("CREATOR");
            colVal = null;
            if (dataRow != null)
            {
                colVal = dataRow[colSchema.Name];
            }
            addColumnTD(tr, colSchema, colVal, readOnly, false);

            colSchema = curMisTb.getColSchema("CREATETIME");
            colVal = null;
            if (dataRow != null)
            {
                colVal = dataRow[colSchema.Name];
            }
            addColumnTD(tr, colSchema, colVal, readOnly, false);

            //再添加一行：修改人、修改时间
            tr = new HtmlTableRow();
            htmltbCard.Rows.Add(tr);
            colSchema = curMisTb.getColSchema("LASTUPDUSER");
            colVal = null;
            if (dataRow != null)
            {
                colVal = dataRow[colSchema.Name];
            }
            addColumnTD(tr, colSchema, colVal, readOnly, false);

            colSchema = curMisTb.getColSchema("LASTUPDTIME");
            colVal = null;
            if (dataRow != null)
            {
                colVal = dataRow[colSchema.Name];
            }
            addColumnTD(tr, colSchema, colVal, readOnly, false);

            // Focuses the first shown column's input on load.
            ClientScript.RegisterStartupScript(this.GetType(), "_focustxtjs_firstcol_sa21k314", string.Format(NewAssistant.JSFormatStringWithinTryCatch
                , string.Format("document.all." + ctrlIDFmt + ".focus();", showColSchemas[0].Name)));

            string resetWidthJS = "";
            foreach (string widthID in resetWidthIDs)
            {
                // Each full-width text box gets 97% of its parent's client width plus 2px. A 600px
                // parent gives parseInt(582)+2 = 584px.
                resetWidthJS += string.Format("document.all.{0}.style.width= (parseInt((document.all.{0}.parentElement.clientWidth * 0.97)+'',10)+2)+'px';", widthID);
            }
            if (resetWidthJS != "")
            {
                ClientScript.RegisterStartupScript(this.GetType(), "_resetWidthIDsjs_m3mf62ne4", string.Format(NewAssistant.JSFormatStringWithinTryCatch, resetWidthJS));
            }

        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Passes the error up to initinputui, which shows it.
            throw ex;
        }
    }
    /// <summary>
    /// Adds one label cell and one input cell to tr.
    /// </summary>
    private void addColumnTD(HtmlTableRow tr, MisColumnSchema colSchema, object colVal, bool readOnly, bool lastCol)
    {
        string colValOfString = "";
        if (colVal != null && colVal != DBNull.Value)
        {
            if (colVal is DateTime)
            {
                // A value at exactly midnight keeps only its first 10 characters, the date part.
                // Any other time keeps the full date and time.
                colValOfString = ((DateTime)colVal).ToString("yyyy-MM-dd HH:mm:ss");
                if (colValOfString.EndsWith(" 00:00:00"))
                {
                    colValOfString = colValOfString.Substring(0, 10);
                }
            }
            else
            {
                colValOfString = colVal.ToString();
            }

        }

        HtmlTableCell td = new HtmlTableCell();
        td.NoWrap = true;
        td.VAlign = "top";
        td.Attributes["class"] = "inputTDLabel10pt";
        td.InnerHtml = NewAssistant.ReplaceForInnerText(colSchema.CNName) + "：";//为了解决火狐浏览器下显示问题，后加的冒号
        // Required non-built-in columns get an asterisk before the label.
        if (!colSchema.AllowDBNull && !builtInCols.Contains(colSchema.Name))
        {
            td.InnerHtml = "<span class=\"notnullsp\">*</span>" + td.InnerHtml;
        }
        tr.Cells.Add(td);

        td = new HtmlTableCell();
        td.VAlign = "top";
        td.Attributes["class"] = "inputTDCtrl10pt";
        // Non-single-line fields span the rest of the row. Built-ins stay narrow so the audit rows
        // fit two pairs.
        if (colSchema.TextBoxType != 1 && !builtInCols.Contains(colSchema.Name))
        {
            td.ColSpan = 3;
        }

        WebControl inputCtrl = null;
        List<String> dataOptions = colSchema.DataOPTList;
        if (dataOptions.Count > 0 && !builtInCols.Contains(colSchema.Name))
        {//构造 <select> 用于输入
            DropDownList ctrlDl = new DropDownList();
            if (readOnly)
            {
                // A read-only dropdown holds only the current value, so it cannot be changed. It
                // is narrowed when that value is empty.
                ctrlDl.Items.Add(new ListItem(colValOfString, colValOfString));
                ctrlDl.SelectedIndex = 0;
                if (colValOfString == "")
                {
                    ctrlDl.Width = new Unit(50, UnitType.Pixel);
                }
                inputCtrl = ctrlDl;
            }
            else
            {
                int seldix = -1;
                if (colSchema.AllowDBNull)
                {
                    // Nullable columns get a blank first item.
                    ctrlDl.Items.Add(new ListItem("", ""));
                }
                foreach (string optStr in dataOptions)
                {
                    if (optStr.Trim() == "")
                    {
                        continue;
                    }
                    ctrlDl.Items.Add(new ListItem(optStr, optStr));
                    // Blank options are skipped. The first case-insensitive match of the stored
                    // value is selected.
                    if (seldix < 0 && colValOfString.ToLower() == optStr.ToLower())
                    {
                        seldix = ctrlDl.Items.Count - 1;
                    }
                }
                // The list can be empty only for a required column whose options are all blank.
                // Then it falls back to a text box below.
                if (ctrlDl.Items.Count > 0)
                {
                    // A list holding only the blank item is narrowed.
                    if (colSchema.AllowDBNull && ctrlDl.Items.Count == 1)
                    {
                        ctrlDl.Width = new Unit(50, UnitType.Pixel);
                    }

                    if (seldix >= 0)
                    {
                        ctrlDl.SelectedIndex = seldix;
                    }
                    else if (colValOfString == "")
                    {
                        // An empty value selects the first item: the blank one if nullable,
                        // otherwise the first option, which then becomes the default.
                        ctrlDl.SelectedIndex = 0;
                    }
                    else
                    {//数据原值不为空且不在选项内
                        // A stored value not in the options is appended and selected, so it is
                        // saved back unchanged.
                        ctrlDl.Items.Add(new ListItem(colValOfString, colValOfString));
                        ctrlDl.SelectedIndex = ctrlDl.Items.Count - 1;
                    }

                    inputCtrl = ctrlDl;
                }
            }
        }

        if (inputCtrl == null)
        {//构造 <input type="text"> 用于输入
            TextBox ctrlTb = new TextBox();
            inputCtrl = ctrlTb;
            ctrlTb.Text = colValOfString;
            ctrlTb.Width = new Unit(98, UnitType.Percentage);
            // Built-ins are always read-only text boxes, even in add mode.
            if (this.builtInCols.Contains(colSchema.Name))
            {
                ctrlTb.ReadOnly = true;
                ctrlTb.CssClass = "builtinbox";
            }
            else if (readOnly)
            {
                // In read-only view, string fields with TextBoxType 3 show as six-line multi-line
                // boxes.
                if (colSchema.ECOType == norviNiaDataType.String && colSchema.TextBoxType == 3)
                {
                    ctrlTb.TextMode = TextBoxMode.MultiLine;
                    ctrlTb.Rows = 6;
                }
                ctrlTb.ReadOnly = true;
                ctrlTb.CssClass = "inputbox2";
            }
            else
            {
                ctrlTb.CssClass = "inputbox2";
                if (colSchema.ECOType == norviNiaDataType.DateTime)
                {
                    NewAssistant.regDateTimeTextBoxNoInput(ctrlTb);
                }
                else if (colSchema.ECOType == norviNiaDataType.Numeric)
                {
                    // Passes integer and decimal digit limits to IsNumeric. With Size 10 and Scale
                    // 2 it passes 8 and 2, and the tooltip reads "8位整数, 2位小数".
                    ctrlTb.Attributes["onkeypress"] = string.Format("IsNumeric(true, {0}, {1})",
                        colSchema.Size - colSchema.Scale, colSchema.Scale);

                    if (colSchema.Scale == 0)
                    {
                        ctrlTb.ToolTip = string.Format("{0}位整数", colSchema.Size);
                    }
                    else
                    {
                        ctrlTb.ToolTip = string.Format("{0}位整数, {1}位小数", colSchema.Size - colSchema.Scale, colSchema.Scale);
                    }
                }
                else if (colSchema.ECOType == norviNiaDataType.String)
                {
                    ctrlTb.ToolTip = string.Format("最多{0}字节", colSchema.Size);
                    if (colSchema.TextBoxType == 3)
                    {
                        ctrlTb.TextMode = TextBoxMode.MultiLine;
                        ctrlTb.Rows = 6;
                    }
                    else
                    {
                        // Single-line strings are capped at Size characters in the box.
                        ctrlTb.MaxLength = colSchema.Size;
                    }

                }
            }
        }

        // Must match the ID that btnOK_Click builds from ctrlIDFmt.
        inputCtrl.ID = string.Format(ctrlIDFmt, colSchema.Name);
        if (lastCol)//标记最后一列，方便写JS
        {
            // Marks the last main field's input with an attribute that script can look for.
            inputCtrl.Attributes["_lastcolctrl"] = "1";
        }
        // Only full-width text boxes go on the list for width script.
        if (td.ColSpan > 1
            && inputCtrl is TextBox)
        {
            resetWidthIDs.Add(inputCtrl.ID);
        }
        td.Controls.Add(inputCtrl);
        tr.Cells.Add(td);
    }

    /// <summary>
    /// Filler cell that pads a half-filled row out to the full four cells.
    /// </summary>
    private void addBlankTD(HtmlTableRow tr, int colSpan)
    {
        HtmlTableCell td = new HtmlTableCell();
        td.Attributes["class"] = "inputTDCtrl2";
        td.InnerHtml = "&nbsp;";
        td.ColSpan = colSpan;
        tr.Cells.Add(td);
    }
}

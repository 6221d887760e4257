/*
 * Serves a pop-up page that assembles a list of column definitions and either creates a new
 * database table from it or shows the columns of an existing table for editing. Page_Load checks
 * the signed-in user and the cat and name query values. On first load it fills colDefList, which
 * is held in ViewState, from the table's live schema and its column dictionary table. On a
 * postback it applies the command posted in fieldCmd to add, modify, toggle or delete a column.
 * Each command edits colDefList and then calls bindcols, which renders the list into dsHtmlString
 * for the markup. lnkbtnSave_Click validates the names and columns, runs one create table
 * statement, then writes the table and column rows to the dictionary tables in one batch.
 */
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Drawing;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using norviNia.Core;
    using norviNia.Core.Database;
    using norviNia.EConsole.Common;
    using norviNia.Utility;
    /// <summary>
    /// The query values cat, name and cnname are read again on every request. The column list
    /// survives postbacks only through ViewState, so each command handler works on the list saved
    /// by the previous request.
    /// </summary>
    public class DepAdmin_BusinessPlan_Catalog_createtb : Page, IRequiresSessionState
    {
        protected TextBox txtBizName;

        protected TextBox txtBizCNName;

        protected Label lbErr;

        protected LinkButton lnkbtnSave;

        protected LinkButton lnkbtnClose;

        protected HtmlForm form1;

        /// <summary>
        /// Heading chosen in Page_Load: one text when the name query value is empty (create mode),
        /// another when an existing table is shown.
        /// </summary>
        protected string pageTitle;

        /// <summary>
        /// HTML of the column grid, rebuilt by GetRenderHtml on each bindcols call. It stays null
        /// on requests that return before bindcols runs, such as early error exits or a postback
        /// with no recognised fieldCmd.
        /// </summary>
        protected string dsHtmlString;

        /// <summary>
        /// Prefix put in front of the typed table name. It is "XBIZ_" in create mode. For an
        /// existing table it is "XBIZ_" or "BIZ_", depending on how the name starts, and stays null
        /// when the name starts with neither.
        /// </summary>
        protected string xbizPre;

        /// <summary>
        /// Trimmed, upper-cased name query value. Empty means create mode. Non-empty means an
        /// existing table, whose name fields are locked and whose Save button is hidden.
        /// </summary>
        protected string xbizName;

        /// <summary>
        /// Row count copied from colDefList each time bindcols renders, so the markup can read it
        /// without touching ViewState.
        /// </summary>
        protected int colListCount;

        /// <summary>
        /// Parsed from the cat query value and required to be positive. It is written into the new
        /// table's dictionary row and into the create-table operation log entry.
        /// </summary>
        private long catalogOID = 0L;

        protected new DefaultProfile Profile
        {
            get
            {
                return this.Context.Profile as DefaultProfile;
            }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as global::ASP.global_asax;
            }
        }

        /// <summary>
        /// Runs on every request before any click handler, so the user check and the xbizName and
        /// xbizPre setup below also hold inside lnkbtnSave_Click. On first load it builds
        /// colDefList. On postback the list comes back from ViewState and only the posted fieldCmd
        /// is applied to it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Expiring the response at once and disabling caching means each visit rebuilds the
            // grid from the current schema instead of a cached copy.
            this.Response.Cache.SetExpires(System.DateTime.Now);
            this.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // A non-positive user OID means no signed-in user. The response is replaced with an
            // error and nothing else runs.
            if (NewAssistant.CurrentUserOID <= 0L)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, null);
                return;
            }
            // TryParse leaves catalogOID at 0 for a missing or non-numeric value (for example
            // cat=abc), and the check below then rejects it.
            long.TryParse(Request.QueryString["cat"], out this.catalogOID);
            if (this.catalogOID <= 0L)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, "当前类别未知。");
                return;
            }
            // Appending "" turns a missing query value into an empty string, so Trim and ToUpper
            // never run on null.
            this.xbizName = this.Request.QueryString["name"] + "";
            this.xbizName = this.xbizName.Trim().ToUpper();
            // Only a non-empty name is validated as a database identifier, because the empty name
            // is the legitimate create-mode case.
            if (this.xbizName != "" && !BaseHelper.IsValidDatabaseIdentifier(this.xbizName))
            {
                NewAssistant.ClearResponseAndShowError(this.Response, "表名称无效。");
                return;
            }
            if (this.xbizName == "")
            {
                this.pageTitle = "创建新表";
                this.xbizPre = "XBIZ_";
            }
            else
            {
                this.pageTitle = "修改表结构";
                if (this.xbizName.StartsWith("XBIZ_"))
                {
                    this.xbizPre = "XBIZ_";
                }
                else if (this.xbizName.StartsWith("BIZ_"))
                {
                    this.xbizPre = "BIZ_";
                }
            }
            // On first load colDefList does not exist yet. It is created here, so postbacks depend
            // on this branch having run once.
            if (!this.IsPostBack)
            {
                // Assigning the property stores the list in ViewState. Later handlers read and
                // mutate this same list, and their changes are saved with the page.
                this.colDefList = new List<DepAdmin_BusinessPlan_Catalog_createtb.coldefobj>();
                if (this.xbizName != "")
                {
                    // Strip the prefix for display: "XBIZ_" is 5 characters and "BIZ_" is 4. For
                    // example, XBIZ_ORDERS shows ORDERS and BIZ_LEAVE shows LEAVE; any other name
                    // is shown whole.
                    if (this.xbizName.StartsWith("XBIZ_"))
                    {
                        this.txtBizName.Text = this.xbizName.Substring(5);
                    }
                    else if (this.xbizName.StartsWith("BIZ_"))
                    {
                        this.txtBizName.Text = this.xbizName.Substring(4);
                    }
                    else
                    {
                        this.txtBizName.Text = this.xbizName;
                    }
                    this.txtBizCNName.Text = this.Request.QueryString["cnname"] + "";
                    // For an existing table both name boxes are locked and Save is hidden. Only
                    // the column commands remain, and they act on the database directly.
                    this.txtBizName.ReadOnly = true;
                    this.txtBizName.BackColor = Color.LightGray;
                    this.txtBizCNName.ReadOnly = true;
                    this.txtBizCNName.BackColor = Color.LightGray;
                    this.lnkbtnSave.Visible = false;
                    this.lnkbtnClose.Text = "关闭";
                    try
                    {
                        // Built-in column names are filtered out in the loop below, so the grid
                        // lists only user-defined columns.
                        List<string> builtInCols = NewAssistant.xbizDataBuildInCols;
                        string sql;
                        // XBIZ_ tables keep their column dictionary in eng_xbiztablecolumn. All
                        // other names are looked up in eng_bizcolumn.
                        if (this.xbizName.StartsWith("XBIZ_"))
                        {
                            sql = string.Format("select * from eng_xbiztablecolumn where upper(tablename) = '{0}' order by orderid", this.xbizName);
                        }
                        else
                        {
                            sql = string.Format("select * from eng_bizcolumn where upper(tablename) = '{0}' order by orderid", this.xbizName);
                        }
                        // dt2 supplies each column's cnname from the dictionary. dt supplies type,
                        // size, key and nullability from the live table schema.
                        DataTable dt2 = _dbHelper.ExecuteDataSet(sql).Tables[0];
                        DataTable dt = _dbHelper.GetSchemaTableWithECODataType(this.xbizName, true);
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Columns whose type could not be mapped to the data type enum are
                            // left out of the list without an error.
                            if (dr["PresumedECODataType"] == DBNull.Value)
                            {
                                continue;
                            }
                            string fieldName = dr["ColumnName"].ToString().ToUpper();
                            bool isPK = dr["IsKey"].ToString().ToLower() == "true";
                            // A built-in column is skipped unless it is OID and also the primary
                            // key. So a keyed OID stays in the grid, while a non-key OID or any
                            // other built-in name is dropped.
                            if ((fieldName != "OID" || isPK == false) && builtInCols.Contains(fieldName))
                            {
                                continue;
                            }
                            coldefobj coldef = new coldefobj();
                            coldef.name = fieldName;
                            coldef.type = (norviNiaDataType)dr["PresumedECODataType"];
                            // Numeric takes precision and scale, String takes ColumnSize, and
                            // DateTime needs neither. Any other mapped type throws, and the catch
                            // below turns that into a full-page error.
                            if (coldef.type == norviNiaDataType.Numeric)
                            {
                                coldef.size = int.Parse(dr["NumericPrecision"].ToString());
                                coldef.scale = int.Parse(dr["NumericScale"].ToString());
                            }
                            else if (coldef.type != norviNiaDataType.DateTime)
                            {
                                if (coldef.type == norviNiaDataType.String)
                                {
                                    coldef.size = int.Parse(dr["ColumnSize"].ToString());
                                }
                                else
                                {
                                    throw new Exception(string.Format("字段【{0}】的类型({1})不被支持。", fieldName, coldef.type));
                                }
                            }
                            coldef.ispk = isPK;
                            coldef.nullable = (bool)dr["AllowDBNull"];
                            // The dictionary row is matched on the upper-cased schema name. With
                            // no match, cnname keeps its empty default, and the grid shows a blank
                            // cell for it.
                            DataRow[] foundRows = dt2.Select(string.Format("columnname = '{0}'", fieldName));
                            if (foundRows.Length > 0)
                            {
                                coldef.cnname = foundRows[0]["cnname"].ToString().Trim();
                            }
                            this.colDefList.Add(coldef);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A read failure replaces the whole response with the message, so a partly
                        // built list is never shown.
                        NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
                        return;
                    }
                }
                this.bindcols();
            }
            else
            {
                // fieldCmd, fieldArg and modcolname are posted form fields. An empty or
                // unrecognised fieldCmd, as on a Save postback, does nothing here and leaves
                // rendering to the click handler.
                string fieldCmd = this.Request.Form["fieldCmd"] + "";
                if (fieldCmd == "addcol")
                {
                    this.onaddcol();
                }
                else if (fieldCmd == "modifycol")
                {
                    this.onmodifycol();
                }
                else if (fieldCmd == "modnullable")
                {
                    try
                    {
                        string colName = this.Request.Form["modcolname"] + "";
                        // getcolDefObj returns the object held inside the ViewState list, so
                        // changing its fields here is kept for the next postback without
                        // reassigning the list.
                        coldefobj colDef = getcolDefObj(colName);
                        if (colDef == null)
                        {
                            throw new Exception(string.Format("没找到【{0}】。", colName));
                        }
                        // fieldArg "1" means checked and anything else means unchecked. Making a
                        // key column nullable is refused with an alert, and the column keeps its
                        // old value.
                        bool nullable = this.Request.Form["fieldArg"] == "1";
                        if (nullable && colDef.ispk)
                        {
                            throw new Exception("主键字段不能允许空。");
                        }
                        colDef.nullable = nullable;
                    }
                    catch (Exception ex)
                    {
                        NewAssistant.Alert(this, ex.Message);
                    }
                    this.bindcols();
                }
                else if (fieldCmd == "modispk")
                {
                    try
                    {
                        string colName = this.Request.Form["modcolname"] + "";
                        coldefobj colDef = getcolDefObj(colName);
                        if (colDef == null)
                        {
                            throw new Exception(string.Format("没找到【{0}】。", colName));
                        }
                        // Setting the key flag also forces not-null, which keeps the rule enforced
                        // in the modnullable branch. Clearing the key leaves nullable as it was.
                        colDef.ispk = this.Request.Form["fieldArg"] == "1";
                        if (colDef.ispk)
                        {
                            colDef.nullable = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        NewAssistant.Alert(this, ex.Message);
                    }
                    this.bindcols();
                }
                else if (fieldCmd == "delcol")
                {
                    this.ondelcol();
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order. Any failure alerts, redraws the grid and returns before
        /// the database is touched. Only after all checks pass is the create statement run.
        /// </summary>
        protected void lnkbtnSave_Click(object sender, EventArgs e)
        {
            this.txtBizName.Text = this.txtBizName.Text.Trim().ToUpper();
            this.txtBizCNName.Text = this.txtBizCNName.Text.Trim();
            if (this.txtBizName.Text == "" || this.txtBizCNName.Text == "" || this.colDefList.Count == 0)
            {
                NewAssistant.Alert(this, "未输入表名称或其中文名称，或尚未添加字段。");
                this.bindcols();
                return;
            }
            // bizName is prefix plus typed text. The typed part needs at least 2 characters and
            // the whole name at most 26, so with XBIZ_ (5 characters) up to 21 typed characters
            // are allowed.
            string bizName = this.xbizPre + this.txtBizName.Text;
            if (this.txtBizName.Text.Length < 2 || bizName.Length > 26)
            {
                NewAssistant.Alert(this, "表名称过短或过长。");
                this.bindcols();
                return;
            }
            // The typed text may not itself start with XBIZ or BIZ, which rules out names such as
            // XBIZ_XBIZ_A or XBIZ_BIZX.
            if (this.txtBizName.Text.StartsWith("XBIZ") || this.txtBizName.Text.StartsWith("BIZ"))
            {
                NewAssistant.Alert(this, "表名称中不要使用 XBIZ 或 BIZ。");
                this.bindcols();
                return;
            }
            if (!BaseHelper.IsValidDatabaseIdentifier(bizName))
            {
                NewAssistant.Alert(this, "表名称无效。");
                this.bindcols();
                return;
            }
            // txtBizCNName is rejected if it contains a space or any of the listed punctuation
            // characters, including the single quote. For example, "A B" fails.
            if (this.txtBizCNName.Text.IndexOfAny(" ~`!@#$%^&*+=[]{}|\\:;\"'<>,.?/".ToCharArray()) >= 0)
            {
                NewAssistant.Alert(this, "输入的中文名称含有非法字符。");
                this.bindcols();
                return;
            }
            // fieldNames catches duplicate column names and cnNames catches duplicate cnname
            // values, compared upper-cased so "Abc" and "ABC" clash. The loop stops at the first
            // duplicate. defs and sqls are then incomplete, but errsg makes the method return
            // before they are used.
            Dictionary<string, int> fieldNames = new Dictionary<string, int>();
            Dictionary<string, int> cnNames = new Dictionary<string, int>();
            string errsg = "";
            string defs = "";
            string pkfields = "";
            bool hasOID = false;
            List<string> sqls = new List<string>();
            int i;
            // Each pass appends the column's DDL to defs and, for a key column, its name to
            // pkfields. For a non-OID column it also queues a dictionary insert whose orderid is
            // the list index.
            for (i = 0; i < this.colDefList.Count; i++)
            {
                coldefobj col = this.colDefList[i];
                // Fragments are joined with ", ". For example, two columns give "A varchar(10)
                // null, B date null".
                if (defs == "")
                {
                    defs = col.getColDefStatement(_dbHelper.DatabaseType);
                }
                else
                {
                    defs = defs + ", " + col.getColDefStatement(_dbHelper.DatabaseType);
                }
                if (col.ispk)
                {
                    if (pkfields == "")
                    {
                        pkfields = col.name;
                    }
                    else
                    {
                        pkfields = pkfields + ", " + col.name;
                    }
                    if (col.name == "OID")
                    {
                        hasOID = true;
                    }
                }
                // The duplicate check runs after the column has already been added to defs and
                // pkfields. That does no harm, because a duplicate sets errsg and the method
                // returns before building the statement.
                if (fieldNames.ContainsKey(col.name))
                {
                    fieldNames[col.name]++;
                    errsg = string.Format("字段名称【{0}】重复，请检查。", col.name);
                    break;
                }
                else
                {
                    fieldNames[col.name] = 1;
                }
                if (col.cnname != "")
                {
                    if (cnNames.ContainsKey(col.cnname.ToUpper()))
                    {
                        cnNames[col.cnname.ToUpper()]++;
                        errsg = string.Format("字段中文名称【{0}】重复，请检查。", col.cnname);
                        break;
                    }
                    else
                    {
                        cnNames[col.cnname.ToUpper()] = 1;
                    }
                }
                // OID never gets a dictionary row. An empty cnname falls back to the column name.
                // The index i becomes orderid, so the third column is stored with orderid 2.
                if (col.name != "OID")
                {
                    string sqlv = string.Format("insert into {0}(tablename, columnname, cnname, orderid) values('{1}', '{2}', '{3}', {4})", (xbizPre == "XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn", bizName, col.name, ((col.cnname == "") ? col.name : SqlText(col.cnname)), i);
                    sqls.Add(sqlv);
                }
            }
            if (errsg != "")
            {
                NewAssistant.Alert(this, errsg);
                this.bindcols();
                return;
            }
            // Only XBIZ_ tables need a user-chosen key, since BIZ_ tables get a fixed key below.
            if (xbizPre == "XBIZ_" && pkfields == "")
            {
                NewAssistant.Alert(this, "请设置主键字段。");
                this.bindcols();
                return;
            }
            // With OID as key, pkfields must be exactly "OID". OID plus CODE would give "OID,
            // CODE" and is refused.
            if (hasOID && pkfields != "OID")
            {
                NewAssistant.Alert(this, "以内置 OID 为主键字段时，无须再设置其它字段为主键。");
                this.bindcols();
                return;
            }
            // A list holding only OID would create a table with no user-defined columns, so at
            // least one more column is required.
            if (hasOID && this.colDefList.Count == 1)
            {
                NewAssistant.Alert(this, "请添加更多字段。");
                this.bindcols();
                return;
            }
            // XBIZ_ tables put the built-in column DDL after the user columns and keep the user
            // key. BIZ_ tables put the built-ins first and replace the key with ID, PROCESSOID,
            // FORMTITLE. hasOID is also cleared.
            if (this.xbizPre == "XBIZ_")
            {
                defs = defs + ", " + Utility.getBuildInFieldsDDLXBiz(this._dbHelper.DatabaseType);
            }
            else
            {
                defs = Utility.getBuildInFieldsDDLBiz(this._dbHelper.DatabaseType) + ", " + defs;
                pkfields = "ID, PROCESSOID, FORMTITLE";
                hasOID = false;
            }
            // Example on SQL Server: "create table XBIZ_ORDERS (CODE varchar(20) not null,
            // <built-ins>, constraint PK_XBIZ_ORDERS primary key (CODE) ) ". On Oracle the index
            // tablespace goes inside the parentheses and the table tablespace after them.
            string act = string.Format("create table {0} ({1}, constraint PK_{0} primary key ({2}) ", bizName, defs, pkfields);
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                act += "using index tablespace ETS_BIZ_INDEX ";
            }
            act += ") ";
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                act += "tablespace ETS_BIZ_TABLE ";
            }
            // The table is created before the dictionary writes. A failed create leaves the
            // dictionary untouched. A failed dictionary batch still reports the table as created,
            // with the error text appended.
            try
            {
                _dbHelper.ExecuteNonQuery(act);
                // The operation log records the table name, the catalog OID and txtBizCNName only
                // after the create statement has succeeded.
                PublicAssistant.NewOperationLog("数据表结构维护", "控制台", bizName, "创建表", this.catalogOID.ToString(), this.txtBizCNName.Text);
                string na = string.Format("成功创建表 {0}【{1}】", bizName, this.txtBizCNName.Text);
                try
                {
                    if (bizName.StartsWith("XBIZ_"))
                    {
                        // The table row is inserted at position 0, so it runs ahead of the column
                        // rows in the same batch. hasoidpk is 1 only when OID is the key of an
                        // XBIZ_ table.
                        sqls.Insert(0, string.Format("insert into eng_xbiztable(tablename, cnname, catalogoid, ispublic, hasoidpk, defaultvisible) values('{0}', '{1}', {2}, 0, {3}, 1)", bizName, this.txtBizCNName.Text, this.catalogOID, (hasOID ? 1 : 0)));
                    }
                    else
                    {
                        sqls.Insert(0, string.Format("insert into eng_biztable(tablename, cnname, catalogoid, ispublic, defaultvisible) values('{0}', '{1}', {2}, 0, 1)", bizName, this.txtBizCNName.Text, this.catalogOID));
                    }
                    _dbHelper.ExecuteNonQueries(sqls.ToArray(), true);
                    na = na + "。";
                }
                catch (Exception ex)
                {
                    na += string.Format("，但添加到字典表时出错：\r\n{0}", ex.Message);
                }
                // The window is closed with the outcome message and the new table name, whether or
                // not the dictionary batch succeeded.
                NewAssistant.CloseWindow(this, na, bizName);
            }
            catch (Exception ex)
            {
                // A failed create keeps the page open. The list is unchanged in ViewState, so the
                // user can correct it and save again.
                NewAssistant.Alert(this, ex.Message);
                this.bindcols();
            }
        }

        /// <summary>
        /// Every command path ends here to regenerate dsHtmlString and colListCount from
        /// colDefList. ThreadAbortException is rethrown unchanged so that a request abort is not
        /// turned into an error page. Any other error replaces the response with its message.
        /// </summary>
        private void bindcols()
        {
            try
            {
                this.dsHtmlString = this.GetRenderHtml();
                this.colListCount = this.colDefList.Count;
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
            }
        }

        /// <summary>
        /// Builds the grid as one HTML string, one row per column. The header cells and each row's
        /// cells follow the same conditions, so their counts always match: six data cells, a key
        /// cell only in create mode or for XBIZ_ tables, and one action cell.
        /// </summary>
        private string GetRenderHtml()
        {
            string html = "";
            html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
            html += "<tr class=\"dsRowHead\">";
            html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "字段名称");
            html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "中文名称");
            html += string.Format("<td class=\"dsCellHead\" style=\"width: 60px;\" nowrap>{0}</td>", "数据类型");
            html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "字段长度");
            html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "小数位数");
            html += string.Format("<td class=\"dsCellHead\" style=\"width: 50px;\" nowrap>{0}</td>", "允许空");
            // The key column is omitted for existing BIZ_ tables, whose key is fixed. The row code
            // below uses the same condition.
            if (this.xbizName == "" || this.xbizName.StartsWith("XBIZ_"))
            {
                html += string.Format("<td class=\"dsCellHead\" style=\"width: 40px;\" nowrap>{0}</td>", "主键");
            }
            html += string.Format("<td class=\"dsCellHead\" style=\"width: 20px;\" nowrap>{0}</td>", "&nbsp;");
            html += "</tr>";
            string tdHeadFormat = "<td class=\"dsCell{0}\">{1}</td>";
            string tdHeadFormatNoWrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
            // The clickable checkbox templates call oncheckcol with a command name (modnullable or
            // modispk) and the column name. The D variants are display-only and take just the row
            // class.
            string chkFormat1 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"oncheckcol('{1}', '{2}')\" checked/></td>";
            string chkFormat0 = "<td class=\"dsCell{0}\"><input type=\"checkbox\" class=\"chkorrdbox\" onclick=\"oncheckcol('{1}', '{2}')\"/></td>";
            string chkFormat1D = "<td class=\"dsCell{0}\"><input type=\"checkbox\" checked disabled/></td>";
            string chkFormat0D = "<td class=\"dsCell{0}\"><input type=\"checkbox\" disabled/></td>";
            string tdLinkFormat = "<a href=\"javascript:onmodifycol('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}');\">{7}</a>";
            string imgFormat = "<img src=\"../../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"ondelcol('{0}', '{1}')\" />";
            for (int i = 0; i < this.colDefList.Count; i++)
            {
                string className = "";
                // Odd rows get the "Alt" suffix, so the row at index 1 uses dsRowAlt and dsCellAlt
                // while index 0 uses dsRow and dsCell.
                if (i % 2 != 0)
                {
                    className = "Alt";
                }
                html += string.Format("<tr class=\"dsRow{0}\">", className);
                coldefobj col = this.colDefList[i];
                // OID is plain text. Other names link to onmodifycol with cnname, type number,
                // size, scale and the nullable and key flags as 1 or 0. cnname is escaped for
                // JavaScript first, then % becomes %25, then it is attribute-encoded, because it
                // sits inside an href.
                if (col.name == "OID")
                {
                    html += string.Format(tdHeadFormat, className, col.name);
                }
                else
                {
                    html += string.Format(tdHeadFormat, className, string.Format(tdLinkFormat, col.name, HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(col.cnname).Replace("%", "%25")), ((int)col.type), col.size, col.scale, (col.nullable ? 1 : 0), (col.ispk ? 1 : 0), col.name));
                }
                // The cnname cell is HTML-encoded. It is blank for OID and for an empty cnname.
                html += string.Format(tdHeadFormat, className, ((col.name == "OID") ? "&nbsp;" : ((col.cnname == "") ? "&nbsp;" : HttpUtility.HtmlEncode(col.cnname))));
                // Size and scale cells depend on type. Numeric shows both, String shows size only,
                // DateTime shows neither, and any other type shows blank cells.
                if (col.type == norviNiaDataType.Numeric)
                {
                    html += string.Format(tdHeadFormatNoWrap, className, "数值");
                    html += string.Format(tdHeadFormat, className, col.size);
                    html += string.Format(tdHeadFormat, className, col.scale);
                }
                else if (col.type == norviNiaDataType.String)
                {
                    html += string.Format(tdHeadFormatNoWrap, className, "字符");
                    html += string.Format(tdHeadFormat, className, col.size);
                    html += string.Format(tdHeadFormat, className, "&nbsp;");
                }
                else if (col.type == norviNiaDataType.DateTime)
                {
                    html += string.Format(tdHeadFormatNoWrap, className, "日期/时间");
                    html += string.Format(tdHeadFormat, className, "&nbsp;");
                    html += string.Format(tdHeadFormat, className, "&nbsp;");
                }
                else
                {
                    html += string.Format(tdHeadFormatNoWrap, className, "&nbsp;");
                    html += string.Format(tdHeadFormat, className, "&nbsp;");
                    html += string.Format(tdHeadFormat, className, "&nbsp;");
                }
                // The nullable box is clickable only in create mode. OID always shows an
                // unchecked, disabled box, matching the not-null setting forced on it in onaddcol.
                string chkFormat;
                if (this.xbizName == "")
                {
                    chkFormat = (col.nullable ? chkFormat1 : chkFormat0);
                }
                else
                {
                    chkFormat = (col.nullable ? chkFormat1D : chkFormat0D);
                }
                html += string.Format((col.name == "OID") ? chkFormat0D : chkFormat, className, "modnullable", col.name);
                // In create mode OID shows a checked, disabled key box and other columns get a
                // clickable one. For an existing XBIZ_ table, key columns show a checked, disabled
                // box and the rest a blank cell.
                if (this.xbizName == "" || this.xbizName.StartsWith("XBIZ_"))
                {
                    if (this.xbizName == "")
                    {
                        if (col.name == "OID")
                        {
                            html += string.Format(chkFormat1D, className);
                        }
                        else
                        {
                            html += string.Format((col.ispk ? chkFormat1 : chkFormat0), className, "modispk", col.name);
                        }
                    }
                    else if (col.ispk)
                    {
                        html += string.Format(chkFormat1D, className);
                    }
                    else
                    {
                        html += string.Format(tdHeadFormat, className, "&nbsp;");
                    }
                }
                // For an existing table, key columns get no delete icon. Every other row gets one
                // that calls ondelcol with the column name and its escaped cnname.
                if (this.xbizName != "" && col.ispk)
                {
                    html += string.Format(tdHeadFormat, className, "&nbsp;");
                }
                else
                {
                    html += string.Format(tdHeadFormat, className, string.Format(imgFormat, col.name, HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(col.cnname))));
                }
                html += "</tr>";
            }
            html += "</table>";
            return html;
        }

        /// <summary>
        /// fieldArg holds six values separated by '|': name, cnname, type number, size, scale and a
        /// nullable flag. A cnname that contains '|' changes the count and is rejected as a
        /// parameter error.
        /// </summary>
        private void onaddcol()
        {
            try
            {
                string fieldArg = this.Request.Form["fieldArg"] + "";
                string[] fields = fieldArg.Split('|');
                if (fields.Length != 6)
                {
                    throw new Exception("页面返回参数错误。");
                }
                // An empty name skips identifier validation and is added to the list as is.
                if (fields[0] != "" && !BaseHelper.IsValidDatabaseIdentifier(fields[0]))
                {
                    throw new Exception("字段名称无效。");
                }
                coldefobj newcol = new coldefobj();
                newcol.name = fields[0];
                newcol.cnname = fields[1];
                // int.Parse throws on a non-numeric type, which the outer catch shows as an alert.
                // TryParse sets size or scale to 0 on bad input, so "abc" becomes 0.
                newcol.type = ((norviNiaDataType)int.Parse(fields[2]));
                int.TryParse(fields[3], out newcol.size);
                int.TryParse(fields[4], out newcol.scale);
                newcol.nullable = (fields[5] == "1");
                // An OID column is always forced to be a not-null key, whatever flags were posted.
                if (newcol.name == "OID")
                {
                    newcol.nullable = false;
                    newcol.ispk = true;
                }
                // The column joins the list before any dictionary work, so it stays listed even if
                // the dictionary step below fails.
                this.colDefList.Add(newcol);
                string errsg = "";
                // In existing-table mode this block writes only the column dictionary. It checks
                // that the cnname, falling back to the name, is not used by another column. It
                // then inserts a new row or updates the existing row's cnname.
                if (this.xbizName != "" && newcol.name != "OID")
                {
                    string cnname = newcol.cnname;
                    if (cnname == "")
                    {
                        cnname = newcol.name;
                    }
                    try
                    {
                        string sql;
                        sql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), this.xbizName, newcol.name, SqlText(cnname.ToUpper()));
                        if (this._dbHelper.ExecuteScalar(sql) != null)
                        {
                            throw new Exception(string.Format("中文名称【{0}】已被使用。", cnname));
                        }
                        sql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), this.xbizName, newcol.name);
                        if (this._dbHelper.ExecuteScalar(sql) == null)
                        {
                            // New rows get max(orderid)+1, so a current maximum of 4 gives 5. When
                            // the table has no rows, max returns DBNull and orderid stays 0.
                            int orderid = 0;
                            sql = string.Format("select max(orderid) from {0} where upper(tablename) = '{1}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), this.xbizName);
                            object v = this._dbHelper.ExecuteScalar(sql);
                            if (v != null && v != DBNull.Value)
                            {
                                orderid = Convert.ToInt32(v) + 1;
                            }
                            sql = string.Format("insert into {0}(tablename, columnname, cnname, orderid) values('{1}', '{2}', '{3}', {4})", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), this.xbizName, newcol.name, SqlText(cnname), orderid);
                            this._dbHelper.ExecuteNonQuery(sql);
                        }
                        else
                        {
                            sql = string.Format("update {0} set cnname = '{1}' where upper(tablename) = '{2}' and upper(columnname) = '{3}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), SqlText(cnname), this.xbizName, newcol.name);
                            this._dbHelper.ExecuteNonQuery(sql);
                        }
                    }
                    catch (Exception ex)
                    {
                        errsg = string.Format("字段已添加，但其中文名称添加失败：\r\n{0}", ex.Message);
                    }
                }
                // In create mode a successful add queues readdcol() to run on the client after the
                // page loads.
                if (errsg == "")
                {
                    if (this.xbizName == "")
                    {
                        this.ClientScript.RegisterStartupScript(this.GetType(), "jsReAddCol", string.Format(NewAssistant.JSFormatString, "readdcol();"));
                    }
                }
                else
                {
                    NewAssistant.Alert(this, errsg);
                }
            }
            catch (Exception ex)
            {
                NewAssistant.Alert(this, ex.Message);
            }
            this.bindcols();
        }

        /// <summary>
        /// Finds the column by modcolname, then overwrites its name, cnname, type, size, scale and
        /// nullable flag from fieldArg. The key flag is left unchanged. fields[0] may rename the
        /// column in the list.
        /// </summary>
        private void onmodifycol()
        {
            try
            {
                string modcolname = this.Request.Form["modcolname"] + "";
                coldefobj colDef = getcolDefObj(modcolname);
                if (colDef == null)
                {
                    throw new Exception(string.Format("没找到【{0}】。", modcolname));
                }
                string fieldArg = this.Request.Form["fieldArg"] + "";
                string[] fields = fieldArg.Split('|');
                if (fields.Length != 6)
                {
                    throw new Exception("页面返回参数错误。");
                }
                if (fields[0] != "" && !BaseHelper.IsValidDatabaseIdentifier(fields[0]))
                {
                    throw new Exception("字段名称无效。");
                }
                string errsg = "";
                string cnname = fields[1];
                // In existing-table mode the dictionary is touched only when cnname changed and is
                // not empty. The uniqueness check and the update are both keyed on fields[0], the
                // posted name.
                if (this.xbizName != "" && colDef.cnname != cnname && cnname != "")
                {
                    try
                    {
                        string sql;
                        sql = string.Format("select columnname from {0} where upper(tablename) = '{1}' and upper(columnname) <> '{2}' and upper(cnname) = '{3}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), this.xbizName, fields[0], SqlText(cnname.ToUpper()));
                        if (this._dbHelper.ExecuteScalar(sql) != null)
                        {
                            throw new Exception(string.Format("中文名称【{0}】已被使用。", cnname));
                        }
                        sql = string.Format("update {0} set cnname = '{1}' where upper(tablename) = '{2}' and upper(columnname) = '{3}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), SqlText(cnname), this.xbizName, fields[0]);
                        this._dbHelper.ExecuteNonQuery(sql);
                    }
                    catch (Exception ex)
                    {
                        errsg = string.Format("字段已更改，但其中文名称更新失败：\r\n{0}", ex.Message);
                    }
                }
                // The list entry is updated even if the dictionary step failed. errsg only adds an
                // alert about that failure.
                colDef.name = fields[0];
                colDef.cnname = cnname;
                colDef.type = ((norviNiaDataType)int.Parse(fields[2]));
                int.TryParse(fields[3], out colDef.size);
                int.TryParse(fields[4], out colDef.scale);
                colDef.nullable = (fields[5] == "1");
                if (errsg != "")
                {
                    NewAssistant.Alert(this, errsg);
                }
            }
            catch (Exception ex)
            {
                NewAssistant.Alert(this, ex.Message);
            }
            this.bindcols();
        }

        /// <summary>
        /// For an existing table, the column is dropped from the database before it is removed from
        /// the list. In create mode it is only removed from the list.
        /// </summary>
        private void ondelcol()
        {
            string modcolname = "";
            string fieldArg = "";
            bool defDelete = false;
            string constraintName = "";
            string constraintDef = "";
            try
            {
                modcolname = this.Request.Form["modcolname"] + "";
                fieldArg = this.Request.Form["fieldArg"] + "";
                coldefobj colDef = getcolDefObj(modcolname);
                if (colDef == null)
                {
                    throw new Exception(string.Format("没找到【{0}】。", modcolname));
                }
                if (this.xbizName != "")
                {
                    string sql;
                    // On SQL Server, a default constraint on the column must be dropped before the
                    // column itself. Its name and definition are kept so the catch block can log
                    // them if the column drop then fails.
                    if (this._dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
                    {
                        sql = string.Format("select name from sys.default_constraints where parent_object_id = object_id('{0}') and parent_column_id = columnproperty(object_id('{0}'), '{1}', 'ColumnId')", this.xbizName, modcolname);
                        object v = this._dbHelper.ExecuteScalar(sql);
                        if (v != null)
                        {
                            constraintName = v.ToString();
                            sql = string.Format("select definition from sys.default_constraints where parent_object_id = object_id('{0}') and parent_column_id = columnproperty(object_id('{0}'), '{1}', 'ColumnId')", this.xbizName, modcolname);
                            v = this._dbHelper.ExecuteScalar(sql);
                            if (v != null)
                            {
                                constraintDef = v.ToString();
                            }
                            sql = string.Format("alter table {0} drop constraint {1}", this.xbizName, constraintName);
                            this._dbHelper.ExecuteNonQuery(sql);
                            defDelete = true;
                        }
                    }
                    sql = string.Format("alter table {0} drop column {1}", this.xbizName, modcolname);
                    // On Oracle the drop runs on a separate connection, and ClearPool is called
                    // with that connection once the command succeeds.
                    if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                    {
                        using (DbConnection conn = this._dbHelper.CreateConnection())
                        {
                            try
                            {
                                conn.Open();
                                DbCommand cmd = conn.CreateCommand();
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                this._dbHelper.ClearPool(conn);
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                    else
                    {
                        this._dbHelper.ExecuteNonQuery(sql);
                    }

                    // A failed dictionary delete is ignored, because the column drop has already
                    // succeeded.
                    try
                    {
                        sql = string.Format("delete from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'", (this.xbizName.StartsWith("XBIZ_") ? "eng_xbiztablecolumn" : "eng_bizcolumn"), this.xbizName, modcolname);
                        this._dbHelper.ExecuteNonQuery(sql);
                    }
                    catch
                    {
                    }
                    PublicAssistant.NewOperationLog("数据表结构维护", "控制台", this.xbizName, "删除字段", modcolname, fieldArg);
                }
                // Removal happens only after every database step has succeeded. Any exception
                // above leaves the column in the list.
                this.colDefList.Remove(colDef);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // When the default constraint was dropped but the column drop failed, the
                // constraint name and definition go to the operation log. The alert also says that
                // the default was removed.
                if (defDelete)
                {
                    PublicAssistant.NewOperationLog("数据表结构维护", "控制台", this.xbizName, "删除字段默认值", modcolname, string.Format("{0},{1},{2}", fieldArg, constraintName, constraintDef));
                    msg = "无法删除字段：\r\n" + msg + "\r\n但该字段默认值设置已被删除，详情请查看系统操作日志。";
                }
                NewAssistant.Alert(this, msg);
            }
            this.bindcols();
        }

        /// <summary>
        /// Matches names case-insensitively and returns the first hit, or null when none matches.
        /// Callers append "" to form values, so colName is never null here.
        /// </summary>
        private coldefobj getcolDefObj(string colName)
        {
            foreach (coldefobj colDef in this.colDefList)
            {
                if (colDef.name.ToUpper() == colName.ToUpper())
                {
                    return colDef;
                }
            }
            return null;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so a'b becomes a''b. Null
        /// stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Backed by the ViewState key "colDefList", so the list is saved with the page and
        /// restored on postback. The getter returns null until Page_Load's first-load branch
        /// assigns a list.
        /// </summary>
        private List<coldefobj> colDefList
        {
            get
            {
                if (this.ViewState["colDefList"] == null)
                {
                    return null;
                }
                return (List<coldefobj>)this.ViewState["colDefList"];
            }
            set
            {
                this.ViewState["colDefList"] = value;
            }
        }

        /// <summary>
        /// A new helper is created for each page instance, and every query in this class goes
        /// through it.
        /// </summary>
        private DatabaseHelper _dbHelper = new DatabaseHelper();
        /// <summary>
        /// Marked serializable so that lists of it can be stored in ViewState. The defaults are
        /// empty name and cnname, Unknown type, size and scale 0, nullable, and not a key.
        /// </summary>
        [System.Serializable]
        private class coldefobj
        {
            internal string name = "";

            internal string cnname = "";

            internal norviNiaDataType type = norviNiaDataType.Unknown;

            internal int size = 0;

            internal int scale = 0;

            internal bool nullable = true;

            internal bool ispk = false;

            /// <summary>
            /// OID is matched by name, whatever its type, and always becomes a not-null number(19)
            /// on Oracle or a bigint identity(1, 1) column on other databases.
            /// </summary>
            internal string getColDefStatement(norviNiaDatabaseType dbType)
            {
                if (this.name.ToUpper() == "OID")
                {
                    if (dbType == norviNiaDatabaseType.Oracle)
                    {
                        return "OID number(19) not null";

                    }
                    else
                    {
                        return "OID bigint identity(1, 1) not null";
                    }
                }
                // Example: AMOUNT, Numeric, size 10, scale 2, nullable, gives "AMOUNT numeric(10,
                // 2) null" on SQL Server and "AMOUNT number(10, 2) null" on Oracle.
                if (this.type == norviNiaDataType.Numeric)//数字类型
                {
                    return string.Format("{0} {1}({2}, {3}) {4}", this.name.ToUpper(), (dbType == norviNiaDatabaseType.Oracle) ? "number" : "numeric", this.size, this.scale, (this.nullable ? "null" : "not null"));
                }
                else if (this.type == norviNiaDataType.String)//字符类型
                {
                    return string.Format("{0} {1}({2}) {3}", this.name.ToUpper(), (dbType == norviNiaDatabaseType.Oracle) ? "varchar2" : "varchar", this.size, (this.nullable ? "null" : "not null"));
                }
                else//日期型
                {
                    // Every type other than Numeric and String, including Unknown, falls through
                    // to date on Oracle and datetime otherwise. For example, a not-null DUE column
                    // gives "DUE datetime not null".
                    return string.Format("{0} {1} {2}", this.name.ToUpper(), (dbType == norviNiaDatabaseType.Oracle) ? "date" : "datetime", (this.nullable ? "null" : "not null"));
                }

            }
        }
    }
}

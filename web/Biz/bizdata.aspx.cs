/*
 * Runs a posted search over one business table and renders one page of the result as an HTML
 * table. On postback, Page_Load copies the form fields into the protected string fields and then
 * calls CanQueryData, which checks through a stored procedure that the session user may read the
 * chosen department or users. It then calls ConstructSqlString, which builds _dataSqlString and
 * sometimes _sumSqlString. The data SQL is run through a paging stored procedure, and the paging
 * control is set up from its output parameters. A sum query runs only on the last page.
 * GetRenderHtml then writes the pager, the rows and any sum row into dsHtmlString; any exception
 * along the way becomes an error span instead.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using norviNia.Core.Database;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;

public partial class Biz_bizdata : BasePage
{
    /// <summary>
    /// Set in Page_Load from the "main" query-string value: "辅助" when it is absent or "0",
    /// otherwise "业务". It is not read anywhere else in this class.
    /// </summary>
    protected string strAd = "";

    ///<summary>
    ///一个实体部门或一个查询组（含多人）的OID。仅一个实体部门用于检索时，不允许多机构检索。
    ///</summary>
    protected string strOIDs = "";
    ///<summary>
    ///按干扰部门名称或组名。显示用，业务逻辑不需要。
    ///</summary>
    protected string strNames = "";
    /// <summary>
    /// Compared with b.STARTTIME as a lower bound; single quotes are doubled before it is put into
    /// the SQL date expression. An empty value adds no bound.
    /// </summary>
    protected string strStartDateTime = "";
    /// <summary>
    /// Upper bound on b.STARTTIME, handled the same way as the start value and joined to it with
    /// "and".
    /// </summary>
    protected string strEndDateTime = "";
    ///<summary>
    ///对应另一变量值为1时为检索一个部门内的数据，为2时为检索组内人员的数据。
    ///</summary>
    protected string strSelType = "";
    /// <summary>
    /// Must match ^\w+(\.\w+)?$ after trimming, so "BIZ_T" or "SCHEMA.BIZ_T" is accepted, while
    /// anything with spaces or more than one dot is rejected before it reaches the FROM clause.
    /// </summary>
    protected string strBizTbName = "";
    /// <summary>
    /// Read from the form on postback, but not used by the methods of this class.
    /// </summary>
    protected string strBizTbCNName = "";
    ///<summary>
    ///"列名1|操作符1|值1|逻辑项目1|列名2...|逻辑项目?"
    ///</summary>
    protected string strCustomFilters = "";
    ///<summary>
    ///列隔开。list, order, filter都需要。
    ///</summary>
    protected string strColNames = "";
    ///<summary>
    ///对应列的类型。仅filter用。
    ///</summary>
    protected string strColTypes = "";
    ///<summary>
    ///可用格式"D{字符型}"（适用于datetime）,"N{字符型}"（适用于number）。对应列。仅list用。
    /// S{timestamp type value string}
    /// excel S{ICON_EXCEL_PATH}{eco_excel|d72990f2-7999-447c-acda-a080731c45a|174}{__the_col_value__}
    ///</summary>
    protected string strColFmts = "";
    ///<summary>
    ///对应列。strColCNNames与strColNames列数相等才使用。
    ///</summary>
    protected string strColCNNames = "";
    /// <summary>
    /// Read from the form on postback, but not used by the methods of this class.
    /// </summary>
    protected string strSelColNames = "";
    ///<summary>
    ///需sum列
    ///</summary>
    protected string strSumColNames = "";
    ///<summary>
    ///计算列，格式如："a+b*2/d"
    ///</summary>
    protected string strAddColNames = "";
    /// <summary>
    /// Default for the computed column's alias. On postback it is replaced by the form value, so a
    /// missing field makes it null, and ConstructSqlString then throws whenever computed columns
    /// are requested.
    /// </summary>
    protected string strAddColDispName = "计算列";

    /// <summary>
    /// Rows per page, kept in the range 5 to 30. Any value outside that range falls back to 15, on
    /// postback and when it is read back from the cookie.
    /// </summary>
    protected int pageSize = 15;
    /// <summary>
    /// Sent to the paging procedure as an InputOutput parameter and replaced by the value the
    /// procedure returns, so the pager shows the page that was actually fetched.
    /// </summary>
    protected int currentPageNumber = 1;

    /// <summary>
    /// A single helper per page instance, created with the configured command timeout. It is shared
    /// by the permission check, the paged query and the sum query.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizInfo.SysBizString.Instance.DBCommandTimeout);
    /// <summary>
    /// Configured in Page_Load only after the paged query returns. GetRenderHtml reads its pager
    /// HTML, so the settings must be in place before rendering.
    /// </summary>
    private Controls.Paging _ecoPagingCtrl = new Controls.Paging();
    /// <summary>
    /// Cookie that carries the chosen page size between visits, so the first (non-postback) load
    /// can restore it.
    /// </summary>
    private string _cookieNameForPageSize = "bizdataPageSize";

    /// <summary>
    /// All search work happens on postback; a first load only restores the page size from the
    /// cookie. The end of the method gives strSelType its default in both cases.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        NewAssistant.ClearResponseAndShowError(Response, "此页面已失效。");

        if (string.IsNullOrEmpty(Request.QueryString["main"]) || Request.QueryString["main"] == "0")
        {
            strAd = "辅助";
        }else{
            strAd = "业务";
        }

        // On postback every criterion is taken from hidden form fields; nothing comes from the
        // query string except "main".
        if (IsPostBack)
        {
            strOIDs = Request.Form["txtOIDs"];
            strNames = Request.Form["txtNames"];
            strStartDateTime = Request.Form["txtStartDateTime"];
            strEndDateTime = Request.Form["txtEndDateTime"];
            strSelType = Request.Form["txtSelType"];
            strBizTbName = Request.Form["txtBizTbName"];
            strBizTbCNName = Request.Form["txtBizTbCNName"];
            strCustomFilters = Request.Form["txtCustomFilters"];
            strColNames = Request.Form["txtColNames"];
            strColTypes = Request.Form["txtColTypes"];
            strColCNNames = Request.Form["txtColCNNames"];
            strColFmts = Request.Form["txtColFmts"];
            strSelColNames = Request.Form["txtSelColNames"];
            strSumColNames = Request.Form["txtSumColNames"];
            strAddColNames = Request.Form["txtAddColNames"];
            strAddColDispName = Request.Form["txtAddColDispName"];
            // TryParse sets pageSize to 0 when it fails, and the range check then turns that into
            // 15. For example "20" stays 20, while "50" or "abc" becomes 15.
            int.TryParse(Request.Form["txtPageSize"], out pageSize);
            if (pageSize < 5 || pageSize > 30) { pageSize = 15; }

            #region cookie
            // The request cookie is reused if present, otherwise a new one is created. Either way
            // it is written back with the current size and a 12-month expiry.
            System.Web.HttpCookie ck = this.Page.Request.Cookies[_cookieNameForPageSize];
            if (ck == null)
            {
                ck = new System.Web.HttpCookie(_cookieNameForPageSize);
            }
            ck.Value = pageSize.ToString();
            ck.Expires = System.DateTime.Now.AddMonths(12);
            // Add is used only when the response has no cookie of this name yet; otherwise Set
            // replaces the existing one, so the response never holds two of them.
            if (this.Page.Response.Cookies[_cookieNameForPageSize] == null)
            {
                this.Page.Response.Cookies.Add(ck);
            }
            else
            {
                this.Page.Response.Cookies.Set(ck);
            }
            #endregion

            currentPageNumber = int.Parse(Request.Form["txtCurrentPageNumber"]);

            try
            {
                // The permission check runs before any SQL is built. Both a false result and the
                // exceptions it throws land in the catch below and are shown as the error message.
                if (!CanQueryData())
                {
                    throw new Exception("您尚未被授权检索该部门或人员的数据。");
                }

                // Cleared so that the sum query below is run only if ConstructSqlString sets
                // _sumSqlString during this request.
                _dataSqlString = null;
                _sumSqlString = null;
                ConstructSqlString();
                DbParameter param0 = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, _dataSqlString);
                // The column list is passed as null on Oracle and as "*" on other databases.
                DbParameter param1 = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String, _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*");
                // Ordering by a.id depends on ConstructSqlString always appending a.ID to the
                // selected columns.
                DbParameter param2 = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, "a.id");
                // InputOutput: the procedure can return a different page number than the one
                // requested, and that number is read back after the call.
                DbParameter param3 = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, currentPageNumber, System.Data.ParameterDirection.InputOutput);
                DbParameter param4 = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, pageSize);
                // Both outputs are filled by the procedure: the total row count feeds the pager,
                // and the cursor gives the page of rows in ds.Tables[0].
                DbParameter param5 = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, System.Data.ParameterDirection.Output);
                DbParameter param6 = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, System.Data.ParameterDirection.Output);
                // The name differs by platform: on Oracle the procedure lives in the PKG_PUBLIC
                // package (dotted name), and on SQL Server it is a single procedure with an
                // underscore.
                string strSPName = "PKG_PUBLIC.GetPagedRecordSet";
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
                {
                    strSPName = "PKG_PUBLIC_GetPagedRecordSet";
                }

                DataSet ds = _dbHelper.ExecuteSPDataSet(
                    strSPName,
                    new DbParameter[] { param0, param1, param2, param3, param4, param5, param6 }, true);
                // The page number returned by the procedure replaces the posted one before it is
                // given to the pager.
                currentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(param3));

                _ecoPagingCtrl.TitleFirstPage = "第一页";
                _ecoPagingCtrl.TitleLastPage = "最后一页";
                _ecoPagingCtrl.TitlePreviousPage = "上一页";
                _ecoPagingCtrl.TitleNextPage = "下一页";
                _ecoPagingCtrl.TotalEntriesFormatString = "共{0}条数据";
                _ecoPagingCtrl.RenderNothingWhenNoEntry = true;
                _ecoPagingCtrl.ClientFunNameForPageLinks = "onEcoPagingLinkClick";
                _ecoPagingCtrl.PageSize = pageSize;
                // The total row count comes from the output parameter, not from the rows returned,
                // which cover only one page.
                _ecoPagingCtrl.TotalEntries = Convert.ToInt32(_dbHelper.GetParameterValue(param5));
                _ecoPagingCtrl.CurrentPage = currentPageNumber;
                // The sum row is fetched only when there is at least one row, the current page is
                // the pager's last page, and sum or computed columns were requested. For example,
                // with 31 rows and 15 per page, the sums appear only under page 3.
                if (_ecoPagingCtrl.TotalEntries > 0 && _ecoPagingCtrl.CurrentPage == _ecoPagingCtrl.TotalPages && _sumSqlString != null)
                {
                    _sumDS = _dbHelper.ExecuteDataSet(_sumSqlString);
                }

                // Only the first table of the result is rendered; its last column is the ID that
                // GetRenderHtml skips.
                dsHtmlString = GetRenderHtml(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                // The message is HTML-encoded and replaces the whole table. Permission failures,
                // validation errors and database errors all appear here.
                dsHtmlString = string.Format("<span class=\"errmsg\">错误：{0}</span>", System.Web.HttpUtility.HtmlEncode(ex.Message));
            }
        }
        else
        {
            #region cookie
            // On a first load a valid cookie value sets the page size. If there is no cookie, the
            // field keeps its default of 15.
            System.Web.HttpCookie ck = this.Page.Request.Cookies[_cookieNameForPageSize];
            if (ck != null)
            {
                if (!int.TryParse(ck.Value, out pageSize) || pageSize < 5 || pageSize > 30) { pageSize = 15; }
            }
            #endregion
        }

        // An empty selection type defaults to "1" (department). This runs after the postback work,
        // so during a postback an empty value has already gone through the user-group branch of
        // CanQueryData, because only "1" selects the department branch.
        if (string.IsNullOrEmpty(strSelType))
        {
            strSelType = "1";
        }
    }

    /// <summary>
    /// The search is handled in Page_Load's postback branch; this handler does nothing.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// 可以在此检查是否有查询权限等以上处理未知的针对相应数据表的操作类型。
    /// </summary>
    /// <returns></returns>
    private bool CanQueryData()
    {
        // Throws instead of returning false, so the "项目未知" message reaches the page rather than
        // the generic authorization error.
        if (string.IsNullOrEmpty(strBizTbName) || string.IsNullOrEmpty(strOIDs))
        {
            throw new Exception("项目未知。");
        }

        string sqlStr;
        DbParameter param4;
        DbParameter[] para;

        // Department mode: only a single department OID is allowed, and a comma anywhere after the
        // first character is rejected.
        if (strSelType == "1")
        {
            if (strOIDs.IndexOf(",") > 0)
            {
                throw new Exception("不允许多机构检索。");
            }
            // The procedure name is dotted on Oracle (package member) and uses an underscore on
            // other databases, as in the paging call.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sqlStr = "PKG_CON_COMMON.CheckCanQueryDataStartByDept";
            }
            else
            {
                sqlStr = "PKG_CON_COMMON_CheckCanQueryDataStartByDept";
            }
            DbParameter param1 = _dbHelper.CreateParameter("v_requestUserOID", norviNiaDataType.BigInt, Convert.ToInt64(this.Session["UserOid"]));
            DbParameter param2 = _dbHelper.CreateParameter("v_tbName", norviNiaDataType.String, strBizTbName);
            // Convert.ToInt64 throws on a non-numeric OID. That exception is caught in Page_Load
            // and shown as the error.
            DbParameter param3 = _dbHelper.CreateParameter("v_deptOID", norviNiaDataType.BigInt, Convert.ToInt64(strOIDs));
            param4 = _dbHelper.CreateParameter("v_ret", norviNiaDataType.Int32, null, System.Data.ParameterDirection.Output);
            para = new DbParameter[] { param1, param2, param3, param4 };
        }
        else
        {
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sqlStr = "PKG_CON_COMMON.CheckCanQueryDataStartByUsers";
            }
            else
            {
                sqlStr = "PKG_CON_COMMON_CheckCanQueryDataStartByUsers";
            }

            // User-group mode: a group that is exactly the current user is authorized at once,
            // with no database call.
            string[] strUserOIDs = strOIDs.Split(new char[] { ',' });
            if (strUserOIDs.Length == 1 && strUserOIDs[0] == this.Session["UserOid"].ToString())
            {//"组"中只有一个用户，且该用户等于当前用户
                return true;
            }

            string strUserOIDsEx = null;
            // Removes the current user from the list, since a user needs no permission for their
            // own data. For example, with session user 7 and OIDs "7,12,7", the list sent to the
            // procedure is "12".
            foreach (string strUserOID in strUserOIDs)
            {
                if (strUserOID == this.Session["UserOid"].ToString()) { continue; }

                if (strUserOIDsEx == null)
                {
                    strUserOIDsEx = strUserOID;
                }
                else
                {
                    strUserOIDsEx = strUserOIDsEx + "," + strUserOID;
                }
            }

            strUserOIDs = strUserOIDsEx.Split(new char[] { ',' });

            DbParameter param1 = _dbHelper.CreateParameter("v_requestUserOID", norviNiaDataType.BigInt, Convert.ToInt64(this.Session["UserOid"]));
            DbParameter param2 = _dbHelper.CreateParameter("v_tbName", norviNiaDataType.String, strBizTbName);
            // The remaining user OIDs are passed as one array parameter, built from the string
            // array with "," as the separator.
            DbParameter param3 = _dbHelper.CreateInArrayParameter("v_userOIDs", norviNiaDataType.BigInt, strUserOIDs, ",");
            param4 = _dbHelper.CreateParameter("v_ret", norviNiaDataType.Int32, null, System.Data.ParameterDirection.Output);
            para = new DbParameter[] { param1, param2, param3, param4 };
        }

        // The procedure reports its decision in v_ret. Only 1 means allowed; any other value
        // returns false.
        _dbHelper.ExecuteSPNonQuery(sqlStr, para, true);
        return Convert.ToInt32(_dbHelper.GetParameterValue(param4)) == 1;
    }

    /// <summary>
    /// Built by ConstructSqlString and passed to the paging procedure as v_sql; the procedure does
    /// the paging, not this SQL.
    /// </summary>
    private string _dataSqlString;
    /// <summary>
    /// Set only when sum or computed columns were requested. It wraps the data SQL as t and yields
    /// a single row of aggregates.
    /// </summary>
    private string _sumSqlString;

    /// <summary>
    /// Filled only for the last page. GetRenderHtml adds the sum row exactly when this is non-null.
    /// </summary>
    private DataSet _sumDS;

    /// <summary>
    /// 可以在此检查要执行的SQL是否是配置好的，或检查sql语句是否安全（不允许通过URL构造）等。
    /// 需要在此代码中构造sql语句。
    /// </summary>
    private void ConstructSqlString()
    {
        // Table, OIDs and column list are all required; the same generic message is used as for
        // other unknown-item failures.
        if (string.IsNullOrEmpty(strBizTbName) || string.IsNullOrEmpty(strOIDs) || string.IsNullOrEmpty(strColNames))
        {
            throw new Exception("项目未知。");
        }
        if (!Regex.IsMatch(strBizTbName.Trim(), @"^\w+(\.\w+)?$"))
        {
            throw new Exception("项目未知。");
        }
        // Trimmed only after the pattern test, which itself checks the trimmed text, so
        // surrounding spaces are allowed.
        strBizTbName = strBizTbName.Trim();

        //字段处理
        string[] colNames = strColNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        // Column types are matched to column names by index, with empty entries dropped from both.
        // A different count is rejected, because the filter code looks a column's type up by that
        // index.
        string[] colTypes = strColTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (colNames.Length != colTypes.Length)
        {
            throw new Exception("项目与类型长度不匹配。");
        }
        string[] colCNNames;
        // Display names are split without dropping empties, so their positions stay aligned with
        // the columns. They are used only when the counts match exactly.
        if (strColCNNames == null)
        {
            colCNNames = new string[] { };
        }
        else
        {
            colCNNames = strColCNNames.Split(new char[] { ',' });
        }

        // Both ends are wrapped in commas so a lookup matches whole names only. With "AMT,QTY" the
        // test string is ",AMT,QTY,", where ",AMT," is found but ",AM," is not. The match is
        // case-sensitive.
        string strSumColNames_ = "," + strSumColNames + ",";
        string _dbCols = null;
        string _dbSumCols = null;
        // For each column this builds "a.COL as ALIAS" for the data query and a matching sum
        // expression for the sum query, in the same order. Columns that are not summed get the
        // string literal 'null', which GetRenderHtml recognises.
        for (int i = 0; i < colNames.Length; i++)
        {
            string strColName = colNames[i].Trim();
            string strColCNName;
            // Example: columns AMT,QTY with display names "金额," give "a.AMT as 金额, a.QTY as QTY".
            // A blank display name falls back to the column name.
            if (colNames.Length == colCNNames.Length && colCNNames[i].Trim() != "")
            {
                strColCNName = colCNNames[i].Trim();
            }
            else
            {
                strColCNName = strColName;
            }
            // Both the column and its alias must be a single \w+ token. In .NET \w also matches
            // Unicode letters, so Chinese aliases pass.
            if (!Regex.IsMatch(strColName, @"^\w+$") || !Regex.IsMatch(strColCNName, @"^\w+$"))
            {
                throw new Exception("非法的列名。");
            }
            string addedCol = "a." + strColName + " as " + strColCNName;
            string addedSumCol = "'null'";
            if (strSumColNames_.IndexOf("," + strColName + ",") >= 0)
            {
                // The sum refers to the alias through t, because the sum query selects from the
                // data query wrapped as t.
                addedSumCol = "sum(t." + strColCNName + ")";
            }

            if (_dbCols == null)
            {
                _dbCols = addedCol;
                _dbSumCols = addedSumCol;
            }
            else
            {
                _dbCols = _dbCols + ", " + addedCol;
                _dbSumCols = _dbSumCols + ", " + addedSumCol;
            }
        }

        // The computed column is the sum of the listed columns: "A, B" becomes "a.A + a.B" under
        // the quoted display name. The code splits on commas and joins with "+" only; no other
        // operators are built.
        if (!string.IsNullOrEmpty(strAddColNames))
        {
            if (string.IsNullOrEmpty(strAddColDispName))
            {
                throw new Exception("需要计算列显示名称。");
            }
            // The display name is emitted as a double-quoted identifier, so a double quote in it
            // is rejected.
            if (strAddColDispName.IndexOf('"') >= 0)
            {
                throw new Exception("非法的计算列显示名称。");
            }
            string[] addColNames = strAddColNames.Split(new char[] { ',' });
            for (int i = 0; i < addColNames.Length; i++)
            {
                addColNames[i] = addColNames[i].Trim();
                if (!Regex.IsMatch(addColNames[i], @"^\w+$"))
                {
                    throw new Exception("非法的列名。");
                }
            }
            _dbCols = _dbCols + ", a." + string.Join(" + a.", addColNames) + " as \"" + strAddColDispName + "\"";
            // A computed column is always summed in the sum query, whether or not it appears in
            // the sum list.
            _dbSumCols = _dbSumCols + ", sum(t.\"" + strAddColDispName + "\")";
        }

        // ID is always selected last. The paging procedure orders by it, and GetRenderHtml leaves
        // this final column out of the table.
        _dbCols += ", a.ID";

        //日期处理
        string condDateSql = null;
        string formatDateStr = null;

        // Template for date literals: Oracle's to_date with a 24-hour mask, or SQL Server's
        // convert with style 20 (yyyy-mm-dd hh:mi:ss). {0} receives the value with its quotes
        // doubled.
        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            formatDateStr = "to_date('{0}', 'yyyy-mm-dd hh24:mi:ss')";
        }
        else
        {
            formatDateStr = "convert(datetime,'{0}', 20)";
        }

        if (!string.IsNullOrEmpty(strStartDateTime))
        {
            // The posted text is not parsed here; only its quotes are doubled before it is
            // inserted as a literal.
            condDateSql = string.Format("b.STARTTIME >= " + formatDateStr, strStartDateTime.Replace("'", "''"));
        }

        if (!string.IsNullOrEmpty(strEndDateTime))
        {
            // When only the end bound exists it starts the condition; otherwise it is joined to
            // the start bound with "and".
            if (condDateSql == null)
            {
                condDateSql = string.Format("b.STARTTIME <= " + formatDateStr, strEndDateTime.Replace("'", "''"));
            }
            else
            {
                condDateSql += string.Format(" and b.STARTTIME <= " + formatDateStr, strEndDateTime.Replace("'", "''"));
            }
        }

        //自定义过滤条件
        string customFilterSql = "";

        // Filters are split on '|' into entries such as "AMT > 100 and". Each entry is column,
        // operator, value and a closing logic word ("and"/"or"), separated by spaces.
        if (!string.IsNullOrEmpty(strCustomFilters))
        {
            string[] filters = strCustomFilters.Split(new char[] { '|', '|', '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < filters.Length; i++)
            {
                string filter = filters[i].Trim();
                // At least two distinct spaces are required (column, operator, rest). A single
                // space, or none, is rejected.
                if (filter.IndexOf(" ") < 0 || filter.IndexOf(" ") == filter.LastIndexOf(" "))
                {//是否至少存在一个空格，或第一个空格与最后一个空格是同一个（至少等于0）
                    throw new Exception("构造的过滤条件不正确。");
                }
                // The column's type comes from the posted types at the index where its name
                // matches, ignoring case. A name that is not in the column list is rejected.
                int colType = -1;
                string colName = filter.Substring(0, filter.IndexOf(" ")).Trim();
                for (int j = 0; j < colNames.Length; j++)
                {
                    if (colName.ToUpper() == colNames[j].ToUpper())
                    {
                        colType = int.Parse(colTypes[j]);
                        break;
                    }
                }
                if (colType < 0)
                {
                    throw new Exception(string.Format("过滤条件中列 {0} 的数据类型未知。", colName));
                }
                // After the column is removed, the next token is the operator (lower-cased), and
                // everything after it is the value plus the logic word.
                filter = filter.Substring(filter.IndexOf(" ")).Trim();
                string op = filter.Substring(0, filter.IndexOf(" ")).Trim().ToLower();
                if (filter.Length <= filter.IndexOf(" ") + 1)
                {
                    throw new Exception("构造的过滤条件不正确（运算已取符）。");
                }
                filter = filter.Substring(filter.IndexOf(" ") + 1);
                // For isnull/isnotnull the rest must be exactly "or" or "and". Unlike the other
                // branch it is not lower-cased, so "AND" is rejected.
                if (op == "isnull" || op == "isnotnull")
                {//filter 实际上是格式为"列名 isnull 逻辑操作符（or|and）"的自定义过滤条件字符串
                    if (op == "isnull")
                    {
                        op = "is null";
                    }
                    if (op == "isnotnull")
                    {
                        op = "is not null";
                    }
                    string logicalSymbol2 = filter;
                    if (logicalSymbol2 != "or" && logicalSymbol2 != "and")
                    {
                        throw new Exception("构造的过滤条件缺少逻辑项目。");
                    }
                    customFilterSql += string.Format("a.{0} {1} {2} ", colName, op, logicalSymbol2);
                }
                else
                {
                    // Type 1 is text (CL_STRING). like and notlike are refused on every other
                    // type.
                    if (colType != 1)
                    {//文本类型
                        if (op == "like" || op == "notlike")
                        {
                            throw new Exception(string.Format("列 {0} 不支持包含运算。", colName));
                        }
                    }
                    if (op == "notlike")
                    {
                        op = "not like";
                    }
                    // Only this fixed set of operators can reach the SQL; any other token is
                    // rejected.
                    if (op != "=" && op != "<>" && op != "!=" && op != ">" && op != ">=" && op != "<" && op != "<=" && op != "like" && op != "not like")
                    {
                        throw new Exception("非法的运算符。");
                    }
                    if (filter.IndexOf(";") >= 0)
                    {
                        throw new Exception("非法的过滤条件值。");
                    }
                    if (filter.IndexOf(" ") < 0)
                    {/*filter 实际上是格式为"列名 运算 值 逻辑操作符（or|and）"的自定义过滤条件字符串
                    至少应该有2个（含单条件的3个）空格*/
                        throw new Exception("构造的过滤条件值不正确。");
                    }
                    // The last space separates the value from the logic word: "big box and" gives
                    // the value "big box" and the logic word "and". Spaces inside text values are
                    // kept.
                    int lstSpacePos = filter.LastIndexOf(" ");
                    string logicalSymbol = filter.Substring(lstSpacePos).Trim().ToLower();
                    if (logicalSymbol != "or" && logicalSymbol != "and")
                    {
                        throw new Exception("构造的过滤条件缺少逻辑项目。");
                    }
                    string v = filter.Substring(0, lstSpacePos);
                    // Non-text values are trimmed; text values keep their spaces, apart from the
                    // single one removed before the logic word.
                    if (colType != 1)
                    {//如果是文本类型，最后的空格是逻辑符后的空格（单个空格），需删掉
                        v = v.Trim();
                    }
                    if (v == "")
                    {
                        throw new Exception(string.Format("列 {0} 未指定值。", colName));
                    }
                    // Text is quoted, with single quotes doubled.
                    if (colType == 1)
                    {//CL_STRING
                        customFilterSql += string.Format("a.{0} {1} '{2}' {3} ", colName, op, v.Replace("'", "''"), logicalSymbol);
                    }
                    else if (colType == 10)
                    {//CL_DOUBLE
                        decimal decv;
                        // The number is only checked with decimal.TryParse; the original text is
                        // then inserted inside quotes.
                        if (decimal.TryParse(v, out decv))
                        {
                            customFilterSql += string.Format("a.{0} {1} '{2}' {3} ", colName, op, v, logicalSymbol);
                        }
                        else
                        {
                            throw new Exception("无效的数值。");
                        }
                    }
                    else if (colType == 31)
                    {//CL_DATETIME
                        System.DateTime dtv;
                        // Dates are parsed and written back in one canonical form, then wrapped in
                        // the same platform-specific conversion used for the date range.
                        if (System.DateTime.TryParse(v, out dtv))
                        {
                            v = dtv.ToString("yyyy-MM-dd HH:mm:ss");
                            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                            {
                                customFilterSql += string.Format("a.{0} {1} to_date('{2}', 'yyyy-mm-dd hh24:mi:ss') {3} ", colName, op, v, logicalSymbol);
                            }
                            else
                            {
                                customFilterSql += string.Format("a.{0} {1} convert(datetime, '{2}', 20) {3} ", colName, op, v, logicalSymbol);
                            }
                        }
                        else
                        {
                            throw new Exception("无效的日期时间。");
                        }
                    }
                    else
                    {
                        // Only types 1, 10 and 31 are handled; any other type code stops the
                        // search.
                        throw new Exception(string.Format("列 {0} 的数据类型 {1} 不被支持。", colName, colType));
                    }
                }
            }
        }

        //自定义过滤条件构造
        if (customFilterSql == "")
        {
            // With no filters nothing is appended. Otherwise the dangling logic word of the last
            // entry is passed to BaseHelper.TrimEnd1 ("and", then "or") and the whole group is
            // wrapped in parentheses, so "a.X = '1' and a.Y > '2' or" gives "(a.X = '1' and a.Y >
            // '2')".
            customFilterSql = null;
        }
        else
        {
            customFilterSql = customFilterSql.Trim();
            customFilterSql = BaseHelper.TrimEnd1(customFilterSql, "and").Trim();
            customFilterSql = BaseHelper.TrimEnd1(customFilterSql, "or").Trim();
            customFilterSql = "(" + customFilterSql + ")";
        }

        _dataSqlString = null;
        _sumSqlString = null;
        // The department check is repeated here, and the OID must parse as a long; the parsed
        // value, not the raw text, is put into the SQL.
        if (strSelType == "1")
        {
            if (strOIDs.IndexOf(",") > 0)
            {
                throw new Exception("不允许多机构检索。");
            }

            long deptOidValue;
            if (!long.TryParse(strOIDs.Trim(), out deptOidValue))
            {
                throw new Exception("项目未知。");
            }

            // The exact OID "5000" skips the post and department joins, so every matching process
            // row with STATE = 10 is returned.
            if (strOIDs.Trim() == "5000")
            {
                _dataSqlString = string.Format("select {0} from {1} a, ENG_PROCESS b where a.PROCESSOID = b.oid and b.STATE = 10", _dbCols, strBizTbName);
            }
            else
            {
                // Otherwise rows are limited to processes whose post belongs to the department
                // subtree. Oracle walks non-deleted departments with CONNECT BY from the given
                // OID; SQL Server selects from a table-valued function given that OID.
                string strSqlModel = "select {0} from {1} a, ENG_PROCESS b, ENG_ACTUALPOST c, (";
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    strSqlModel += "select oid from eng_department where isdeleted = 0 connect by prior oid = parentoid start with oid = {2}";
                }
                else
                {
                    strSqlModel += "select oid from dbo.PKG_CON_COMMON_msfunGetDeptTree({2}, 2, 0)";
                }
                strSqlModel += ") d ";
                strSqlModel += " where a.PROCESSOID = b.oid and b.POSTOID = c.oid and c.DEPARTMENTOID = d.oid and b.STATE = 10";
                _dataSqlString = string.Format(strSqlModel, _dbCols, strBizTbName, deptOidValue);
            }
        }
        else
        {
            // Each comma-separated OID must parse as a long; after that check the posted string
            // itself is placed in the IN list of initiators.
            foreach (string strOID in strOIDs.Split(new char[] { ',' }))
            {
                long oidValue;
                if (!long.TryParse(strOID.Trim(), out oidValue))
                {
                    throw new Exception("项目未知。");
                }
            }
            _dataSqlString = string.Format("select {0} from {1} a, ENG_PROCESS b where a.PROCESSOID = b.oid and b.STATE = 10 and b.INITIATOROID in ({2})", _dbCols, strBizTbName, strOIDs);
        }

        // The date range and custom filters are appended with "and" after the base join
        // conditions, so they narrow either selection mode.
        if (condDateSql != null)
        {
            _dataSqlString = _dataSqlString + " and " + condDateSql;
        }

        if (customFilterSql != null)
        {
            _dataSqlString = _dataSqlString + " and " + customFilterSql;
        }

        // The sum query aggregates over the full filtered result, not just the current page, and
        // returns one row whose columns line up with the displayed ones.
        if (!string.IsNullOrEmpty(strSumColNames) || !string.IsNullOrEmpty(strAddColNames))
        {
            _sumSqlString = string.Format("select {0} from ({1}) t", _dbSumCols, _dataSqlString);
        }
    }

    /// <summary>
    /// 可以在此扩展表示逻辑，或返回JSON数据（使用客户端模板）。
    /// </summary>
    /// <param name="dataTable"></param>
    /// <returns></returns>
    private string GetRenderHtml(DataTable dataTable)
    {
        // The pager HTML goes first. It is empty when there are no rows because
        // RenderNothingWhenNoEntry is set.
        string html = "";
        string pagerStr = this._ecoPagingCtrl.GetPagerHtml();
        if (!string.IsNullOrEmpty(pagerStr))
        {
            html += pagerStr;
        }
        html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        html += "<tr class=\"dsRowHead\">";
        // Headers are the result column names, which are the aliases from ConstructSqlString,
        // HTML-encoded.
        for (int i = 0; i < dataTable.Columns.Count - 1; i++)//the last column is for id, IGNORE it 
        {
            html += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", System.Web.HttpUtility.HtmlEncode(dataTable.Columns[i].ColumnName));
        }
        html += "</tr>";

        string[] colFmts;
        // Formats are split without dropping empties so that index i applies to result column i.
        // An empty entry means no format.
        if (strColFmts == null)
        {
            colFmts = new string[] { };
        }
        else
        {
            colFmts = strColFmts.Split(new char[] { ',' });
        }

        for (int row = 0; row < dataTable.Rows.Count; row++)
        {
            string tdCss = "";
            // Even rows use the plain classes and odd rows the "Alt" ones; the mouse handlers swap
            // the class on hover and restore it afterwards.
            if (row % 2 == 0)
            {

            }
            else
            {
                tdCss = "Alt";
            }

            html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", tdCss);

            for (int col = 0; col < dataTable.Columns.Count - 1; col++)//the last column is for id, IGNORE it 
            {
                // Line breaks and tabs become spaces, so each value stays on one line in the cell
                // and in the truncation test.
                string v = dataTable.Rows[row][col].ToString().Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
                string colFmt = null;
                if (colFmts.Length > col)
                {
                    colFmt = colFmts[col];
                }

                bool notTruncate = false;
                // A format applies only to non-blank values and must be at least two characters.
                // Its first letter (N, D or S, either case) picks the kind, and the rest is the
                // format string. For example "N0.00" turns "3.14159" into "3.14".
                if (v.Trim() != "" && colFmt != null && colFmt.Trim().Length >= 2)
                {
                    if (colFmt.ToUpper().StartsWith("N"))
                    {
                        try
                        {
                            float flt;
                            // A value that does not parse as a number is left unformatted and may
                            // still be truncated.
                            if (float.TryParse(v, out flt))
                            {
                                v = flt.ToString(colFmt.Substring(1));
                                notTruncate = true;
                            }
                        }
                        catch { }
                    }
                    else if (colFmt.ToUpper().StartsWith("D"))
                    {
                        try
                        {
                            System.DateTime dt;
                            // DateTime cells are used directly; other values are parsed from their
                            // text. A parse or format failure is swallowed, leaving the text
                            // unchanged.
                            if (dataTable.Rows[row][col] is System.DateTime)
                            {
                                dt = (System.DateTime)dataTable.Rows[row][col];
                            }
                            else
                            {
                                dt = System.DateTime.Parse(v);
                            }
                            v = dt.ToString(colFmt.Substring(1));
                            notTruncate = true;
                        }
                        catch { }
                    }
                    else if (colFmt.ToUpper().StartsWith("S"))
                    {
                        try
                        {
                            // Templates replace every "__the_col_value__" with the cell text. The
                            // result is marked as formatted, so it is written to the cell without
                            // HTML encoding.
                            v = colFmt.Substring(1).Replace("__the_col_value__", v);
                            notTruncate = true;
                        }
                        catch { }
                    }
                }

                // Empty cells get a non-breaking space so the cell still renders; that marker is
                // written without encoding.
                if (v.Length == 0)
                {
                    v = "&nbsp;";
                }

                // Unformatted values longer than 60 characters show the result of
                // BaseHelper.GetSubStringByByteLen(v, 0, 50) plus "..." inside a link whose alert
                // shows the full original cell value.
                if (!notTruncate && v.Length > 60)
                {
                    html += string.Format("<td class=\"dsCell{0}\"><a href='javascript:alert(\"{1}\");'>{2}</a></td>", tdCss, NewAssistant.GetJsAlertMsgStringForHref(dataTable.Rows[row][col].ToString(), false, false), System.Web.HttpUtility.HtmlEncode(BaseHelper.GetSubStringByByteLen(v, 0, 50)) + "...");
                }
                else
                {
                    // Formatted values and the space marker are written as they are; all other
                    // text is HTML-encoded.
                    html += string.Format("<td class=\"dsCell{0}\">{1}</td>", tdCss, notTruncate || v == "&nbsp;" ? v : System.Web.HttpUtility.HtmlEncode(v));
                }
            }

            html += "</tr>";
        }

        if (this._sumDS != null)
        {
            // The sum query returns one row whose columns follow the same order as the data
            // columns without ID, so the indexes line up.
            DataRow rowSum = this._sumDS.Tables[0].Rows[0];
            html += "<tr class=\"dsRowSum\">";
            for (int col = 0; col < dataTable.Columns.Count - 1; col++)//the last column is for id, IGNORE it 
            {
                string v = rowSum[col].ToString();
                // The first cell is labelled "合计", and if that column was summed its total follows
                // after a "|". The literal 'null' marks columns that were not summed and becomes a
                // blank cell.
                if (col == 0)
                {
                    if (v == "null")
                    {
                        html += "<td class=\"dsCellSum\">合计</td>";
                    }
                    else
                    {
                        html += string.Format("<td class=\"dsCellSum\">合计|{0}</td>", v);
                    }
                }
                else if (v == "null")
                {
                    html += "<td class=\"dsCellSum\">&nbsp;</td>";
                }
                else
                {
                    html += string.Format("<td class=\"dsCellSum\">{0}</td>", v);
                }
            }
            html += "</tr>";
        }

        html += "</table>";

        return html;
    }

    /// <summary>
    /// Holds the rendered pager and table, or the error span. It stays null on a first load because
    /// only the postback branch sets it.
    /// </summary>
    protected string dsHtmlString;
}

/*
 * Fills a reference-value lookup dialog on its first request, reading query-string options into
 * public string fields. When defvals is "1", it finds the definition table for the named column in
 * code_deftbl and builds a column list in tbcols. That list comes from the code_sys_set row for
 * that table, or failing that from the definition table's own dc_ columns, with any configured SQL
 * appended after a newline. For seven organisation and HR tables it instead returns early with
 * filtervals set to "1" and today's date in bizdatafmts. Queries run one after another through
 * Helper.RunDataReader, reusing one reader variable and closing each reader before the next query.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// 字段录入过程中录入参考值弹出窗口
/// </summary>
public class common_inputdlg : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected DropDownList sel_tbcols;
    protected CheckBox chkSelValOnly;

    public string colhead = "";
    public string colval = "";
    public string defvals = "";
    public string filtervals = "";
    public string bizdatafmts = "";
    /// <summary>
    /// Holds either a comma-separated column list, optionally followed by newline-wrapped SQL, or
    /// the marker "display: none;" when no columns were built.
    /// </summary>
    public string tbcols = "";
    public string valrules = "";
    string tableName = "";
    string colname = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request sets the fields; on postback they keep their empty defaults.
        if (IsPostBack == false)
        {
            colhead = Server.UrlDecode(Request.QueryString["colhead"]);
            colval = Server.UrlDecode(Request.QueryString["colval"]);
            defvals = Request.QueryString["defvals"];
            filtervals = Request.QueryString["filtervals"];
            bizdatafmts = Request.QueryString["bizdatafmts"];
            valrules = Request.QueryString["valrules"];
            // The table lookups run only when defvals is exactly "1"; otherwise only the query
            // values and the optional date are set.
            if (defvals == "1")
            {
                tableName = Server.UrlDecode(Request.QueryString["tblname"]);
                colname = Server.UrlDecode(Request.QueryString["colname"]);
                tbcols = "display: none;";
                // A null colname becomes empty, and single quotes are doubled so the name stays
                // one SQL literal.
                string sqlCmd = "select dc_deftblname, dc_tblname from code_deftbl where dc_name = '" + (colname ?? "").Replace("'", "''") + "'";
                string curDeftbl = "";
                string curTbl = "";
                SqlDataReader csr = Helper.RunDataReader(sqlCmd);
                // Only the first matching row is read; with no row curDeftbl stays "", so none of
                // the named tables match and the sys-set lookup searches for an empty name.
                if (csr.Read()){
                    curDeftbl = csr["dc_deftblname"].ToString();
                    curTbl = csr["dc_tblname"].ToString();
                }
                csr.Close();
                string sqlInstr = "select dc_deftblname from code_deftbl where dc_name in ('CREATEURID', 'MODIFYURID')";
                string instr = "";
                csr = Helper.RunDataReader(sqlInstr);
                while (csr.Read())
                {
                    // Builds a string such as ",'a','b'", lower-cased, with a leading comma before
                    // every name.
                    instr += ",'" + csr["dc_deftblname"].ToString().ToLower() + "'";
                }
                csr.Close();
                string sql;
                // These seven tables skip column building entirely and return before the trailing
                // date block, so the date query runs once.
                if (curDeftbl == "sys_org_person" || curDeftbl == "sys_org_department" || curDeftbl == "sys_org_compony" ||
                    curDeftbl == "sys_org_role"    || curDeftbl == "cnhr_per_person" || curDeftbl == "cnhr_org_department" || curDeftbl == "cnhr_org_unit")
                {
                    filtervals = "1";
                    // SQL Server style 21 cut to 10 characters yields the date as yyyy-mm-dd.
                    sql = "select convert(varchar(10), getdate(), 21) as sys_date";
                    csr = Helper.RunDataReader(sql);
                    if (csr.Read()) bizdatafmts = csr["sys_date"].ToString();
                    csr.Close();
                    return;
                }
                else
                {
                    // Starts from the hidden marker, so it stays hidden if code_sys_set has no row
                    // for this table.
                    tbcols = "display: none;";
                    #region 获取默认设置的表和字段
                    sql = "select * from code_sys_set where cs_name = '" + curDeftbl.Replace("'", "''") + "'";
                    csr = Helper.RunDataReader(sql);
                    if (csr.Read())
                    {
                        // A matching row clears the marker so the branches below can append
                        // columns, each prefixed with a comma.
                        tbcols = "";
                        string tbName = csr["cs_value"].ToString().Trim().ToLower();
                        if (tbName.StartsWith("cnhr_"))
                        {
                            string[] flds = csr["cs_fldvalue"].ToString().Split(',');
                            foreach (string fld in flds)
                            {
                                if (fld != "")
                                {
                                    tbcols += ",[" + fld + "]";
                                    if (fld.ToLower() == "text")
                                        tbcols += " [" + tbName + ".name:name," + instr.Replace("'", "").Replace(",", ".Text:") + ".Text]";
                                }
                            }
                        }
                        else if (tbName == "sys_org_person" || tbName == "sys_org_department" || tbName == "sys_org_compony" || tbName == "sys_org_role")
                        {
                            if (csr["cs_fldvalue"].ToString().Trim() == "")
                            {
                                // An empty field setting falls back to plain text and value
                                // columns.
                                tbcols += ",text,value";
                            }
                            else
                            {
                                string[] flds = csr["cs_fldvalue"].ToString().Split(',');
                                foreach (string fld in flds)
                                {
                                    if (fld != "") tbcols += ",[" + fld + "]";
                                }
                            }
                            // The person, department and company tables also get leader and parent
                            // columns; the role table does not.
                            if (tbName == "sys_org_person" || tbName == "sys_org_department" || tbName == "sys_org_compony")
                                tbcols += ",leaderurid,leaderrolurid,agentleaderurid,agentleaderrolurid,parentbumurid,parentcomurid";
                            if (tbName == "sys_org_person") tbcols += ",deptname,compname";
                        }
                        else
                        {
                            if (csr["cs_fldvalue"].ToString().ToLower().Trim() == "")
                            {
                                tbcols += ",cs_text as [text], cs_value as [value]";
                            }
                            else
                            {
                                string[] flds = csr["cs_fldvalue"].ToString().Split(',');
                                foreach (string fld in flds)
                                {
                                    // Each field maps to a cs_-prefixed column aliased to the
                                    // field name; an empty entry, as in "a,,b", becomes '' so
                                    // later columns keep their positions.
                                    if (fld != "")
                                        tbcols += ",cs_" + fld + " as [" + fld + "]";
                                    else
                                        tbcols += ",''";
                                }
                            }
                            if (tbName == "sys_role")
                                tbcols += ",cs_pm_value";
                            if (tbName == "cnhr_per_person")
                                tbcols += ",CP_LEADERPUR,CP_LEADERROLUR,CP_AGENTLEADERPUR,CP_AGENTLEADERROLUR";
                            if (tbName == "cnhr_org_department" || tbName == "cnhr_org_unit")
                                tbcols += ",CO_LEADERPUR,CO_LEADERROLUR,CO_AGENTLEADERPUR,CO_AGENTLEADERROLUR";
                        }
                        // Drops the leading comma that every branch adds; if no field was added,
                        // tbcols stays "".
                        if (tbcols != "" ) tbcols = tbcols.Substring(1);
                        // Extra SQL is appended only when some columns were built, after passing
                        // through Helper.ReplaceBizDate.
                        if (tbcols != "" && csr["cs_sql"] != null && csr["cs_sql"].ToString().Trim() != "")
                            tbcols += "\n" + Helper.ReplaceBizDate(csr["cs_sql"].ToString().Trim()) + "\n";
                    }
                    csr.Close();
                    #endregion
                }

                // Falls back to the definition table itself when code_sys_set produced no columns.
                if (tbcols == "" || tbcols == "display: none;")
                {
                    #region 从字典表获取定义
                    sql = "select * from " + curDeftbl + " where dc_name = '" + (colname ?? "").Replace("'", "''") + "'";
                    string dbldval = "代码";
                    csr = Helper.RunDataReader(sql);
                    if (csr.Read())
                    {
                        dbldval = curDeftbl.ToLower();
                        int nlen = dbldval.Length;
                        // Strips a trailing "_set" for the label, so "abc_set" (7 characters)
                        // becomes "abc"; a name of four characters or fewer is kept whole.
                        if (nlen > 4 && dbldval.Substring(nlen - 4, 4) == "_set")
                            dbldval = dbldval.Substring(0, nlen - 4);
                        tbcols = ",dc_text as [text], dc_value as [value]";
                        if (csr["dc_tblname"].ToString().Trim() == "")
                        {
                            tbcols += ",dc_set_text,dc_set_value";
                        }
                        else
                        {
                            string[] flds = csr["dc_tblname"].ToString().Split(',');
                            foreach (string fld in flds)
                            {
                                // Each listed field becomes a dc_set_ column and an empty entry
                                // becomes '', so "a,,b" adds ",dc_set_a,'',dc_set_b".
                                if (fld != "")
                                    tbcols += ",dc_set_" + fld;
                                else if (fld == "")
                                    tbcols += ",''";
                            }
                        }
                        // Removes the leading comma; tbcols always has at least the text and value
                        // columns here.
                        tbcols = tbcols.Substring(1);
                        // Adds a single list entry whose label is the bracketed name and whose
                        // value is the full table name.
                        sel_tbcols.Items.Add(new ListItem("[" + dbldval + "]", curDeftbl));
                        if (csr["dc_sql"] != null && csr["dc_sql"].ToString().Trim() != "")
                            tbcols += "\n" + Helper.ReplaceBizDate(csr["dc_sql"].ToString().Trim()) + "\n";
                    }
                    csr.Close();
                    #endregion
                }
            }
            // Reached when filtervals came in as "1" on the query string, since the table branch
            // that sets it returns early.
            if (filtervals == "1")
            {
                string sql = "select convert(varchar(10), getdate(), 21) as sys_date";
                SqlDataReader csr = Helper.RunDataReader(sql);
                if (csr.Read()) bizdatafmts = csr["sys_date"].ToString();
                csr.Close();
            }
        }
    }
}

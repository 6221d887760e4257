/*
 * Lets an admin copy the column structure of an existing MIS table, named by the tb query string,
 * into a new table under a chosen catalog. Page_Load reads and uppercases the source name on every
 * request, and on first load shows it with its MIS_TB caption. btnSelCat_Click mirrors the picked
 * catalog path into a textbox. btnOK_Click validates the new name and catalog, rebuilds column and
 * unique-constraint DDL from the source schema, creates the table, logs it, and then copies the
 * source's MIS_TB and MIS_TBCOL dictionary rows; no data rows are copied.
 */
using norviNia.Core;
using norviNia.Core.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Utility;

public partial class mis_admin_copytb : BasePageMIS
{
    /// <summary>
    /// Prefix put in front of every new table name; at six characters it leaves at most 20 typed
    /// characters under the 26-character cap checked in btnOK_Click.
    /// </summary>
    protected string tbNamePre = "MISBZ_";

    /// <summary>
    /// Set on every request, postbacks included, because Page_Load runs before the button handlers;
    /// btnOK_Click relies on it holding the uppercased source name.
    /// </summary>
    private string copyTb; // 要复制的表名

    protected void Page_Load(object sender, EventArgs e)
    {
        copyTb = Request.QueryString["tb"] + "";
        copyTb = copyTb.Trim().ToUpper();
        if (copyTb == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (!IsPostBack)
        {
            try
            {
                string sql = @"select cnname from MIS_TB where upper(tablename)='{0}'";
                // Single quotes are doubled so the name stays inside the SQL string literal; the
                // same escaping is reused later as safeCopyTb.
                sql = string.Format(sql, copyTb.Replace("'", "''"));
                object objVal = _dbHelper.ExecuteScalarString(sql);
                string curTbName = (objVal == null ? "" : objVal + "");
                lbCopyTb.Text = string.Format("{0}【{1}】", HttpUtility.HtmlEncode(copyTb), HttpUtility.HtmlEncode(curTbName));
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    protected void btnSelCat_Click(object sender, EventArgs e)
    {
        long catOID;
        // A missing or non-numeric hidden value leaves catOID at 0, which clears the displayed
        // path instead of keeping a stale one.
        long.TryParse(hdtxtCatOID.Value, out catOID);
        if (catOID > 0)
        {
            txtToCatPath.Text = hdtxtCatPath.Value;
        }
        else
        {
            txtToCatPath.Text = "";
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        lbErr.Text = "";
        // The normalized name is written back into the textbox because the unique-constraint names
        // built later read txtNewTbName.Text directly.
        txtNewTbName.Text = txtNewTbName.Text.Trim().ToUpper();
        if (txtNewTbName.Text == "")
        {
            lbErr.Text = "请输入表名称。";
            return;
        }

        string newTbName = tbNamePre + txtNewTbName.Text; //系统预定义前缀
        // Example: typing AB gives MISBZ_AB (8 characters, accepted); a single character, or a
        // 21-character entry giving 27 characters, is rejected.
        if (txtNewTbName.Text.Length < 2 || newTbName.Length > 26)
        {
            lbErr.Text = "表名称过短或过长。";
            return;
        }

        // The check runs on the uppercased text, so lowercase entries such as biz1 are rejected
        // too.
        if (txtNewTbName.Text.StartsWith("XBIZ") || txtNewTbName.Text.StartsWith("BIZ") || txtNewTbName.Text.StartsWith("MIS")) //用户输入部分开头不能是XBIZ BIZ MIS
        {
            lbErr.Text = "表名称中不要使用 XBIZ、BIZ 或 MIS。";
            return;
        }

        if (!BaseHelper.IsValidDatabaseIdentifier(newTbName))
        {
            lbErr.Text = "表名称无效。";
            return;
        }

        long catOID;
        long.TryParse(hdtxtCatOID.Value, out catOID);
        if (catOID <= 0)
        {
            lbErr.Text = "请选择要复制到的目录。";
            return;
        }

        try
        {
            string safeCopyTb = copyTb.Replace("'", "''");
            List<string> xbizBuiltInCols = NewAssistant.xbizDataBuiltInCols; // 数据表自动生成的字段(必须排除)
            DataTable schema = _dbHelper.GetSchemaTableWithECODataType2(copyTb);
            string columnsDDL = ""; //拼接出系统自带之外的字段的DDL串

            // Builds one comma-separated DDL fragment from the source schema; built-in columns are
            // skipped because builtInFieldsDDL adds them again when the table is created.
            foreach (DataRow row in schema.Rows)
            {
                string columnName = row["columnname"].ToString().ToUpper();
                if (xbizBuiltInCols.Contains(columnName)) continue; //跳过系统自带

                // Rows without a mapped type are dropped, and only Numeric, String and DateTime
                // produce DDL; any other type leaves colDDL empty and that column is not copied.
                if (row["ECODataType"] == DBNull.Value) continue;
                string colDDL = "";

                norviNiaDataType edt = (norviNiaDataType)row["ECODataType"];
                if (edt == norviNiaDataType.Numeric)
                {
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        colDDL = string.Format("{0} NUMBER({1}, {2})", columnName, row["NumericPrecision"], row["NumericScale"]);
                    else
                        colDDL = string.Format("{0} NUMERIC({1}, {2})", columnName, row["NumericPrecision"], row["NumericScale"]);
                }
                else if (edt == norviNiaDataType.String)
                {
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        colDDL = string.Format("{0} VARCHAR2({1})", columnName, row["ColumnSize"]);
                    else
                        colDDL = string.Format("{0} VARCHAR({1})", columnName, row["ColumnSize"]);
                }
                else if (edt == norviNiaDataType.DateTime)
                {
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        colDDL = string.Format("{0} DATE", columnName);
                    else
                        colDDL = string.Format("{0} DATETIME", columnName);
                }

                if (colDDL != "")
                {
                    // A missing AllowDBNull value counts as nullable, so only an explicit false
                    // yields NOT NULL.
                    if (row["AllowDBNull"] == DBNull.Value || (bool)row["AllowDBNull"])
                        colDDL += " NULL";
                    else
                        colDDL += " NOT NULL";

                    if (columnsDDL == "")
                        columnsDDL = colDDL;
                    else
                        columnsDDL += ", " + colDDL;
                }
            }

            // If no column qualified, the copy is refused before any DDL runs.
            if (columnsDDL == "")
            {
                throw new Exception("未找到源表字段定义信息。");
            }

            #region 为新建的表复制索引并建表
            // 查询源表的唯一索引信息（主键索引自动添加）
            string sqlIndex;
            //索引名称规则：PK_表名；UK_表名索引编号(1,2,3...)。
            string pkName; // 索引名称
            string ukName; // 索引列名称
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sqlIndex = @"select index_name as indexName, column_name as columnName from sys.user_ind_columns where table_name = '{0}' and upper(index_name) like 'UK_%' order by index_name, column_position";
            }
            else
            {
                sqlIndex = @"select a.name as indexName, d.name as columnName from sys.indexes a, sys.index_columns b, sys.tables c, sys.columns d where a.object_id = b.object_id and a.index_id = b.index_id and b.object_id = c.object_id and c.object_id = d.object_id and b.column_id = d.column_id and c.name = '{0}' and upper(a.name) like 'UK_%' order by b.index_id, b.index_column_id";
            }
            sqlIndex = string.Format(sqlIndex, safeCopyTb);
            DataTable schemaIndex = _dbHelper.ExecuteDataTable(sqlIndex);
            string curIndexName = ""; // 当前索引名称
            // Numbering of the new unique constraints starts at 1 and rises once per distinct
            // source index name, in the order the query returns them.
            int c = 1;
            string otherIndexDDL = ""; //拼接唯一索引
            foreach (DataRow rowIndex in schemaIndex.Rows)
            {
                // pkName holds the source index name and ukName the column name; the query's
                // ordering keeps each index's columns adjacent, which the grouping below relies
                // on.
                pkName = rowIndex["indexName"].ToString().ToUpper();
                ukName= rowIndex["columnName"].ToString().ToUpper();
                // A new index name closes the previous group and opens the next; example: UK_A on
                // (X,Y) and UK_B on (Z) copied to MISBZ_T yield constraint UK_MISBZ_T1 unique
                // (X,Y),constraint UK_MISBZ_T2 unique (Z).
                if (curIndexName == "" || curIndexName != pkName)
                {
                    if (otherIndexDDL != "")
                    {
                        otherIndexDDL = otherIndexDDL.TrimEnd(',') + "),";
                    }

                    otherIndexDDL += string.Format("constraint UK_{0}{1} unique (", tbNamePre + txtNewTbName.Text, c++);
                    curIndexName = pkName;
                }
                otherIndexDDL += ukName + ",";
            }
            if(otherIndexDDL!="")
            { 
                otherIndexDDL = otherIndexDDL.TrimEnd(',') + ")";
            }

            string cols = builtInFieldsDDL + ", " + columnsDDL; //系统生成字段的DDL+用户自定义的字段的DDL
            // The parenthesis opened here is closed only after any unique constraints are
            // appended, and the primary key needs an OID column among the built-in fields.
            string sql = string.Format(@"create table {0} ({1}, constraint PK_{0} primary key (OID) ", newTbName, cols);
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sql += " using index tablespace ETS_BIZ_INDEX ";
            }

            if (otherIndexDDL != "") // 添加其他索引
            {
                sql += ", " + otherIndexDDL;
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sql += " using index tablespace ETS_BIZ_INDEX ";
                }
            }

            sql += ") ";

            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sql += " tablespace ETS_BIZ_TABLE ";
            }
            // The table is created before the dictionary rows are inserted, so a later dictionary
            // failure leaves the table in place without its entries, and the error is appended to
            // the result message.
            _dbHelper.ExecuteNonQuery(sql);
            #endregion

            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", newTbName, "复制表", catOID.ToString(), copyTb + "," + hdtxtCatPath.Value);

            string resultInfo = string.Format("成功复制并创建表 {0} 到 {1}", newTbName, hdtxtCatPath.Value);

            //然后添加到字典表里
            try
            {
                // The new table is ordered after the catalog's existing entries: with 3 tables
                // already in the catalog it gets orderid 4.
                int maxOrderId = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from MIS_TB where catalogoid={0}", catOID));
                // Copies the source table's MIS_TB row, replacing only the name, catalog and
                // order; the caption and other settings carry over.
                sql = @"insert into MIS_TB(tablename, cnname, catalogoid, defaultorderby, idcolcnname, orderid) select '{0}', cnname, {1}, defaultorderby, idcolcnname, {2} from MIS_TB where upper(tablename)='{3}'";
                sql = string.Format(sql, newTbName, catOID, maxOrderId + 1, safeCopyTb);
                _dbHelper.ExecuteNonQuery(sql);
                // Column metadata is copied row for row, so the new table keeps the source's
                // per-column captions, settings and order.
                sql = @"insert into MIS_TBCOL(tablename, columnname, cnname, textboxtype, dataopts, dataformat, iskeycol, hidecol, linkedtbname, orderid) select '{0}', columnname, cnname, textboxtype, dataopts, dataformat, iskeycol, hidecol, linkedtbname, orderid from MIS_TBCOL where upper(tablename)='{1}'";
                sql = string.Format(sql, newTbName, safeCopyTb);
                _dbHelper.ExecuteNonQuery(sql);
                resultInfo += "。";
            }
            catch (Exception ex)
            {
                resultInfo += string.Format("，但添加到字典表时出错：\r\n{0}", ex.Message);               
            }

            NewAssistant.CloseWindow(this, resultInfo, catOID.ToString());
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // Schema, DDL and logging errors appear on the page without closing the window, so the
            // user can change the input and retry.
            lbErr.Text = ex.Message;
        }
    }
}

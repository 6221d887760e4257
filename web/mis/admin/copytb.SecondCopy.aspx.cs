/*
 * Copies the column definitions of one MIS_TB table into a new MIS_TB entry placed under a chosen
 * catalog. The first request shows the source table; the destination catalog arrives through
 * btnSelCat_Click, which stores the posted catalog OID in a hidden field. When the OK button posts
 * back, Page_Load runs the whole copy: it checks the destination and the new name, then reads the
 * source columns and inserts the table row and one MIS_TBCOL row per column inside a single
 * transaction. The new table name gets a two-digit prefix built from the source catalog path.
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
using norviNia.Core.Utility;
using System.Data.OleDb;
using System.Collections.Generic;

public partial class mis_admin_copytb : BasePageMIS
{
    /// <summary>
    /// Destination catalog OID, filled by btnSelCat_Click and parsed as a long on the OK postback;
    /// if it is not numeric, no copy happens.
    /// </summary>
    protected HiddenField hdtxtCatOID;
    protected HiddenField hdtxtCatPath;
    protected Label lbCopyTb;
    protected TextBox txtNewTbName;
    protected TextBox txtToCatPath;
    protected Button btnSelCat;
    protected Button btnOK;
    protected Label lbErr;
    protected HtmlForm form1;
    /// <summary>
    /// Two-digit prefix put before the entered name to form the stored TABLENAME; set during the OK
    /// postback.
    /// </summary>
    protected string tbNamePre;

    #region 事件及事件处理  --------------------------------

    protected void Page_Load(object sender, EventArgs e)
    {
        long oid;
        string tbNameOfTree = "", tbCatOIDPath = "", errMsg = "";
        // The source table is reloaded on every request, postbacks included, because the copy
        // below needs its catalog path.
        if (!long.TryParse(Request.QueryString["oid"], out oid))
            errMsg = "参数错误!";
        else
        {
            DataTable dtTable = _dbHelper.GetDataTable("select * from MIS_TB where oid=" + oid);
            if (dtTable.Rows.Count != 1)
                errMsg = "找不到指定的内容!";
            else
            {
                // Keeps the source TABLENAME in tbNameOfTree while the label shows the name and
                // the display name.
                lbCopyTb.Text = (tbNameOfTree = dtTable.Rows[0]["TABLENAME"].ToString()) + " " + dtTable.Rows[0]["DISPNAME"];
                tbCatOIDPath = dtTable.Rows[0]["ECO_CATALOGOIDPATH"].ToString();
            }
        }
        // The copy runs here rather than in btnOK_Click: it starts only when the OK button's name
        // is among the posted form fields.
        if (IsPostBack && Request.Form[btnOK.UniqueID] != null)
        {
            // A trailing backslash is added so the split below and the appended destination path
            // have a separator in the same place.
            if (tbCatOIDPath.EndsWith("\\") == false)
                tbCatOIDPath += "\\";
            // The prefix is the number of pieces the path splits into. For example, "1\5" becomes
            // "1\5\" and splits into "1", "5" and "", giving 3.
            tbNamePre = tbCatOIDPath.Split('\\').Length + "";
            // Left-pads a one-digit count with zero, so 3 becomes "03".
            tbNamePre = ("00".Substring(0, 2 - tbNamePre.Length)) + tbNamePre;
            long catOID;
            if (long.TryParse(hdtxtCatOID.Value, out catOID))
            {
                // The destination path is the source path followed by the chosen catalog OID and a
                // backslash, e.g. "1\5\" plus 9 gives "1\5\9\".
                string newCatOIDPath = tbCatOIDPath + catOID + "\\";
                // Backslashes are doubled for the LIKE pattern below, and quotes are doubled when
                // the pattern is embedded.
                string likeCatOIDPath = newCatOIDPath.Replace("\\", "\\\\");
                if (likeCatOIDPath == tbCatOIDPath.Replace("\\", "\\\\"))
                    ShowMessage("未选取复制目的地!");
                else if (_dbHelper.GetDataTable("select * from MIS_TB where ECO_CATALOGOIDPATH like '" + likeCatOIDPath.Replace("'", "''") + "'", System.Data.CommandType.Text).Rows.Count != 0)
                    ShowMessage("此目录已有本表!");
                else if (Convert.ToInt32(_dbHelper.GetValue("select count(*) from MIS_TB where tablename=:tbname", System.Data.CommandType.Text,
                    new OleDbParameter("tbname", tbNamePre + txtNewTbName.Text))) > 0)
                    ShowMessage("系统中已存在名为“" + tbNamePre + txtNewTbName.Text + "”的表!");
                else
                {
                    //查找源表结构信息
                    OleDbCommand cmd = new OleDbCommand("select * from MIS_TBCOL where TB_OID=:tb_oid", (OleDbConnection)_dbHelper.ActiveConnection);
                    // The source columns are selected by the source table's OID from the query
                    // string.
                    cmd.Parameters.Add(new OleDbParameter("tb_oid", oid));
                    // The read and both insert commands share this transaction, so a failure in
                    // any insert rolls back the table row and all column rows together.
                    cmd.Transaction = (OleDbTransaction)_dbHelper.BeginTransaction();
                    try
                    {
                        // All source columns are loaded into memory before any insert, so the
                        // reads finish before writing starts on the same connection.
                        List<TBCOL> tbcols = new List<TBCOL>();
                        OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
                        DataTable dtCols = new DataTable();
                        sda.Fill(dtCols);
                        for (int i = 0; i < dtCols.Rows.Count; i++)
                        {
                            TBCOL col = new TBCOL
                            {
                                TBCOLNAME = dtCols.Rows[i]["TBCOLNAME"].ToString(),
                                DISPNAME = dtCols.Rows[i]["DISPNAME"].ToString(),
                                DATATYPE = dtCols.Rows[i]["DATATYPE"].ToString(),
                                UDTTBCOLUMNAME = dtCols.Rows[i]["UDTTBCOLUMNAME"].ToString(),
                                DEFAULTVALUE = dtCols.Rows[i]["DEFAULTVALUE"].ToString(),
                                PRIMARYKEY = Convert.ToInt32(dtCols.Rows[i]["PRIMARYKEY"]),
                                NOTNULL = Convert.ToInt32(dtCols.Rows[i]["NOTNULL"]),
                                SIZE = Convert.ToInt32(dtCols.Rows[i]["SIZE"]),
                                PRECISION = Convert.ToInt32(dtCols.Rows[i]["PRECISION"]),
                                DECIMALS = Convert.ToInt32(dtCols.Rows[i]["DECIMALS"]),
                                AUTOINCREMENT = Convert.ToInt32(dtCols.Rows[i]["AUTOINCREMENT"]),
                                AUTOINCREMENTSEED = Convert.ToInt32(dtCols.Rows[i]["AUTOINCREMENTSEED"]),
                                AUTOINCREMENTSTEP = Convert.ToInt32(dtCols.Rows[i]["AUTOINCREMENTSTEP"]),
                                ORDERINDEX = Convert.ToInt32(dtCols.Rows[i]["ORDERINDEX"]),
                                COLDATATYPESET = dtCols.Rows[i]["COLDATATYPESET"].ToString(),
                                CANEDIT = Convert.ToInt32(dtCols.Rows[i]["CANEDIT"]),
                                READONLYREG = dtCols.Rows[i]["READONLYREG"].ToString()
                            };
                            tbcols.Add(col);
                        }
                        //添加新表和字段
                        string cmdSqlAddCol = "insert into MIS_TBCOL(TB_OID,CREATETIME,CREATORID,OID,TBCOLNAME,DISPNAME,DATATYPE," +
                            "UDTTBCOLUMNAME,DEFAULTVALUE,PRIMARYKEY,NOTNULL,SIZE,PRECISION,DECIMALS,AUTOINCREMENT,AUTOINCREMENTSEED," +
                            "AUTOINCREMENTSTEP,ORDERINDEX,COLDATATYPESET,CANEDIT,READONLYREG) " +
                            "values(:TB_OID,:CREATETIME,:CREATORID,:OID,:TBCOLNAME,:DISPNAME,:DATATYPE," +
                            ":UDTTBCOLUMNAME,:DEFAULTVALUE,:PRIMARYKEY,:NOTNULL,:SIZE,:PRECISION,:DECIMALS,:AUTOINCREMENT,:AUTOINCREMENTSEED,:AUTOINCREMENTSTEP," +
                            ":ORDERINDEX,:COLDATATYPESET,:CANEDIT,:READONLYREG)";
                        string cmdSqlAddTb = "insert into MIS_TB(CREATETIME,CREATORID, CATALOGOID,OID,TABLENAME,DISPNAME,ECO_CATALOGOIDPATH) values(:CREATETIME,:CREATORID,:CATALOGOID,:OID,:TABLENAME,:DISPNAME,:ECO_CATALOGOIDPATH)";

                        // OleDb binds parameters by position, so the order of the Add calls must
                        // match the order of the placeholders in cmdSqlAddCol.
                        OleDbCommand newCmdCol = new OleDbCommand(cmdSqlAddCol, (OleDbConnection)_dbHelper.ActiveConnection);
                        newCmdCol.Transaction = cmd.Transaction;
                        newCmdCol.Parameters.Add("TB_OID", OleDbType.Integer);
                        newCmdCol.Parameters.Add("CREATETIME", OleDbType.Date);
                        newCmdCol.Parameters.Add("CREATORID", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("OID", OleDbType.Integer);
                        newCmdCol.Parameters.Add("TBCOLNAME", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("DISPNAME", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("DATATYPE", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("UDTTBCOLUMNAME", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("DEFAULTVALUE", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("PRIMARYKEY", OleDbType.Integer);
                        newCmdCol.Parameters.Add("NOTNULL", OleDbType.Integer);
                        newCmdCol.Parameters.Add("SIZE", OleDbType.Integer);
                        newCmdCol.Parameters.Add("PRECISION", OleDbType.Integer);
                        newCmdCol.Parameters.Add("DECIMALS", OleDbType.Integer);
                        newCmdCol.Parameters.Add("AUTOINCREMENT", OleDbType.Integer);
                        newCmdCol.Parameters.Add("AUTOINCREMENTSEED", OleDbType.Integer);
                        newCmdCol.Parameters.Add("AUTOINCREMENTSTEP", OleDbType.Integer);
                        newCmdCol.Parameters.Add("ORDERINDEX", OleDbType.Integer);
                        newCmdCol.Parameters.Add("COLDATATYPESET", OleDbType.VarChar);
                        newCmdCol.Parameters.Add("CANEDIT", OleDbType.Integer);
                        newCmdCol.Parameters.Add("READONLYREG", OleDbType.VarChar);
                        // Prepared once and then run once per column, with only the parameter
                        // values changing.
                        newCmdCol.Prepare();
                        // As above, the parameter order must follow the placeholder order in
                        // cmdSqlAddTb.
                        OleDbCommand newCmdTb = new OleDbCommand(cmdSqlAddTb, (OleDbConnection)_dbHelper.ActiveConnection);
                        newCmdTb.Transaction = newCmdCol.Transaction;
                        newCmdTb.Parameters.Add("CREATETIME", OleDbType.Date);
                        newCmdTb.Parameters.Add("CREATORID", OleDbType.VarChar);
                        newCmdTb.Parameters.Add("CATALOGOID", OleDbType.Integer);
                        newCmdTb.Parameters.Add("OID", OleDbType.Integer);
                        newCmdTb.Parameters.Add("TABLENAME", OleDbType.VarChar);
                        newCmdTb.Parameters.Add("DISPNAME", OleDbType.VarChar);
                        newCmdTb.Parameters.Add("ECO_CATALOGOIDPATH", OleDbType.VarChar);
                        newCmdTb.Prepare();

                        long oidTb, oidCol;
                        // The table row is inserted first, so every column row can point to its
                        // new OID through TB_OID.
                        oidTb = UID.GetNextUID();
                        newCmdTb.Parameters["CREATETIME"].Value = DateTime.Now;
                        newCmdTb.Parameters["CREATORID"].Value = userOID;
                        newCmdTb.Parameters["CATALOGOID"].Value = catOID;
                        newCmdTb.Parameters["OID"].Value = oidTb;
                        // The stored name is prefix plus entered text, e.g. "03" + "Orders" gives
                        // "03Orders"; the display name keeps only the entered text.
                        newCmdTb.Parameters["TABLENAME"].Value = tbNamePre + txtNewTbName.Text;
                        newCmdTb.Parameters["DISPNAME"].Value = txtNewTbName.Text;
                        newCmdTb.Parameters["ECO_CATALOGOIDPATH"].Value = newCatOIDPath;
                        newCmdTb.ExecuteNonQuery();
                        foreach (TBCOL item in tbcols)
                        {
                            // Each copied column gets its own new OID, and its other metadata is
                            // carried over unchanged from the source column.
                            oidCol = UID.GetNextUID();
                            newCmdCol.Parameters["TB_OID"].Value = oidTb;
                            newCmdCol.Parameters["CREATETIME"].Value = DateTime.Now;
                            newCmdCol.Parameters["CREATORID"].Value = userOID;
                            newCmdCol.Parameters["OID"].Value = oidCol;
                            newCmdCol.Parameters["TBCOLNAME"].Value = item.TBCOLNAME;
                            newCmdCol.Parameters["DISPNAME"].Value = item.DISPNAME;
                            newCmdCol.Parameters["DATATYPE"].Value = item.DATATYPE;
                            newCmdCol.Parameters["UDTTBCOLUMNAME"].Value = item.UDTTBCOLUMNAME;
                            newCmdCol.Parameters["DEFAULTVALUE"].Value = item.DEFAULTVALUE;
                            newCmdCol.Parameters["PRIMARYKEY"].Value = item.PRIMARYKEY;
                            newCmdCol.Parameters["NOTNULL"].Value = item.NOTNULL;
                            newCmdCol.Parameters["SIZE"].Value = item.SIZE;
                            newCmdCol.Parameters["PRECISION"].Value = item.PRECISION;
                            newCmdCol.Parameters["DECIMALS"].Value = item.DECIMALS;
                            newCmdCol.Parameters["AUTOINCREMENT"].Value = item.AUTOINCREMENT;
                            newCmdCol.Parameters["AUTOINCREMENTSEED"].Value = item.AUTOINCREMENTSEED;
                            newCmdCol.Parameters["AUTOINCREMENTSTEP"].Value = item.AUTOINCREMENTSTEP;
                            newCmdCol.Parameters["ORDERINDEX"].Value = item.ORDERINDEX;
                            newCmdCol.Parameters["COLDATATYPESET"].Value = item.COLDATATYPESET;
                            newCmdCol.Parameters["CANEDIT"].Value = item.CANEDIT;
                            newCmdCol.Parameters["READONLYREG"].Value = item.READONLYREG;
                            newCmdCol.ExecuteNonQuery();
                        }

                        // The commit happens only after every column insert has succeeded.
                        cmd.Transaction.Commit();

                        // The name box is cleared only after a successful copy, so the entry stays
                        // for correction when the copy fails.
                        txtNewTbName.Text = "";
                        ShowOK("表复制完成!");
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading or inserting rolls back all writes, and the
                        // exception text is shown to the user.
                        cmd.Transaction.Rollback();
                        ShowMessage(ex.Message);
                    }
                }
            }
            else
                ShowMessage("未指定复制数据表的目的地!");
        }
    }

    /// <summary>
    /// Stores the catalog chosen on the client in the hidden field and shows its path; the next OK
    /// postback reads the hidden field.
    /// </summary>
    protected void btnSelCat_Click(object sender, EventArgs e)
    {
        hdtxtCatOID.Value = Request.Form["selCatOID"];
        txtToCatPath.Text = Request.Form["selCatPath"];
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
    }
    #endregion

}

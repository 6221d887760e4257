/*
 * Imports rows from an uploaded Excel file into the table named by the tb query value. The table
 * is looked up among the tables the user can view, and its importable columns are its schema
 * columns minus the built-in ones. Page_Load rejects unknown tables, tables with no importable
 * columns and tables the user can't modify. btnUpload_Click saves the upload to a temp file, reads
 * its first sheet, matches sheet columns to importable columns by position and inserts every row
 * in one transaction with consecutive OIDs. After commit it logs the import, registers a
 * notification and closes the window; a failure rolls back and shows its message in lbErr.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using norviNia.Core;
using norviNia.Core.Database;

using System.IO;

using System.Configuration;

public partial class mis_data_imp : BasePageMIS
{
    private misCanViewTableInfo _curMisTb;
    private List<MisColumnSchema> _impColSchemas;
    /// <summary>
    /// Columns named here are left out of impColSchemas, so they are never read from the sheet.
    /// </summary>
    List<string> builtInCols = NewAssistant.xbizDataBuiltInCols;
    /// <summary>
    /// 当前数据表信息
    /// </summary>
    private misCanViewTableInfo curMisTb
    {
        get
        {
            // The tb value must equal the tbName of a table in misCanViewTables; otherwise the
            // field stays null and both Page_Load and btnUpload_Click stop early.
            if (_curMisTb == null)
            {
                // Appending an empty string turns a missing tb parameter into "", so the lookup is
                // skipped.
                string  tbn = this.Request.QueryString["tb"] + "";
                if (tbn != "")
                {
                    List<misCanViewTableInfo> misTbs = this.misCanViewTables;
                    foreach (misCanViewTableInfo mt in misTbs)
                    {
                        if (mt.tbName == tbn) { _curMisTb = mt; break; }
                    }
                }
            }
            return _curMisTb;
        }
    }
    /// <summary>
    /// 可导入的字段
    /// </summary>
    private List<MisColumnSchema> impColSchemas
    {
        get
        {
            // Built once, in schema order; that order is the column order expected in the sheet
            // and the order used in the insert statement. It dereferences curMisTb, which is why
            // Page_Load checks curMisTb first.
            if (_impColSchemas == null)
            {
                _impColSchemas = new List<MisColumnSchema>();
                foreach (MisColumnSchema mcs in this.curMisTb.colSchemas)
                {
                    if (builtInCols.Contains(mcs.Name)) continue;
                    _impColSchemas.Add(mcs);
                }
            }
            return _impColSchemas;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.curMisTb == null)
        {
            NewAssistant.ClearResponseAndShowError(Response, "数据表未知。");
            return;
        }
        if (this.impColSchemas.Count == 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "无法执行导入操作：未找到字段信息。");
            return;
        }

        // Modification rights are checked after the table and its columns are found, so a
        // read-only user sees a denial instead of the form.
        if (!this.curMisTb.canMod)
        {
            NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
            return;
        }
        if (!IsPostBack)
        {
            // Only the first load shows the configured tip; a missing misimptip setting yields an
            // empty label.
            lbErr.Text = ConfigurationManager.AppSettings["misimptip"] + "";
        }
    }
    /// <summary>
    /// 上传文件并开始执行导入操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // Re-checked here so the handler itself refuses to import into an unknown or read-only
        // table.
        if (this.curMisTb == null || !this.curMisTb.canMod) return;
        this.lbErr.Text = "";
        string fn = "";
        DbConnection dbConn = null;
        DbTransaction dbTran = null;
        DataTable importTable = null;
        try
        {
            #region 文件保存、验证及整理
            if (!this.fupFile1.HasFile || string.IsNullOrEmpty(this.fupFile1.FileName))
                throw new Exception("请选取文件。");
            if (this.fupFile1.PostedFile.ContentLength == 0)
                throw new Exception("选取的文件无效：文件大小为0。");

            string fileExt = Path.GetExtension(this.fupFile1.FileName);
            if (string.IsNullOrEmpty(fileExt) || (fileExt.ToLower() != ".xls" && fileExt.ToLower() != ".xlsx"))
                throw new FileNotFoundException("选取的文件无效：文件类型未知或不被支持。");

            try
            {
                if (!Directory.Exists(NewAssistant.TmpDir))
                {
                    Directory.CreateDirectory(NewAssistant.TmpDir);//尝试创建文件存储目录
                }
                // The temp name combines the user OID with the time of day; for example, user 42
                // uploading .xls at 14:03:05 gives misimp42140305.xls in TmpDir.
                fn = String.Format("{0}\\misimp{1}{2}{3}",
                    NewAssistant.TmpDir
                    , NewAssistant.CurrentUserOID
                    , DateTime.Now.ToString("HHmmss")
                    , fileExt);
                fupFile1.PostedFile.SaveAs(fn);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("无法存储文件：{0}", ex.Message));
            }

            importTable = NewAssistant.getFirstSheetDataInExcelFile(fn, this.chkHDR.Checked);

            if (importTable.Rows.Count == 0)
                throw new Exception("Excel文件中未找到数据记录。");
            // Sheet columns are matched to importable columns by position only, so the counts must
            // be equal; headers and names are not compared.
            if (importTable.Columns.Count != this.impColSchemas.Count) //字段数及字段类型应与数据库中的表结构中导入类型相一致
                throw new Exception(string.Format("Excel文件中的字段个数({0})与数据库表结构里的({1})不一致。", importTable.Columns.Count, this.impColSchemas.Count));

            // A maxImportRows of zero or less turns the row limit off.
            if (NewAssistant.maxImportRows > 0)
                if (importTable.Rows.Count > NewAssistant.maxImportRows)
                    throw new Exception("Excel文件中记录数过多，请拆分后再分别导入。");
            #endregion

            #region 构建SQL执行导入
            // The page assigns OIDs itself: an empty table gives DBNull and starts at 1, a maximum
            // of 57 starts at 58, and each inserted row takes the next value.
            long maxoid = 1L;
            object tmpo = dbHelper.ExecuteScalar(String.Format("select max(oid) from {0}", this.curMisTb.tbName));
            if (tmpo != null && tmpo !=DBNull.Value ) 
                maxoid = Convert.ToInt64(tmpo) + 1L;

            dbConn = dbHelper.CreateConnection(); dbConn.Open();
            DbCommand dbCmd = dbConn.CreateCommand();
            // All inserts share one transaction, so a failing row leads to a rollback and leaves
            // the table unchanged.
            dbTran = dbConn.BeginTransaction();
            dbCmd.Transaction = dbTran;

            string fields = "";
            foreach (MisColumnSchema mcs in this.impColSchemas)
            {
                if (fields == "") fields = mcs.Name;
                else fields += "," + mcs.Name;
            }

            // The column list is fixed here, and the placeholders are filled per row: {0} is the
            // OID, {1} the row's values, and {2} the user name, used for both creator and last
            // updater.
            fields = string.Format("insert into {0}(OID,{1},CREATOR,CREATETIME,LASTUPDUSER,LASTUPDTIME) ",
                this.curMisTb.tbName, fields);
            // Only the current-time function differs between Oracle and other databases.
            if (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                fields += "values({0},{1},'{2}',sysdate,'{2}',sysdate)";
            }
            else
            {
                fields += "values({0},{1},'{2}',getdate(),'{2}',getdate())";
            }

            for (int row = 0; row < importTable.Rows.Count; row++)
            {
                DataRow dr = importTable.Rows[row];
                string values = "";
                for (int col = 0; col < this.impColSchemas.Count; col++)
                {
                    MisColumnSchema mcs = this.impColSchemas[col];
                    // Each cell is trimmed, so blank or whitespace-only cells reach the converters
                    // as an empty string.
                    string val = dr[col].ToString().Trim();
                    try
                    {
                        // A cell that the Excel reader already typed as DateTime takes the date
                        // path when the column is a date column; every other cell is converted
                        // from its text.
                        if (val != "" && dr[col] is DateTime && mcs.ECOType == norviNiaDataType.DateTime)
                        {
                            // MinValue and MaxValue are treated as empty dates: written as null,
                            // or rejected when the column does not allow nulls.
                            if ((DateTime)dr[col] == DateTime.MinValue || (DateTime)dr[col] == DateTime.MaxValue)
                            {
                                if (mcs.AllowDBNull == false)
                                    throw new Exception(string.Format("必须给【{0}】输入值。", mcs.CNName));
                                val = "null";
                            }
                            else
                            {
                                val = PublicAssistant.GetStringToDateTimeExp((DateTime)dr[col]);
                            }
                        }
                        else
                        {
                            // getValFromInputString produces the typed value. DBNull becomes an
                            // unquoted null, BigInt values are written bare, dates go through the
                            // date expression helper, and everything else goes to the quoting
                            // helper with all three options on.
                            object valObj = mcs.getValFromInputString(val);
                            if (valObj == DBNull.Value) val = "null";
                            else if (mcs.ECOType ==  norviNiaDataType.BigInt)
                            {
                                val =  valObj.ToString();
                            }
                            else if (mcs.ECOType == norviNiaDataType.DateTime)
                            {
                                val = PublicAssistant.GetStringToDateTimeExp((DateTime)valObj);//数据库无关的日期时间写 SQL insert语句时转义符
                            }
                            else
                            {
                                val = PublicAssistant.FormatValStringForDBInsert(val, true, true, true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rewraps the error with 1-based positions; for example, row index 0 and
                        // column index 2 appear as 第1行第3列.
                        throw new Exception(string.Format("请检查Excel数据(第{0}行第{1}列)，错误信息：{2}", row + 1, col + 1, ex.Message));
                    }
                    if (values == "") values = val;
                    else values += "," + val;
                }
                //下面这句，数据库无关，日期格式是没问题
                dbCmd.CommandText = string.Format(fields, maxoid++, values, (NewAssistant.CurrentUserCNName + "").Replace("'", "''"));
                try
                {
                    dbCmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Statement errors name only the row, since one statement covers all of that
                    // row's columns.
                    throw new Exception(string.Format("请检查Excel数据(第{0}行)，错误信息：{1}", row + 1, ex.Message));
                }
            }
            dbTran.Commit();
            // Cleared after commit so the catch block won't roll back once the rows are committed.
            dbTran = null;
            #endregion

            #region 执行成功：写日志并通知
            string opnrs = string.Format("{0}条", importTable.Rows.Count);//导入操作的日志不关心具体的值
            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "协作门户", curMisTb.tbName, "导入", "", opnrs);
            
            string msg = string.Format("成功导入{0}条记录。", importTable.Rows.Count);
            // A failure to register the notification does not undo the import; its message is
            // appended to the success text.
            try
            {
                string title = string.Format("{0}【{1}】{2}数据提醒", NewAssistant.misModuleName, this.curMisTb.tbCNName, "导入");
                string content = string.Format("用户 {0} 于 {1} 往【{2}】中导入了 {3} 条{4}。", NewAssistant.CurrentUserCNName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), this.curMisTb.tbCNName, importTable.Rows.Count, fkTip);
                hdbll.RegMISEmail(NewAssistant.CurrentUserOID, curMisTb.catOID, 0L, title, content, sendIMWhenMod, sendSMSWhenMod);
            }
            catch (Exception ex)
            {
                msg += string.Format("\r\n但未能注册需要发送的电子邮件，错误信息：\r\n{0}", ex.Message);
            }
            NewAssistant.CloseWindow(this, msg, "1");//执行“关闭”
            #endregion
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // A ThreadAbortException is caught just above and ignored, so only other exceptions
            // roll back and fill lbErr.
            if (dbTran!=null)  dbTran.Rollback();
            string msg = "导入失败：" + ex.Message;
            // When the message contains this format error text, a hint is added telling the user
            // to re-save the file as .xls.
            if (msg.IndexOf("外部表不是预期的格式") >= 0)
            {
                msg = msg + "若导入的是之前下载的数据文件，请先用Excel打开该文件，并另存为[.XLS]文件后再执行导入操作。";
            }
            this.lbErr.Text = msg;
        }
        finally
        {
            // Cleanup runs on every path: the connection is closed if open, the temp file is
            // deleted with any errors ignored, and the sheet table is cleared and disposed.
            if (dbConn != null && dbConn.State == ConnectionState.Open) dbConn.Close();
            try
            {
                if (fn!="" && File.Exists(fn)) File.Delete(fn);
            }
            catch { }
            if (importTable != null)
            {
                importTable.Clear(); importTable.Dispose();
                importTable = null;
            }
        }
    }
}

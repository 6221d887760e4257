/*
 * Shows a one-record input card for a business table named in the query string, and saves it as a
 * new row or as changes to an existing row under the current work item. Page_Load checks the query
 * values, chooses add or edit wording, then initinputui builds the card, filling it from the row
 * that matches the key condition when one is given. btnOK_Click reloads the work item, reads and
 * checks each input control against the column schema, checks for a duplicate key, and writes the
 * row through a data adapter inside a transaction. The column schema table is cached in session by
 * xbizSchemas and used by every step. isAdding, derived from pkFilter and isCopying, decides
 * insert versus update everywhere.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;

public partial class xforms_xbizrec : BasePageV3
{
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlTable tbCard;
    protected HtmlForm form1;

    protected String xbizName;  //浏览器传入
    private long performerPostOID;  //浏览器传入
    private long assignOID;     //浏览器传入
    private String pkFilter;     //浏览器传入，where子句格式

    /// <summary>
    /// Parsed from the "copy" query value; a nonzero value without "pks" is rejected in Page_Load.
    /// </summary>
    protected int isCopying;    //1/0  1 手动从用户界面复制录入   0 未复制(添加/编辑)

    /// <summary>
    /// System columns that get no input control; btnOK_Click skips them when reading inputs and
    /// fills some of them in code.
    /// </summary>
    private List<String> builtInCols;

    protected string cfmmsg;//对话提示语

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Response.Cache.SetExpires(DateTime.Now);
        this.Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Prefixing "" turns a missing query value into an empty string, so Trim and ToUpper don't
        // fail on null.
        this.xbizName = "" + base.Request.QueryString["xbiz"];
        xbizName = xbizName.Trim().ToUpper();
        // A failed TryParse leaves 0; for assign that is rejected below, but performerPostOID is
        // not checked.
        long.TryParse(base.Request.QueryString["post"], out performerPostOID);
        long.TryParse(base.Request.QueryString["assign"], out assignOID);
        pkFilter = "" + base.Request.QueryString["pks"];
        int.TryParse(base.Request.QueryString["copy"], out isCopying);

        // Refuses the request when no user is signed in, there is no work item, or the name breaks
        // the pattern (for example "XBIZ_ORDER" passes but "XBIZ_A B" fails, since a space isn't
        // in [\w$#]). It also refuses a copy that has no key.
        if (NewAssistant.CurrentUserOID <= 0 || assignOID <= 0 || !xbizName.StartsWith("XBIZ_")
            || !System.Text.RegularExpressions.Regex.IsMatch(xbizName, @"^XBIZ_[\w$#]+$")
            || (isCopying != 0 && pkFilter == ""))
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // The key condition is taken as SQL only as the list writes it for a row of the table (xbiztb.aspx); another finds no row.
        if (pkFilter != "" && !_dbHelper.ExecuteDataTable("select * from " + xbizName).Rows.Cast<DataRow>().Any(r => xforms_xbiztb.pkFilter(xbizSchemas, r) == pkFilter))
        {
            // "1 = 2" matches no row, so initinputui reports the record as deleted and disables
            // saving.
            pkFilter = "1 = 2";
        }

        // Copying counts as adding, so a copy is saved as a new row.
        if (this.isAdding)
        {
            cfmmsg = "确定添加吗？";
            btnOK.Text = "确定添加";
        }
        else
        {
            cfmmsg = "确定修改吗？";
            btnOK.Text = "确定修改";
        }

        this.builtInCols = NewAssistant.xbizDataBuiltInCols;

        // The input controls are created in code, so the card must be rebuilt on every request,
        // postbacks included, for btnOK_Click's FindControl to find them.
        this.initinputui();
    }

    //--------------------------------------------------
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private HandlerBll hdbll = new HandlerBll();
    private ADClass2 ad = new ADClass2();

    /// <summary>
    /// For example, column NAME gives the control ID "_xbizcol_NAME"; the card builder and
    /// FindControl use the same format, so the two must stay in step.
    /// </summary>
    private string ctrlIDFmt = "_xbizcol_{0}";
    private string noDefValTip = "<未取到默认值,请联系管理员检查字段设置>";

    protected void btnOK_Click(object sender, EventArgs e)
    {
        DbConnection conn = null;
        DbTransaction trans = null;
        try
        {
            //----获取当前工作项----
            var assign = hdbll.GetWorkItem(assignOID, false, false, false);
            if (assign == null) throw new Exception(hdbll.Error);
            // Editing is allowed only while the process and the activity are both running and the
            // assignment is Assigned or LimitAssigned.
            if (assign.ProcState != ProcessState.Running ||
                assign.ActState != ActivityState.Running || (assign.State != AssignmentState.Assigned && assign.State != AssignmentState.LimitAssigned))
            {
                throw new Exception("当前工作项已不可编辑。");
            }
            //----遍历表定义-中的字段，读取页面输入值----
            var schemaList = new List<XBizColumnSchema>();//字段列表
            var valueMap = new Dictionary<string, object>();//字段值映射
            var columnCNNameMap = new Dictionary<string, string>();//字段名称映射
            bool fatalUIErr = false;
            bool pkisExist = false;
            foreach (DataRow r in this.xbizSchemas.Rows)
            {
                var schema = new XBizColumnSchema(r);
                // Marks a table keyed by OID; such tables skip the duplicate-key query, and on
                // Oracle get a new OID in code.
                if (schema.Name == "OID" && schema.IsKey) pkisExist = true;
                schemaList.Add(schema);
                columnCNNameMap.Add(schema.Name, schema.CNName);

                // Built-in and expression columns have no control and no entry in valueMap; the
                // later loops skip the same set, so their valueMap lookups find a value.
                if (builtInCols.Contains(schema.Name) || schema.ColExp != "") continue;

                string ctrlID = string.Format(ctrlIDFmt, schema.Name);
                Control ctrl = base.FindControl(ctrlID);
                if (ctrl == null) throw new Exception(string.Format("未找到字段 {0}({1}) 的输入控件。", schema.CNName, schema.Name));

                string stringInput = "";
                if (ctrl is TextBox) stringInput = ((TextBox)ctrl).Text;
                else if (ctrl is DropDownList) stringInput = ((DropDownList)ctrl).SelectedValue;
                else throw new Exception(string.Format("无法识别字段 {0}({1}) 的输入控件。", schema.CNName, schema.Name));

                //基本类型验证
                string checkMsg = schema.checkInputString(stringInput, null);
                // A bad field doesn't stop the loop, so each bad field gets its own red label
                // before the return below.
                if (checkMsg == null) valueMap[schema.Name] = schema.getInputVal(stringInput);
                else
                {
                    fatalUIErr = true;
                    Label lb = new Label();
                    lb.Text = checkMsg;
                    lb.ForeColor = System.Drawing.Color.Red;
                    ctrl.Parent.Controls.Add(lb);//换行-下一格显示
                }
            }
            // Returning here re-renders the page with the labels and writes nothing.
            if (fatalUIErr) return;

            //----数据库存储----
            string pkSql = "";//本次保存的主键，SQL where格式
            string pkDesc = "";//本次保存的主键说明

            // Rules run in a second pass because validatRules gets the whole valueMap and
            // schemaList, so all values must be parsed first.
            foreach (XBizColumnSchema s in schemaList)
            {
                if (builtInCols.Contains(s.Name) || s.ColExp != "") continue;

                if (s.IsKey)
                {
                    // With key columns A and B, pkSql becomes "<A expression> and <B expression>",
                    // and pkDesc joins their descriptions with ", ".
                    string key = s.getColEQExp(valueMap[s.Name]);
                    if (pkSql == "") pkSql = key;
                    else pkSql += " and " + key;
                    //
                    key = s.getColEQExpDesc(valueMap[s.Name]);
                    if (pkDesc == "") pkDesc = key;
                    else pkDesc = pkDesc + ", " + key;
                }

                //字段规则验证
                string checkMsg = s.validatRules(valueMap, schemaList);
                if (checkMsg != null)
                {
                    fatalUIErr = true;
                    string ctrlID = string.Format(ctrlIDFmt, s.Name);
                    Control ctrl = base.FindControl(ctrlID);
                    if (ctrl == null) throw new Exception(string.Format("未能识别字段 {0}({1}) 的输入控件。", s.CNName, s.Name));

                    Label lb = new Label();
                    lb.Text = checkMsg;
                    lb.ForeColor = System.Drawing.Color.Red;
                    ctrl.Parent.Controls.Add(lb);//换行-下一格显示
                }
            }
            if (fatalUIErr) return;
            //----------------------

            if (!pkisExist)
            {
                // An edit whose key string still equals the filter it was opened with skips the
                // check, so the record is not counted as its own duplicate.
                if (isAdding || pkFilter != pkSql)
                {
                    //判断主键存在
                    string sql = string.Format("select count(*) from {0} where {1}", xbizName, pkSql);
                    if (Convert.ToInt32(this._dbHelper.ExecuteScalar(sql)) > 0)
                    {
                        string err = string.Format("保存失败：已经存在相同主键的记录。\r\n({0})\r\n", pkDesc);
                        if (isAdding && (isCopying != 0)) err = err + "(复制记录时主键字段值必须重新设置)\r\n";
                        err = err + "(若此时您并没有看到该记录，说明其他人已经录入了，只是没有对您公开)";
                        throw new Exception(err);
                    }
                }
            }
            //开启事务
            conn = this._dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            trans = conn.BeginTransaction();
            cmd.Transaction = trans;
            //选出必要的行，添加OID，
            if (isAdding)
            {
                // "1 = 2" loads only the table structure, so the adapter has the columns for the
                // new row.
                cmd.CommandText = string.Format("select * from {0} where 1 = 2", xbizName);
            }
            else
            {
                // The row is loaded by the original key filter, so a changed key value is saved as
                // an update of that same row.
                cmd.CommandText = string.Format("select * from {0} where {1}", xbizName, pkFilter);
            }

            DbDataAdapter da = this._dbHelper.GetDataAdapter(cmd);
            var dbCommandBuilder = this._dbHelper.GetCommandBuilder(da);
            DataSet ds = new DataSet();
            da.Fill(ds, "TbToUpdate");
            DataRow dr;
            if (isAdding)
            {
                dr = ds.Tables[0].NewRow();
                //----添加系统控制项的值----
                //新增-全局OID
                if (pkisExist && this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    dr["OID"] = PublicAssistant.NewOracleXBIZOID();
                }
                //创建人 创建时间 委托人 岗位部门 流程 状态
                dr["CREATORASSIGNOID"] = assignOID;
                dr["CREATOROID"] = assign.PerformerOID;
                dr["CREATETIME"] = DateTime.Now;
                dr["CONSIGNEROID"] = assign.ConsignerOID > 0 ? (object)assign.ConsignerOID : DBNull.Value;
                dr["POSTDEPTOID"] = ad.GetPostDeptOID(assign.PerformerPostOID);
                dr["PROCOID"] = assign.ProcessOID;
                dr["STATE"] = 2;
            }
            else
            {
                if (ds.Tables[0].Rows.Count == 0) throw new Exception("无法保存编辑：该记录可能已被其他用户删除。");
                // The PROCOID values are compared as strings; a row from another process is
                // refused.
                if (Convert.ToString(ds.Tables[0].Rows[0]["PROCOID"]) != assign.ProcessOID.ToString()) throw new Exception("无法保存编辑：该记录不属于此业务。");
                if (ds.Tables[0].Rows.Count > 1) throw new Exception("无法保存编辑：找到多条相同主键的记录。");

                dr = ds.Tables[0].Rows[0];
            }
            //给字段赋新值
            foreach (XBizColumnSchema s in schemaList)
            {
                if (builtInCols.Contains(s.Name) || s.ColExp != "") continue;

                // Overwrites each input column with its parsed value; for a copy, the card's
                // starting values came from the source row.
                dr[s.Name] = valueMap[s.Name];
            }
            //最近更新项
            dr["LASTUPDUSEROID"] = assign.PerformerOID;
            dr["LASTUPDASSIGNOID"] = assignOID;
            dr["LASTUPDTIME"] = DateTime.Now;
            //执行更新
            if (isAdding) ds.Tables[0].Rows.Add(dr);

            da.Update(ds, "TbToUpdate");
            trans.Commit();
            // Clearing trans keeps the catch block from rolling back a transaction that is already
            // committed.
            trans = null;
            // After a successful save, asks the parent window to reload.
            base.ClientScript.RegisterClientScriptBlock(GetType(), "savedokJS", string.Format(NewAssistant.JSFormatString, "window.parent.onreload();"));
        }
        catch (Exception ex)
        {
            // Every failure, including the state and duplicate-key checks, is shown as an alert;
            // rollback happens only if the transaction was started.
            if (trans != null) trans.Rollback();
            NewAssistant.Alert(this, ex.Message);
        }
        finally
        {
            if (conn != null && conn.State == ConnectionState.Open) conn.Close();
        }//结束事务
    }

    private void initinputui()
    {
        try
        {
            // Three columns are used only when there are more than 20 fields and the screen is at
            // least 1366 wide; otherwise two.
            int updateColCount = 2;
            if (xbizSchemas.Rows.Count > 20)
                if (NewAssistant.ClientScreenWidth >= 1366) updateColCount = 3;
            DataRow defaultRows = null;
            if (pkFilter != "")
            {
                DataSet ds = this._dbHelper.ExecuteDataSet(string.Format("select * from {0} where {1}", xbizName, pkFilter));
                // The message says copy or edit to match the request.
                if (ds.Tables[0].Rows.Count == 0) throw new Exception("无法" + (isCopying != 0 ? "复制" : "编辑") + "：该记录可能已被其他用户删除。");
                if (ds.Tables[0].Rows.Count > 1) throw new Exception("无法" + (isCopying != 0 ? "复制" : "编辑") + "：找到多条相同主键的记录。");
                defaultRows = ds.Tables[0].Rows[0];
            }
            // Mode 1 builds an add or copy card and mode 2 an edit card; defaultRows is null for a
            // plain add.
            this.ad.constructCardUI(xbizName, (isAdding ? 1 : 2), tbCard, updateColCount, ctrlIDFmt, builtInCols, this, assignOID, performerPostOID,
                noDefValTip, xbizSchemas, defaultRows, null, false, this.ddlOnSelectedIndexChanged);
        }
        catch (Exception ex)
        {
            // On any failure, saving is disabled and the card is replaced by one red cell with the
            // message.
            btnOK.Enabled = false;
            tbCard.Rows.Clear();
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            cell.Attributes["class"] = "inputTDCtrl2";
            cell.Style["color"] = "red";
            // The message is escaped for HTML first, then its line breaks become <br />.
            cell.InnerHtml = NewAssistant.ReplaceForInnerText(ex.Message).Replace("\r\n", "<br />");
            row.Cells.Add(cell);
            tbCard.Rows.Add(row);
        }
    }

    //dropdownlist 引发的时间
    protected void ddlOnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (sender == null || !(sender is DropDownList)) return;
        DropDownList sc = (DropDownList)sender;
    }

    //--------------------------------------
    //session key 名称生成
    protected string SchemasSSkeyname
    {
        get
        {
            // The key includes the table name, so each table's schema is cached separately within
            // one session.
            return "__xbizsc_" + xbizName;
        }
    }

    //--结构-持久化到session var
    private DataTable xbizSchemas//整个生命周期都会用到
    {
        get
        {
            // The first read loads and stores the schema; later reads in the session return the
            // cached table until the setter removes it.
            if (Session[SchemasSSkeyname] == null)
            {
                DataTable it = ad.getFormattedSchemaTable(this.xbizName);
                Session[SchemasSSkeyname] = it;
                return it;
            }
            else
            {
                return (DataTable)Session[SchemasSSkeyname];
            }
        }
        set
        {
            // Setting null clears and disposes the cached table and removes the key, so the next
            // read loads it again.
            if (value == null)
            {
                // Release current schema data
                if (Session[SchemasSSkeyname] != null)
                {
                    DataTable schemas = (DataTable)Session[SchemasSSkeyname];
                    schemas.Clear();
                    schemas.Dispose();
                    schemas = null;
                }
                // Remove schema key from session
                Session.Remove(SchemasSSkeyname);
            }
            else
            {
                // Save schema data
                Session[SchemasSSkeyname] = value;
            }
        }
    }//--结构-持久化到session 

    private bool isAdding
    {
        // True for a new record (no key filter) and for a copy; false only for editing an existing
        // row.
        get { return pkFilter == "" || isCopying != 0; }
    }
}

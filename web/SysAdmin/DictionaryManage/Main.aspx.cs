/*
 * Lets a user view and edit the rows of a code table named by the TABLENAME request value. On
 * first load the page checks the name, loads the table's schema into ViewState, and on every
 * request rebuilds template columns from that schema and rebinds the grid from the database. Adds
 * (through the footer row), updates and deletes run only after VerifyData passes, and each becomes
 * SQL text built from the schema's column types and the grid's DataKeys. CON_UNDERLYINGPOSTLEVEL
 * and CON_EVALPROP get extra reference checks before a key change or a delete. CON_EVALPROP also
 * gets a score-scale selector whose change rescales stored scores. The table name, sort settings
 * and current scale survive postbacks only through ViewState.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.Core.Database;
using norviNia.Core;

public partial class DictionaryManage_Main : BasePage
{
    /// <summary>
    /// Set in Page_Load from FindControl("CtrlGrid"), so it is the same control as CtrlGrid; while
    /// it is null, Page_Load skips BindGrid.
    /// </summary>
    public GridView grid;

    /// <summary>
    /// Empty at the start of each request until Page_Load reads it from the request or restores it
    /// from ViewState. It is placed directly into the generated SQL, and the regex check on first
    /// load is what limits its characters.
    /// </summary>
    public string Base_strTbName = "";
    /// <summary>
    /// Left empty except for CON_UNDERLYINGPOSTLEVEL; it is protected so the page markup can read
    /// it.
    /// </summary>
    protected string tipstring = "";

    private DatabaseHelper dbHelper = new DatabaseHelper();

    /// <summary>
    /// VerifyData rejects entered text that contains any of these characters, among them both quote
    /// marks, the semicolon, the angle brackets, the comma and the backslash.
    /// </summary>
    private string nochars = "`~!#$%^&*=+|\\'\";<>,{}/?";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response at once and marking it no-cache stops the browser from showing a
        // stale grid after an edit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Cleared on every request, so a tip shows only on the response for the request that set
        // it.
        TipInfo.Text = "";

        if (!IsPostBack)
        {
            if (Request["TABLENAME"] != null)
            {
                Base_strTbName = Request["TABLENAME"].ToString();

                // Only letters, digits, underscore, dot, dollar and hash pass. For example
                // "CON_EVALPROP" passes, while "CON EVALPROP" fails because of the space and the
                // response is replaced by an error.
                if (!Regex.IsMatch(Base_strTbName, @"^[A-Za-z0-9_.$#]+$"))
                {
                    NewAssistant.ClearResponseAndShowError(Response, "码表名称无效。");
                    return;
                }

                // Every later handler reads the schema back from ViewState["SchemaTable"]. If
                // loading fails, Page_Load returns before TABLENAME is saved, so on later
                // postbacks the table name stays empty and the grid is never bound.
                try
                {
                    //从数据库里取Schema
                    ViewState["SchemaTable"] = new ColumnsBll().GetSchemaTable(Base_strTbName);
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                    return;
                }

                // Postbacks take the table name from here, not from the request.
                SetViewState("TABLENAME", Base_strTbName);
                // Appending "" turns a missing CNNAME into an empty string instead of null.
                string display = Request["CNNAME"] + "";

                // For CON_IMPLEVEL the caption comes from the impLevelText configuration value,
                // not from CNNAME.
                if (Base_strTbName.ToUpper() == "CON_IMPLEVEL")
                {
                    display = Utility.GetNorviNiaWebCfgVal("impLevelText");
                }
                SetNavigateInfo(Base_strTbName, display);
            }

            //以编号升序排序
            if (Base_strTbName.ToUpper() == "CON_EVALPROP")
            {
                // These are set before BindGrid runs below, so the first render is already ordered
                // by CODE ascending; CtrlGrid_Sorting changes the same two ViewState entries
                // later.
                SetViewState("SortExpression", "CODE");
                SetViewState("SortDirection", "ASC");
            }
            //以级别升序排序
            if (Base_strTbName.ToUpper() == "CON_UNDERLYINGPOSTLEVEL")
            {
                SetViewState("SortExpression", "LEVELNO");
                SetViewState("SortDirection", "ASC");                              
            }
        }

        if (FindControl("CtrlGrid") != null)
        {
            grid = FindControl("CtrlGrid") as GridView;
        }

        // On postbacks the field starts empty, so the name saved on first load is restored here.
        if (GetViewState("TABLENAME") != "")
        {
            Base_strTbName = GetViewState("TABLENAME");
        }
        // Columns and data are rebuilt on every request, postbacks included. This step runs before
        // the event handlers, so the footer and edit-row text boxes exist under their column names
        // when those handlers look them up.
        if (grid != null && Base_strTbName != "")
        {
            BindGrid();
        }

        //说明标签
        if (Base_strTbName.ToUpper() == "CON_UNDERLYINGPOSTLEVEL")
        {
            // Usage notes on level numbers shown only for CON_UNDERLYINGPOSTLEVEL.
            tipstring = "级别序号的约定：一般职员岗位的级别代码应为 10，大于 10 的系统将识别为管理职能岗位，值越大表示职位越高。";
            tipstring += "<br />用户需根据企业实际情况由低到高依次分配（1x～7x），例如 2x-科级；3x-处级；4x-总经理级。";
            tipstring += "<br />岗位级别一旦应用（创建了基础岗位、实体岗位），将不能更改删除（名称可以改）。";
        }

        // The scale controls are switched on only on first load; after that their state is carried
        // in ViewState.
        if ((!IsPostBack) && Base_strTbName.ToUpper() == "CON_EVALPROP")
        {
            lbEvalTS.Visible = true;
            ddlEvalTS.Visible = true;
            btnEvalTS.Visible = true;

            string sql;
            // The scale is read from a database function whose name differs between Oracle and SQL
            // Server.
            if (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sql = "select pkg_biz_common.fungetevaltotalscore from dual";
            }
            else
            {
                sql = "select dbo.PKG_BIZ_COMMON_funGetEvalTotalScore()";
            }
            // Stored in ViewState through the property, so btnEvalTS_Click can compare the chosen
            // scale against it on a later postback.
            evalTotalScore = Convert.ToInt32(dbHelper.ExecuteScalar(sql));
            // Maps 100 to index 0, 10 to index 1 and any other value to index 2. For example, a
            // stored total of 5 selects index 2.
            if (evalTotalScore == 100)
            {
                ddlEvalTS.SelectedIndex = 0;
            }
            else if (evalTotalScore == 10)
            {
                ddlEvalTS.SelectedIndex = 1;
            }
            else
            {
                ddlEvalTS.SelectedIndex = 2;
            }
        }
    }


    /// <summary>
    /// Columns must be added before binding, because the rows' controls come from the
    /// TemplateFields that AddGridCols creates.
    /// </summary>
    private void BindGrid()
    {
        AddGridCols(grid);

        BindData(Base_strTbName);
    }
    /// <summary>
    /// Loads every record of the table. When the table is empty, one blank row is added so the grid
    /// still renders a data row and its footer, which holds the text boxes used for adding.
    /// </summary>
    private void BindData(String aTbname)
    {
        
        DataSet ds = new norviNia.EConsole.Business.TablesBll().GetRecords(aTbname);
        if (ds.Tables[0].Rows.Count == 0)
        {
            DataRow newRow = ds.Tables[0].NewRow();
            ds.Tables[0].Rows.Add(newRow);
        }

        DataView dataView = ds.Tables[0].DefaultView;
        // Sorting is applied only when both parts are set, producing a sort string such as "CODE
        // ASC".
        if ((GetViewState("SortExpression") != "") && (GetViewState("SortDirection") != ""))
            dataView.Sort = String.Format("{0} {1}", GetViewState("SortExpression"), GetViewState("SortDirection"));

        grid.DataSource = dataView;
        grid.DataBind();
    }

    /// <summary>
    /// Adds one TemplateField per schema row. The item template shows a Literal with ID "lbl" plus
    /// the column name, and the edit and footer templates show a TextBox whose ID is the base
    /// column name. Key columns are gathered in schema order and become DataKeyNames, and the edit
    /// and delete command columns are appended last.
    /// </summary>
    private void AddGridCols(System.Web.UI.WebControls.GridView aGrid)
    {
        aGrid.Columns.Clear();
        ColumnsBll lb = new ColumnsBll();
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;

        string aKeys = "";
        for (int i = 0; i < dtSchema.Rows.Count; i++)
        {
            DataRow dr = dtSchema.Rows[i];
            string columnName = dr["ColumnName"].ToString();
            string baseColumnName = dr["BaseColumnName"].ToString();
            // Builds a comma-terminated key list, for example "CODE,NAME,".
            if ((bool)dr["IsKey"]) aKeys += baseColumnName + ",";

            TemplateField tf = new TemplateField();
            tf.HeaderText = dr["ColumnName"].ToString();
            tf.ItemTemplate = new GridViewTemplate(DataControlRowType.EmptyDataRow, columnName, baseColumnName);
            tf.EditItemTemplate = new GridViewTemplate(DataControlRowType.DataRow, columnName, baseColumnName);
            tf.FooterTemplate = new GridViewTemplate(DataControlRowType.Footer, columnName, baseColumnName);
            tf.SortExpression = baseColumnName;

            // A key column named OID is hidden; GetInsertSql fills it with a new ID and VerifyData
            // skips it.
            if ((bool)dr["IsKey"] && baseColumnName.ToUpper() == "OID")
            {
                tf.Visible = false;
            }
            aGrid.Columns.Add(tf);
            
        }

        // The footer link clicks the element with id btnAdd in the browser, so the add button must
        // render under exactly that client id.
        CommandField cfEdit = new CommandField();
        cfEdit.HeaderText = "编辑";
        cfEdit.ShowEditButton = true;
        cfEdit.EditText = "编辑";
        cfEdit.UpdateText = "更新";
        cfEdit.CancelText = "取消";
        cfEdit.FooterText = "<a href=\"javascript:document.getElementById('btnAdd').click()\"><span style='color:black'>添加</span></a>";
        cfEdit.ItemStyle.Width = Unit.Pixel(100);
        cfEdit.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        aGrid.Columns.Add(cfEdit);

        // This is the last column. CtrlGrid_RowDataBound looks in the last cell for the delete
        // LinkButton to attach its confirm prompt.
        CommandField cfDel = new CommandField();
        cfDel.HeaderText = "删除";
        cfDel.DeleteText = "删除";
        cfDel.ShowDeleteButton = true;
        cfDel.FooterText = "<a href=\"javascript:document.getElementById('btnClear').click()\"><span style='color:black'>清空</span></a>";
        cfDel.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        aGrid.Columns.Add(cfDel);

        if (aKeys != "")//如果有主键
        {
            // For example "CODE,NAME," becomes ["CODE","NAME"]; GetKeyValues walks these names in
            // the same order as the values in DataKeys.
            aGrid.DataKeyNames = aKeys.TrimEnd(',').Split(',');
        }
    }

    /// <summary>
    /// Both parts of the caption are HTML-encoded before they go into the label.
    /// CON_FRIENDHYPERLINK gets a fixed section title and an empty caption instead.
    /// </summary>
    private void SetNavigateInfo(string aTbName, string aCNNAME)
    {

        if (aTbName.ToUpper() != "CON_FRIENDHYPERLINK")
        {
            lblNavigate.Text = String.Format("当前码表：{0}({1})", HttpUtility.HtmlEncode(aCNNAME), HttpUtility.HtmlEncode(aTbName));
        }
        else
        {
            Label1.Text = "业务系统管理";
            lblNavigate.Text = "";
        }
    }
    /// <summary>
    /// The templates create empty controls, so this handler copies each bound value into its
    /// Literal or TextBox for data rows and sets MaxLength on text boxes from ColumnSize. For the
    /// pager row it inserts a page and record count, and for every row type it then calls the base
    /// handler.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // 确认对话框
            if (e.Row.Controls.Count > 0 && e.Row.Controls[e.Row.Controls.Count - 1].Controls.Count > 0
                && e.Row.Controls[e.Row.Controls.Count - 1].Controls[0] is LinkButton)
            {
                ((LinkButton)e.Row.Controls[e.Row.Controls.Count - 1].Controls[0]).OnClientClick = "return confirm('确认要删除吗？');";
            }

            //在EditItemTemplate里模板化的控件，最开始没有绑定数据，模板化的列也没有绑定过数据
            //所以要添加下面的代码
            DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
            for (int i = 0; i < dtSchema.Rows.Count; i++)
            {
                // For the blank placeholder row added by BindData, every value is DBNull, and
                // ToString turns it into an empty string.
                DataRowView rv = (DataRowView)e.Row.DataItem;
                DataRow dr = dtSchema.Rows[i];

                string baseColumnName = dr["BaseColumnName"].ToString();
                string columnName = dr["ColumnName"].ToString();
                // A ColumnSize of zero or less leaves MaxLength at its default.
                int columnSize = int.Parse(dr["ColumnSize"].ToString());

                Literal tb = e.Row.FindControl("lbl" + baseColumnName) as Literal;
                if (tb != null)
                {
                    tb.Text = rv[baseColumnName].ToString();
                }
                TextBox ts = e.Row.FindControl(baseColumnName) as TextBox;
                if (ts != null)
                {
                    ts.Text = rv[baseColumnName].ToString();
                    if (columnSize > 0) ts.MaxLength = columnSize;
                }
            }
        }
        else if (e.Row.RowType == DataControlRowType.Footer)
        {
            // Footer text boxes get no value here, only the length limit.
            DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
            for (int i = 0; i < dtSchema.Rows.Count; i++)
            {
                DataRow dr = dtSchema.Rows[i];

                string baseColumnName = dr["BaseColumnName"].ToString();
                string columnName = dr["ColumnName"].ToString();
                int columnSize = int.Parse(dr["ColumnSize"].ToString());

                TextBox ts = e.Row.FindControl(baseColumnName) as TextBox;
                if (ts != null && columnSize > 0)
                {
                    ts.MaxLength = columnSize;
                }
            }
        }
        else if (e.Row.RowType == DataControlRowType.Pager //显示页数统计信息
                 && e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
        {
            int _count = 0;

            // The count comes from the DataSource set during this request's BindData, which is a
            // DataView.
            if (CtrlGrid.DataSource is DataView)
            {
                _count = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                _count = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                _count = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            Label lblCount = new Label();
            // For example, with PageIndex 0, PageCount 3 and 45 rows, this shows "1/3 页 共 45 条记录".
            lblCount.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                                          CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, _count);
            e.Row.Cells[0].Controls[0].Controls[0].Controls[0]
              .Controls.AddAt(0, lblCount);
        }

        base.GridView_RowDataBound(sender, e);
    }
    protected void CtrlGrid_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Setting EditIndex to -1 leaves edit mode, and the rebind redraws the rows as read-only.
        grid.EditIndex = -1;
        BindData(Base_strTbName);
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        
        // Validates the footer row's text boxes; the first problem found is shown and nothing is
        // inserted.
        string outTip = VerifyData(grid.FooterRow);
        if (outTip != "")
        {
            TipInfo.Text = outTip;
            return;
        }

        String aInsertSql = GetInsertSql(grid.FooterRow);

        TablesBll bll = new TablesBll();
        // A positive affected-row count means success; otherwise the error text reported by
        // TablesBll is shown.
        int i = bll.ExecNoQuery(aInsertSql);
        if (i > 0)
        {
            ShowMessageBox("添加成功");
            grid.EditIndex = -1;
            BindData(Base_strTbName);

            // Each successful add is logged with the user, client IP, upper-cased table name and
            // CNNAME.
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "系统码表维护", "控制台"
                ,BaseHelper.GetClientIPInHttpRequest(this.Page.Request)
                ,Base_strTbName.Trim().ToUpper(), "添加记录", null,
                Request["CNNAME"] + "", "操作日志");
        }
        else
        {
            TipInfo.Text = "添加失败:" + bll.GetError();
        }
        
    }
    protected void btnClear_Click(object sender, EventArgs e)
    {

        // Empties every footer text box that matches a schema column, then rebinds.
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
        for (int i = 0; i < dtSchema.Rows.Count; i++)
        {
            DataRow dr = dtSchema.Rows[i];
            String columnName = dr["BaseColumnName"].ToString();
            String cname = dr["ColumnName"].ToString();
            string dataType = dr["DataType"].ToString();
            TextBox tb = (TextBox)grid.FooterRow.FindControl(columnName);
            if (tb != null)
            {
                tb.Text = "";
            }
        }
        grid.EditIndex = -1;
        BindData(Base_strTbName);
    }
    protected void CtrlGrid_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The grid renders the chosen row with its edit templates once it is rebound.
        grid.EditIndex = e.NewEditIndex;              //设置可编辑行的索引 
        BindData(Base_strTbName);                  //重新绑定数据
    }
    /// <summary>
    /// Validates the edited row and builds a key clause from the original DataKeys. For the two
    /// special tables it checks that a changed key is not referenced elsewhere, then runs either an
    /// UPDATE or, for the placeholder row, an INSERT.
    /// </summary>
    protected void CtrlGrid_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

        string outTip = VerifyData(grid.Rows[e.RowIndex]);
        if (outTip != "")
        {
            TipInfo.Text = outTip;
            return;
        }

        String UpdateSql = "";
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
        GridViewRow gr = grid.Rows[e.RowIndex];

        // Empty only when the grid has no DataKeyNames.
        string KeyValues = GetKeyValues(e.RowIndex);
        if (KeyValues == "")
        {
            TipInfo.Text = "该码表没有主键！";
            return;
        }
        // A key clause ending in "=" (a numeric key with no value, e.g. "CODE=") or "''" (an empty
        // string key, e.g. "NAME=''") marks the blank row added by BindData, so the edited values
        // are inserted instead of updated.
        if ((KeyValues[KeyValues.Length - 1].ToString() == "=") || (KeyValues.Substring(KeyValues.Length - 2, 2) == "''"))
            UpdateSql = GetInsertSql(grid.Rows[e.RowIndex]);
        else
        {
            //<若级别被现有岗位使用了，则不允许修改>
            if (Base_strTbName.Trim().ToUpper() == "CON_UNDERLYINGPOSTLEVEL")
            {
               // DataKeys hold the values bound before the edit, so comparing them with the text
               // box shows whether the level number changed.
               string originLevelno = CtrlGrid.DataKeys[e.RowIndex][0].ToString().Trim();     //原级别序号
               string aLevelno =((TextBox)grid.Rows[e.RowIndex].FindControl("LEVELNO")).Text.Trim();    //要更新到的级别序号
               if (originLevelno != aLevelno)
               {
                   // The change is refused if any row in eng_underlyingpost with isdeleted = 0
                   // still uses the old level number.
                   object t = dbHelper.ExecuteScalar(string.Format(
                            "select count(*) from eng_underlyingpost where levelno = {0} and isdeleted = 0",
                            originLevelno));
                   if (Convert.ToInt32(t) > 0)
                   {
                       TipInfo.Text = "更新失败：该记录已在【基础岗位】中被使用，【级别序号】不能更改。";
                       return;
                   }
               }
            }

            //评分细则编号不能更改
            if (Base_strTbName.Trim().ToUpper() == "CON_EVALPROP")
            {
                // A changed CODE is refused if the old code is used by activity rule definitions,
                // by free-process rules whose process state is not 20, or by evaluation details
                // whose assignment, activity and process states are all not 20.
                string originCode = CtrlGrid.DataKeys[e.RowIndex][0].ToString().Trim();     //原序号
                string aCode = ((TextBox)grid.Rows[e.RowIndex].FindControl("CODE")).Text.Trim();
                if (originCode != aCode)
                {
                    // The header of the first grid column, which is the first schema column, names
                    // the field in the error message.
                    string colName = CtrlGrid.Columns[0].HeaderText;
                    object t = dbHelper.ExecuteScalar(string.Format(
                              "select count(*) from ENG_ACTIVITYDEFEVALRULES where RULEPROPCODE = {0}",
                              originCode));
                    if (Convert.ToInt32(t) > 0)
                    {
                        TipInfo.Text = string.Format("更新失败：流程编辑器里有些环节的评分细则中已经使用了该记录，【{0}】不能更改。", colName);
                        return;
                    }
                    t = dbHelper.ExecuteScalar(string.Format(
                              "select count(*) from ENG_FREEPROCACTEVALRULES a, eng_process b where a.procoid = b.oid and a.rulepropcode = {0} and b.state<>20",
                              originCode));
                    if (Convert.ToInt32(t) > 0)
                    {
                        TipInfo.Text = string.Format("更新失败：有些自由流程的评分细则中已经使用了该记录，【{0}】不能更改。", colName);
                        return;
                    }
                    t = dbHelper.ExecuteScalar(string.Format(
                              "select count(*) from ENG_ASSIGNEVALDETAILS a, eng_assignment b, eng_activity c, eng_process d " +
                                  "where a.assignoid = b.oid and b.activityoid = c.oid and c.processoid = d.oid and a.rulepropcode = {0} and b.state <> 20 and c.state <> 20 and d.state <> 20",
                              originCode));
                    if (Convert.ToInt32(t) > 0)
                    {
                        TipInfo.Text = string.Format("更新失败：评分结果中已经使用了该记录，【{0}】不能更改。", colName);
                        return;
                    }
                   
                }
            }
            // GetUpdateSql builds its own key clause from the same row index.
            UpdateSql = GetUpdateSql(grid.Rows[e.RowIndex]);
        }

        TablesBll bll = new TablesBll();
        int i = bll.ExecNoQuery(UpdateSql);
        if (i > 0)
        {
            ShowMessageBox("更新成功");
            grid.EditIndex = -1;
            BindData(Base_strTbName);

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "系统码表维护", "控制台"
                , BaseHelper.GetClientIPInHttpRequest(this.Page.Request), Base_strTbName.Trim().ToUpper(), "更新记录", null,
                Request["CNNAME"] + "", "操作日志");
        }
        else
        {
            TipInfo.Text = "更新失败:" + bll.GetError();
        }
    }
    /// <summary>
    /// Needs at least one key column. It applies the same reference checks as an update, but
    /// whether or not anything changed, then deletes the row matched by its original key values.
    /// </summary>
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string aDelSql = "";

        if (CtrlGrid.DataKeyNames.Length == 0)
        {
            TipInfo.Text = "该码表没有主键！";
            return;
        }

        //<若级别被现有岗位使用了，则不允许删除>
        if (Base_strTbName.Trim().ToUpper() == "CON_UNDERLYINGPOSTLEVEL")
        {
            string aLevelno = CtrlGrid.DataKeys[e.RowIndex][0].ToString().Trim();
            object t = dbHelper.ExecuteScalar(string.Format(
                    "select count(*) from eng_underlyingpost where levelno = {0} and isdeleted = 0",
                    aLevelno));
            if (Convert.ToInt32(t) > 0)
            {
                TipInfo.Text = "删除失败：该记录已在【基础岗位】中被使用，不能删除。";
                return;
            }
        }

        //<评分细则被环节、自由流程或得分结果使用了，则不允许删除>
        if (Base_strTbName.Trim().ToUpper() == "CON_EVALPROP")
        {
            string aCode = CtrlGrid.DataKeys[e.RowIndex][0].ToString().Trim();
            object t = dbHelper.ExecuteScalar(string.Format(
                    "select count(*) from ENG_ACTIVITYDEFEVALRULES where RULEPROPCODE = {0}",
                    aCode));
            if (Convert.ToInt32(t) > 0)
            {
                TipInfo.Text = "删除失败：流程编辑器里有些环节的评分细则中已经使用了该记录，不能删除。";
                return;
            }
            t = dbHelper.ExecuteScalar(string.Format(
                    "select count(*) from ENG_FREEPROCACTEVALRULES a, eng_process b where a.procoid = b.oid and a.rulepropcode = {0} and b.state<>20",
                    aCode));
            if (Convert.ToInt32(t) > 0)
            {
                TipInfo.Text = "删除失败：有些自由流程的评分细则中已经使用了该记录，不能删除。";
                return;
            }
            t = dbHelper.ExecuteScalar(string.Format(
                    "select count(*) from ENG_ASSIGNEVALDETAILS a, eng_assignment b, eng_activity c, eng_process d " +
                    "where a.assignoid = b.oid and b.activityoid = c.oid and c.processoid = d.oid and a.rulepropcode = {0} and b.state <> 20 and c.state <> 20 and d.state <> 20",
                    aCode));
            if (Convert.ToInt32(t) > 0)
            {
                TipInfo.Text = "删除失败：评分结果中已经使用了该记录，不能删除。";
                return;
            }
        }

        string keyValues = GetKeyValues(e.RowIndex);
        // For example, with a numeric key CODE equal to 3, the statement is "Delete CON_EVALPROP
        // where CODE=3".
        aDelSql = String.Format("Delete {0} where {1}", Base_strTbName, keyValues);

        TablesBll bll = new TablesBll();
        int i = bll.ExecNoQuery(aDelSql);
        if (i > 0)
        {
            // The grid is rebound before the message is shown so the deleted row no longer
            // appears.
            BindData(Base_strTbName);
            ShowMessageBox("删除成功");
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "系统码表维护", "控制台"
                , BaseHelper.GetClientIPInHttpRequest(this.Page.Request), Base_strTbName.Trim().ToUpper(), "删除记录", null,
                Request["CNNAME"] + "", "操作日志");
        }
        else
        {
            TipInfo.Text = "删除失败:" + bll.GetError();
        }
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // BindGrid rebuilds the columns and rebinds the data at the new page index.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    /// <summary>
    /// Clicking the sorted column again flips between ASC and DESC; clicking another column starts
    /// from the direction the event reports. For example, clicking CODE twice gives CODE ASC, then
    /// CODE DESC.
    /// </summary>
    protected void CtrlGrid_Sorting(object sender, GridViewSortEventArgs e)
    {
        String strExpression = e.SortExpression;
        if (GetViewState("SortExpression") == strExpression)
        {
            if (GetViewState("SortDirection") == "ASC")
                SetViewState("SortDirection", "DESC");
            else
                SetViewState("SortDirection", "ASC");
        }
        else
        {
            string auxSortDirection = "ASC";
            if (e.SortDirection != SortDirection.Ascending) auxSortDirection = "DESC";
            SetViewState("SortExpression", strExpression);
            SetViewState("SortDirection", auxSortDirection);
        }

        BindGrid();
    }
    
    /// <summary>
    /// Builds the WHERE clause from the row's DataKeys, joining the parts with " and ". Each key's
    /// DataType is looked up in the schema: string keys are quoted with embedded quotes doubled,
    /// and other types are written bare. For example, keys CODE=3 (Int32) and NAME=a'b give "CODE=3
    /// and NAME='a''b'".
    /// </summary>
    private string GetKeyValues(int aRowIndex)
    {
        String aKeyValues = "";
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
        DataView dv = dtSchema.DefaultView;        
        for (int i = 0; i < CtrlGrid.DataKeyNames.Length; i++)
        {
            // The filter is set on the schema table's DefaultView; loops elsewhere walk
            // dtSchema.Rows, which the view filter does not change. dv[0] expects the key name to
            // match a schema row.
            dv.RowFilter = String.Format("BaseColumnName='{0}'", CtrlGrid.DataKeyNames[i]);
            if (aKeyValues != "") aKeyValues += " and ";
            
            string dataType = dv[0]["DataType"].ToString();
            if (dataType == typeof(String).ToString())
            {
                aKeyValues += String.Format("{0}='{1}'", CtrlGrid.DataKeyNames[i], CtrlGrid.DataKeys[aRowIndex][i].ToString().Replace("'", "''"));
            }
            else
            {
                aKeyValues += String.Format("{0}={1}", CtrlGrid.DataKeyNames[i], CtrlGrid.DataKeys[aRowIndex][i].ToString());
            }
        }

        return aKeyValues.TrimEnd(','); ;
    }
    /// <summary>
    /// Checks each text box of the row in schema order and stops at the first failure, focusing
    /// that box and returning its message; an empty string means the row is valid. The checks run
    /// in this order: forbidden characters, required, numeric, then the table-specific rules.
    /// </summary>
    private string VerifyData(GridViewRow aGridViewRow)//验证加入的数据
    {
        string error = "";
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
        GridViewRow gr = aGridViewRow;

        for (int i = 0; i < dtSchema.Rows.Count; i++)
        {
            DataRow dr = dtSchema.Rows[i];
            String columnName = dr["BaseColumnName"].ToString();
            String cname = dr["ColumnName"].ToString();

            // The OID key has no value to check because GetInsertSql generates it.
            if (((bool)dr["IsKey"] && columnName.ToUpper() == "OID"))
                continue;
            TextBox tb = (TextBox)gr.FindControl(columnName);
            if (tb != null)
            {

                if (tb.Text.IndexOfAny(nochars.ToCharArray()) >= 0)
                {
                    error = string.Format("{0}包含非法字符。", cname);
                    tb.Focus();
                    break;
                }

                if (!(bool)dr["AllowDBNull"])//是否允许为空
                {
                    if (tb.Text.Trim() == "")
                    {
                        error = String.Format("{0}不能为空！", cname);
                        tb.Focus();
                        break;
                    }
                }
                // Non-string columns must pass both ValidateUtil.isNumeric and an
                // invariant-culture decimal parse. An empty value is allowed here and becomes NULL
                // in ToSqlNumber unless the required check has already failed it. For example,
                // "12.5" passes the decimal parse and "abc" fails it.
                if (dr["DataType"].ToString() != typeof(String).ToString())
                {
                    string num = tb.Text.Trim();
                    decimal parsedNum;
                    if (num != "" && (!ValidateUtil.isNumeric(num)
                        || !decimal.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedNum)))
                    {
                        error = String.Format("{0}必须是数字型！", cname);
                        tb.Focus();
                        break;
                    }
                }
                
                //级别序号必须为数字且不能小于2
                if (Base_strTbName.ToUpper() == "CON_UNDERLYINGPOSTLEVEL" && columnName.ToUpper() == "LEVELNO")
                {
                    int v;
                    // A failed parse leaves v at 0, so an empty or non-integer value such as
                    // "12.5" fails as well. For example, "10" passes and "1" fails.
                    int.TryParse(tb.Text.Trim(), out v);
                    if (v < 2)
                    {
                        error = String.Format("输入的 {0} 无效。", cname);
                        tb.Focus();
                        break;
                    }
                }

                //评分细则编号必须为大于 0 的整数
                if (Base_strTbName.ToUpper() == "CON_EVALPROP" && columnName.ToUpper() == "CODE")
                {
                    int v;
                    // Same parse rule as above: "0", "-3" and "2.5" all fail, while "7" passes.
                    int.TryParse(tb.Text.Trim(), out v);
                    if (v <= 0)
                    {
                        error = String.Format("输入的 {0} 无效。", cname);
                        tb.Focus();
                        break;
                    }
                }
            }
        }

        return error;
    }
    /// <summary>
    /// Builds the column and value lists in schema order, leaving out columns that have no text
    /// box. An OID key gets an ID from GetNewID, strings are trimmed and quoted with embedded
    /// quotes doubled, and numbers go through ToSqlNumber. For example, OID, CODE "3" and NAME
    /// "Good" give "Insert Into T (OID,CODE,NAME) values (&lt;new id&gt;,3,'Good')".
    /// </summary>
    private string GetInsertSql(GridViewRow aGridViewRow)//生成插入的SQL Script 
    {
        String InsertSql = "";
        string aKeys = "";
        string iKeys = "";
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
        GridViewRow gr = aGridViewRow;
        for (int i = 0; i < dtSchema.Rows.Count; i++)
        {
            DataRow dr = dtSchema.Rows[i];
            String columnName = dr["BaseColumnName"].ToString();
            String cname = dr["ColumnName"].ToString();
            if ((bool)dr["IsKey"] && columnName.ToUpper() == "OID")
            {
                aKeys = aKeys + columnName + ",";
                iKeys = iKeys + String.Format("{0},", new ColumnsBll().GetNewID());
                continue;
            }
            TextBox tb = (TextBox)gr.FindControl(columnName);
            if (tb != null)
            {
                aKeys = aKeys + columnName + ",";
                if (dr["DataType"].ToString() == typeof(String).ToString())
                {
                    iKeys = iKeys + String.Format("'{0}',", tb.Text.Trim().Replace("'", "''"));
                }
                else
                {
                    iKeys = iKeys + String.Format("{0},", ToSqlNumber(tb.Text.Trim()));
                }
            }
        }
        InsertSql = String.Format("Insert Into {0} ({1}) values ({2})", Base_strTbName, aKeys.TrimEnd(','), iKeys.TrimEnd(','));
        return InsertSql;
    }
    /// <summary>
    /// Writes every column that has a text box, key columns included, so a changed key is saved,
    /// while the WHERE clause uses the key values bound before the edit. For example, "Update T Set
    /// CODE=4,NAME='A' where CODE=3".
    /// </summary>
    private string GetUpdateSql(GridViewRow aGridViewRow)//生成更新的SQL Script 
    {
        String UpdateSql = "";
        string aValues = "";
        DataTable dtSchema = ViewState["SchemaTable"] as DataTable;
        GridViewRow gr = aGridViewRow;
        string KeyValues = GetKeyValues(aGridViewRow.RowIndex);
        for (int i = 0; i < dtSchema.Rows.Count; i++)
        {
            DataRow dr = dtSchema.Rows[i];
            String columnName = dr["BaseColumnName"].ToString();
            String cname = dr["ColumnName"].ToString();
            TextBox tb = (TextBox)gr.FindControl(columnName);
            if (tb != null)
            {
                if (dr["DataType"].ToString() == typeof(String).ToString())
                {
                    aValues += String.Format("{0}='{1}',", columnName, tb.Text.Trim().Replace("'", "''"));
                }
                else
                {
                    aValues += String.Format("{0}={1},", columnName, ToSqlNumber(tb.Text.Trim()));
                }
            }
        }
        UpdateSql = String.Format("Update {0} Set {1} where {2}", Base_strTbName, aValues.TrimEnd(','), KeyValues);
        return UpdateSql;
    }

    /// <summary>
    /// Empty text becomes NULL; any other text is parsed and re-printed in invariant culture, so
    /// "1e2" becomes "100". Unparsable text throws, which VerifyData is meant to catch earlier.
    /// </summary>
    private static string ToSqlNumber(string text)
    {
        if (text == "")
            return "NULL";
        return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    protected void btnEvalTS_Click(object sender, EventArgs e)
    {
        // SelectedValue holds the scale as an integer, such as 100 or 10.
        int newTS = int.Parse(ddlEvalTS.SelectedValue);
        if (evalTotalScore == newTS)
        {
            ShowMessageBox(String.Format("当前已是 {0}分制。", newTS));
            return;
        }

        int relNum = 0;

        try
        {
            //转换分制
            string[] updSql =
                new string[]{string.Format("update con_params set pval='{0}' where lower(pname) = 'evalts'", newTS),
                    string.Format("update ENG_ASSIGNMENT set EVALSCORE = (EVALSCORE / {0}) * {1} where EVALSCORE is not null", evalTotalScore, newTS),
                    string.Format("update ENG_ASSIGNEVALDETAILS set EVALSCORE = (EVALSCORE / {0}) * {1}", evalTotalScore, newTS)};

            // If no evalts parameter row exists yet, it is inserted instead of updated.
            relNum = Convert.ToInt32(dbHelper.ExecuteScalar("select count(*) from con_params where lower(pname) = 'evalts'"));
            if (relNum == 0)
            {
                updSql[0] = string.Format("insert into con_params(pname, pval) values('evalts', '{0}')", newTS);
            }
            // The affected rows are counted before the update runs; the total is used only in the
            // success message.
            relNum = Convert.ToInt32(dbHelper.ExecuteScalar("select count(*) from ENG_ASSIGNMENT where EVALSCORE is not null"));
            relNum += Convert.ToInt32(dbHelper.ExecuteScalar("select count(*) from ENG_ASSIGNEVALDETAILS"));
            dbHelper.ExecuteNonQueries(updSql, true);
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "系统码表维护", "控制台"
                , BaseHelper.GetClientIPInHttpRequest(this.Page.Request)
                , "评分总分制", "修改", null,
                string.Format("{0}分制改为{1}分制", evalTotalScore, newTS), "操作日志");

            // Keeping the new value in ViewState makes a repeat click with the same choice stop at
            // the early check.
            evalTotalScore = newTS;
            ShowMessageBox(String.Format("成功改为 {0}分制，并重新计算、更新了 {1} 条得分记录。\r\n若正在使用客户端，请立即退出客户端并重新登录。", newTS, relNum));
        }
        catch (Exception ex)
        {
            // On any failure the message is shown and evalTotalScore keeps its old value.
            ShowMessageBox(ex.Message);
        }
                
    }

    /// <summary>
    /// Stored in ViewState; it returns 100 until a value is set, for example on pages that are not
    /// CON_EVALPROP.
    /// </summary>
    protected int evalTotalScore
    {
        get
        {
            if (ViewState["evalTotalScore"] == null)
            {
                return 100;
            }
            return (int)ViewState["evalTotalScore"];
        }
        set
        {
            ViewState["evalTotalScore"] = value;
        }
    }

    //自定义内置模板
    #region GridViewTemplate Class
    public class GridViewTemplate : ITemplate
    {
        /// <summary>
        /// Chooses which control InstantiateIn creates.
        /// </summary>
        private DataControlRowType templateType;
        private string columnName;
        /// <summary>
        /// Becomes the control ID, which handlers and RowDataBound use to find the control by base
        /// column name.
        /// </summary>
        private string dataField;

        public GridViewTemplate(DataControlRowType type, string colname, string datafield)
        {
            templateType = type;
            columnName = colname;
            dataField = datafield;
        }

        /// <summary>
        /// AddGridCols passes EmptyDataRow for item templates, which creates a Literal "lbl"+field
        /// that RowDataBound fills. DataRow is passed for edit templates and Footer for footer
        /// templates, and both create a TextBox with ID equal to the field name. Two instances of
        /// the same template must never share a naming container, because the IDs would clash.
        /// </summary>
        public void InstantiateIn(System.Web.UI.Control container)
        {
            switch (templateType)
            {
                // The Header case shows the column name as plain text.
                case DataControlRowType.Header:
                    {
                        // Create the controls and add to cell.
                        Literal lc = new Literal();
                        lc.Text = columnName;
                        container.Controls.Add(lc);
                        break;
                    }
                case DataControlRowType.EmptyDataRow:
                    {
                        Literal l = new Literal();
                        l.ID = "lbl" + dataField;                       
                        l.Text = "";
                        container.Controls.Add(l);
                        break;
                    }
                case DataControlRowType.DataRow:
                    {                      
                        TextBox tb = new TextBox();
                        tb.ID = dataField;
                        tb.Width = Unit.Percentage(99);
                        tb.CssClass = "TEXT";                        
                        container.Controls.Add(tb);
                        break;
                    }
                case DataControlRowType.Footer:
                    {
                        TextBox tb = new TextBox();
                        tb.ID = dataField;
                        tb.Width = Unit.Percentage(99);
                        tb.CssClass = "TEXT";                      
                        container.Controls.Add(tb);
                        break;
                    }
            }
        }
    }
    #endregion
    #region GridViewNullTemplate Class
    /// <summary>
    /// For an empty-data row with a null or empty schema, it adds a red "no records" message; with
    /// a non-empty schema, the branch adds nothing to the container.
    /// </summary>
    public class GridViewNullTemplate : ITemplate
    {
        private DataControlRowType templateType;
        private DataTable schemaTable;
        /// <summary>
        /// Keeps the given schema table to decide which branch runs.
        /// </summary>
        public GridViewNullTemplate(DataControlRowType type, DataTable SchemaTable)
        {
            templateType = type;
            schemaTable = SchemaTable;
        }

        public void InstantiateIn(System.Web.UI.Control container)
        {
            switch (templateType)
            {
                case DataControlRowType.EmptyDataRow:
                    {
                        if (schemaTable != null && schemaTable.Rows.Count > 0)
                        {
                            Table ts = new Table();
                        }
                        else
                        {
                            Literal l = new Literal();
                            l.Text = "<span style='color:#ff3333'>暂无记录数据</span>";
                            container.Controls.Add(l);
                        }                      
                        break;
                    }      
            }
        }
    }
    #endregion
}

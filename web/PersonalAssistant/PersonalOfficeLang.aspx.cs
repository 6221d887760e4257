/*
 * Lets a user keep a personal list of phrases, each with a sort order, in a GridView whose columns
 * are built at run time from a schema table. Page_Load reads "userOid" and, on first load only,
 * stores the schema from PersonalInfoBll in ViewState["SchemaTable"]. On every request it then
 * rebuilds the columns and rebinds the data. The grid events (edit, cancel, update, delete,
 * paging) and the footer buttons btnAdd and btnClear call the business layer and rebind through
 * BindData. GridViewTemplate names each cell's controls after the data field, and RowDataBound,
 * VerifyData and the Get*Sql readers find the controls by those same IDs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Web.Business;
using norviNia.Web.Business.PersonalAssistant;

public partial class PersonalAssistant_PersonalOfficeLang : BasePage 
{
  
    /// <summary>
    /// Set to a fixed table name once "userOid" is present. While it stays "", Page_Load skips
    /// BindGrid.
    /// </summary>
    public string Base_strTbName = "";
    /// <summary>
    /// The "userOid" request value, parsed with long.Parse wherever it is used. When it is empty,
    /// every handler skips its database work.
    /// </summary>
    private string userID = string.Empty;
    /// <summary>
    /// Found by FindControl("CtrlGrid") in Page_Load. Handlers use both this field and the CtrlGrid
    /// member, which should refer to the same control.
    /// </summary>
    public GridView grid;
    /// <summary>
    /// Recreated by several methods. RowDeleting does not create its own and uses the instance left
    /// by BindData during Page_Load.
    /// </summary>
    private PersonalInfoBll person;
 
    protected void Page_Load(object sender, EventArgs e)
    {
        // An empty or null parameter ends the load, so no columns or rows are built on that
        // request.
        if (GetParaValueAndJudge("userOid") == string.Empty ||GetParaValueAndJudge("userOid")==null)
        {
            return;
        }
        Base_strTbName = "FRM_OFFICELANGUAGE";
        userID = GetParaValueAndJudge("userOid");
       
        if (userID != string.Empty)
        {
            // 第一次装入数据
            if (!IsPostBack)
            {
                if (Base_strTbName != null)
                {
                    // 装入结构
                    ViewState["SchemaTable"] = BindOfficeLangSchemTable();
                }
            }
            // Columns and data are rebuilt on postbacks too, so the template controls exist again
            // before the row event handlers look them up.
            if (this.FindControl("CtrlGrid") != null)
                grid = this.FindControl("CtrlGrid") as GridView;

            if (grid != null && Base_strTbName != "")
            {
                // long.Parse throws if "userOid" is not a whole number.
                BindGrid(long.Parse(userID));
            }
        }
    }
    private DataTable BindOfficeLangSchemTable()
    {
        person = new PersonalInfoBll();
        return person.GetOfficeLangSchemaTable();
    }
    /// <summary>
    /// Columns must be added before BindData, because DataBind creates each row's cells from the
    /// current Columns collection.
    /// </summary>
    private void BindGrid(long oid)
    {
        // 添加网格的列
        AddGridCols(grid);

        // 生成数据填充入表格中
        BindData(Base_strTbName, oid);
    }
    /// <summary>
    /// Adds one TemplateField per schema row: the item cell shows a Literal, and the edit and
    /// footer cells a TextBox. Edit and delete command columns follow. Key columns are gathered
    /// into DataKeyNames; for example, a single key column OID gives "OID," and then the array
    /// ["OID"].
    /// </summary>
    private void AddGridCols(GridView aGrid)
    {
        // Needed because this runs on every bind; without it, the columns would repeat.
        aGrid.Columns.Clear();
        DataTable tread = ViewState["SchemaTable"] as DataTable;
        string key = "";
        string colheadtext = "";
        for (int i = 0; i < tread.Rows.Count; i++)
        {
            DataRow tr = tread.Rows[i];
            string colname = tr["ColumnName"].ToString();
            string datafield = tr["BaseColumnName"].ToString();
            if ((bool)tr["IsKey"])
                key += datafield + ",";

            // Two known columns get fixed header text; any other column uses its raw name.
            if (colname == "OFFICELANGUAGE")
                colheadtext = "办公用语";
            else if (colname == "SORTID")
                colheadtext = "排列顺序";
            else
            {
                colheadtext = colname;
            }
            // The EmptyDataRow type selects the Literal branch of GridViewTemplate.InstantiateIn,
            // so item cells show a Literal with ID "lbl"+field.
            GridViewTemplate tem = new GridViewTemplate(DataControlRowType.EmptyDataRow, colname, datafield);
            TemplateField tempf = new TemplateField
            {
                HeaderText = colheadtext,
                ItemTemplate = tem,
                EditItemTemplate = new GridViewTemplate(DataControlRowType.DataRow, colname, datafield),
                FooterTemplate = new GridViewTemplate(DataControlRowType.Footer, colname, datafield),
                SortExpression = datafield
            };

            // OID and USEROID are hidden but still added, so their cells and data keys exist.
            if (colname == "OID" || colname == "USEROID")
            {
                tempf.Visible = false;
            }
            if ((bool)tr["IsKey"] && (datafield.ToUpper() == "OID"))
            {

                tempf.Visible = false;
            }
            aGrid.Columns.Add(tempf);
        }

        CommandField editfield = new CommandField{ HeaderText = "编辑"};

        editfield.ShowEditButton = true;
        editfield.EditText = "编辑";
        editfield.UpdateText = "更新";
        editfield.CancelText = "取消";
        // The footer link clicks the element with id btnAdd, so adding a row goes through
        // btnAdd_Click, which reads the footer textboxes.
        editfield.FooterText = "<a href=\"javascript:document.getElementById('btnAdd').click()\"><span style='color:black'>添加</span></a>";
        editfield.FooterStyle.HorizontalAlign = HorizontalAlign.Center;
        editfield.ItemStyle.Width = Unit.Pixel(100);
        editfield.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
        aGrid.Columns.Add(editfield);

        CommandField delfield = new CommandField();
        delfield.HeaderText = "删除";
        delfield.DeleteText = "删除";
        delfield.ShowDeleteButton = true;
        // Likewise triggers btnClear_Click.
        delfield.FooterText = "<a href=\"javascript:document.getElementById('btnClear').click()\" ><span style='color:black'>清空</span></a>";
        delfield.FooterStyle.HorizontalAlign = HorizontalAlign.Center;
        delfield.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
     
        aGrid.Columns.Add(delfield);

          // The trailing comma is trimmed before the split, so "OID," gives one name rather than a
          // name plus an empty one. With no key columns, DataKeyNames is left unchanged.
          if(key!="")
            aGrid.DataKeyNames = key.TrimEnd(new Char[1] { ',' }).Split(new Char[1] { ',' });
    }
    /// <summary>
    /// Loads the user's rows, adds a hint row when there are none, applies any stored sort, and
    /// binds. Exceptions are caught here and do not reach the caller.
    /// </summary>
    private void BindData(string aTbname, long userID)
    {
        // Clears the earlier message. Handlers that report a failure set Label2 without rebinding
        // afterwards, so their message survives.
        Label2.Text = "";
        person = new PersonalInfoBll();
        DataTable table = person.GetOfficeLanguage(userID);
        table.TableName = aTbname;
        try
        {
            // The hint row is filled by column position: key 0, the user id, text, and sort 1. Key
            // 0 is what RowUpdating treats as not yet saved, so saving this row inserts it, and
            // RowDeleting ignores it.
            if (table.Rows.Count == 0)
            {
                DataRow tr = table.NewRow();
                tr[0] =  0;
                tr[1] = userID;
                tr[2] = "请填写办公用语如同意，点击编辑进行修改。";
                tr[3] =  1;
                table.Rows.Add(tr);
            }
            DataView tableview = table.DefaultView;
            // Sorting applies only when both entries are non-empty. For example, "SORTID" and
            // "ASC" give the Sort "SORTID ASC".
            if (GetViewState("SortExpression") != "" && GetViewState("SortDirection") != "")
            {
                tableview.Sort = string.Format("{0} {1}", GetViewState("SortExpression"), GetViewState("SortDirection"));
            }
            grid.DataSource = tableview;
            grid.DataBind();
        }
        catch (Exception e)
        {
            new Exception(e.Message); 
        }
    }
    /// <summary>
    /// Returns "" for a missing entry, so callers can compare with "" without checking for null.
    /// </summary>
    public string GetViewState(string PropertyName)
    {
        try
        {
            if (ViewState[PropertyName] == null)
            {
                return "";
            }
            return ViewState[PropertyName].ToString();
        }
        catch (System.NullReferenceException)
        {
            return "";
        }
    }

    /// <summary>
    /// Sets the new page, then rebuilds columns and data so the new page shows.
    /// </summary>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        if (userID != string.Empty)
        {
            CtrlGrid.PageIndex = e.NewPageIndex;
            BindGrid(long.Parse(userID));
        }
    }

    protected void CtrlGrid_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        if ( userID != string.Empty)
        {
            // -1 leaves edit mode, so the row renders its item Literals again.
            grid.EditIndex = -1;
            BindData(Base_strTbName, long.Parse(userID));
        }
    }

    /// <summary>
    /// For data rows, fills each "lbl"+field Literal and each edit TextBox from the row's
    /// DataRowView. For footer rows, sets only the length limits. For the pager row, inserts a
    /// label with the page number, page count and record count.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataTable tread =  ViewState["SchemaTable"] as DataTable;
            for (int i = 0; i < tread.Rows.Count; i++)
            {
                DataRowView view = (DataRowView)e.Row.DataItem;
                DataRow tr = tread.Rows[i];
                string datafield = tr["BaseColumnName"].ToString();
                string colname = tr["ColumnName"].ToString();
                // ColumnSize is parsed for every schema row; int.Parse throws if the value is
                // empty.
                int size = int.Parse(tr["ColumnSize"].ToString());

                Literal tb = e.Row.FindControl("lbl" + datafield) as Literal;
                if (tb!= null)
                {
                    // Encoded because a Literal writes its text straight into the page.
                    tb.Text = HttpUtility.HtmlEncode(view[datafield].ToString());
                }

                TextBox txt =  e.Row.FindControl(datafield) as TextBox;
                if (txt != null)
                {
                    txt.Text =  view[datafield].ToString();
                    // MaxLength is first set to ColumnSize. Then SORTID takes NumericPrecision
                    // when positive, and any other column with a positive size is fixed at 42. For
                    // example, a text column of size 200 gets 42, and SORTID with precision 4 gets
                    // 4.
                    if(size>0)
                        txt.MaxLength = size;

                    if (datafield.ToUpper() == "SORTID")
                    {
                        size = int.Parse(tr["NumericPrecision"].ToString());
                        if(size>0)
                            txt.MaxLength = size;
                    }
                    else
                    {
                        if (size > 0)
                        {
                            txt.MaxLength = 42;
                        }
                    } 
                
                }
                
            }
        }
        else if (e.Row.RowType == DataControlRowType.Footer)
        {
            DataTable tread =  ViewState["SchemaTable"] as DataTable;
            for (int i = 0; i < tread.Rows.Count; i++)
            {
                DataRow tr = tread.Rows[i];
                string datafield = tr["BaseColumnName"].ToString();
                string colname = tr["ColumnName"].ToString();
                int size = int.Parse(tr["ColumnSize"].ToString());

                TextBox txt = e.Row.FindControl(datafield) as TextBox;
                if (txt != null)
                {
                    // Same length rules as data rows, but the footer textboxes are left without
                    // values.
                    if (datafield.ToUpper() == "SORTID")
                    {
                        size = int.Parse(tr["NumericPrecision"].ToString());
                        if (size > 0)
                            txt.MaxLength = size;
                    }
                    else
                    { 
                        if (size > 0)
                        {
                            txt.MaxLength = 42;
                        }
                    } 
                }
            }
        }
        else if(e.Row.RowType ==  DataControlRowType.Pager)
        {
          // 在分页模板行中添加 共x页
          int sum = 0;
          // The count depends on the DataSource type. BindData always assigns a DataView, so the
          // first branch applies. If the grid was not rebound on this request, DataSource may be
          // null and the count stays 0.
          if (CtrlGrid.DataSource is DataView)
              sum = ((DataView)CtrlGrid.DataSource).Count;
          else if (CtrlGrid.DataSource is DataTable)
              sum =  ((DataTable)CtrlGrid.DataSource).Rows.Count;
          else if (CtrlGrid.DataSource is DataSet)
              sum = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            //添加 共x页
            Label lbl = new Label{  Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", (CtrlGrid.PageIndex + 1), CtrlGrid.PageCount, sum)};
            // Walks the pager cell's nested controls three levels down and inserts the label
            // first. The guard checks that the first cell and the second nested level have
            // children before indexing into them.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                //插入共x条记录的行
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lbl);
            }
        }
    }

    /// <summary>
    /// Skips the delete when there are no data keys, when the key is "0" (the unsaved hint row) or
    /// empty, or when no user is set. It rebinds only when DelOfficeLanguage returns 0.
    /// </summary>
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        if (CtrlGrid.DataKeyNames.Length == 0)
        {
            return;
        }
        string keyValues = GetKeyValues(e.RowIndex);
        if (keyValues != "0" && keyValues!=string.Empty && userID!=string.Empty)
        {

            int rev = person.DelOfficeLanguage(long.Parse(keyValues));
            if (rev == 0)
            { 
                BindData(Base_strTbName, long.Parse(userID));
            }
        }
    }

    /// <summary>
    /// The edit index is set before rebinding, so that row renders its EditItemTemplate textboxes.
    /// </summary>
    protected void CtrlGrid_RowEditing(object sender, GridViewEditEventArgs e)
    {
        grid.EditIndex = e.NewEditIndex;
        if (userID != string.Empty)
        {
            BindData(Base_strTbName, long.Parse(userID));
        }
    }

    /// <summary>
    /// Validates the edited row, reads its text and sort, then inserts when the key is "0" or
    /// updates otherwise. A return of 0 counts as success and triggers a rebind; anything else
    /// shows an error.
    /// </summary>
    protected void CtrlGrid_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        string err= VerifyData(grid.Rows[e.RowIndex]);
        if (err != "")
        {
            Label2.Text = err;
            return;
        } 
        DataTable tread = ViewState["SchemaTable"] as DataTable;
        GridViewRow row = grid.Rows[e.RowIndex];
        string keyValues = GetKeyValues(e.RowIndex);
        string txt = string.Empty;
        string sort = string.Empty;
        person = new  PersonalInfoBll();
        int rev = -1;

        if (keyValues != "" && userID != string.Empty)
        {
            GetUpdateSql(grid.Rows[e.RowIndex], out txt, out sort);
            try
            {
                // int.Parse rejects empty text and values like "1.5", which isNumeric accepts. The
                // catch then shows the sort-order message.
                int num = int.Parse(sort);
                if (keyValues == "0")
                {
                    rev = person.AddOfficeLanguage(long.Parse(userID), txt, int.Parse(sort));
                    if (rev == 0)
                    {
                        grid.EditIndex = -1;
                        BindData(Base_strTbName, long.Parse(userID));
                    }
                    else
                        Label2.Text = "更新失败！";
                }
                else
                {
                     rev= person.UpdateOfficeLanguage(long.Parse(keyValues),txt, int.Parse(sort));
                      
                     string updlogempinfo = string.Empty;
                     if (rev == 0)
                     {
                         grid.EditIndex = -1;
                         BindData(Base_strTbName, long.Parse(userID));
                         updlogempinfo = "办公用语更新成功";
                     }
                     else
                     {
                         Label2.Text = "更新失败！";
                         updlogempinfo = "办公用语更新失败";
                     }
                    // A log entry is written for updates of saved rows only, not for the insert of
                    // the hint row.
                    WriteOperationLog("个人辅助，办公用语", "FRM_OFFICELANGUAGE", "修改", "OID=" + keyValues.ToString() + "SORTID=" + sort, updlogempinfo, userID.ToString(), "操作日志");
                }
            }
            catch 
            {
                Label2.Text = "排列顺序必须是数字类型！";
                return; 
            }
           
        }
    }

    /// <summary>
    /// Looks up each key name in the schema through its DefaultView filter, then reads the row's
    /// key value. The string returned is the value of the last key; for example, DataKeyNames
    /// ["OID"] and OID 15 give "15". The filter changes only the DefaultView, and the other methods
    /// walk tread.Rows, so they are unaffected.
    /// </summary>
    private string GetKeyValues(int aRowIndex)
    {
        string keyValues = "";

        DataTable tread =   ViewState["SchemaTable"] as DataTable;

        DataView tableview = tread.DefaultView;
        for (int i = 0; i < CtrlGrid.DataKeyNames.Length; i++)
        {
            tableview.RowFilter = string.Format("BaseColumnName='{0}'", CtrlGrid.DataKeyNames[i]);
            string typename = tableview[0]["DataType"].ToString();

            keyValues = CtrlGrid.DataKeys[aRowIndex][i].ToString();
        }
        return keyValues;
    }

    /// <summary>
    /// Adds a row from the footer textboxes. It validates first, then requires an integer sort
    /// before calling AddOfficeLanguage.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        string err = VerifyData(grid.FooterRow);
        if (err != "")
        {
            Label2.Text = err; 
            return;
        } 
        string txt = string.Empty;
        string sort = string.Empty;
        GetInsertSql(grid.FooterRow, out txt, out sort);
        try
        {
            // Parsed here so that a non-integer sort reaches the catch before any insert happens.
            int num = int.Parse(sort);
            person = new  PersonalInfoBll();
            if (userID != string.Empty)
            {
                string addlogempInfo = string.Empty;
                int rev = person.AddOfficeLanguage(long.Parse(userID), txt, int.Parse(sort));
                if (rev == 0)
                {
                    grid.EditIndex = -1;
                    BindData(Base_strTbName, long.Parse(userID));
                    addlogempInfo = "增加办公用语成功";
                }
                else
                {
                    Label2.Text = "更新失败！";
                    addlogempInfo = "增加办公用语失败";
                }
                // Logged whether the insert succeeded or failed, with the outcome text.
                WriteOperationLog("个人辅助，办公用语", "FRM_OFFICELANGUAGE", "新增", "USEROID=" + userID + "SORTID=" + sort, addlogempInfo, userID.ToString(), "操作日志");
            }
        }
        catch 
        {
            Label2.Text = "排列顺序必须是数字类型！";
            return;
        }
       
    }
    
    /// <summary>
    /// Empties the footer textboxes, leaves edit mode and rebinds.
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        Label2.Text = "";
        DataTable tread = ViewState["SchemaTable"] as DataTable;
        for (int i = 0; i < tread.Rows.Count; i++)
        {
            DataRow tr = tread.Rows[i];
            string datafield = tr["BaseColumnName"].ToString();
            string colname = tr["ColumnName"].ToString();
            string typename = tr["DataType"].ToString();

            // FindControl returns null for an unknown ID, so the direct cast yields null and is
            // checked below.
            TextBox txt = (TextBox)grid.FooterRow.FindControl(datafield);
            if (txt != null)
            {
                txt.Text = "";
            }
        }
        grid.EditIndex = -1;
        if (userID != string.Empty)
        {
            BindData(Base_strTbName, long.Parse(userID));
        }
    }

    /// <summary>
    /// Despite the name, no SQL is built. The third schema column's textbox gives the text and the
    /// fourth the sort, by position, which matches the layout BindData uses for the hint row.
    /// </summary>
    private void GetUpdateSql(GridViewRow aGridViewRow,out String language, out string sort)
    {
        language = "";
        sort = "";
        DataTable tread = ViewState["SchemaTable"] as DataTable;
        GridViewRow row = aGridViewRow;
        string keyValues = GetKeyValues(aGridViewRow.RowIndex);
        for (int i = 2; i < tread.Rows.Count; i++)
        {
            DataRow tr = tread.Rows[i];
            string datafield = tr["BaseColumnName"].ToString();
            string colname = tr["ColumnName"].ToString();

            TextBox txt = (TextBox)row.FindControl(datafield);
            if (txt != null)
            { 
                if(i==2)
                  language = txt.Text.Trim();
                if (i == 3)
                    sort = txt.Text.Trim();
            }
        }
    }
    /// <summary>
    /// Same positional reading as GetUpdateSql, taken from the footer row.
    /// </summary>
    private void GetInsertSql(GridViewRow gridInfo,out string language,out string sort)
    {
        language = string.Empty;
        sort = string.Empty;
        DataTable tread = ViewState["SchemaTable"] as DataTable;
        GridViewRow row = gridInfo;
        for (int i = 2; i < tread.Rows.Count; i++)
        {
            DataRow tr = tread.Rows[i];
            string datafield = tr["BaseColumnName"].ToString();
            string colname = tr["ColumnName"].ToString();
            TextBox txt = (TextBox)row.FindControl(datafield);
            if (i==2) 
                language = txt.Text.Trim();
            else if (i==3)
                sort = txt.Text.Trim();
        }
    }
    /// <summary>
    /// Checks each schema column's textbox except the OID key, stops at the first error, and
    /// focuses that textbox. A non-nullable column must not be blank, then skips the numeric check.
    /// A nullable non-string column with text must pass isNumeric, and its error message always
    /// names the sort-order label.
    /// </summary>
    private string VerifyData(GridViewRow aGridViewRow)
    {
       string err = "";
        DataTable tread =ViewState["SchemaTable"] as DataTable;
        GridViewRow row = aGridViewRow;
        for (int i = 0; i < tread.Rows.Count; i++)
        {
            DataRow tr = tread.Rows[i];
            string datafield = tr["BaseColumnName"].ToString();
            string colname = tr["ColumnName"].ToString();

            if ((bool)tr["IsKey"] && (datafield.ToUpper() == "OID"))
            {
                continue;
            }
            TextBox txt = (TextBox)row.FindControl(datafield);
            if (txt != null)
            {
                if (!(bool)tr["AllowDBNull"])
                {
                    if (txt.Text.Trim() == "")
                    {
                        err = string.Format("{0}不能为空！",  colname);
                        txt.Focus();
                        break;
                    }
                    continue;
                }
                // DataType holds a Type, whose ToString is "System.String" for text columns.
                if (tr["DataType"].ToString() != typeof(String).ToString())
                {
                     string str = txt.Text.Trim();
                     if (str != "" && !isNumeric(str))
                     {
                         err = string.Format("{0}必须是数字类型！", "排列顺序");
                         txt.Focus();
                         break;
                     }
                  }
            }
        }
       return err;
    }
    //判断是否为数字格式
    public static bool isNumeric(string strInput)
    {
        char[] Char = strInput.ToCharArray();
        bool boolReturn = true;
         for (int i = 0; i < Char.Length; i++)
         {
             if (Char[i] < '0' || Char[i] > '9'  )
             {
                 if(Char[i] !='.')
                 {
                  boolReturn = false;
                  break;
                 }
             }   
       }
         return boolReturn;
    }
    // 自定义内部(嵌套)类
    public class GridViewTemplate : ITemplate
    {
        private DataControlRowType templateType;
        private string columnName;
        private string dataField;

        public GridViewTemplate(DataControlRowType type, string colname, string datafield)
        {
            templateType = type;
            columnName = colname;
            dataField = datafield;
        }

        #region ITemplate 成员

        public void InstantiateIn(Control container)
        {  
            switch (templateType)
            {
                case DataControlRowType.Header:
                    Literal lc = new Literal();
                    lc.Text = columnName;
                    container.Controls.Add(lc);
                    break;
                case DataControlRowType.EmptyDataRow:
                    Literal lit = new Literal();
                    lit.ID = "lbl" + dataField;
                    lit.Text = "";
                    container.Controls.Add(lit);
                    break;
                case DataControlRowType.DataRow:
                    TextBox tb = new TextBox();
                    // Each grid row is its own naming container, so every row can reuse the same
                    // TextBox ID.
                    tb.ID = dataField;
                    tb.Width = Unit.Percentage(99);
                    tb.CssClass = "TEXT";
                    container.Controls.Add(tb);
                    break;
                case DataControlRowType.Footer:
                    TextBox tb2 = new TextBox();
                    tb2.ID = dataField;
                    tb2.Width = Unit.Percentage(99);
                    tb2.CssClass = "TEXT";
                    container.Controls.Add(tb2);
                    break;
            }
        }

        #endregion
    }
    /// <summary>
    /// Shows a red "no records" message in an empty-data row, but only when the schema table it was
    /// given is null or has no rows.
    /// </summary>
    public class GridViewNullTemplate : ITemplate
    {
        private DataControlRowType templateType;
        private DataTable schemaTable;

        public GridViewNullTemplate(DataControlRowType type, DataTable SchemaTable)
        {
            templateType = type;
            schemaTable = SchemaTable;
        }

        public void InstantiateIn(Control container)
        {
            switch (templateType)
            {
                case DataControlRowType.EmptyDataRow:
                    if (schemaTable == null || schemaTable.Rows.Count <= 0)
                    {
                        Literal lit = new Literal();
                        lit.Text = "<span style='color:#ff3333'>暂无记录数据</span>";
                        container.Controls.Add(lit);
                    }
                    break;
            }
        }
    }
}

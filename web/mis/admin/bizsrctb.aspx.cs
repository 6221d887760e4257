/*
 * ASP.NET page that adds or edits one MIS_TBBIZTB row linking the target table named by query
 * value "tb" to a source table, with "biztb" empty in add mode. On the first request it fills the
 * source-table list and, when editing, loads the stored filter, insert mode, key expression and
 * column mapping into the controls. It then lists the usable target and source columns. Postback
 * handlers let the administrator build the filter and key expression by picking columns and manage
 * the mapping list. btnSave_Click validates, trial-runs both expressions as select statements,
 * then inserts or updates the row, logs it and closes the window.
 */
using System;
using System.Threading;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Web.Common;

/// <summary>
/// 【指定要采集的数据源】功能的相关主体代码在此，包括：
/// 设置一个要采集数据的数据源表
/// </summary>
public partial class mis_admin_bizsrctb : BasePageV3
{
    /// <summary>
    /// Shared by every query on this page; a new helper is created with each page instance.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    #region 页面初始化
    /// <summary>
    /// Chosen in Page_Load by whether BizTBName is empty: add title without "biztb", edit title
    /// with it.
    /// </summary>
    protected string pageTitle;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes the browser ask the server again instead of
        // showing a stale form.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // These checks run on every request, postbacks included, before any control is touched.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        // 控制台（数据管理设置）的页面：源表采集条件等是管理员写的SQL，只有控制台登录的管理员可用，回发也检查
        if (NewAssistant.CurrentAdminDeptOID <= 0)
        {
            // Response.End stops the request after the error text is written, so the return only
            // guards the compiler's control flow.
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }
        // Every query on this page is keyed on MisTBName, so without "tb" nothing can be shown.
        if (MisTBName == "")
        {
            // 不能为空
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }

        if (BizTBName == "")
        {
            pageTitle = "添加设置";
        }
        else
        {
            pageTitle = "修改设置";
        }

        // On postbacks the controls keep the items built here, and the event handlers work with
        // those.
        if (!IsPostBack)
        {
            try
            {
                // 别优化，要考虑老版本情形
                string cmdText = @"
                    select t.tablename, t.cnname from eng_xbiztable t 
                    union 
                    select t.tablename, t.cnname from eng_biztable t 
                    order by 2";

                // The union drops duplicate name/caption pairs from the two catalogs; "order by 2"
                // sorts by the caption column.
                DataTable dt = _dbHelper.ExecuteDataTable(cmdText);

                this.ddlBIZSRCTBNAME.Items.Clear();
                // With no source tables at all, saving is disabled and the target-column list
                // below is never built.
                if (dt.Rows.Count == 0)
                {
                    this.btnSave.Enabled = false;

                    this.ddlBIZSRCTBNAME.Items.Add(new ListItem("(没有可选的数据表)", ""));
                    this.ddlBIZSRCTBNAME.SelectedIndex = 0;
                    return;
                }

                // Index 0 is a placeholder with an empty value; btnSave_Click rejects it by index.
                this.ddlBIZSRCTBNAME.Items.Add(new ListItem("(请选择)", ""));
                foreach (DataRow dr in dt.Rows)
                {
                    // Shown as caption【table name】 with the bare table name as value, which is
                    // what is stored and queried.
                    this.ddlBIZSRCTBNAME.Items.Add(new ListItem(string.Format("{0}【{1}】", dr["cnname"], dr["tablename"]), dr["tablename"].ToString()));
                }
                this.ddlBIZSRCTBNAME.SelectedIndex = 0;

                // 初始化
                if (BizTBName != "")
                {
                    // MisTBName is already upper case, so comparing against upper(MISTBNAME)
                    // matches any stored casing; BIZTBNAME is compared as the uppercased query
                    // value.
                    DataRow misbiztbdr = _dbHelper.ExecuteDataRow(string.Format("select * from MIS_TBBIZTB where upper(MISTBNAME)='{0}' and BIZTBNAME='{1}'", sqlStr(MisTBName), sqlStr(BizTBName)));
                    if (misbiztbdr == null)
                    {
                        throw new Exception("设置找不到了。");
                    }
                    // A stored source table that is absent from both catalogs is appended as its
                    // own item, so the row can still be edited.
                    if (this.ddlBIZSRCTBNAME.Items.FindByValue(BizTBName) != null)
                    {
                        this.ddlBIZSRCTBNAME.SelectedValue = BizTBName;
                    }
                    else
                    {
                        // 例如找不到 XBIZ_ 开头的源表名(这种情形要作特殊要求)
                        this.ddlBIZSRCTBNAME.Items.Add(new ListItem(BizTBName, BizTBName));
                        this.ddlBIZSRCTBNAME.SelectedIndex = this.ddlBIZSRCTBNAME.Items.Count - 1;
                    }
                    // Locked in edit mode because the selected value is part of the key in the
                    // update statement.
                    this.ddlBIZSRCTBNAME.Enabled = false;

                    this.txtBIZSRCFILTER.Text = misbiztbdr["BIZSRCFILTER"].ToString();
                    // Setting SelectedValue to a value not in the list throws, which the catch
                    // below shows as an error.
                    this.ddlINSERTMODE.SelectedValue = misbiztbdr["INSERTMODE"].ToString();
                    this.txtINSERTKEYEXP.Text = misbiztbdr["INSERTKEYEXP"].ToString();

                    // COLMAPPING holds comma-separated "target=source" pairs, e.g.
                    // "AMOUNT=PRICE,CODE=BIZCODE"; a pair with no '=' makes index [1] throw and
                    // the catch below reports it.
                    string[] mappingarr = misbiztbdr["COLMAPPING"].ToString().Split(',');
                    foreach (string arg in mappingarr)
                    {
                        string misColname = arg.Split('=')[0];
                        string bizColname = arg.Split('=')[1];
                        string misCnname = _dbHelper.ExecuteScalarString(string.Format("select CNNAME from MIS_TBCOL where TABLENAME='{0}' and COLUMNNAME='{1}'", sqlStr(MisTBName), sqlStr(misColname))) ?? "";
                        // Source captions come from ENG_XBIZTABLECOLUMN for names starting with
                        // XBIZ_, otherwise from ENG_BIZCOLUMN; a missing caption becomes an empty
                        // string.
                        string bizCnname = _dbHelper.ExecuteScalarString(string.Format("select CNNAME from {0} where TABLENAME='{1}' and COLUMNNAME='{2}'", BizTBName.StartsWith("XBIZ_")?"ENG_XBIZTABLECOLUMN":"ENG_BIZCOLUMN", sqlStr(BizTBName), sqlStr(bizColname))) ?? "";
                        // The raw pair is kept as the item value, so saving rejoins the values
                        // into the same stored format.
                        this.listCtrl.Items.Add(new ListItem(string.Format("本表.{0}=源表.{1}", misCnname, bizCnname), arg));
                    }
                }
                {
                    // Runs in add and edit modes alike. Built-in, computed (ColExp set) and
                    // PHO-typed target columns are left out; each item's value is "NAME=", ready
                    // to start a comparison.
                    DataTable dt1 = NewAssistant.getMisFormattedSchemaTable(this.MisTBName);
                    this.ddlThisCols.Items.Clear();
                    this.ddlThisCols.Items.Add(new ListItem("(请选择)", ""));
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        MisColumnSchema mcos = new MisColumnSchema(dt1, i);
                        if (mcos.IsBuidIn || mcos.ColExp != "" || mcos.PresumedECODataType == norviNiaDataType.PHO)
                        {
                            continue;
                        }
                        this.ddlThisCols.Items.Add(new ListItem(mcos.DisplayName, mcos.Name + "="));
                    }
                    this.ddlThisCols.SelectedIndex = 0;

                    // 绑定映射列
                    bindSrcTbCols();
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
            }
        }
    }
    #endregion

    #region 页面控件事件
    /// <summary>
    /// Nothing is written until every check and both trial queries pass; any exception becomes an
    /// alert and the form stays open.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Index 0 is the "(请选择)" placeholder added in Page_Load.
            if (this.ddlBIZSRCTBNAME.SelectedIndex == 0)
            {
                throw new Exception("请选择采集源表。");
            }
            string cmdText = "";
            // Only add mode checks for a duplicate pair; in edit mode the source table cannot
            // change.
            if (BizTBName == "")
            {
                // 添加检查
                cmdText = string.Format("select count(*) from MIS_TBBIZTB where upper(MISTBNAME)='{0}' and BIZTBNAME='{1}'", sqlStr(MisTBName), sqlStr(this.ddlBIZSRCTBNAME.SelectedValue));
                if (_dbHelper.ExecuteScalarInt32(cmdText) > 0)
                {
                    throw new Exception("所选采集源表设置已经存在了。");
                }
            }

            if (this.listCtrl.Items.Count == 0)
            {
                throw new Exception("请添加字段映射。");
            }

            // The trimmed text is written back, so the emptiness tests and the saved values both
            // use it.
            this.txtBIZSRCFILTER.Text = this.txtBIZSRCFILTER.Text.Trim();
            this.txtINSERTKEYEXP.Text = this.txtINSERTKEYEXP.Text.Trim();
            // 以下是简单去除过滤器里明显不对的几个字符（!!单纯只是为后续检查容易做准备，和安全性无关!!）
            if (this.txtBIZSRCFILTER.Text.ToLower().IndexOf("select ") >= 0
                || this.txtBIZSRCFILTER.Text.ToLower().IndexOf("create ") >= 0 
                || this.txtBIZSRCFILTER.Text.ToLower().IndexOf("delete ") >= 0 
                || this.txtBIZSRCFILTER.Text.ToLower().IndexOf("update ") >= 0 
                || this.txtBIZSRCFILTER.Text.ToLower().IndexOf("drop ") >= 0 
                || this.txtBIZSRCFILTER.Text.ToLower().IndexOf("truncate ") >= 0)
            {
                // A match anywhere clears the whole filter, not just the word; e.g. "STATUS=1 and
                // NOTE='delete me'" becomes empty.
                this.txtBIZSRCFILTER.Text = "";
            }
            if (this.txtINSERTKEYEXP.Text.ToLower().IndexOf("select ") >= 0
                || this.txtINSERTKEYEXP.Text.ToLower().IndexOf("create ") >= 0
                || this.txtINSERTKEYEXP.Text.ToLower().IndexOf("delete ") >= 0
                || this.txtINSERTKEYEXP.Text.ToLower().IndexOf("update ") >= 0
                || this.txtINSERTKEYEXP.Text.ToLower().IndexOf("drop ") >= 0
                || this.txtINSERTKEYEXP.Text.ToLower().IndexOf("truncate ") >= 0)
            {
                // Same clearing rule as the filter, applied to the key expression.
                this.txtINSERTKEYEXP.Text = "";
            }

            // Runs after the clearing above, so a cleared expression also lands here; only mode
            // index 0 may go without a key expression.
            if (this.ddlINSERTMODE.SelectedIndex > 0 && this.txtINSERTKEYEXP.Text == "")
            {
                BaseHelper.WebTryFocusControl("txtINSERTKEYEXP", false, true);
                throw new Exception("请设置[本表更新条件]。\r\n除过[始终插入]，其它采集方式都需要设置它。");
            }

            #region 以下是使用Sql语句模拟验证用户编写的条件设置是否靠谱
            // The filter is tried as "select COL from SOURCE where FILTER". COL is the name before
            // '=' in the first real source column item ("NAME=" or "NAME=''" gives NAME), or "*"
            // if the list holds only one item, as after a schema error.
            if (this.txtBIZSRCFILTER.Text != "")
            {
                try
                {
                    string validCol = "*";
                    if (this.ddlSrcColsForSrc.Items.Count > 1)
                    {
                        // 说明至少存在一个包含 = 的<option>内容
                        validCol = this.ddlSrcColsForSrc.Items[1].Value.Split('=')[0];
                    }
                    _dbHelper.ExecuteScalar(string.Format("select {0} from {1} where {2}", validCol, this.ddlBIZSRCTBNAME.SelectedValue, this.txtBIZSRCFILTER.Text));
                }
                catch (Exception bizEx)
                {
                    BaseHelper.WebTryFocusControl("txtBIZSRCFILTER", false, true);
                    // The database message becomes the alert text, and focus moves to the field at
                    // fault.
                    throw new Exception(String.Format("请检查[源表采集条件]设置，参考以下错误消息：\r\n\r\n{0}", bizEx.Message), bizEx.InnerException);
                }
            }
            if (this.txtINSERTKEYEXP.Text != "")
            {
                try
                {
                    string validCol = "*";
                    if (this.ddlThisCols.Items.Count > 1)
                    {
                        // 说明至少存在一个包含 = 的<option>内容
                        validCol = this.ddlThisCols.Items[1].Value.Split('=')[0];
                    }

                    // Placeholders are replaced only when '{' appears after the first character,
                    // and the expression is uppercased before replacement.
                    string validCond = this.txtINSERTKEYEXP.Text.ToUpper();
                    if (validCond.IndexOf("{") > 0)
                    {
                        // 数值文本的处理(!!!这个处理必须先走!!!)
                        DataTable dt1 = NewAssistant.getFormattedSchemaTable(this.ddlBIZSRCTBNAME.SelectedValue);
                        // Pass one turns a quoted placeholder into a string literal holding the
                        // column name, e.g. "CODE='{BIZCODE}' and QTY={AMOUNT}" becomes
                        // "CODE='BIZCODE' and QTY={AMOUNT}"; pass two then gives "QTY=0".
                        // Reversing them would replace quoted placeholders with '0' as well.
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            XBizColumnSchema mcos = new XBizColumnSchema(dt1, i);
                            validCond = validCond.Replace("'{" + mcos.Name + "}'", "'" + mcos.Name + "'");
                        }

                        // 其它类型（占位符类型）的处理
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            XBizColumnSchema mcos = new XBizColumnSchema(dt1, i);
                            // 直接赋值0，用于模拟计算下面条件的合法性
                            validCond = validCond.Replace("{" + mcos.Name + "}", "0");
                        }
                    }

                    // Unlike the filter, the key expression is tried against the target table,
                    // using its first listed column.
                    _dbHelper.ExecuteScalar(string.Format("select {0} from {1} where {2}", validCol, this.MisTBName, validCond));
                }
                catch (Exception bizEx)
                {
                    BaseHelper.WebTryFocusControl("txtINSERTKEYEXP", false, true);
                    throw new Exception(String.Format("请检查[本表更新条件]设置，参考以下错误消息：\r\n\r\n{0}", bizEx.Message), bizEx.InnerException);
                }
            }
            #endregion

            // COLMAPPING is the list values joined by commas, the same "target=source" format
            // Page_Load splits; INSERTMODE's value goes into the statement unquoted.
            if (BizTBName == "")
            {
                cmdText = string.Format(@"
                    insert into MIS_TBBIZTB(MISTBNAME, BIZTBNAME, BIZSRCFILTER, INSERTMODE, INSERTKEYEXP, COLMAPPING) 
                    values ('{0}', '{1}', {2}, {3}, {4}, '{5}')
                    ", sqlStr(MisTBName), sqlStr(this.ddlBIZSRCTBNAME.SelectedValue), PublicAssistant.FormatValStringForDBInsert(this.txtBIZSRCFILTER.Text, true), this.ddlINSERTMODE.SelectedValue, PublicAssistant.FormatValStringForDBInsert(this.txtINSERTKEYEXP.Text, true), sqlStr(BaseHelper.WebGetListControlValsStrCommaSeparated(this.listCtrl, false)));
            }
            else
            {
                // The where clause uses the locked dropdown value, which equals the stored source
                // table name loaded in Page_Load.
                cmdText = string.Format(@"
                    update MIS_TBBIZTB set BIZSRCFILTER={0}, INSERTMODE={1}, INSERTKEYEXP={2}, COLMAPPING='{3}' 
                    where upper(MISTBNAME)='{4}' and BIZTBNAME='{5}' 
                    ", PublicAssistant.FormatValStringForDBInsert(this.txtBIZSRCFILTER.Text, true), this.ddlINSERTMODE.SelectedValue, PublicAssistant.FormatValStringForDBInsert(this.txtINSERTKEYEXP.Text, true), sqlStr(BaseHelper.WebGetListControlValsStrCommaSeparated(this.listCtrl, false)), sqlStr(MisTBName), sqlStr(this.ddlBIZSRCTBNAME.SelectedValue));
            }
            _dbHelper.ExecuteNonQuery(cmdText);



            // Logged only after the write succeeds; the action text depends on add or edit mode.
            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", MisTBName, BizTBName == "" ? "添加采集源" : "修改采集源", this.ddlBIZSRCTBNAME.SelectedValue, MisTBCNName + "：" + (this.ddlBIZSRCTBNAME.SelectedValue == "" ? "" : this.ddlBIZSRCTBNAME.SelectedItem.Text));
            BaseHelper.WebCloseWindow("", BizTBName);
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }
    /// <summary>
    /// The filter, key expression and mappings all name columns of the previous source table, so
    /// they are reset together with the column lists.
    /// </summary>
    protected void ddlBIZSRCTBNAME_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindSrcTbCols();
        this.txtBIZSRCFILTER.Text = "";
        this.ddlINSERTMODE.SelectedIndex = 0;
        this.txtINSERTKEYEXP.Text = "";
        this.listCtrl.Items.Clear();
    }
    /// <summary>
    /// Appends the picked fragment, joining with " and " when text exists: "STATUS=1" plus a text
    /// column TYPE gives "STATUS=1 and TYPE=''". Resetting to the placeholder lets the same column
    /// trigger the event again.
    /// </summary>
    protected void ddlSrcColsForSrc_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.txtBIZSRCFILTER.Text = this.txtBIZSRCFILTER.Text.Trim();
        if (this.txtBIZSRCFILTER.Text == "")
        {
            this.txtBIZSRCFILTER.Text = this.ddlSrcColsForSrc.SelectedValue;
        }
        else
        {
            this.txtBIZSRCFILTER.Text += " and " + this.ddlSrcColsForSrc.SelectedValue;
        }
        this.ddlSrcColsForSrc.SelectedIndex = 0;
        BaseHelper.WebTryFocusControl("txtBIZSRCFILTER", false, true);
    }
    /// <summary>
    /// Same appending rule, using target column fragments "NAME=".
    /// </summary>
    protected void ddlThisCols_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.txtINSERTKEYEXP.Text = this.txtINSERTKEYEXP.Text.Trim();
        if (this.txtINSERTKEYEXP.Text == "")
        {
            this.txtINSERTKEYEXP.Text = this.ddlThisCols.SelectedValue;
        }
        else
        {
            this.txtINSERTKEYEXP.Text += " and " + this.ddlThisCols.SelectedValue;
        }
        this.ddlThisCols.SelectedIndex = 0;
        BaseHelper.WebTryFocusControl("txtINSERTKEYEXP", false, true);
    }
    /// <summary>
    /// Appends with no " and ", so it completes a fragment left by ddlThisCols: "QTY=" plus
    /// "{AMOUNT}" gives "QTY={AMOUNT}".
    /// </summary>
    protected void ddlSrcColsForThis_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.txtINSERTKEYEXP.Text = this.txtINSERTKEYEXP.Text.Trim();
        this.txtINSERTKEYEXP.Text += this.ddlSrcColsForThis.SelectedValue;
        this.ddlSrcColsForThis.SelectedIndex = 0;
        BaseHelper.WebTryFocusControl("txtINSERTKEYEXP", false, true);
    }

    /// <summary>
    /// 绑定源表字段
    /// </summary>
    private void bindSrcTbCols()
    {
        // Both lists are rebuilt from the selected source table's schema. Their value formats are
        // relied on by btnSave_Click's trial query and placeholder replacement.
        this.ddlSrcColsForSrc.Items.Clear();
        this.ddlSrcColsForThis.Items.Clear();
        this.ddlSrcColsForSrc.Items.Add(new ListItem("(请选择)", ""));
        this.ddlSrcColsForThis.Items.Add(new ListItem("(请选择)", ""));
        this.ddlSrcColsForSrc.SelectedIndex = 0;
        this.ddlSrcColsForThis.SelectedIndex = 0;
        // With no source table chosen, only the placeholders remain.
        if (this.ddlBIZSRCTBNAME.SelectedValue == "")
        {
            return;
        }
        try
        {
            DataTable dt1 = NewAssistant.getFormattedSchemaTable(this.ddlBIZSRCTBNAME.SelectedValue);
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                XBizColumnSchema xcos = new XBizColumnSchema(dt1, i);
                if (xcos.IsBuidIn || xcos.ColExp != "" || xcos.PresumedECODataType == norviNiaDataType.PHO)
                {
                    continue;
                }
                if (xcos.PresumedECODataType == norviNiaDataType.INT)
                {
                    this.ddlSrcColsForSrc.Items.Add(new ListItem(xcos.DisplayName, string.Format("{0}=", xcos.Name)));
                    // "{{{0}}}" yields "{NAME}"; INT columns get unquoted forms, while other types
                    // below get quoted ones such as "NAME=''" and "'{NAME}'".
                    this.ddlSrcColsForThis.Items.Add(new ListItem(xcos.DisplayName, string.Format("{{{0}}}", xcos.Name)));
                }
                else
                {
                    this.ddlSrcColsForSrc.Items.Add(new ListItem(xcos.DisplayName, string.Format("{0}=''", xcos.Name)));
                    this.ddlSrcColsForThis.Items.Add(new ListItem(xcos.DisplayName, string.Format("'{{{0}}}'", xcos.Name)));
                }
            }
        }
        catch (Exception e)
        {
            // 这种可能出现在源表存在、但没有正确的记录在 ENG_BIZTB、ENG_BIZCOLUMN 的情形
            this.ddlSrcColsForSrc.Items.Clear();
            // After a schema error each list holds one item carrying the message with an empty
            // value, so picking it adds nothing.
            this.ddlSrcColsForThis.Items.Clear();
            string msg = string.Format("(出错：{0})", e.Message);
            this.ddlSrcColsForSrc.Items.Add(new ListItem(msg, ""));
            this.ddlSrcColsForThis.Items.Add(new ListItem(msg, ""));
        }
    }

    /// <summary>
    /// The hidden field carries "display text|target=source". A target column already mapped is
    /// rejected whatever its source column; input without '|' makes argarr1[1] throw, which becomes
    /// an alert.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // 要添加的字段映射
            string arg = Request.Form["txtHideArg"] + "";
            // 本表字段名=源表字段名
            string[] argarr1 = arg.Split('|');
            foreach (ListItem li in this.listCtrl.Items)
            {
                // li.value:本表字段名=源表字段名
                // argarr1[0]:显示文本，argarr1[1]:本表字段名=源表字段名
                // li.value.Split('=')[0] 只对应 本表字段名
                if (li.Value.Split('=')[0] == argarr1[1].Split('=')[0]) // 如果是本表字段名存在
                {
                    BaseHelper.WebAlert(string.Format("已经为字段【{0}】设置映射了。", li.Text.Split('=')[0]));
                    return;
                }
            }
            this.listCtrl.Items.Add(new ListItem(argarr1[0], argarr1[1]));
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }
    /// <summary>
    /// Removes only the selected mapping; nothing happens when none is selected.
    /// </summary>
    protected void btnRemove_Click(object sender, EventArgs e)
    {
        if (this.listCtrl.SelectedItem != null)
        {
            this.listCtrl.Items.Remove(this.listCtrl.SelectedItem);
        }
    }
    protected void btnClear_Click(object sender, EventArgs e)
    {
        this.listCtrl.Items.Clear();
    }
    #endregion

    #region 公共属性
    /// <summary>
    /// Read from the query string on each access; a missing value becomes "" through the
    /// concatenation, then is uppercased.
    /// </summary>
    protected string MisTBName
    {
        get { return (Request.QueryString["tb"] + "").ToUpper(); }
    }
    protected string MisTBCNName
    {
        // Not uppercased; used only in the operation log text.
        get { return Request.QueryString["tbcn"] + ""; }
    }
    protected string BizTBName
    {
        get { return (Request.QueryString["biztb"] + "").ToUpper(); }
    }
    #endregion

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal: "a'b" becomes "a''b";
    /// null becomes "".
    /// </summary>
    private static string sqlStr(string value)
    {
        return (value ?? "").Replace("'", "''");
    }
}

/*
 * Serves a page that adds or edits a statistics template row in CON_BIZRPTTEMP for the table named
 * in the query string. On first load in edit mode, Page_Load fills the form from the stored row.
 * The add and remove column commands then edit parallel pairs of text boxes: comma-separated
 * column codes and their display names. After each such change, resetAxisYDDL rebuilds the chart
 * Y-axis choices from the current sum and average columns. btnSave_Click validates the form,
 * writes the row keyed by OID, logs the operation and closes the window, returning the OID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Core;
using System.Data;

using norviNia.Core.Database;

public partial class DepAdmin_BusinessPlan_Catalog_addtemp : BasePageV3
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected string pageTitle;

    /// <summary>
    /// Gives 0 when "o" is missing or not a number, and 0 means add mode across the page.
    /// </summary>
    protected long tempOID { get { long o; long.TryParse(Request.QueryString["o"], out o); return o; } }
    /// <summary>
    /// Upper-cased and null-safe, so it compares directly with the upper-cased TABLENAME in the
    /// ORDERID count query.
    /// </summary>
    protected string tbName { get { return (Request.QueryString["tb"] + "").ToUpper(); } }
    protected string tbCNName { get { return (Request.QueryString["tbcn"] + ""); } }

    /// <summary>
    /// 当前的数据表字段属性
    /// </summary>
    private DataTable dtSchema = null;

    /// <summary>
    /// Turns off response caching and rejects anonymous users on every request, postbacks included.
    /// The form is filled only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            // ThreadAbortException is caught separately so that an aborted request thread is not
            // reported as an error.
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        this.pageTitle = tempOID > 0 ? "修改模版" : "添加模版";
        if (!IsPostBack)
        {
            if (tbName == "")
            {
                BaseHelper.WebClearResponseAndShowError("");
                return;
            }
            try
            {
                if (tempOID > 0)
                {
                    DataRow drTemp = _dbHelper.ExecuteDataRow(string.Format("select * from CON_BIZRPTTEMP where oid = {0}", tempOID));
                    if (drTemp == null)
                    { throw new Exception("未找到该记录。"); }
                    this.txtName.Text = drTemp["NAME"].ToString();
                    this.ddlPeriodType.SelectedValue = drTemp["PERIODTYPE"].ToString();
                    this.txtGROUPCOLS.Text = drTemp["GROUPCOLS"].ToString();
                    this.txtRECCOUNTDESC.Text = drTemp["RECCOUNTDESC"].ToString();
                    this.txtSUMCOLS.Text = drTemp["SUMCOLS"].ToString();
                    this.txtAVGCOLS.Text = drTemp["AVGCOLS"].ToString();
                    this.ddlCTPROCTIMES.SelectedValue = drTemp["CTPROCTIMES"].ToString();
                    this.ddlSHOWTOTALS.SelectedValue = drTemp["SHOWTOTALS"].ToString();
                    // The descriptions are stored in neither the row nor the form, so they are
                    // rebuilt from the table schema. They must exist before resetAxisYDDL reads
                    // them as option texts.
                    setColDesc(txtGROUPCOLS.Text, txtGROUPCOLSDesc);
                    setColDesc(txtSUMCOLS.Text, txtSUMCOLSDesc);
                    setColDesc(txtAVGCOLS.Text, txtAVGCOLSDesc);
                    resetAxisYDDL();
                    string axisY = drTemp["AXISYCOL"].ToString();
                    // A stored axis value that is no longer among the rebuilt options, for example
                    // "AMT|sum" after AMT left SUMCOLS, leaves the selection at "(无)" and only
                    // warns.
                    if (axisY != "")
                    {
                        if (this.ddlAXISYCOL.Items.FindByValue(axisY) != null)
                        {
                            this.ddlAXISYCOL.SelectedValue = axisY;
                        }
                        else
                        {
                            BaseHelper.WebAlert(string.Format("注意：原来设置的统计图纵轴字段【{0}】已无效，请重新选取并保存。", axisY));
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (Exception ex) { BaseHelper.WebClearResponseAndShowError(ex); return; }
        }
    }

    /// <summary>
    /// CommandArgument is the control suffix, for example "SUMCOLS" finds txtSUMCOLS and
    /// txtSUMCOLSDesc. The posted fieldArg must hold "code|display name", and a value without a '|'
    /// fails at args[1] and is shown as an alert.
    /// </summary>
    protected void btnAddCols_Command(object sender, CommandEventArgs e)
    {
        try
        {
            string ctrlType = e.CommandArgument.ToString();
            string arg = Request.Form["fieldArg"];
            string[] args = arg.Split('|');
            string colName = args[0], colCNName = args[1];

            Control txtColVal = this.FindControl(string.Format("txt{0}", ctrlType));
            Control txtColDesc = this.FindControl(string.Format("txt{0}Desc", ctrlType));
            TextBox textValBox = null;
            TextBox textDescBox = null;
            if (txtColVal != null && txtColVal is TextBox) { textValBox = (TextBox)txtColVal; }
            if (txtColDesc != null && txtColDesc is TextBox) { textDescBox = (TextBox)txtColDesc; }
            if (textValBox == null || textDescBox == null)
            { throw new Exception("代码异常：未找到控件。"); }
            appendCol(textValBox, textDescBox, colName, colCNName);
            resetAxisYDDL();
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }

    /// <summary>
    /// Removes only the last entry from both lists, so the code list and the display-name list stay
    /// aligned by index.
    /// </summary>
    protected void btnRemoveCols_Command(object sender, CommandEventArgs e)
    {
        try
        {
            string ctrlType = e.CommandArgument.ToString();
            Control txtColVal = this.FindControl(string.Format("txt{0}", ctrlType));
            Control txtColDesc = this.FindControl(string.Format("txt{0}Desc", ctrlType));
            TextBox textValBox = null;
            TextBox textDescBox = null;
            if (txtColVal != null && txtColVal is TextBox) { textValBox = (TextBox)txtColVal; }
            if (txtColDesc != null && txtColDesc is TextBox) { textDescBox = (TextBox)txtColDesc; }
            if (textValBox == null || textDescBox == null)
            { throw new Exception("代码异常：未找到控件。"); }
            if (textValBox.Text == "") { return; }
            List<string> lstColName = new List<string>(textValBox.Text.Split(',')),
                lstColCNName = new List<string>(textDescBox.Text.Split(','));
            int cti = lstColName.Count - 1;
            lstColName.RemoveAt(cti);
            lstColCNName.RemoveAt(cti);
            textValBox.Text = BaseHelper.OneDimensionArrayToString(lstColName.ToArray());
            textDescBox.Text = BaseHelper.OneDimensionArrayToString(lstColCNName.ToArray());
            resetAxisYDDL();
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            txtName.Text = txtName.Text.Trim();
            txtRECCOUNTDESC.Text = txtRECCOUNTDESC.Text.Trim();
            // The same set of characters is forbidden in the template name and the record-count
            // text; the space at its end rejects any inner space as well.
            string sMarks = "`~!#$^&*+=\\|;'\",/? ";
            if (txtName.Text.IndexOfAny(sMarks.ToCharArray()) >= 0) //包含了特殊符号
            {
                throw new Exception("输入的模版名称无效。");
            }
            if (txtName.Text == "")
            { throw new Exception("请输入模版名称。"); }
            if (txtRECCOUNTDESC.Text != "" && txtRECCOUNTDESC.Text.IndexOfAny(sMarks.ToCharArray()) >= 0)
            {
                throw new Exception("输入的记录数文字描述无效。");
            }
            // A column cannot be both a grouping key and an aggregate. With GROUPCOLS "DEPT,TYPE"
            // and SUMCOLS "AMT,DEPT", the save fails on DEPT.
            if (txtGROUPCOLS.Text != "")
            {
                List<string> lstGCols = new List<string>(txtGROUPCOLS.Text.Split(','));
                if (txtSUMCOLS.Text != "")
                {
                    List<string> lstSCols = new List<string>(txtSUMCOLS.Text.Split(','));
                    foreach (string cname in lstSCols)
                    {
                        if (lstGCols.IndexOf(cname) >= 0)
                        {
                            throw new Exception("已作为分组的字段，不能再作为合计字段。");
                        }
                    }
                }
                if (txtAVGCOLS.Text != "")
                {
                    List<string> lstACols = new List<string>(txtAVGCOLS.Text.Split(','));
                    foreach (string cname in lstACols)
                    {
                        if (lstGCols.IndexOf(cname) >= 0)
                        {
                            throw new Exception("已作为分组的字段，不能再作为平均字段。");
                        }
                    }
                }
            }
            Dictionary<string, object> theVals = new Dictionary<string, object>();
            theVals["NAME"] = this.txtName.Text;
            theVals["TABLENAME"] = this.tbName;
            theVals["PERIODTYPE"] = Convert.ToInt32(this.ddlPeriodType.SelectedValue);
            theVals["GROUPCOLS"] = emptyToNull(this.txtGROUPCOLS.Text);
            theVals["RECCOUNTDESC"] = emptyToNull(this.txtRECCOUNTDESC.Text);
            theVals["SUMCOLS"] = emptyToNull(this.txtSUMCOLS.Text);
            theVals["AVGCOLS"] = emptyToNull(this.txtAVGCOLS.Text);
            theVals["CTPROCTIMES"] = Convert.ToInt32(this.ddlCTPROCTIMES.SelectedValue);
            theVals["SHOWTOTALS"] = Convert.ToInt32(this.ddlSHOWTOTALS.SelectedValue);
            theVals["AXISYCOL"] = emptyToNull(this.ddlAXISYCOL.SelectedValue);
            // A new template is placed after the existing ones for the same table: with 3 already
            // present, ORDERID becomes 4. An edit keeps its stored order.
            if (tempOID == 0)
            {
                theVals["ORDERID"] = 
                    _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from CON_BIZRPTTEMP where upper(tablename) = '{0}'", tbName.Replace("'", "''"))) + 1;
            }
            Dictionary<string, norviNiaDataType> theTypes = new Dictionary<string, norviNiaDataType>();
            Dictionary<string, object> theCons = new Dictionary<string, object>();
            theTypes["OID"] = norviNiaDataType.BigInt;
            long theOID = tempOID;
            if (theOID == 0)
            {
                // An OID is allocated only for a new template. An edit writes back to the OID
                // given in the query string.
                theOID = PublicAssistant.NewObjectID("CON_BIZRPTTEMP");
            }
            theCons["OID"] = theOID;
            _dbHelper.UpdateTableRow("CON_BIZRPTTEMP", theTypes, theCons, theVals, true, true);
            PublicAssistant.NewOperationLog("数据表设置", "控制台", "CON_BIZRPTTEMP", tempOID == 0 ? "添加统计模版" : "修改统计模版", theOID.ToString(), txtName.Text);
           
            // The OID is passed back when the window closes, so the opener can refer to the saved
            // template.
            BaseHelper.WebCloseWindow("", theOID.ToString());
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }

   
    /// <summary>
    /// Blank or whitespace-only text is stored as a database NULL rather than an empty string.
    /// </summary>
    private object emptyToNull(string s)
    {
        if (s == null || s.Trim() == "") { return DBNull.Value; }
        return s;
    }

    /// <summary>
    /// 追加选中的字段
    /// </summary>
    private void appendCol(TextBox txtVal, TextBox txtDesc, string colName, string colCNName)
    {
        // Adding a code that is already in the list moves it to the end instead of duplicating it:
        // "A,B" plus A gives "B,A", and its display name moves with it.
        if (txtVal.Text == "")
        {
            txtVal.Text = colName;
            txtDesc.Text = colCNName;
            return;
        }
        List<string> colNames = new List<string>(txtVal.Text.Split(','));
        List<string> colCNNames = new List<string>(txtDesc.Text.Split(','));
        int i = colNames.IndexOf(colName);
        if (i >= 0)
        {
            colNames.RemoveAt(i);
            colCNNames.RemoveAt(i);
        }
        colNames.Add(colName);
        colCNNames.Add(colCNName);
        txtVal.Text = BaseHelper.OneDimensionArrayToString(colNames.ToArray());
        txtDesc.Text = BaseHelper.OneDimensionArrayToString(colCNNames.ToArray());
    }

    /// <summary>
    /// 重新生成纵轴下拉菜单选项
    /// </summary>
    private void resetAxisYDDL()
    {
        // Stores the old selection before Clear, because clearing the items loses it. The
        // selection comes back only if the same value is rebuilt.
        string oldSelectedVal = this.ddlAXISYCOL.SelectedValue;
        this.ddlAXISYCOL.Items.Clear();
        this.ddlAXISYCOL.Items.Add(new ListItem("(无)", ""));
        this.ddlAXISYCOL.Items.Add(new ListItem("记录数", "_BZST_RECCT"));
        // Each sum column adds an option valued "code|sum" with text "name(合计)". For example, code
        // AMT with name 金额 gives "AMT|sum" and "金额(合计)". The display-name list must have at least
        // as many entries as the code list, or the index lookup throws.
        if (this.txtSUMCOLS.Text != "")
        {
            List<string> sumColsNames = new List<string>(this.txtSUMCOLS.Text.Split(','));
            List<string> sumColsCNNames = new List<string>(this.txtSUMCOLSDesc.Text.Split(','));
            for (int i = 0; i < sumColsNames.Count; i++)
            {
                this.ddlAXISYCOL.Items.Add(new ListItem(string.Format("{0}(合计)", sumColsCNNames[i]), string.Format("{0}|sum", sumColsNames[i])));

            }
        }
        if (this.txtAVGCOLS.Text != "")
        {
            List<string> avgColsNames = new List<string>(this.txtAVGCOLS.Text.Split(','));
            List<string> avgColsCNNames = new List<string>(this.txtAVGCOLSDesc.Text.Split(','));
            for (int i = 0; i < avgColsNames.Count; i++)
            {
                this.ddlAXISYCOL.Items.Add(new ListItem(string.Format("{0}(平均)", avgColsCNNames[i]), string.Format("{0}|avg", avgColsNames[i])));

            }
        }
        if (this.ddlAXISYCOL.Items.FindByValue(oldSelectedVal) != null)
        {
            this.ddlAXISYCOL.SelectedValue = oldSelectedVal;
        }
        else
        {
            this.ddlAXISYCOL.SelectedValue = "";
        }
    }

    /// <summary>
    /// 根据字段集合ID将中文名称字符串写入文本框
    /// </summary>
    private void setColDesc(string cols, TextBox txtDesc)
    {
        if (cols == "")
        {
            txtDesc.Text = "";
            return;
        }
        // The schema is loaded at most once per request and reused for the group, sum and average
        // lists.
        if (dtSchema == null)
        {
            dtSchema = NewAssistant.getFormattedSchemaTable(tbName);
        }
        List<string> lstCols = new List<string>(cols.Split(','));
        List<string> lstColDesc = new List<string>();
        foreach (string colName in lstCols)
        {
            // A code that has no schema row keeps the code itself as its display text, so the two
            // lists keep the same length.
            DataRow[] drs = dtSchema.Select(string.Format("columnname='{0}'", colName));
            if (drs.Length == 0)
            {
                lstColDesc.Add(colName);
            }
            else
            {
                lstColDesc.Add(drs[0]["cnname"].ToString());
            }
        }
        txtDesc.Text = BaseHelper.OneDimensionArrayToString(lstColDesc.ToArray());
    }
}

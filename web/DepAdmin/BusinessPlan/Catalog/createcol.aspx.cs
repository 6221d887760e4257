/*
 * Serves a dialog that collects a new column definition for a table: a code, a display name, a
 * type, a width, a nullability flag and an optional default. Page_Load fixes the return path and
 * loads the table's current fields. lnkbtnOK_Click validates the input and publishes the
 * definition under a newly allocated ID through HttpApplication.SetAppStateValue. It can also
 * publish that ID under the caller-supplied retid. Finally it closes the window, passing initPath.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using norviNia.Utility;
using norviNia.Core;

using norviNia.Core.Database;

public partial class DepAdmin_BusinessPlan_Catalog_createcol : System.Web.UI.Page
{

    /// <summary>
    /// Default return path. For SCH_SCHEDULEITEM it is replaced by a path carrying the schedule
    /// item's ID.
    /// </summary>
    private string initPath = "Modules/Business/SchedulePlan/SchedulePlanItem.aspx";

    protected string tbName { get { return Request.QueryString["tb"] + ""; } }

    protected string retid { get { return Request.QueryString["retid"] + ""; } }

    protected string prid { get { return Request.QueryString["prid"] + ""; } }

    protected string colName { get { return Request.QueryString["column"] + ""; } }
    /// <summary>
    /// Convert.ToInt64 gives 0 when "pv" is absent, and throws on a non-numeric value.
    /// </summary>
    protected long predefVal { get { return Convert.ToInt64(Request.QueryString["pv"]); } }

    protected string cfmmsg { get { return Request.QueryString["cfm"] == null ? "您确定要保存吗?未保存的数据将会丢失!" : Request.QueryString["cfm"].ToString(); } }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // prid must parse as a long here, or long.Parse throws. The computed path is kept in
            // ViewState so that the OK postback can still close to it.
            if (tbName == "SCH_SCHEDULEITEM")
            {
                 ScheduleItem scheditem = new ScheduleItem(long.Parse(prid),false);
                 initPath = "Modules/Business/SchedulePlan/SchedulePlanItem.aspx?ID=" + scheditem.OID.Value;
                 ViewState["initPath"] = initPath;
            }
        }
        else if (ViewState["initPath"] != null)
        {
            initPath = ViewState["initPath"].ToString();
        }
        loadAvailableColumns();
    }

    private void loadAvailableColumns()
    {
        try
        {
            if (tbName == "")
            { return; }
            DataTable dtCols;
            using (DatabaseHelper databaseHelper = new DatabaseHelper())
            {
                // Fetches the table's fields through SP_GETTABLEFIELDS. Then it drops each field
                // whose COLUMNNAME equals an upper-cased entry of the '|' separated "column"
                // value, at most one row per entry.
                dtCols = databaseHelper.ExecuteDataTable(string.Format("SP_GETTABLEFIELDS '{0}'", tbName.Replace("'", "''")), new object[] { });
            }
            if (colName != "")
            {
                string[] cs = colName.Split('|');
                foreach (string c in cs)
                {
                    for (int i = dtCols.Rows.Count - 1; i >= 0; i--)
                    {
                        if (c.ToUpper().Equals(dtCols.Rows[i]["COLUMNNAME"].ToString()))
                        {
                            dtCols.Rows.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex) { BaseHelper.WebAlert(ex); }
    }

    protected void lnkbtnOK_Click(object sender, EventArgs e)
    {
        try
        {
            this.txtColName.Text = this.txtColName.Text.Trim();
            this.txtColCNName.Text = this.txtColCNName.Text.Trim();
            if (this.txtColCNName.Text == "")
            {
                throw new Exception("请输入字段名称。");
            }
            // Forbids ASCII and full-width punctuation and both ordinary and full-width spaces in
            // both the code and the display name.
            string sMarks = "`~!#$^&*+=\\|;'\",/?`~！#￥……—、；‘“’”，。/？ 　";
            if (this.txtColName.Text.IndexOfAny(sMarks.ToCharArray()) >= 0 ||
               this.txtColCNName.Text.IndexOfAny(sMarks.ToCharArray()) >= 0) //包含了特殊符号
            {
                // Every box holding a forbidden character gets the highlight colour before the
                // single error is thrown.
                if (this.txtColName.Text.IndexOfAny(sMarks.ToCharArray()) >= 0)
                {
                    this.txtColName.BackColor = System.Drawing.Color.FromArgb(252, 243, 169);
                }
                if (this.txtColCNName.Text.IndexOfAny(sMarks.ToCharArray()) >= 0)
                {
                    this.txtColCNName.BackColor = System.Drawing.Color.FromArgb(252, 243, 169);
                }
                throw new Exception("输入的字段代码或字段名称无效。");
            }
            if (tbName == "")
            { throw new Exception("未指定数据表。"); }
            // Matches only codes wrapped in pipes, so "column" must be written as "|A|B|" for a
            // duplicate A to be found.
            if (colName.IndexOf("|" + this.txtColName.Text + "|") >= 0)
            { throw new Exception("指定字段代码已存在。"); }
            if (this.txtColName.Text == "")
            { throw new Exception("请输入字段代码。"); }
            int colWith = 0;
            if (this.txtColSize.Text != "")
            {
                try
                {
                    colWith = Int32.Parse(this.txtColSize.Text);
                }
                catch
                {
                    throw new Exception("字段长度须为数字。");
                }
            }
            int r;
            DateTime dt;
            // The new ID is allocated from the key "table|code" before any type check. Its string
            // form becomes the key under which the definition is published.
            double d = norviNia.Core.PublicAssistant.NewObjectID(tbName + "|" + this.txtColName.Text);
            // Type "1" needs a positive width, and a default value may not be longer than that
            // width. Type "20" needs an integer default and type "31" a date or time default. Both
            // accept an empty default.
            if (this.ddlColType.SelectedValue == "1")
            {
                if (this.txtColSize.Text == "" || colWith <= 0)
                { throw new Exception(string.Format("({0})字符型字段，须指定长度。", this.txtColName.Text)); }
                if (this.txtColDefVal.Text == "")
                { vals.Add(this.txtColName.Text, this.txtColDefVal.Text); }
                else
                {
                    if (this.txtColDefVal.Text.Length > colWith)
                    {
                        throw new Exception(string.Format("({0})默认值长度已超过字段长度。", this.txtColName.Text));
                    }
                    vals.Add(this.txtColName.Text, this.txtColDefVal.Text);
                }
            }
            else if (this.ddlColType.SelectedValue == "20")
            {
                if (this.txtColDefVal.Text == "")
                { }
                else
                {
                    if (!int.TryParse(this.txtColDefVal.Text, out r))
                    { throw new Exception(string.Format("({0})数值型，须输入整型数值。", this.txtColName.Text)); }
                    vals.Add(this.txtColName.Text, int.Parse(this.txtColDefVal.Text));
                }
            }
            else if (this.ddlColType.SelectedValue == "31")
            {
                if (this.txtColDefVal.Text == "")
                { }
                else
                {
                    if (!DateTime.TryParse(this.txtColDefVal.Text, out dt))
                    { throw new Exception(string.Format("({0})为日期/时间型，须输入日期或者时间。", this.txtColName.Text)); }
                    vals.Add(this.txtColName.Text, Convert.ToDateTime(this.txtColDefVal.Text));
                }
            }

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("COLNAME", this.txtColName.Text);
            paras.Add("COLCNNAME", this.txtColCNName.Text);
            paras.Add("DATATYPE", ddlColType.SelectedValue);
            paras.Add("COLWIDTH", colWith);
            paras.Add("ISCOLNULLABLE", this.chkNullable.Checked);
            HttpApplication.SetAppStateValue(d.ToString(), paras);
            if (retid != null && retid.Length > 0)
            {
                // Publishes the new ID under retid as well, so the page that supplied retid can
                // look it up.
                HttpApplication.SetAppStateValue(retid, d.ToString());
            }
            BaseHelper.WebCloseWindow(initPath);
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }
}

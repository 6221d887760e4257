/*
 * Adds an item to a named code table, or edits one: rows in con_dicitems are grouped by dicname
 * and can point to a parent item through pdicitem. The query string gives the table name, the item
 * being edited (a non-empty value switches to edit mode) and its current parent. On first load,
 * bindddl fills the parent list; in edit mode it leaves out the edited item and all of its
 * descendants. btnOK_Click validates the text, checks for duplicates ignoring case, writes the
 * change, logs it and closes the window with a value for the opener.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;

public partial class Common_adddicitem : System.Web.UI.Page
{
    /// <summary>
    /// Replaced by the edit title in Page_Load when an item name is passed in.
    /// </summary>
    protected string pageTitle = "添加数据项";

    private string dicName = "";
    protected string oldDicItem = "";
    protected string oldPDicItem = "";

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching so that each opening reads the table again.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Anonymous users get an error page, and the return keeps the rest of the load from
        // running.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        
        // Appending "" turns a missing parameter into an empty string, so the checks below only
        // need to compare with "".
        dicName = this.Request.QueryString["name"] + "";
        this.oldDicItem = this.Request.QueryString["item"] + "";
        this.oldPDicItem = this.Request.QueryString["pitem"] + "";

        if (dicName == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, "");
            return;
        }

        if (this.oldDicItem != "")
        {
            this.pageTitle = "修改数据项";
        }

        // The text box and list are filled only on the first request; on postback, view state
        // keeps the user's edits and selection.
        if (!this.IsPostBack)
        {
            this.txtDicItem.Text = this.oldDicItem;
            if (this.oldDicItem != "")
            {
                this.btnOK.Text = "确 定";
                this.btnCancel.Text = "取 消";
            }
            this.bindddl();
        }
    }

    private static string EscapeSql(string value)
    {
        // Doubles single quotes so that a value can sit inside a single-quoted SQL literal; null
        // is passed through unchanged.
        return value == null ? null : value.Replace("'", "''");
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            this.txtDicItem.Text = this.txtDicItem.Text.Trim();
            if (this.txtDicItem.Text == "")
            {
                throw new Exception("数据项不能为空值。");
            }
            string s = this.txtDicItem.Text;
            // Rejecting both kinds of quote lets the item text go into the SQL literals below as
            // it is.
            if (s.IndexOfAny(new char[] { '"', '\'' }) >= 0)
            {
                throw new Exception("输入的数据项含有非法字符。");
            }

            if (this.oldDicItem == "")
            {
                // Add mode; the duplicate check ignores case, so "Red" is refused when "red"
                // already exists.
                Object obj = _dbHelper.ExecuteScalar(
                    string.Format(
                    "select count(*) from con_dicitems where lower(dicname) = '{0}' and lower(dicitem) = '{1}'",
                    EscapeSql(dicName.ToLower()), this.txtDicItem.Text.ToLower()));
                if (Convert.ToInt32(obj) > 0)
                {
                    throw new Exception("码表已经存在该项目，不能重复添加。");
                }
                else
                {
                    // The new orderid is the row count plus one: with 4 rows in the table, the new
                    // item gets 5.
                    int maxorderid = _dbHelper.ExecuteScalarInt32(
                        string.Format("select count(*) from con_dicitems where lower(dicname) = '{0}'",
                        EscapeSql(this.dicName.ToLower())));
                    _dbHelper.ExecuteNonQuery(
                        string.Format(
                        "insert into con_dicitems(dicname, dicitem, pdicitem, orderid) values('{0}', '{1}', {2}, {3})"
                        , EscapeSql(this.dicName), this.txtDicItem.Text,
                        (this.ddlPDicItem.SelectedValue == "" ? "null" : "'" + EscapeSql(this.ddlPDicItem.SelectedValue) + "'"),
                        maxorderid + 1));
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台",
                        norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(this.Page.Request),
                        "CON_DICITEMS", "添加数据项", this.dicName, string.Format("{0},{1}",
                            this.txtDicItem.Text, this.ddlPDicItem.SelectedValue), "操作日志");

                    NewAssistant.CloseWindow(this, null, this.ddlPDicItem.SelectedValue);
                }
            }
            else if (this.txtDicItem.Text.ToLower() == this.oldDicItem.ToLower() &&
                this.ddlPDicItem.SelectedValue.ToLower() == this.oldPDicItem.ToLower())
            {
                NewAssistant.CloseWindow(this, null, null);
            }
            else
            {
                // The duplicate check runs only when the name really changes; keeping the same
                // name with a new parent cannot collide.
                if (this.txtDicItem.Text.ToLower() != this.oldDicItem.ToLower())
                {
                    Object obj = _dbHelper.ExecuteScalar(
                        string.Format(
                        "select count(*) from con_dicitems where lower(dicname) = '{0}' and lower(dicitem) = '{1}'",
                        EscapeSql(dicName.ToLower()), this.txtDicItem.Text.ToLower()));
                    if (Convert.ToInt32(obj) > 0)
                    {
                        throw new Exception("码表已经存在该项目，不能再修改为该项目。");
                    }
                }
                
                // The first statement renames the row and sets its parent. The second, added only
                // on a rename, points the children of the old name at the new name so the tree
                // stays linked.
                List<string> sqls = new List<string>();
                sqls.Add(
                    string.Format("update con_dicitems set dicitem = '{2}', pdicitem = {3} where lower(dicname) = '{0}' and lower(dicitem) = '{1}'",
                    EscapeSql(this.dicName.ToLower()), EscapeSql(this.oldDicItem.ToLower()), this.txtDicItem.Text,
                    (this.ddlPDicItem.SelectedValue == "" ? "null" : "'" + EscapeSql(this.ddlPDicItem.SelectedValue) + "'")));
                if (this.txtDicItem.Text.ToLower() != this.oldDicItem.ToLower())
                {
                    sqls.Add(
                        string.Format("update con_dicitems set pdicitem = '{2}' where lower(dicname) = '{0}' and lower(pdicitem) = '{1}'",
                        EscapeSql(this.dicName.ToLower()), EscapeSql(this.oldDicItem.ToLower()), this.txtDicItem.Text));
                }
                _dbHelper.ExecuteNonQueries(sqls.ToArray(), true);
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台",
                        norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(this.Page.Request),
                        "CON_DICITEMS", "修改数据项", this.dicName,
                        string.Format("{0},{1} {2},{3}",
                        this.oldDicItem, this.oldPDicItem,
                        this.txtDicItem.Text, this.ddlPDicItem.SelectedValue), "操作日志");

                // Returns the new item text to the opener, whereas adding returns the chosen
                // parent.
                NewAssistant.CloseWindow(this, null, this.txtDicItem.Text);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // The validation messages thrown above reach the user here as an alert.
            NewAssistant.Alert(this, ex.Message);
        }
    }

    private void bindddl()
    {
        try
        {
            // Lists every distinct item name in this table, sorted, as candidates for the parent.
            string sql = string.Format(
            "select distinct dicitem from con_dicitems where lower(dicname)='{0}'", EscapeSql(dicName.ToLower()));
            sql += " order by dicitem";

            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            DataSet dsSubs = null;
            // In edit mode, a second query fetches the edited item and its whole subtree.
            // Excluding these keeps an item from becoming its own ancestor.
            if (this.oldDicItem != "")
            {
                // Oracle walks the tree with CONNECT BY; other databases use a recursive CTE. Both
                // start at the edited item as level 1 and follow child rows whose pdicitem matches
                // a parent's dicitem, ignoring case.
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sql = string.Format(
                        @"select level, dicitem, pdicitem, orderid 
  from (select dicitem, pdicitem, orderid 
  from CON_DICITEMS where lower(dicname) = '{0}') 
  connect by prior lower(dicitem) = lower(pdicitem) 
  start with lower(dicitem) = '{1}' 
  order by level, pdicitem nulls first, orderid, dicitem",
                        EscapeSql(this.dicName.ToLower()), EscapeSql(this.oldDicItem.ToLower()));
                }
                else
                {
                    sql = string.Format(
                        @"WITH datatree(level, dicitem, pdicitem, orderid) AS
(
   select 1, dicitem, pdicitem, orderid
     from CON_DICITEMS where lower(dicname)='{0}' and lower(dicitem) = '{1}'
   UNION ALL
   select a.level + 1, b.dicitem, b.pdicitem, b.orderid
     from datatree a, CON_DICITEMS b 
       where lower(b.dicname) = '{0}' and lower(a.dicitem) = lower(b.pdicitem)
)
select * 
  from datatree order by level, pdicitem, orderid, dicitem
 ",
                        EscapeSql(this.dicName.ToLower()), EscapeSql(this.oldDicItem.ToLower()));
                }
                dsSubs = _dbHelper.ExecuteDataSet(sql);
            }

            this.ddlPDicItem.Items.Clear();
            // The leading entry with an empty value means "no parent" and is saved as NULL.
            this.ddlPDicItem.Items.Add(new ListItem("(无)", ""));

            // j counts the items added, and the leading "(无)" entry shifts positions by one: if
            // the old parent is the third item added (j = 2), index becomes 3.
            int index = -1;
            int j = 0;
            foreach (DataRow dataRow in ds.Tables[0].Rows)
            {
                string dicItem = dataRow[0].ToString();
                // An item is offered unless it appears in the subtree. DataTable filters ignore
                // case by default, so the lowercased name still matches the stored text.
                if (dsSubs == null || dsSubs.Tables[0].Rows.Count == 0 ||
                    dsSubs.Tables[0].Select(string.Format("dicitem='{0}'", dicItem.ToLower())).Length == 0)
                {
                    this.ddlPDicItem.Items.Add(new ListItem(dicItem, dicItem));
                    if (oldPDicItem != "" && oldPDicItem.ToLower() == dicItem.ToLower())
                    {
                        index = j + 1;
                    }
                    j++;
                }
            }
            // Falls back to "(无)" when the old parent is missing or was excluded.
            this.ddlPDicItem.SelectedIndex = (index < 0 ? 0 : index);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Any other error replaces the page with the message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }
}

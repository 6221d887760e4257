/*
 * Adds or edits one item of a named dictionary in con_dicitems, where an item may name a parent
 * item in the same dictionary. Page_Load reads the dictionary name, the item and its parent from
 * the query string on every request. An empty item means adding; otherwise the page edits that
 * item. On first load, bindddl fills the parent list. btnOK_Click validates the text, rejects
 * case-insensitive duplicates, inserts or updates, writes an operation log and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;

public partial class common_adddicitem : System.Web.UI.Page
{
    /// <summary>
    /// Switched to the edit title in Page_Load when an item is given in the query string.
    /// </summary>
    protected string pageTitle = "添加数据项";
    private string dicName = "";
    /// <summary>
    /// Empty means add mode; any other value is the item being edited, and every later branch tests
    /// this.
    /// </summary>
    protected string oldDicItem = "";
    protected string oldPDicItem = "";
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Escapes text for a quoted SQL literal by doubling single quotes, and treats null as empty;
    /// for example O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlText(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling caching makes each open of the dialog reload current
        // data.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Stops the page for users with no current user OID, before any query string or database
        // work.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Appending an empty string keeps these fields non-null, so the later comparisons and
        // ToLower calls never get null.
        dicName = (Request.QueryString["name"] ?? "") + "";
        oldDicItem = (Request.QueryString["item"] ?? "") + "";
        oldPDicItem = (Request.QueryString["pitem"] ?? "") + "";

        // Without a dictionary name no query can be scoped, so the page stops with an empty error
        // message.
        if (dicName == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, "");
            return;
        }
        if (oldDicItem != "")
        {
            pageTitle = "修改数据项";
        }

        // Binding only on the first request keeps the user's list choice and typed text across
        // postbacks.
        if (!IsPostBack)
        {
            //设置文本框的值
            txtDicItem.Text = oldDicItem;
            //如果是修改
            if (oldDicItem != "")
            {
                btnOK.Text = "确 定";
                btnCancel.Text = "取 消";
            }
            bindddl();
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // The trimmed value is written back to the box, so the later checks, the insert and
            // the log all use the same text.
            txtDicItem.Text = txtDicItem.Text.Trim();
            if (txtDicItem.Text == "")
            {
                throw new Exception("数据项不能为空值。");
            }
            string _temp = txtDicItem.Text;
            char[] invalidChars = { '\"', '\'' };

            if (_temp.IndexOfAny(invalidChars) >= 0)
            {
                throw new Exception("输入的数据项含有非法字符。");
            }


            // Add mode: the duplicate check compares lowercased name and item, so "Abc" blocks
            // adding "abc".
            if (oldDicItem == "")
            {
                //重复性检查
                if (Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from con_dicitems where lower(dicname) = '{0}' and lower(dicitem) = '{1}'", SqlText(dicName.ToLower()), SqlText(txtDicItem.Text.ToLower())))) > 0) 
                {
                    throw new Exception("码表已经存在该项目，不能重复添加。");
                }
                // The new item's orderid is the current row count of the dictionary plus one; with
                // 3 existing items it gets orderid 4.
                int _oldMaxID = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from con_dicitems where lower(dicname) = '{0}'", SqlText(dicName.ToLower())));
                // An empty list value is written as SQL null, meaning no parent.
                _dbHelper.ExecuteNonQuery(string.Format("insert into con_dicitems(dicname, dicitem, pdicitem, orderid) values('{0}', '{1}', {2}, {3})",
                    SqlText(dicName),
                    SqlText(txtDicItem.Text),
                    (ddlPDicItem.SelectedValue == "" ? "null" : ("'" + SqlText(ddlPDicItem.SelectedValue) + "'")),
                    _oldMaxID + 1));
                //写系统操作日志
                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(this.Page.Request),
                    "CON_DICITEMS", "添加数据项", dicName,
                    string.Format("{0},{1}", txtDicItem.Text, ddlPDicItem.SelectedValue), "操作日志");

                // After adding, the chosen parent value is passed on close; after editing, the new
                // item text is passed instead.
                NewAssistant.CloseWindow(this, null, ddlPDicItem.SelectedValue);

            }
            else
            {
                //如果未作任何修改，则直接关闭
                if (txtDicItem.Text.ToLower() == oldDicItem.ToLower() && ddlPDicItem.SelectedValue.ToLower() == oldPDicItem.ToLower())
                {
                    NewAssistant.CloseWindow(this, null, null);
                }
                else
                {
                    //重复性检查
                    if (txtDicItem.Text.ToLower() != oldDicItem.ToLower() && Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from con_dicitems where lower(dicname) = '{0}' and lower(dicitem) = '{1}'", SqlText(dicName.ToLower()), SqlText(txtDicItem.Text.ToLower()))))>0)
                    {
                        throw new Exception("码表已经存在该项目，不能再修改为该项目。");
                    }

                    List<string> sqls = new List<string>();
                    //修改
                    sqls.Add(string.Format("update con_dicitems set dicitem = '{2}', pdicitem = {3} where lower(dicname) = '{0}' and lower(dicitem) = '{1}'",
                        SqlText(dicName.ToLower()),
                        SqlText(oldDicItem.ToLower()),
                        SqlText(txtDicItem.Text),
                        (ddlPDicItem.SelectedValue == "" ? "null" : ("'" + SqlText(ddlPDicItem.SelectedValue) + "'"))));
                    //如果需要更新子项
                    if (txtDicItem.Text.ToLower() != oldDicItem.ToLower())
                    {
                        // A renamed item's children still point at the old name, so their pdicitem
                        // is moved to the new text to keep the tree linked.
                        sqls.Add(string.Format("update con_dicitems set pdicitem = '{2}' where lower(dicname) = '{0}' and lower(pdicitem) = '{1}'",
                            SqlText(dicName.ToLower()),
                            SqlText(oldDicItem.ToLower()),
                            SqlText(txtDicItem.Text)));
                    }
                    _dbHelper.ExecuteNonQueries(sqls.ToArray(), true);

                    //写系统操作日志
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "数据码表维护", "控制台", norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(this.Page.Request),
                        "CON_DICITEMS", "修改数据项", dicName,
                        string.Format("{0},{1} {2},{3}", oldDicItem, oldPDicItem, txtDicItem.Text, ddlPDicItem.SelectedValue), "操作日志");

                    NewAssistant.CloseWindow(this, null, txtDicItem.Text);
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            //貌似跳转时会导致此异常，屏蔽
        }
        catch (Exception ex)
        {
            // The validation messages thrown above reach the user through this alert, and the
            // window stays open.
            NewAssistant.Alert(this, ex.Message);
            return;
        }

    }

    /// <summary>
    /// Fills the parent list with the dictionary's distinct items. When editing, it leaves out the
    /// edited item and all its descendants, because picking any of them as parent would make the
    /// tree loop.
    /// </summary>
    private void bindddl()
    {
        try
        {
            string sql = string.Format("select distinct dicitem from con_dicitems where lower(dicname)='{0}'", SqlText(dicName.ToLower()));
            sql += " order by dicitem";

            DataSet ds = _dbHelper.ExecuteDataSet(sql);

            DataSet ds1 = null;
            if (oldDicItem != "")
            {
                // Oracle walks the subtree with CONNECT BY; other databases use a recursive CTE.
                // Both start at the edited item as level 1.
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sql =
    string.Format(@"select level, dicitem, pdicitem, orderid
  from (select dicitem, pdicitem, orderid from CON_DICITEMS where lower(dicname) = '{0}')
connect by prior lower(dicitem) = lower(pdicitem)
 start with lower(dicitem) = '{1}'
 order by level, pdicitem nulls first, orderid, dicitem",
                   SqlText(dicName.ToLower()),
                   SqlText(oldDicItem.ToLower()));
                }
                else
                {
                    sql = string.Format(@"WITH datatree(level, dicitem, pdicitem, orderid) as
(
  select 1, dicitem, pdicitem, orderid
    from CON_DICITEMS where lower(dicname)='{0}' and lower(dicitem) = '{1}'
  union all
  select a.level + 1, b.dicitem, b.pdicitem, b.orderid
    from datatree a, CON_DICITEMS b 
      where lower(b.dicname) = '{0}' and lower(a.dicitem) = lower(b.pdicitem)
)
select *
  from datatree
 order by level, pdicitem, orderid, dicitem ", SqlText(dicName.ToLower()), SqlText(oldDicItem.ToLower()));
                }
                ds1 = _dbHelper.ExecuteDataSet(sql);
            }

            ddlPDicItem.Items.Clear();
            ListItem item = new ListItem("(无)", "");
            ddlPDicItem.Items.Add(item);
            int _index = -1;
            int _i = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string _t = dr[0].ToString();
                //找到当前修改及其所有子项后不显示
                if(ds1==null ||ds1.Tables[0].Rows.Count==0 || ds1.Tables[0].Select(string.Format("dicitem='{0}'", _t.ToLower())).Length==0)
                {
                    item = new ListItem(_t, _t);
                    ddlPDicItem.Items.Add(item);
                    if (oldPDicItem != "" && oldPDicItem.ToLower() == _t.ToLower())
                    {
                        // Index 0 holds the "(无)" entry, so the list index is the shown count plus
                        // one; if the old parent is the third shown item (_i = 2), the index is 3.
                        _index = _i + 1;
                    }
                    _i++;
                }
            }
            // When the old parent is not among the shown items, the list falls back to "(无)".
            ddlPDicItem.SelectedIndex = _index >= 0 ? _index : 0;

        }
        catch (System.Threading.ThreadAbortException)
        {
            //貌似跳转时会导致此异常，屏蔽
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            return;
        }
    }
}

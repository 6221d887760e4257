/*
 * Fills a drop-down with the allowed values of one table column and preselects the value passed
 * in. Page_Load reads the table and column from the query string and looks up the column's display
 * name, reference table and reference column. It then takes one of three paths: a fixed item list
 * stored in the reference column, dictionary items from CON_DICITEMS as a recursive tree or as one
 * level, or distinct values of another table, optionally filtered. A leading empty item is added
 * first, and a current value that matches no option is appended as an extra selected item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Utility;
using norviNia.Web.Common;

public class common_seldicitem : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private string tbName;
    private string colName;
    private string curVal;
    /// <summary>
    /// root has its quotes stripped. hasroot records whether the parameter was present at all: in
    /// the one-level dictionary query an empty root means top-level items only, while an absent
    /// root means no parent filter.
    /// </summary>
    private string root = "";
    private bool hasroot = false;
    /// <summary>
    /// A filter expression, used only for plain reference tables through parseRefFilters.
    /// </summary>
    private string ft = "";

    protected Label lbCol;
    protected DropDownList ddlValues;
    protected HtmlForm form1;
	
	private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        tbName = (Request.QueryString["tb"]) + "";
        colName = (Request.QueryString["col"]) + "";
        // Trimmed and upper-cased so they can be compared with upper(tablename) and
        // upper(columnname) in the metadata query.
        tbName = tbName.Trim().ToUpper();
        colName = colName.Trim().ToUpper();
        if (tbName == "" || colName == "")
        {
            // A missing table or column ends the request with an error response and nothing else
            // runs.
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        curVal = (Request.QueryString["val"]) + "";

        root = (Request.QueryString["root"]) + "";
        root = root.Replace("\"", "").Replace("'", "");//替换掉那些传参加的引号。

        hasroot = Request.QueryString["root"] == null ? false : true;

        ft = (Request.QueryString["ft"]) + "";

        try
        {
            ddlValues.Items.Clear();
            // The empty item always sits at index 0, which the fallback at the end selects when no
            // value was given.
            ddlValues.Items.Add(new ListItem("- 空 -", ""));

            // Columns of tables whose name starts with BIZ_ are described in eng_bizcolumn, and
            // all others in eng_xbiztablecolumn. Single quotes are doubled to fit the string
            // literals.
            string strSQL = string.Format("select cnname, reftable, refcolumn, selvalonly from {0} where upper(tablename) = '{1}' and upper(columnname) = '{2}'"
                , tbName.StartsWith("BIZ_") ? "eng_bizcolumn" : "eng_xbiztablecolumn", tbName.Replace("'", "''"), colName.Replace("'", "''"));

            DataSet ds = _dbHelper.ExecuteDataSet(strSQL);
            // Stays -1 until an option's value matches curVal case-insensitively; the first match
            // wins.
            int selIndex = -1;
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                string reft = dr["reftable"].ToString().ToUpper();
                string refc = dr["refcolumn"].ToString();
                
                lbCol.Text = string.Format("请选择【{0}】：", dr["cnname"]);

                // SPECIFIEDITEMS keeps its options in refcolumn itself as text=value pairs
                // separated by semicolons, with %3D standing for a literal equals sign. Example:
                // "Yes=1;No=0" adds Yes with value 1 and No with value 0; an entry without = uses
                // its text as its value.
                if (reft == "SPECIFIEDITEMS")
                {
                    string[] vals = refc.Split(new char[] { ';' });
                    foreach (string s in vals)
                    {
                        if (s.Trim() == "")
                            continue;

                        string[] ss = s.Trim().Split(new char[] { '=' });
                        string msg = ss[0].Replace("%3D", "="), v = msg;
                        if (ss.Length > 1)
                            v = ss[1].Replace("%3D", "=");
                        ddlValues.Items.Add(new ListItem(msg, v));

                        if (selIndex < 0 && curVal.ToLower() == v.ToLower())
                            selIndex = ddlValues.Items.Count - 1;
                    }
                }
                else
                {
                    // Set only on the one-level dictionary path, whose dicitem text may hold
                    // text=value pairs that the shared loop below splits.
                    bool isselvalonly = false;

                    if (reft == "CON_DICITEMS")
                    {
                        ADClass2 adc = new ADClass2();

                        refColInfo refcolinfo = adc.parseRefCol(refc, reft);
                        refc = refcolinfo.refcol;
                        // The tree query is used only when the parsed reference has a filter type
                        // and asks for recursion; otherwise a single level is read.
                        if (refcolinfo.filterType != refColFilterType.None
                            && refcolinfo.recursively)
                        {
                            //字典递归选择。
                            if (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle)
                            {
                                // Oracle walks the tree with CONNECT BY from the root condition,
                                // matching children by lower-cased pdicitem and ordering by level
                                // so parents come before children.
                                strSQL = string.Format(@"select level, dicitem, pdicitem, orderid
  from (select dicitem, pdicitem, orderid from CON_DICITEMS where lower(dicname) = '{0}') 
  connect by prior lower(dicitem) = lower(pdicitem) start with {1}
 order by level, pdicitem nulls first, orderid, dicitem"
                                    , refc.ToLower()
                                    , root == "" ? "pdicitem is null" : string.Format("lower(pdicitem) = '{0}'", root.ToLower()));
                            }
                            else
                            {
                                // Other databases build the same tree with a recursive common
                                // table expression: it starts from the root condition and joins
                                // children by lower-cased pdicitem.
                                strSQL = string.Format(@"WITH datatree(level, dicitem, pdicitem, orderid)
as
(
  select 1, dicitem, pdicitem, orderid 
    from CON_DICITEMS where lower(dicname)='{0}' and {1}
  union all
  select a.level + 1, b.dicitem, b.pdicitem, b.orderid 
    from datatree a, CON_DICITEMS b 
      where lower(b.dicname) = '{0}' and lower(a.dicitem) = lower(b.pdicitem)
)
select *
  from datatree order by level, pdicitem, orderid, dicitem"
                                    , refc.ToLower()
                                    , root == "" ? "pdicitem is null" : string.Format("lower(pdicitem) = '{0}'", root.ToLower()));
                            }

                            ds = _dbHelper.ExecuteDataSet(strSQL);

                            //递归填充树数据
                            BaseHelper.WebBindTreeInDropDownListRecursive(ddlValues, ds.Tables[0], null, null, null, "pdicitem", root == "" ? null : root, true, "dicitem", "dicitem", curVal, 111);

                            // The tree helper has already added the items and tried to select
                            // curVal. Its selection is kept only when it matches curVal
                            // case-insensitively.
                            if (ddlValues.SelectedValue.ToLower() == curVal.ToLower())
                            {
                                selIndex = ddlValues.SelectedIndex;
                            }
                            else
                            {
                                selIndex = -1;
                            }

                            // Clearing ds skips the flat fill loop below, since the tree items are
                            // already in the list.
                            ds = null;
                        }
                        else
                        {
                            // 从第一层开始查找
                            strSQL = string.Format("select dicitem from con_dicitems where lower(dicname) = '{0}'", refc.ToLower());
                            // Without a root parameter every item of the dictionary is listed;
                            // with an empty root only items that have no parent are listed.
                            if (hasroot)
                            {
                                if (root == "")
                                    strSQL += " and pdicitem is null";
                                else
                                    strSQL += string.Format(" and lower(pdicitem) = '{0}'", root.ToLower());
                            }

                            strSQL += " order by orderid, dicitem";
                            ds = _dbHelper.ExecuteDataSet(strSQL);
                            isselvalonly = true;
                        }
                    }
                    else if (reft != "" && refc != "")
                    {
                        ADClass2 adc = new ADClass2();
                        refColInfo refcolinfo = adc.parseRefCol(refc, reft);
                        refc = refcolinfo.refcol;
                        // Distinct values of the reference column, sorted by it. If the filter
                        // fails to parse, the empty catch leaves the query unfiltered, so all
                        // values are listed.
                        strSQL = string.Format("select distinct {0} from {1}", refc, reft);

                        if (ft.Trim() != "")
                        {
                            try
                            {
                                string filter = adc.parseRefFilters(ft, reft, null);

                                if (filter != "")
                                    strSQL += string.Format(" where {0}", filter);
                            }
                            catch
                            {
                                //这里的错误就直接列出所有值。
                            }
                        }

                        strSQL += string.Format(" order by {0}", refc);
                        ds = _dbHelper.ExecuteDataSet(strSQL);
                    }

                    if (ds != null)
                    {
                        foreach (DataRow dr2 in ds.Tables[0].Rows)
                        {
                            // Blank values are skipped. Dates are written as yyyy-MM-dd HH:mm:ss,
                            // and a value at exactly midnight keeps only its first 10 characters,
                            // the date.
                            string val = dr2[0].ToString();
                            if (val.Trim() == "")
                                continue;

                            if (dr2[0] is DateTime)
                            {
                                val = ((DateTime)dr2[0]).ToString("yyyy-MM-dd HH:mm:ss");
                                if (val.EndsWith(" 00:00:00"))
                                    val = val.Substring(0, 10);
                            }

                            string msg = val, v = msg;
                            if (isselvalonly)
                            {
                                string[] ss = val.Trim().Split(new char[] { '=' });
                                msg = ss[0].Replace("%3D", "="); v = msg;
                                if (ss.Length > 1)
                                    v = ss[1].Replace("%3D", "=");
                           }

                            ddlValues.Items.Add(new ListItem(msg, v));

                            if (selIndex < 0 && curVal.ToLower() == v.ToLower())
                                selIndex = ddlValues.Items.Count - 1;
                        }
                    }
                }
            }
            else
            {
                // With no metadata row, the encoded column name serves as the label and only the
                // empty item is offered before the current value is handled.
                lbCol.Text = string.Format("请选择【{0}】：", HttpUtility.HtmlEncode(colName));
            }

            // An unmatched non-empty value is appended as its own item and selected, so the value
            // passed in still shows in the list.
            if (selIndex >= 0)
                ddlValues.SelectedIndex = selIndex;
            else if (curVal == "")
                ddlValues.SelectedIndex = 0;
            else
            {
                ddlValues.Items.Add(new ListItem(curVal, curVal));
                ddlValues.SelectedIndex = ddlValues.Items.Count - 1;
            }
        }
        catch (Exception ex)
        {
            // Any failure while querying or filling replaces the whole response with the exception
            // message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    #region Protected Properties & Fields
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
    #endregion
}

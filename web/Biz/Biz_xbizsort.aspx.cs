/*
 * Lets a user build a custom ORDER BY for a business data table in a popup. All data comes through
 * Session entries whose keys start with the "_sk" query value: the column schema, the column lists
 * and the current order-by string. On first load, listCols is filled with the sortable columns,
 * and listSelCols with the existing sort entries parsed from the stored order-by. The button
 * handlers move items between the two lists and reorder the selected ones. OK joins the selected
 * entries into an "a."-prefixed order-by string, stores it back in the session and closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class Biz_xbizsort : System.Web.UI.Page
{
    /// <summary>
    /// Every session property key is this prefix plus the property name, so requests with different
    /// "_sk" values read and write separate entries.
    /// </summary>
    string sessionKeyPre;
    /// <summary>
    /// Stored uppercased; a BIZ_ or XBIZ_ prefix decides which fixed columns are kept out of both
    /// lists.
    /// </summary>
    protected string tbName;
    List<string> buildInCols;

    protected void Page_Load(object sender, EventArgs e)
    {
        // An immediate expiry and no-cache make the browser fetch the page again instead of
        // reusing a cached copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A user OID of zero or less gets an error and no further processing.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // Appending "" turns a missing query value into an empty string, so Trim and ToUpper do
        // not get null.
        tbName = (Request.QueryString["tb"] + "");
        tbName = tbName.Trim().ToUpper();
        sessionKeyPre = (Request.QueryString["_sk"] + "");
        sessionKeyPre = sessionKeyPre.Trim();
        // The schema and column list must already be in the session under this prefix; otherwise
        // only a message is shown.
        if (tbName == "" || sessionKeyPre == ""
            || XBizDataSchema == null || XBizDataColumns == null
            )
        {
            NewAssistant.ClearResponseAndShowMsg(Response, null);
            return;
        }
        buildInCols = NewAssistant.xbizDataBuildInCols;
        if (!IsPostBack)
        {
            try
            {
                //列
                foreach (string colName in XBizDataColumns)
                {
                    // A column is offered when it is not built in (or is a key or custom built-in
                    // column), has no COLEXP expression, and is not a fixed column for the table
                    // type. For example, on BIZ_ORDER the column ID is left out even if it passes
                    // the other checks.
                    if ((buildInCols.Contains(colName) == false || XBizDataKeyColumns.Contains(colName) || XBizCustomBuildInCols.Contains(colName)) && getBizColExp(colName) == ""
                        && (tbName.StartsWith("BIZ_") == false || (colName != "ID" && colName != "PROCESSOID" && colName != "FORMTITLE"))
                        && (tbName.StartsWith("XBIZ_") == false || colName != "OID")
                        )
                    {
                        listCols.Items.Add(new ListItem(getBizColCNName(colName), colName));
                    }
                }
                //已选列
                foreach (string colSort in XBizDataCustomOrderByList)
                {
                    // Entries from XBizDataCustomOrderByList always have the form "COLNAME DIR",
                    // so ss[1] exists.
                    string[] ss = colSort.Split(' ');
                    string colName = ss[0];
                    string colDir = ss[1];
                    // The column is removed from the available list, so it shows up in only one of
                    // the two lists.
                    ListItem li = listCols.Items.FindByValue(colName);
                    if (li != null)
                    {
                        listCols.Items.Remove(li);
                    }
                    // Fixed columns matching the table prefix are not added here either; since
                    // they were also removed from listCols, they end up in neither list.
                    if ((tbName.StartsWith("BIZ_") == false || (colName != "ID" && colName != "PROCESSOID" && colName != "FORMTITLE"))
                        && (tbName.StartsWith("XBIZ_") == false || colName != "OID")
                        )
                    {
                        // The text gets an arrow for the direction, and the value keeps "COLNAME
                        // DIR", which btnOK_Click joins as is.
                        listSelCols.Items.Add(new ListItem((colDir == "ASC" ? "↑" : "↓") + getBizColCNName(colName), colSort));
                    }
                }
                //选中
                if (listCols.Items.Count > 0)
                {
                    listCols.SelectedIndex = 0;
                }
                if (listSelCols.Items.Count > 0)
                {
                    listSelCols.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (listCols.SelectedItem == null)
        {
            return;
        }
        string colName = listCols.SelectedItem.Value;
        // The direction comes from the hidden form field hdSortDir; any value other than "ASC",
        // including a missing one, becomes DESC.
        string sortDir = (Request.Form["hdSortDir"] + "");
        if (sortDir != "ASC")
        {
            sortDir = "DESC";
        }
        listSelCols.Items.Add(new ListItem((sortDir == "ASC" ? "↑" : "↓") + getBizColCNName(colName), listCols.SelectedItem.Value + " " + sortDir));
        listSelCols.SelectedIndex = listSelCols.Items.Count - 1;
        // The next column takes over the removed one's index. For example, with 3 items and index
        // 2 removed, 2 items remain; 2 is not below 2, so the selection wraps to 0.
        int selIdx = listCols.SelectedIndex;
        listCols.Items.Remove(listCols.SelectedItem);
        if (listCols.Items.Count > 0)
        {
            if (selIdx < listCols.Items.Count)
            {
                listCols.SelectedIndex = selIdx;
            }
            else
            {
                listCols.SelectedIndex = 0;
            }
        }
    }
    protected void btnRemove_Click(object sender, EventArgs e)
    {
        if (listSelCols.SelectedItem == null)
        {
            return;
        }
        // The part before the space is the column name; the direction is dropped when the column
        // returns to listCols.
        string colName = listSelCols.SelectedItem.Value.Split(' ')[0];
        listCols.Items.Add(new ListItem(getBizColCNName(colName), colName));
        listCols.SelectedIndex = listCols.Items.Count - 1;
        int selIdx = listSelCols.SelectedIndex;
        listSelCols.Items.Remove(listSelCols.SelectedItem);
        if (listSelCols.Items.Count > 0)
        {
            if (selIdx < listSelCols.Items.Count)
            {
                listSelCols.SelectedIndex = selIdx;
            }
            else
            {
                listSelCols.SelectedIndex = 0;
            }
        }
    }
    protected void btnClear_Click(object sender, EventArgs e)
    {
        // Every selected column goes back to the end of listCols in its current order, with its
        // direction dropped.
        foreach (ListItem selLi in listSelCols.Items)
        {
            string colName = selLi.Value.Split(' ')[0];
            listCols.Items.Add(new ListItem(getBizColCNName(colName), colName));
        }
        listSelCols.Items.Clear();
        if (listCols.Items.Count > 0)
        {
            listCols.SelectedIndex = 0;
        }
    }
    protected void btnMoveUp_Click(object sender, EventArgs e)
    {
        // Nothing selected (-1) or the first item (0) cannot move up.
        if (listSelCols.SelectedIndex <= 0)
        {
            return;
        }
        int selIdx = listSelCols.SelectedIndex;
        ListItem li = listSelCols.SelectedItem;
        listSelCols.Items.Remove(li);
        listSelCols.Items.Insert(selIdx - 1, li);
        listSelCols.SelectedIndex = selIdx - 1;
    }
    protected void btnMoveDown_Click(object sender, EventArgs e)
    {
        // Nothing happens when there is no selection or the last item is selected.
        if (listSelCols.Items.Count == 0 || listSelCols.SelectedIndex < 0 || listSelCols.SelectedIndex >= listSelCols.Items.Count - 1)
        {
            return;
        }
        int selIdx = listSelCols.SelectedIndex;
        ListItem li = listSelCols.SelectedItem;
        listSelCols.Items.Remove(li);
        // Items.Count has already dropped by one here. For example, with 4 items and selIdx 2, 3
        // remain; 2 < 2 is false, so the item is appended at index 3. With selIdx 1, it is
        // inserted at index 2.
        if (selIdx < listSelCols.Items.Count - 1)
        {
            listSelCols.Items.Insert(selIdx + 1, li);
        }
        else
        {
            listSelCols.Items.Add(li);
        }
        listSelCols.SelectedIndex = selIdx + 1;
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // For example, entries "NAME ASC" and "AMT DESC" give "a.NAME ASC, a.AMT DESC". An empty
        // list stores "", which the getter reads back as no custom order.
        string orderby = "";
        foreach (ListItem li in listSelCols.Items)
        {
            if (orderby == "")
            {
                orderby = "a." + li.Value;
            }
            else
            {
                orderby += ", a." + li.Value;
            }
        }
        XBizDataCustomOrderBy = orderby;
        NewAssistant.CloseWindow(this, null, "", false);
    }

    private string getBizColCNName(string colName)
    {
        string ret = "";
        // Finds the schema row whose columnname matches the name; the name is placed inside single
        // quotes in the filter expression.
        DataRow[] rowsExists = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rowsExists.Length > 0)
        {
            ret = rowsExists[0]["CNNAME"].ToString().Trim();
        }
        // If there is no schema row or the CNNAME is blank, the raw column name is shown instead.
        if (ret == "")
        {
            ret = colName;
        }
        return ret;
    }

    /// <summary>
    /// Returns the column's COLEXP, or "" when the column is not in the schema; Page_Load leaves
    /// out any column with a non-empty COLEXP.
    /// </summary>
    private string getBizColExp(string colName)
    {
        DataRow[] rowsExists = XBizDataSchema.Select(string.Format("columnname = '{0}'", colName));
        if (rowsExists.Length == 0)
        {
            return "";
        }
        return rowsExists[0]["COLEXP"].ToString().Trim();
    }

    /// <summary>
    /// The session-backed properties below all work the same way: the key is sessionKeyPre plus the
    /// property name, and list and table getters return null when the entry is missing.
    /// </summary>
    private System.Data.DataTable XBizDataSchema
    {
        set
        {
            Session[sessionKeyPre + "XBizDataSchema"] = value;
        }
        get
        {
            if (Session[sessionKeyPre + "XBizDataSchema"] == null)
            {
                return null;
            }
            return (System.Data.DataTable)Session[sessionKeyPre + "XBizDataSchema"];
        }
    }
    private List<string> XBizDataColumns
    {
        set
        {
            Session[sessionKeyPre + "XBizDataColumns"] = value;
        }
        get
        {
            if (Session[sessionKeyPre + "XBizDataColumns"] == null)
            {
                return null;
            }
            return (List<string>)Session[sessionKeyPre + "XBizDataColumns"];
        }
    }
    private List<string> XBizDataKeyColumns
    {
        set
        {
            Session[sessionKeyPre + "XBizDataKeyColumns"] = value;
        }
        get
        {
            if (Session[sessionKeyPre + "XBizDataKeyColumns"] == null)
            {
                return null;
            }
            return (List<string>)Session[sessionKeyPre + "XBizDataKeyColumns"];
        }
    }
    private List<string> XBizCustomBuildInCols
    {
        set
        {
            Session[sessionKeyPre + "XBizCustomBuildInCols"] = value;
        }
        get
        {
            if (Session[sessionKeyPre + "XBizCustomBuildInCols"] == null)
            {
                return null;
            }
            return (List<string>)Session[sessionKeyPre + "XBizCustomBuildInCols"];
        }
    }
    private List<string> XBizHideColumns
    {
        set
        {
            Session[sessionKeyPre + "XBizHideColumns"] = value;
        }
        get
        {
            if (Session[sessionKeyPre + "XBizHideColumns"] == null)
            {
                return null;
            }
            return (List<string>)Session[sessionKeyPre + "XBizHideColumns"];
        }
    }
    private string XBizDataCustomOrderBy
    {
        set
        {
            Session[sessionKeyPre + "XBizDataCustomOrderBy"] = value;
        }
        // Unlike the list properties, a missing entry reads as "" rather than null.
        get
        {
            if (Session[sessionKeyPre + "XBizDataCustomOrderBy"] == null)
            {
                return "";
            }
            return (string)Session[sessionKeyPre + "XBizDataCustomOrderBy"];
        }
    }
    /// <summary>
    /// Splits the stored order-by on commas and each part on spaces. Any alias before a dot is
    /// dropped, the name is uppercased, and the direction defaults to ASC. For example, "a.name
    /// desc" becomes "NAME DESC" and "amt" becomes "AMT ASC".
    /// </summary>
    private List<string> XBizDataCustomOrderByList
    {
        get
        {
            List<string> ret = new List<string>();
            if (XBizDataCustomOrderBy == "")
            {
                return ret;
            }
            foreach (string sortinfo in XBizDataCustomOrderBy.Split(','))
            {
                string colName;
                string colDir;
                string[] ss;
                string[] colParts;
                ss = sortinfo.Trim().Split(' ');
                colParts = ss[0].Split('.');
                colName = colParts[0].Trim().ToUpper();
                if (colParts.Length > 1)
                {
                    colName = colParts[1].Trim().ToUpper();
                }
                colDir = "";
                // A part with no column name, such as a trailing comma, is skipped.
                if (colName == "")
                {
                    continue;
                }
                if (ss.Length > 1)
                {
                    colDir = ss[1].Trim().ToUpper();
                }
                if (colDir == "")
                {
                    colDir = "ASC";
                }
                ret.Add(colName + " " + colDir);
            }
            return ret;
        }
    }
}

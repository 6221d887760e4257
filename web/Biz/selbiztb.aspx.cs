/*
 * Serves a picker dialog that shows business catalogs as a tree, with each catalog's business
 * tables as leaves, and sends the chosen table's column description back to the window that opened
 * it. On the first request, BindCatalogTree loads every catalog row and every eng_biztable row
 * once, then builds the tree by recursing through BindChildNodes and AddBizTableNodes, marking the
 * table named by the tb query string as selected. On postback, the txtSelBiz form field supplies
 * the table name and display name, BindReturnValue reads that table's schema and eng_bizcolumn
 * metadata into a pipe-separated string, and a script sets window.returnValue and closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using norviNia.Core;
using norviNia.Core.Database;

public class Biz_selbiztb : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected TreeView theTree;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Shared by every query on the page; the catalog table and biz-table view below are filled
    /// from it in BindCatalogTree.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Holds every catalog row; BindChildNodes deletes rows as it turns them into nodes, so the
    /// table is used up while the tree is built.
    /// </summary>
    DataTable _catalogTable;
    /// <summary>
    /// One view over all eng_biztable rows, refiltered by catalog oid for each catalog node.
    /// </summary>
    DataView _bizNameTableView;
    /// <summary>
    /// Upper-cased table name from the tb query string; stays null when absent, so no table node
    /// gets preselected.
    /// </summary>
    string _selTbName = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expire at once and forbid caching, so that reopening the dialog always rebuilds the tree
        // and the result.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (IsPostBack)
        {
            try
            {
                string retValue, tbNames;

                // Expected as 'tablename,display name'.
                tbNames = Request.Form["txtSelBiz"];

                // IndexOf <= 0 rejects both a missing comma and a value starting with a comma,
                // that is an empty table name.
                if ((string.IsNullOrEmpty(tbNames)) || (tbNames.IndexOf(",") <= 0))
                {
                    throw new Exception("无任何选择。");
                }

                // Only the first two comma pieces are used, so a display name holding a comma is
                // cut at it; 'T_ORDER, Orders' gives T_ORDER and Orders.
                retValue = BindReturnValue(tbNames.Split(',')[0].Trim(), tbNames.Split(',')[1].Trim());

                if (string.IsNullOrEmpty(retValue))
                {
                    retValue = "null";
                }
                else
                {
                    // With true the encoder also wraps the value in double quotes, so it drops
                    // into the script as a JavaScript string literal, while the branch above
                    // writes the bare literal null.
                    retValue = HttpUtility.JavaScriptStringEncode(retValue, true);
                }

                // Hands the result to the opener through window.returnValue and closes the dialog.
                string script = string.Format("<script type=\"text/javascript\">window.returnValue={0};window.close();</script>", retValue); 

                Response.Write(script);
                // Response.End stops the request by raising ThreadAbortException, which the next
                // catch swallows so it is not shown as an error.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 系统内部会抛的错误，不用管
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(Request.QueryString["tb"]))
            {
                // Upper-cased so the match in AddBizTableNodes ignores case.
                _selTbName = Request.QueryString["tb"].ToUpper();
            }

            // The tree is built only on the first request.
            BindCatalogTree();
        }
    }

    private void BindCatalogTree()
    {
        string sql = null;

        // Both queries yield oid, parentoid and name for the whole catalog hierarchy; Oracle walks
        // it with connect by from the parentless roots, the other database uses a tree function
        // ordered by oidpath.
        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            sql = @"select oid, parentoid, name from eng_businesscatalog connect by prior oid = parentoid start with parentoid is null";
        }
        else
        {
            sql = @"select oid, parentoid, name from dbo.PKG_CON_COMMON_msfunGetBizCatTree(null) order by oidpath";
        }

        try
        {
            // ---- 不需要判断 OrgOID ---- //
            _catalogTable = _dbHelper.ExecuteDataSet(sql).Tables[0];
            // Loaded whole and filtered in memory per catalog node instead of querying once per
            // node.
            _bizNameTableView = _dbHelper.ExecuteDataSet("select * from eng_biztable").Tables[0].DefaultView;

            DataView view = new DataView();
            view.Table = _catalogTable;
            // Root catalogs are the rows with no parent.
            view.RowFilter = "parentoid is null";

            foreach (DataRowView rowView in view)
            {
                TreeNode node = new TreeNode() { Value = rowView["oid"].ToString(), Text = HttpUtility.HtmlEncode(rowView["name"].ToString())
                    , SelectAction = TreeNodeSelectAction.Expand, ImageUrl = "../Images/seltree/folder16.gif", };

                theTree.Nodes.Add(node);

                // Tables are added before subcatalogs, so each folder lists its own tables first.
                AddBizTableNodes(node);
                BindChildNodes(node);
            }

            // AddBizTableNodes selected a node if a table matched tb; expanding every ancestor
            // makes that node visible when the page opens.
            if (theTree.SelectedNode != null)
            {
                for (TreeNode parentNode = theTree.SelectedNode.Parent; parentNode != null; parentNode = parentNode.Parent)
                {
                    parentNode.Expand();
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // 系统内部会抛的错误，不用管
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Attaches the subcatalogs of node, depth first, by recursion.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView view = new DataView();
        view.Table = _catalogTable;
        // oid is inserted unquoted, so the filter compares it as a number.
        view.RowFilter = string.Format("parentoid = {0}", node.Value);

        // The view follows the table live: removing the row just added shrinks the view, so
        // view[0] moves to the next child and the loop ends when none are left; without the
        // removal the loop would never end.
        while (view.Count > 0)
        {
            DataRowView rowView = view[0];

            TreeNode childNode = new TreeNode() { Value = rowView["oid"].ToString(), Text = HttpUtility.HtmlEncode(rowView["name"].ToString())
                        , SelectAction = TreeNodeSelectAction.Expand, ImageUrl = "../Images/seltree/folder16.gif", };

            node.ChildNodes.Add(childNode);

            AddBizTableNodes(childNode);

            _catalogTable.Rows.Remove(rowView.Row);

            // Runs after the removal, so the recursive call's own view on the same table no longer
            // sees this row.
            BindChildNodes(childNode);
        }
    }

    private void AddBizTableNodes(TreeNode node)
    {
        // Resetting the filter on the shared view works because the enumeration below finishes
        // before any other call changes it.
        _bizNameTableView.RowFilter = string.Format("catalogoid = {0}", node.Value);

        foreach (DataRowView rowView in _bizNameTableView)
        {
            TreeNode tbNode = new TreeNode() { Value = rowView["tablename"].ToString()
                        , Text = HttpUtility.HtmlEncode(rowView["cnname"].ToString()) + (rowView["ispublic"].ToString() == "1" ? @"<span class=""asteriskTag"">*</span>" : "")
                        , SelectAction = TreeNodeSelectAction.Select, ImageUrl = "../Images/seltree/tb.gif"
                        , NavigateUrl = string.Format("javascript:setSelBiz('{0}', '{1}');", HttpUtility.JavaScriptStringEncode(rowView["tablename"].ToString()).Replace("%", "\\u0025"), HttpUtility.JavaScriptStringEncode(rowView["cnname"].ToString()).Replace("%", "\\u0025")), };

            if (tbNode.Value.ToUpper() == _selTbName)
            {
                tbNode.Selected = true;
            }

            node.ChildNodes.Add(tbNode);
        }
    }

    /// <summary>
    /// Builds 'table|display name|columns|types|display names|formats', where the last four are
    /// parallel comma lists with one entry per usable column.
    /// </summary>
    private string BindReturnValue(string tableName, string tableCNName)
    {
        string names = null
            , types = null
            , displayNames = null
            , formats = null;

        tableName = tableName.ToUpper();

        DataTable schemaTable = PublicAssistant.GetSchemaTable(tableName);

        // Column metadata matched case-insensitively on table name; quotes are doubled so the name
        // stays inside the SQL literal.
        DataView view = _dbHelper.ExecuteDataSet(string.Format("select * from eng_bizcolumn where upper(tablename) = '{0}'", tableName.Replace("'", "''"))).Tables[0].DefaultView;

        foreach (DataRow schemaRow in schemaTable.Rows)
        {
            string columnName = schemaRow["ColumnName"].ToString().ToUpper();

            // These columns are always left out of the result.
            if (columnName == "ID" || columnName == "PROCESSOID"
                || columnName == "FORMTITLE")
            {
                continue;
            }

            string type = null;

            // Type codes are '1' for strings that are not long, '10' for numeric types and '31'
            // for DateTime; long strings and any other type leave type null and the column is
            // skipped.
            switch (schemaRow["DataType"].ToString())
            {
                case "System.String":
                    if (schemaRow["IsLong"].ToString().ToLower() == "false")
                        type = "1";
                    break;

                case "System.Decimal":
                case "System.Double":
                case "System.Single":
                case "System.Int32":
                case "System.Int16":
                case "System.Int64":
                    type = "10";
                    break;

                case "System.DateTime":
                    type = "31";
                    break;
            }

            if (type != null)
            {
                if (names == null)
                {
                    names = columnName;
                }
                else
                {
                    names += ',' + columnName;
                }

                if (types == null)
                {
                    types = type;
                }
                else
                {
                    types += ',' + type;
                }

                string displayName = columnName;
                string format = "";

                // Finds the column's own metadata row for its display name and format.
                view.RowFilter = string.Format("columnname = '{0}'", columnName);

                if (view.Count > 0)
                {
                    displayName = view[0]["CNNAME"].ToString().Trim();
                    if (displayName == "")
                        displayName = columnName;

                    format = view[0]["DATAFORMAT"].ToString().Trim();
                    // A format holding a comma would push the comma list out of line with the
                    // other lists, so it is dropped.
                    if (format.IndexOf(",") >= 0)
                        format = "";
                }

                if (displayNames == null)
                {
                    displayNames = displayName;
                }
                else
                {
                    displayNames += ',' + displayName;
                }

                if (formats == null)
                {
                    formats = format;
                }
                else
                {
                    formats += ',' + format;
                }
            }
        }

        // With no usable column the table names are cleared too, so the result becomes '|||||'
        // with every part empty.
        if (names == null)
        {
            tableName = null;
            tableCNName = null;
        }

        // Example: NAME (string, CNNAME 'Customer') and AMOUNT (decimal, no metadata) in T_ORDER
        // titled Orders give 'T_ORDER|Orders|NAME,AMOUNT|1,10|Customer,AMOUNT|,'.
        return string.Format("{0}|{1}|{2}|{3}|{4}|{5}", tableName, tableCNName, names, types, displayNames, formats);
    }
}

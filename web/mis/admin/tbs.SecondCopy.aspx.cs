/*
 * Code-behind for an admin page that manages tables grouped under a category. On the first request
 * it builds the tree view with caching turned off, and the delete button removes the selected
 * folder and resyncs the tree. Creating a table checks login and name uniqueness, records the
 * table in MIS_TABLES, builds a CREATE TABLE from the columns returned by yieldSubColumns, then
 * adds an OID primary key, undoing finished steps if a later one fails. Each handler parses
 * tbCatOID as the category id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Utility;
using System.Web.SessionState;

public partial class mis_admin_tbs : BasePageMIS
{
    protected string dsHtmlString = "";

    protected void Page_Load(object sender, EventArgs e)
    {

        // Expiring now with no-cache makes the browser fetch the page afresh instead of showing a
        // stale tree.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // The tree is built only on the first request, so postbacks do not rebuild it.
        if (!IsPostBack)
        {
            InitTreeView();
        }
    }

    protected void btnDel_Click(object sender, EventArgs e)
    {
        long oid;
        // If tbCatOID does not parse, TryParse leaves oid at 0.
        long.TryParse(tbCatOID, out oid);

        DeleteFolderSet remover = new DeleteFolderSet();
        remover.DeleteFolder(oid);
        SyncTreeView(0);
    }

    protected void btnCreateTable_Click(object sender, EventArgs e)
    {
        string code = "";
        string curType = "";

        string name = tbNewTBName.Text.Trim();
        if (name == "")
        {
            BaseHelper.WebClearResponseAndShowError("请输入表名。");
            return;
        }
        // Identifiers are bracket-quoted from the raw name before the quote-doubling below, which
        // is only for string literals; "a]b" becomes "[a]]b]" and its key "[MIS_a]]b_PK]".
        string tableIdent = QuoteIdentifier(name);
        string pkIdent = QuoteIdentifier("MIS_" + name + "_PK");
        name = name.Replace("'", "''");
        string dispname = tbNewTBDispName.Text.Replace("'", "''");
        // Uppercasing the name turns "Orders" and "ORDERS" into the same name, so they count as a
        // clash.
        string tbExist = string.Format("select count(*) from MIS_TABLES where upper(name)=N'{0}'", name.ToUpper());
        // These flags record which steps succeeded, so the catch block undoes only those.
        bool recordInserted = false;
        bool tableCreated = false;
        try
        {
            // code and curType feed the error message, naming the step that failed.
            code = name;
            curType = "检查";
            // 检查
            if (NewAssistant.CurrentUserOID == 0)
                throw new Exception("请登录。");

            if (_dbHelper.ExecuteScalarInt32(tbExist) != 0)
                throw new Exception(string.Format("已存在名称为{0}的表。", name));
            long ownerOID = NewAssistant.CurrentUserOID;
            long catOID;
            long.TryParse(tbCatOID, out catOID);

            curType = "插入表格记录";
            // 插入表格记录
            string cmd = string.Format("insert into MIS_TABLES(NAME, CATOID, OWNEROID, DISPNAME) values('{0}',{1},{2},'{3}')", name, catOID, ownerOID, dispname);
            _dbHelper.ExecuteNonQuery(cmd);
            recordInserted = true;

            curType = "查询列";
            // 查询列
            Dictionary<long, CreateTableSet.YielddColumnFileTypeInfo> cols = new CreateTableSet().yieldSubColumns(CreateTableSet.YielddColumnFileTypeInfo.formTable);

            curType = "创建表";
            // 创建表
            cmd = string.Format("CREATE TABLE {0} (OID int NOT NULL, PATHSTR nvarchar(500) default '', ", tableIdent);
            // A string column renders as "<name> <type>(200) default ''", any other as "<name>
            // <type> default 0", each followed by the submitWithGetValue suffix and ", ".
            foreach (KeyValuePair<long, CreateTableSet.YielddColumnFileTypeInfo> kvp in cols)
            {
                bool isString = kvp.Value.isVarchar;
                cmd += string.Format("{0} {1}{2} default {3}{4}, ",
                    kvp.Value.isConstant,
                    kvp.Value.filed_type,
                    isString ? "(200)" : "",
                    isString ? "''" : "0",
                    kvp.Value.submitWithGetValue());
            }
            // Strips the trailing ", " from the last column, or from PATHSTR when there are no
            // columns, before closing the list.
            cmd = cmd.TrimEnd(' ').TrimEnd(',') + ")";
            _dbHelper.ExecuteNonQuery(cmd);
            tableCreated = true;
            curType = "主键";
            // 主键
            cmd = string.Format("alter table {0} add constraint {1} primary key(OID)", tableIdent, pkIdent);
            _dbHelper.ExecuteNonQuery(cmd);
            // A ThreadAbortException raised while leaving the page is caught on its own below, so
            // a finished table is not rolled back.
            BaseHelper.WebWindowlocation("tbs.aspx");
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // Undoes in reverse order, dropping the table and then deleting the record; cleanup
            // errors are swallowed so the original message still reaches the user.
            try
            {
                if (tableCreated)
                    _dbHelper.ExecuteNonQuery(string.Format("drop table {0}", tableIdent));
                if (recordInserted)
                    _dbHelper.ExecuteNonQuery(string.Format("delete from MIS_TABLES where NAME='{0}'", name));
            }
            catch (Exception) { }
            // Gives the step, the name in brackets, then the error on a new line, e.g.
            // "主键[Orders]时" plus the message.
            string mes = string.Format("{1}[{0}]时\r\n{2}", code, curType, ex.Message);
            BaseHelper.WebClearResponseAndShowError(mes);
        }
    
    
    }

    private static string QuoteIdentifier(string identifier)
    {
        // Doubling "]" keeps a bracket in the name from closing the quoted identifier early.
        return "[" + identifier.Replace("]", "]]") + "]";
    }

    protected void btnAddTable_Click(object sender, EventArgs e)
    {
        string tbname = tbAddTBName.Text.Trim();
        if (tbname == "")
        {
            BaseHelper.WebClearResponseAndShowError("请输入表名。");
        }
        else
        {
            long oid = 0;
            long.TryParse(tbCatOID, out oid);

            try
            {
                // Links the named table to the parsed category, which is 0 when tbCatOID does not
                // parse.
                CreateTableSet.subTablesLinking(tbname,oid);
                // The redirect passes the current category as srooid.
                BaseHelper.WebWindowlocation("tbs.aspx?srooid=" + tbCatOID);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex.Message);
            }

        }
    }
}

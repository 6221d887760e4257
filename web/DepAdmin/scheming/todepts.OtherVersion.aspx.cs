/*
 * Lets a user review the departments passed in a pipe-separated form field and then makes them a
 * scheduled task's mail recipients. Page_Load fills listCtrl from the URL-decoded txtHideArg on
 * the first request, and the remove and clear buttons edit only that list. btnOK_Click closes the
 * window when the list is empty. Otherwise it reads the task id from the o query value and takes
 * department ids from the posted txtHideArg, not from the list. In one transaction it then
 * replaces the task's address rows with every user of those departments and stores the id list on
 * the task.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using System.Text;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Utils;

/// <summary>
/// 设置接收部门
/// </summary>
public partial class DepAdmin_scheming_todepts : System.Web.UI.Page
{
    /// <summary>
    /// One helper per page instance; it supplies the connection and also builds the per-user insert
    /// commands in btnOK_Click.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Raw, still URL-encoded txtHideArg value captured in Page_Load; read it decoded through
    /// NameToBeCancel.
    /// </summary>
    private string _nameToBeCancel;
    /// <summary>
    /// 带入的数据
    /// </summary>
    public string NameToBeCancel { get { return HttpUtility.UrlDecode(_nameToBeCancel); } }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A non-positive current user id ends the request with an error response before any list
        // or database work.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (!IsPostBack)
        {
            _nameToBeCancel = Request.Form["txtHideArg"];
            string[] txt = NameToBeCancel.Split('|');
            int j = txt.Length;
            for (int i = 0; i < j; i++)
            {
                // Empty segments from leading, trailing or doubled pipes are skipped, so "A|B|"
                // yields two list items.
                if (txt[i] == "") continue;
                listCtrl.Items.Add(txt[i]);
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
    }

    protected void btnRemove_Click(object sender, EventArgs e)
    {
        // SelectedIndex gives the lowest selected index, so removing it and asking again clears
        // every selected item of a multi-select list until it returns -1.
        while (listCtrl.SelectedIndex >= 0)
        {
            listCtrl.Items.RemoveAt(listCtrl.SelectedIndex);
        }
    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        listCtrl.Items.Clear();
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (listCtrl.Items.Count == 0)
        {
            // Empty list: the popup just closes and the task's recipients are left untouched.
            ClientScript.RegisterStartupScript(this.GetType(), "ef", string.Format(NewAssistant.JSFormatString, "window.close();"));
            return;
        }

        long taskOID;
        // A missing, non-numeric or non-positive task id gets an error response instead of a save.
        if (!long.TryParse(Request.QueryString["o"], out taskOID) || taskOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // The ids saved come from this posted field, not from listCtrl, and the field is not
        // URL-decoded here as it is in Page_Load.
        string hideArg = (Request.Form["txtHideArg"] ?? "").Trim();
        string[] sepMember = hideArg.Split('|');
        StringBuilder DepartmentUserSql = new StringBuilder();
        
        string deptOIDs = "";
        foreach (string val in sepMember)
        {
            if (string.IsNullOrEmpty(val)) continue;
            // Each entry must end in a parenthesised numeric id. The last pair of parentheses is
            // used, so "Sales (East)(12)" gives "12". Entries without parentheses or with a
            // non-numeric id are skipped.
            var startBracketIndex = val.LastIndexOf('(');
            if (startBracketIndex < 0)
                continue;
            var endBracketIndex = val.LastIndexOf(')');
            if (endBracketIndex < 0)
                continue;
            string deptOID = (val.Substring(startBracketIndex + 1, endBracketIndex - startBracketIndex - 1));
            if (string.IsNullOrEmpty(deptOID))
                continue;
            long deptOIDValue;
            if (!long.TryParse(deptOID, out deptOIDValue))
                continue;
            deptOIDs += (deptOIDValue + ",");
        }
        // Dropping the trailing comma leaves every comma-separated part non-empty, e.g. "12,7,"
        // becomes "12,7".
        deptOIDs = deptOIDs.TrimEnd(',');

        DbConnection dbConn = null;
        DbTransaction dbTran = null;
        try
        {
            dbConn = _dbHelper.CreateConnection();
            dbConn.Open();
            dbTran = dbConn.BeginTransaction(IsolationLevel.ReadCommitted);
            DbCommand dbCmd = dbConn.CreateCommand();
            dbCmd.Transaction = dbTran;
            //根据部门OID查找部门下的用户
            DepartmentUserSql = new StringBuilder();
            string dept = deptOIDs;
            string[] deptArry = dept.Split(',');
            for (int i = 0; i < deptArry.Length; i++)
            {
                if (deptArry[i] != "")
                {
                    // One select per department id, joined by union. Because the last part is
                    // never empty, the final select gets no trailing union: "12,7" gives two
                    // selects and one union. Union also drops duplicate rows, so a user found
                    // under two departments is inserted once.
                    DepartmentUserSql.Append(@" select u.userid,u.displayname,u.logonuseroid from con_logonuser u
                                                join deptorgrelation d ON u.cpwtreepath=d.cpwtreepath 
                                                join con_department dept ON dept.oid=d.childdeptoid
                                                where childdeptoid=" + deptArry[i]);
                    if (i != deptArry.Length - 1)
                    {
                        DepartmentUserSql.Append(" union ");
                    }
                }
            }
            //清空接收人
            dbCmd.CommandText = string.Format("delete from CON_SCHEDULEDTASKADDRESS where SCHEDULEDTASKOID={0}", taskOID);
            // Existing recipients are deleted first so the task ends up with exactly the users of
            // the chosen departments.
            dbCmd.ExecuteNonQuery();
            //清空接收部门
            dbCmd.CommandText = string.Format("update CON_SCHEDULEDTASK set ADDRESSDEPTOIDS=null where OID={0}", taskOID);
            dbCmd.ExecuteNonQuery();
            // The department ids are stored as one quoted comma list, e.g. '12,7'.
            dbCmd.CommandText = string.Format("update CON_SCHEDULEDTASK set ADDRESSDEPTOIDS={0} where OID={1}", "'" + deptOIDs + "'", taskOID);
            dbCmd.ExecuteNonQuery();
            dbCmd.CommandText = DepartmentUserSql.ToString();
            DbDataReader dr = dbCmd.ExecuteReader();
            if (dbCmd.Connection.State != ConnectionState.Closed)
            {
                while (dr.Read())
                {
                   // The cast requires LOGONUSEROID to come back as a 64-bit integer; any other
                   // type throws and the whole change rolls back. Users with id 0 get no insert.
                   long logonUserOID = (long)dr["LOGONUSEROID"];
                   if (!string.IsNullOrEmpty(logonUserOID.ToString()) && logonUserOID != 0)
                   {
                       string cmdsql = string.Format("insert into CON_SCHEDULEDTASKADDRESS(SCHEDULEDTASKOID, LOGONUSEROID) values ({0}, {1})", taskOID, logonUserOID);
                       // Each insert gets its own command bound to the same connection and
                       // transaction, so it commits or rolls back together with the delete and the
                       // updates.
                       DbCommand cmd = _dbHelper.CreateCommand(cmdsql);
                       cmd.Connection = dbConn;
                       cmd.Transaction = dbTran;
                       cmd.ExecuteNonQuery();
                   }
                }
            }
            dbTran.Commit();
            // Nulling after commit tells the catch not to roll back and the finally to skip
            // disposal.
            dbTran = null;
        }
        catch (Exception ex)
        {
            // Rollback errors are swallowed so the alert still shows the original exception
            // message.
            if (dbTran != null)
            {
                try
                {
                    dbTran.Rollback();
                }
                catch { }
            }

            NewAssistant.Alert(this, ex.Message);
            // Returning here skips the opener refresh, so the popup stays open with the error.
            return;
        }
        finally
        {
            if (dbTran != null)
            {
                dbTran.Dispose();
                dbTran = null;
            }

            if (dbConn != null)
            {
                try
                {
                    dbConn.Close();
                }
                catch { }

                dbConn.Dispose();
            }
        }

        // On success the opener page reloads itself so it shows the new recipients.
        string refreshJs = "opener.window.location = opener.window.location;";
        ClientScript.RegisterStartupScript(this.GetType(), "ef", string.Format(NewAssistant.JSFormatString, refreshJs));
        return;
    }
}

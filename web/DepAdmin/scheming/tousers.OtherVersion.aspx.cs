/*
 * Lets a user review the users passed in a pipe-separated form field and makes them the recipients
 * of a scheduled task. Page_Load and the remove and clear buttons work as on the department page,
 * editing only listCtrl. btnOK_Click closes the window when the list is empty. Otherwise it
 * resolves each posted txtHideArg entry to a logon user id before opening the database. In one
 * transaction it then deletes the task's address rows, clears ADDRESSDEPTOIDS and runs all inserts
 * as one batch. Saving here discards recipients set through the department page, and saving there
 * discards these.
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

public partial class DepAdmin_scheming_tousers : System.Web.UI.Page
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    private string _nameToBeCancel;
    /// <summary>
    /// 带入的数据
    /// </summary>
    public string NameToBeCancel { get { return HttpUtility.UrlDecode(_nameToBeCancel); } }

    protected void Page_Load(object sender, EventArgs e)
    {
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
        // Repeats until SelectedIndex is -1, so every selected item is removed.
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
            ClientScript.RegisterStartupScript(this.GetType(), "ef", string.Format(NewAssistant.JSFormatString, "window.close();"));
            return;
        }

        long taskOID;
        if (!long.TryParse(Request.QueryString["o"], out taskOID) || taskOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // As on the department page, the entries come from the posted field rather than from
        // listCtrl.
        string hideArg = (Request.Form["txtHideArg"] ?? "").Trim();
        string[] sepMember = hideArg.Split('|');
        StringBuilder sbSQL = new StringBuilder();
        foreach(string val in sepMember)
        {
            if (string.IsNullOrEmpty(val)) continue;
            // An entry like "Name[u01]" yields "u01". An entry without brackets is used whole as
            // the user id, and one starting with '[' is skipped.
            var idx = val.IndexOf('[');
            if (idx == 0) continue;
            var idx2 = val.LastIndexOf(']');
            string userID = (idx < 0 || idx2 < 0) ? val : val.Substring(idx + 1, idx2 - idx - 1);
            // Ids that ContextUtil cannot resolve are dropped, so they never reach the database.
            long? logonUserOID = ContextUtil.GetOIDFromUserID(userID);
            if (logonUserOID == null) continue;
            // Each insert ends with a semicolon on its own line because all of them run as a
            // single command text inside the transaction.
            sbSQL.AppendLine(string.Format("insert into CON_SCHEDULEDTASKADDRESS(SCHEDULEDTASKOID, LOGONUSEROID) values ({0}, {1});", taskOID, logonUserOID));
        }

        DbConnection dbConn = null;
        DbTransaction dbTran = null;
        try
        {
            dbConn = _dbHelper.CreateConnection();
            dbConn.Open();
            dbTran = dbConn.BeginTransaction(IsolationLevel.ReadCommitted);
            DbCommand dbCmd = dbConn.CreateCommand();
            dbCmd.Transaction = dbTran;
            //清空接收人
            dbCmd.CommandText = string.Format("delete from CON_SCHEDULEDTASKADDRESS where SCHEDULEDTASKOID={0}", taskOID);
            dbCmd.ExecuteNonQuery();
            //清空接收部门
            dbCmd.CommandText = string.Format("update CON_SCHEDULEDTASK set ADDRESSDEPTOIDS=null where OID={0}", taskOID);
            // Clearing the department ids keeps the task from still listing departments whose
            // users were just deleted.
            dbCmd.ExecuteNonQuery();
            dbCmd.CommandText = sbSQL.ToString();
            dbCmd.ExecuteNonQuery();
            dbTran.Commit();
            // Nulling after commit tells the catch not to roll back and the finally to skip
            // disposal.
            dbTran = null;
        }
        catch (Exception ex)
        {
            if (dbTran != null)
            {
                try
                {
                    dbTran.Rollback();
                }
                catch { }
            }

            NewAssistant.Alert(this, ex.Message);
            // Returning skips the opener refresh, leaving the popup open with the alert.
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

        // Reloads the opener so it shows the new recipient list.
        string refreshJs = "opener.window.location = opener.window.location;";
        ClientScript.RegisterStartupScript(this.GetType(), "ef", string.Format(NewAssistant.JSFormatString, refreshJs));
        return;
    }
}

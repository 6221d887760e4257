/*
 * Handles an AJAX request that deletes the scheduled task named by the "oid" query value. It
 * checks the session and the caller's department scope first. It then removes the task's user and
 * attachment rows, sets the task row's state to -1, deletes the task's attachment folder and
 * writes an operation log. Success returns the body "ecoajaxok", while any other exception returns
 * its message as the body.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.Utility;
using Microsoft.Win32;

using norviNia.Core.Utilities;
using norviNia.EConsole.Common;
using norviNia.Scheduler;

public class DepAdmin_scheming_del : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes each delete request reach the server instead of
        // being served from a cache.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        try
        {
            // With no session user the reply carries status "404" and an empty body, so the caller
            // never sees "ecoajaxok".
            if (Session["UserOid"] == null) //登录超时
            {
                Response.Status = "404";
                return;
            }

            long taskoid;
            // TryParse leaves 0 for a missing or non-numeric value, so "oid=abc" gives 0 and is
            // rejected just below.
            long.TryParse(Request.QueryString["oid"], out taskoid);
            if (taskoid <= 0)
                throw new Exception("Bad request.");
            ScheduledTask task = ScheduledTasks.GetScheduledTask(taskoid);
            // Only a task that was found is checked against the admin's department; a null result
            // goes on to the statements below.
            if (task != null && !PublicAssistant.IsSameOrChildDeptOfAnother(task.DeptOID, NewAssistant.CurrentAdminDeptOID))
                throw new Exception("未授权访问。");

            DatabaseHelper dbHelper = new DatabaseHelper();
            string sql = "";

            // Child rows go first, and the task row itself is kept but marked with state -1.
            string[] sqls = new string[] {
                    string.Format("delete from con_scheduledtaskuser where taskoid = {0}", taskoid),
                    string.Format("delete from con_scheduledtaskattach where taskoid = {0}", taskoid),
                    string.Format("update con_scheduledtask set state = -1 where oid = {0}", taskoid)
                };
                dbHelper.ExecuteNonQueries(sqls, true);

            // Folder errors are logged here and do not stop the log entry or the success reply,
            // since the rows are already changed.
            try
            {
                // The folder is the attachment root plus the task id, so task 42 maps to
                // "<root>\42".
                sql = string.Format(@"{0}\{1}", NewAssistant.TaskAttachRootFolder, taskoid);
                if (Directory.Exists(sql))
                    Directory.Delete(sql, true);
            }
            catch(Exception exDeleteAttach) { PublicAssistant.NewException(exDeleteAttach); }
            

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务管理", "控制台", BaseHelper.GetClientIPInHttpRequest(Request),
                "CON_SCHEDULEDTASK", "删除", string.Format("OID={0}", taskoid), null, null);

            Response.Clear();
            Response.Write("ecoajaxok");
            // Response.End raises ThreadAbortException, and the empty catch keeps it from reaching
            // the general handler, which would replace "ecoajaxok".
            Response.End();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // Errors while writing the message are swallowed so nothing escapes the page.
            try
            {
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            }
            catch { }
        }
    }
}

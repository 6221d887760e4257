/*
 * Lets the signed-in user edit a scheduled task's work importance, subject format and draft
 * opinion, then hands the saved values back to the browser. Every request, postbacks included,
 * re-reads the task id (query "o") and time (query "t") into fields and checks the user against
 * the task's user list. Only on the first load is the format dropdown filled from the
 * SCHAutoFMTsForSubject app setting and the form filled from the task row. On OK, lengths are
 * checked, the row is loaded through a data adapter, changed and written back, an operation log
 * entry is added, and hidden fields plus opinionHtml are set before a startup script calls
 * onsaved().
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Web;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Scheduler;
using norviNia.Utility;

/// <summary>
///scheming_md 的热引用类。
///</summary>
public partial class scheming_md : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    /// <summary>
    /// Set from query "o" in Page_Load on every request; a value of zero or below stops the page.
    /// </summary>
    private long taskOID;

    /// <summary>
    /// Stays DateTime.MinValue when query "t" is missing or unparsable; it is passed to
    /// FormatSubject when saving.
    /// </summary>
    private DateTime taskTime = DateTime.MinValue;

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// HTML-encoded draft opinion written after a save; it stays empty on other requests.
    /// </summary>
    protected string opinionHtml = "";

    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// hdSubject 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hdSubject;

    /// <summary>
    /// hdWkImp 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hdWkImp;

    /// <summary>
    /// ddlWorkImportance 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;

    /// <summary>
    /// ddlInsertFMTSubjectFormat 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlInsertFMTSubjectFormat;

    /// <summary>
    /// txtSubjectFormat 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtSubjectFormat;

    /// <summary>
    /// txtDraftOpinion 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtDraftOpinion;

    /// <summary>
    /// btnOK 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnOK;

    /// <summary>
    /// btnCancel 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e) {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Stops before any query-string parsing when no user is signed in.
        if (NewAssistant.CurrentUserOID <= 0) {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // A failed parse leaves taskOID at 0, which the next check rejects.
        long.TryParse(Request.QueryString["o"], out taskOID);
        if (taskOID <= 0) {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        ScheduledTask ownerTask = ScheduledTasks.GetScheduledTask(taskOID);
        // When the task lookup returns null, this check is skipped and loading goes on; the
        // database reads below then report a missing row.
        if (ownerTask != null && Array.IndexOf<long>(ownerTask.UserOIDs, NewAssistant.CurrentUserOID) < 0) {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }
        DateTime.TryParse(Request.QueryString["t"], out taskTime);
        if (!IsPostBack) {
            // Appending "" turns a missing setting into an empty string, so Split never runs on
            // null.
            string formats = ConfigurationManager.AppSettings["SCHAutoFMTsForSubject"] + "";
            foreach (string format in formats.Split(',')) {
                // Blank entries, e.g. from "A,,B" or a trailing comma, are skipped.
                if (format.Trim() != "") {
                    ddlInsertFMTSubjectFormat.Items.Add(format.Trim());
                }
            }
            try {
                DataSet ds = _dbHelper.ExecuteDataSet(string.Format("select workimportance, subjectformat, draftopinion from con_scheduledtask where oid = {0}", taskOID));
                if (ds.Tables[0].Rows.Count == 0) {
                    throw new Exception("该任务可能已被其他用户删除。");
                }
                int importance = int.Parse(ds.Tables[0].Rows[0]["workimportance"].ToString());
                // Stored importance 0, 1 or 2 selects index 1, 2 or 3 (e.g. 2 selects index 3);
                // any other stored value selects index 0.
                if (importance >= 0 && importance <= 2) {
                    ddlWorkImportance.SelectedIndex = importance + 1;
                }
                else {
                    ddlWorkImportance.SelectedIndex = 0;
                }
                txtSubjectFormat.Text = ds.Tables[0].Rows[0]["subjectformat"].ToString();
                txtDraftOpinion.Text = ds.Tables[0].Rows[0]["draftopinion"].ToString();
            }
            catch (Exception ex) {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    protected void ddlInsertFMTSubjectFormat_SelectedIndexChanged(object sender, EventArgs e) {
        // Index 0 and no selection (-1) append nothing; any other choice is added to the end of
        // the format text.
        if (ddlInsertFMTSubjectFormat.SelectedIndex <= 0) {
            return;
        }
        txtSubjectFormat.Text += ddlInsertFMTSubjectFormat.SelectedValue;
    }

    protected void btnOK_Click(object sender, EventArgs e) {
        txtSubjectFormat.Text = txtSubjectFormat.Text.Trim();
        txtDraftOpinion.Text = txtDraftOpinion.Text.TrimStart('\r', '\n').TrimEnd('\r', '\n').Trim();
        // Length is counted in Encoding.Default bytes, so the 500 limit depends on the system code
        // page, and a non-ASCII character can count as more than one byte.
        if (txtDraftOpinion.Text != "" && Encoding.Default.GetByteCount(txtDraftOpinion.Text) > 500) {
            NewAssistant.Alert(this, "工作要求输入过长。");
            return;
        }
        DbConnection conn = null;
        try {
            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("select * from con_scheduledtask where oid = {0}", taskOID);
            DbDataAdapter adapter = _dbHelper.GetDataAdapter(cmd);
            // Called only for its effect on the adapter; the return value is not kept, and Update
            // below relies on the adapter being able to write the row back.
            _dbHelper.GetCommandBuilder(adapter);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "TbToUpdate");
            DataRow row;
            if (ds.Tables[0].Rows.Count > 0) {
                row = ds.Tables[0].Rows[0];
            }
            else {
                throw new Exception("无法保存编辑，该任务可能已被其他用户删除。");
            }
            // The wrapper is built over the fetched row, so the subject can be formatted with the
            // new values before anything is saved.
            ScheduledTask task = new ScheduledTask(false);
            task.TaskRow = row;
            task.WorkImportance = int.Parse(ddlWorkImportance.SelectedValue);
            task.SubjectFormat = txtSubjectFormat.Text;
            task.DraftOpinion = txtDraftOpinion.Text;
            string subject = task.FormatSubject(taskTime, 0);
            // A formatted subject over 100 bytes is rejected before the row is changed, so nothing
            // is written.
            if (!string.IsNullOrEmpty(subject) && Encoding.Default.GetByteCount(subject) > 100) {
                throw new Exception("工作主题格式输入过长。");
            }
            row["WORKIMPORTANCE"] = int.Parse(ddlWorkImportance.SelectedValue);
            // An empty format or opinion is stored as NULL, not as an empty string.
            row["SUBJECTFORMAT"] = txtSubjectFormat.Text != "" ? (object)txtSubjectFormat.Text : DBNull.Value;
            row["DRAFTOPINION"] = txtDraftOpinion.Text != "" ? (object)txtDraftOpinion.Text : DBNull.Value;
            adapter.Update(ds, "TbToUpdate");
            // Setting conn to null keeps the finally block from closing it a second time.
            conn.Close();
            conn = null;
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDTASK", "修改", string.Format("OID={0}", task.TaskOID), null, null);
            // The dropdown's display text is sent to the client, not its numeric value.
            hdWkImp.Value = ddlWorkImportance.SelectedItem.Text;
            // With no format, the subject falls back to the business name when BizOID > 0 and the
            // lookup returns a row. A lookup failure is ignored and keeps the formatted subject.
            if (txtSubjectFormat.Text == "") {
                try {
                    if (task.BizOID > 0) {
                        object bizName = _dbHelper.ExecuteScalar(string.Format("select t.name from eng_business t where t.oid = {0}", task.BizOID));
                        if (bizName != null) {
                            subject = bizName.ToString();
                        }
                    }
                }
                catch {
                }
            }
            hdSubject.Value = subject;
            // The opinion is encoded first, so the inserted <br /> tags are the only markup; an
            // empty result becomes &nbsp;.
            opinionHtml = NewAssistant.ReplaceForInnerText(txtDraftOpinion.Text).Replace("\r\n", "<br />");
            if (opinionHtml == "") {
                opinionHtml = "&nbsp;";
            }
            // The client function onsaved() runs only after a successful save, when hdSubject,
            // hdWkImp and opinionHtml are already set.
            ClientScript.RegisterStartupScript(this.GetType(), "onsavedJS", string.Format(NewAssistant.JSFormatString, "onsaved();"));
        }
        catch (Exception ex) {
            // Deletion and length errors thrown above also end here as an alert, and the page
            // stays open for editing.
            NewAssistant.Alert(this, ex.Message);
        }
        finally {
            // Closes the connection only when an exception left it open.
            if (conn != null && conn.State == ConnectionState.Open) {
                conn.Close();
            }
        }
    }

    /// <summary>
    /// Profile 属性。
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        // Gives the request's profile as the default profile type.
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// ApplicationInstance 属性。
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            // Gives the running application as the site's global application class.
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

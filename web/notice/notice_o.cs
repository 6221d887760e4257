/*
 * Runs the page for creating, editing, viewing and releasing one notice, with its list of
 * attachments and its table of receivers. Page_Load checks login and rights, loads the notice
 * named by the "o" query value, and locks the form when the user lacks the publish right or the
 * notice is already released. The notice id and the released flag are kept in ViewState, so the
 * button handlers that follow on postback act on the same notice. Saving inserts or updates the
 * notice row, and removing an attachment deletes both its row and its file. Releasing locks the
 * form and renders the receivers with their read times.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.IO;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public class notice_o : BasePageV3{

    protected Button btnSave;
    protected Button btnRelease;
    protected TextBox txtTitle;
    protected TextBox txtBody;
    protected Button btnAddAttach;
    protected Button btnRemoveAttach;
    protected Button btnDownloadAttach;
    protected ListBox listAttach;
    protected CheckBox chkOpenLastAttach;
    protected CheckBox chkHideLastAttach;
    /// <summary>
    /// Creator and release labels show "name@yyyy-MM-dd HH:mm:ss", or "&amp;nbsp;" when there is
    /// nothing to show.
    /// </summary>
    protected Label lbCREATETIME;
    protected Label lbRELEASETIME;
    protected HtmlForm form1;

    /// <summary>
    /// Default heading for a new notice; Page_Load replaces it for an existing notice.
    /// </summary>
    protected string pageTitle = "新建通知公告";
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Receivers table markup; it stays "&amp;nbsp;" unless getReceiversHtml finds a saved,
    /// released notice.
    /// </summary>
    protected string htmlReceivers = "&nbsp;";
    protected void Page_Load(object sender, EventArgs e){
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        
        // A user id of zero or less means nobody is logged in, so the page stops before any rights
        // check or query runs.
        if (NewAssistant.CurrentUserOID <= 0) {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        
        if (!IsPostBack) {
            // The search right is the minimum for opening the page at all. Releasing and editing
            // also need the publish right, which is checked further down.
            if (!NewAssistant.IsCurrentUserHasRight("通知公告检索权")) {
                BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                return;
            }
            
            long oid;
            // A missing or non-numeric "o" leaves oid at 0, which falls through to the new-notice
            // branch.
            long.TryParse(Request.QueryString["o"], out oid);
            if (oid > 0) ntcOID = oid;
            
            lbCREATETIME.Text = "&nbsp;";
            lbRELEASETIME.Text = "&nbsp;";
            try {
                if (ntcOID > 0) {
                    DataRow dr = _dbHelper.ExecuteDataRow(string.Format(@"
                        select a.*, b.name as cusername, c.name as rusername 
                        from FRM_NOTICE a 
                        left join eng_user b on a.CREATOROID=b.oid 
                        left join eng_user c on a.RELEASEROID=c.oid
                        where a.oid={0}
                        ", ntcOID));
                    if (dr == null){
                        BaseHelper.WebClearResponseAndShowError("无效请求。");
                        return;
                    }
                    
                    txtTitle.Text = dr["TITLE"].ToString();
                    txtBody.Text = dr["NOTICEBODY"].ToString();
                    chkOpenLastAttach.Checked = Convert.ToInt32(dr["OPENLASTATTACH"]) == 1;
                    chkHideLastAttach.Checked = Convert.ToInt32(dr["HIDELASTATTACH"]) == 1;

                    isReleased = dr["RELEASETIME"] != DBNull.Value;
                    
                    lbCREATETIME.Text = string.Format("{0}@{1}", dr["cusername"], ((DateTime)dr["CREATETIME"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    // A released notice can be viewed with the search right alone. An unreleased
                    // draft is refused unless the user also holds the publish right.
                    if (isReleased) {
                        lbRELEASETIME.Text = string.Format("{0}@{1}", dr["rusername"], ((DateTime)dr["RELEASETIME"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else if (!NewAssistant.IsCurrentUserHasRight("通知公告发布权")){
                        BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                        return;
                    }
                    
                    //文件列表
                    DataTable dt = _dbHelper.ExecuteDataTable(string.Format("select OID, FILETITLE, FILEEXT from FRM_NOTICEATTACH where NOTICEOID={0} order by OID", ntcOID));
                    foreach (DataRow dri in dt.Rows){
                        string fileName = string.Format("{0}{1}", dri["FILETITLE"], dri["FILEEXT"]);
                        ListItem li = new ListItem(fileName, dri["OID"].ToString());
                        listAttach.Items.Add(li);
                    }

                    // Drafts can still be edited, but only by publishers. Everyone else, and every
                    // released notice, gets a read-only form.
                    if (!NewAssistant.IsCurrentUserHasRight("通知公告发布权") || isReleased){
                        btnSave.Visible = false;
                        btnRelease.Visible = false;
                        txtTitle.ReadOnly = true;
                        txtBody.ReadOnly = true;
                        btnAddAttach.Enabled = false;
                        btnRemoveAttach.Enabled = false;
                        chkOpenLastAttach.Enabled = false;
                        chkHideLastAttach.Enabled = false;
                    }
                }
                else {
                    if (!NewAssistant.IsCurrentUserHasRight("通知公告发布权")) {
                        BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                        return;
                    }
                    
                    // A new notice has no row yet, so Release stays hidden until the first save
                    // makes btnRelease visible.
                    btnRelease.Visible = false;
                }

            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception ex) {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
        }

        // The heading is recomputed on every request, postbacks included, from the
        // ViewState-backed id and released flag.
        if (ntcOID > 0) {
            if (!NewAssistant.IsCurrentUserHasRight("通知公告发布权") || isReleased) {
                pageTitle = "查看通知公告";
            }
            else {
                pageTitle = "修改通知公告";
            }
        }
        
        htmlReceivers = getReceiversHtml();

    }
    
    /// <summary>
    /// Builds a two-column HTML table of receiver names and read times for a released notice. A new
    /// or unreleased notice gets "&amp;nbsp;". If the query fails, the escaped exception message is
    /// returned in place of the table.
    /// </summary>
    string getReceiversHtml() {
        if (ntcOID == 0 || !isReleased) { return "&nbsp;";}
        try {
            DataTable dt = _dbHelper.ExecuteDataTable(string.Format(@"
                select a.*, b.name as username 
                from FRM_NOTICEUSER a 
                left join eng_user b on a.USEROID=b.oid 
                where a.NOTICEOID={0}
                order by b.name, b.OID
                ", ntcOID));
            
            string srtCellHead = @"<td class=""dsCellHead"" style=""width: {1}px;"" nowrap>{0}</td>";
            string srtCell = @"<td class=""dsCell{0}"" nowrap>{1}</td>";
            
            string result = "";
            result += "<table class=\"dsTable2\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
            result += "<tr class=\"dsRowHead\">";
            result += string.Format(srtCellHead, "姓    名", 150);
            result += string.Format(srtCellHead, "阅读时间", 200);
            result += "</tr>";

            // Odd row indexes get the "Alt" suffix. Index 1, for example, renders as row class
            // "dsRowAlt" with cells "dsCellAlt", which gives alternating stripes. The mouseover
            // handler saves the current class in the page-global currentClassName so mouseout can
            // restore it.
            for (int i = 0; i < dt.Rows.Count; i++) {
                string altClassName = "";
                if (i % 2 != 0) { altClassName = "Alt"; }

                result += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", altClassName);
                DataRow dr = dt.Rows[i];
                
                string str = dr["username"].ToString();
                // The name is escaped with WebReplaceForInnerText before it goes into the markup.
                // An empty name becomes "&nbsp;" so the cell still renders.
                result += string.Format(srtCell, altClassName, str == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(str));
                
                str = "";
                // A null READTIME means the receiver has not read the notice, and its cell shows
                // "&nbsp;".
                if (dr["READTIME"] != DBNull.Value) {
                    str = ((DateTime)dr["READTIME"]).ToString("yyyy-MM-dd HH:mm:ss");
                }
                result += string.Format(srtCell, altClassName, str == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(str));
                result += "</tr>";
            }
            
            result += "</table>";
            
            return result;
        }
        catch (Exception ex) {
            return BaseHelper.WebReplaceForInnerText(ex.Message);
        }
    }

    #region Properties

    /// <summary>
    /// The notice id is stored in ViewState so it survives postbacks. It reads as 0 until a notice
    /// is loaded or first saved.
    /// </summary>
    protected long ntcOID {
        get {
            if (ViewState["ntcOID"] == null) {
                return 0;
            }
            else {
                return (long)ViewState["ntcOID"];
            }
        }
        set {
            ViewState["ntcOID"] = value;
        }
    }
    
    /// <summary>
    /// The released flag is stored in ViewState for the same reason as ntcOID, and it reads as
    /// false when it was never set.
    /// </summary>
    private bool isReleased {
        get {
            if (ViewState["isReleased"] == null){
                return false;
            }
            else{
                return (bool)ViewState["isReleased"];
            }
        }
        set {
            ViewState["isReleased"] = value;
        }
    }

    #endregion Properties

    /// <summary>
    /// Title and body are trimmed back into the text boxes before validation, so a title made only
    /// of spaces counts as empty.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e){
        try {
            txtTitle.Text = txtTitle.Text.Trim();
            txtBody.Text = txtBody.Text.Trim();
            if (txtTitle.Text == "") {
                BaseHelper.WebAlert("请输入标题。");
                BaseHelper.WebTryFocusControl("txtTitle", false);
                return;
            }
            
            long oid = ntcOID;
            // An existing notice updates only its content and checkbox columns, keyed on OID, and
            // passes the Insert option for the case where no row is found. Creator and creation
            // time are not touched.
            if (oid > 0) {
                _dbHelper.UpdateOrInsertDataRow("FRM_NOTICE",
                    new string[] { "OID", "TITLE", "NOTICEBODY", "OPENLASTATTACH", "HIDELASTATTACH" },
                    new object[] { oid, txtTitle.Text, txtBody.Text, chkOpenLastAttach.Checked ? 1 : 0, chkHideLastAttach.Checked ? 1 : 0 },
                    new string[] { "OID" },
                    DatabaseHelper.WhatToDoWhenNoDataRowFound.Insert,
                    true);
            }
            else{
                DateTime dtNow = DateTime.Now;
                // A new notice gets its OID from PublicAssistant.NewObjectID, and the current user
                // and time are recorded as its creator.
                oid = PublicAssistant.NewObjectID("FRM_NOTICE");
                _dbHelper.InsertDataRow("FRM_NOTICE",
                    new string[] { "OID", "TITLE", "NOTICEBODY", "OPENLASTATTACH", "HIDELASTATTACH", "CREATOROID", "CREATETIME" },
                    new object[] { oid, txtTitle.Text, txtBody.Text, chkOpenLastAttach.Checked ? 1 : 0, chkHideLastAttach.Checked ? 1 : 0, NewAssistant.CurrentUserOID, dtNow },
                    null);
                lbCREATETIME.Text = string.Format("{0}@{1}", NewAssistant.CurrentUserCNName, dtNow.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            
            // The log action is chosen from ntcOID before ntcOID is overwritten on the next line.
            // Moving that assignment above this call would log every save as "修改".
            PublicAssistant.NewOperationLog("通知公告", "协作门户", "FRM_NOTICE", ntcOID > 0 ? "修改" : "添加", oid.ToString(), txtTitle.Text);
            ntcOID = oid;
            
            // Once a row exists, the Release button is shown.
            btnRelease.Visible = true;
            BaseHelper.WebAlert("保存成功。");
        }
        catch (System.Exception ex) {
            BaseHelper.WebAlert(ex);
        }
    }

    /// <summary>
    /// Sets the released flag in ViewState, switches to the view heading and disables every editing
    /// control. It then re-reads the notice to fill the release label and rebuilds the receivers
    /// table.
    /// </summary>
    protected void btnRelease_Click(object sender, EventArgs e) {
        isReleased = true;
        pageTitle = "查看通知公告";
        btnSave.Enabled = false;
        btnRelease.Enabled = false;
        txtTitle.ReadOnly = true;
        txtBody.ReadOnly = true;
        btnAddAttach.Enabled = false;
        btnRemoveAttach.Enabled = false;
        chkOpenLastAttach.Enabled = false;
        chkHideLastAttach.Enabled = false;
        try {
            DataRow dr = _dbHelper.ExecuteDataRow(string.Format(@"
                        select a.*, b.name as cusername, c.name as rusername 
                        from FRM_NOTICE a 
                        left join eng_user b on a.CREATOROID=b.oid 
                        left join eng_user c on a.RELEASEROID=c.oid
                        where a.oid={0}
                        ", ntcOID));
            // If RELEASETIME is null, the DateTime cast throws and the catch below writes the
            // escaped message into the label.
            lbRELEASETIME.Text = string.Format("{0}@{1}", dr["rusername"], ((DateTime)dr["RELEASETIME"]).ToString("yyyy-MM-dd HH:mm:ss"));
        }
        catch (Exception ex) {
            lbRELEASETIME.Text = BaseHelper.WebReplaceForInnerText(ex.Message);
        }
        htmlReceivers = getReceiversHtml();
    }
    
    /// <summary>
    /// Expects the hidden form field txtAttachToAdd as "OID,name", for example "57,report.pdf",
    /// which yields value 57 and text "report.pdf". A value without a comma makes Substring throw,
    /// and the error is shown by WebAlert. Only the list box changes here.
    /// </summary>
    protected void btnAddAttach_Click(object sender, EventArgs e) {
        string attachInfo = Request.Form["txtAttachToAdd"] + "";
        if (attachInfo == "") { return; }
        
        try {
            int p = attachInfo.IndexOf(",");
            long attachOID = long.Parse(attachInfo.Substring(0, p));
            string attachName = attachInfo.Substring(p + 1);
            
            ListItem li = new ListItem(attachName, attachOID.ToString());
            listAttach.Items.Add(li);
        }
        catch (Exception ex) {
            BaseHelper.WebAlert(ex);
        }
    }

    /// <summary>
    /// Removes the selected attachment. Its row is deleted inside a transaction and its file is
    /// deleted before the commit. If the file deletion throws, the row deletion is rolled back.
    /// </summary>
    protected void btnRemoveAttach_Click(object sender, EventArgs e) {
        if (listAttach.SelectedItem == null) { return; }
        
        DbConnection conn = null;
        DbTransaction trans = null;
        try {
            long fileOID = long.Parse(listAttach.SelectedItem.Value);
            // The extension is taken from the last dot in the displayed name: "a.b.txt" gives
            // ".txt", and a name with no dot gives "".
            int dotPos = listAttach.SelectedItem.Text.LastIndexOf(".");
            string fileExt = dotPos >= 0 ? listAttach.SelectedItem.Text.Substring(dotPos) : "";

            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            trans = conn.BeginTransaction();
            cmd.Transaction = trans;
            
            cmd.CommandText = string.Format("delete from FRM_NOTICEATTACH where OID = {0}", fileOID);
            cmd.ExecuteNonQuery();

            // Files are stored as root\noticeOID\fileOID+ext. Notice 12, attachment 345,
            // "plan.docx" resolves to root\12\345.docx.
            string fileName = string.Format(@"{0}\{1}\{2}{3}",
                NewAssistant.NoticeAttachRootFolder,
                ntcOID,
                fileOID, 
                fileExt
                );
            if (File.Exists(fileName)) { File.Delete(fileName); }
            
            trans.Commit();
            // trans is cleared after the commit, so a later failure in logging or list removal is
            // not followed by a Rollback on a committed transaction.
            trans = null;

            PublicAssistant.NewOperationLog("通知公告", "协作门户", "FRM_NOTICEATTACH", "移除附件",
                string.Format("{0},{1}", ntcOID, fileOID),
                listAttach.SelectedItem.Text);
            
            // The item is removed from the list only after the commit and the log entry succeed,
            // so a failed removal leaves it visible.
            listAttach.Items.Remove(listAttach.SelectedItem);
        }
        catch (Exception ex) {
            if (trans != null) { trans.Rollback(); }
            BaseHelper.WebAlert(ex);
        }
        finally {
            // The connection is closed whether the removal succeeds or fails, but only if it was
            // actually opened.
            if (conn != null && conn.State == ConnectionState.Open) {
                conn.Close();
            }
        }
    }
}

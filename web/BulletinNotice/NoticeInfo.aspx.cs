/*
 * Shows one bulletin notice on first load. The notice id comes from the query string, and
 * BulletinNoticeBll fills vNoticeInfo and the title and content controls. If the notice has a
 * process id, the content is replaced with that process's work text from HandlerBll, and the
 * matching archive id is looked up. Both ids are kept in ViewState so they survive postbacks. With
 * update=1 in the query string, the notice is then marked read for the current user.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Web.Business.BulletinNotice;
using norviNia.Core.Database;
using norviNia.Web.Business.CurWork;

public partial class BulletinNotice_NoticeInfo : BasePage
{
    BulletinNoticeData vNoticeInfo = new BulletinNoticeData();
    HandlerBll hdbll = new HandlerBll();
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a userOid parameter value the page returns at once and binds nothing.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }

        if (!IsPostBack)
        {
            if (Request.QueryString["oid"] != null)
            {
                // LoadNotice must run before the block below, because it is what sets processOID
                // from the loaded notice.
                LoadNotice(long.Parse(Request.QueryString["oid"].ToString()));
                try
                {
                    // processOID is 0 when ViewState holds no value, so notices without a linked
                    // process keep the content loaded by LoadNotice.
                    if (processOID > 0)
                    {
                        string scentence = hdbll.GetWorkContent(processOID);
                        // A null result means the lookup failed, and the error text from hdbll is
                        // shown in place of the page.
                        if (scentence == null)
                        {
                            NewAssistant.ClearResponseAndShowError(Response,hdbll.Error);
                            return;
                        }
                        this.TxtContent.Text = scentence;
                        // ExecuteScalar yields the first column of the first row, or null when no
                        // archive row matches the process id.
                        object archiveOidObj = _dbHelper.ExecuteScalar(string.Format("select t.oid from frm_archives t where t.processoid = {0}", processOID));
                        if (archiveOidObj == null)
                        {
                            NewAssistant.ClearResponseAndShowError(Response, "找不到对应档案信息。");
                            return;
                        }

                        archiveOID = Convert.ToInt64(archiveOidObj);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    
                }
                catch (Exception ex)
                {
                    // Any other exception shows its message; ThreadAbortException is caught and
                    // ignored by the handler above.
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                }
                //更新阅读状态
                if (!string.IsNullOrEmpty(Request.QueryString["update"]) && Request.QueryString["update"].Trim() == "1")
                {
                    // Runs only when update is exactly "1" after trimming; a return inside the try
                    // above exits Page_Load before this point.
                    DoWithReadNotice(long.Parse(Request.QueryString["oid"].ToString()));
                }
            }
        }
    }

    /// <summary>
    /// Backed by ViewState, so it keeps its value across postbacks and reads as 0 until set.
    /// </summary>
    protected long processOID
    {
        get
        {
            if (ViewState["processOID"] == null)
                return 0;
            else
                return (long)ViewState["processOID"];
        }
        set
        {
            ViewState["processOID"] = value;
        }
    }

    /// <summary>
    /// Same ViewState pattern as processOID, holding the archive id found for the process.
    /// </summary>
    protected long archiveOID
    {
        get
        {
            if (ViewState["archiveOID"] == null)
                return 0;
            else
                return (long)ViewState["archiveOID"];
        }
        set
        {
            ViewState["archiveOID"] = value;
        }
    }

    BulletinNoticeBll notic;
    /// <summary>
    /// SearchNotice fills the passed vNoticeInfo object, and its fields are copied to the controls
    /// only when the returned table is non-null.
    /// </summary>
    void LoadNotice(long Oid)
    {
        notic = new BulletinNoticeBll();
        DataTable dt = notic.SearchNotice(Oid, vNoticeInfo);
        //查询出来的信息绑定到界面上
        if (dt != null)
        {
            processOID = vNoticeInfo.ProcessOID;
            LabTitle.Text = vNoticeInfo.Title;
            TxtContent.Text = vNoticeInfo.Content;
        }
        // Appending "" turns a null title or content into an empty string before SetPageControl
        // stores it.
        if (vNoticeInfo != null)
        {
    
            //新增控件保存，以确保翻页保留状态
            SetPageControl(this.LabTitle, true,true, vNoticeInfo.Title + "");
            SetPageControl(this.TxtContent, true, true, vNoticeInfo.Content + "");

        }
        else
        {

            //新增控件保存，以确保翻页保留状态
            SetPageControl(this.LabTitle, true, true, "" );
            SetPageControl(this.TxtContent, true, true, "" );

        }

    }
    /// <summary>
    /// Returns the attachment table that GetAttach gives for the notice id.
    /// </summary>
    DataTable LoadFile(long OID)
    {
        notic = new BulletinNoticeBll();
        DataTable dt = notic.GetAttach(OID);
        return dt;//加载附件
    }

    /// <summary>
    /// Sends the user back to NoticeWaitIssue.aspx.
    /// </summary>
    protected void B_Click(object sender, EventArgs e)
    {
        Response.Redirect("NoticeWaitIssue.aspx");
    }
    private void DoWithReadNotice(long oid)
    {
        // The notice is marked read only when a user id value is present, and long.Parse needs
        // that value to be numeric.
        string userOID = GetParaValueAndJudge("UserOid");
        if (userOID != string.Empty)
        {
            notic = new BulletinNoticeBll();
            notic.SetNoticeToRead(oid, long.Parse(userOID));
        }
    }
}

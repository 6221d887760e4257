/*
 * Shows one published notice and the list of users who have or have not read it. On the first
 * request carrying an oid query value, LoadNotice fills the title, content and read-log grid. It
 * also stores the notice's process id in ViewState. When that id is set, the content is replaced
 * by the process's work content, and the matching archive id is looked up and kept in ViewState.
 * Grid paging rebuilds the read list from the same oid. Requests without a userOid parameter load
 * nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Data;
using System.Text;

using norviNia.Web.Business.BulletinNotice;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Core.Database;
using norviNia.Web.Common.SysBizInfo;
public partial class BulletinNotice_NoticeAlreadyIssueInfo : BasePage, IRequiresSessionState
{
  
    /// <summary>
    /// Filled in place by SearchNotice; LoadNotice and paging read its fields only after that call.
    /// </summary>
    private BulletinNoticeData vNoticeInfo = new BulletinNoticeData();
    /// <summary>
    /// Recreated in each method that uses it instead of being shared across calls.
    /// </summary>
    private BulletinNoticeBll notic;
    private HandlerBll hdbll = new HandlerBll();
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    protected void Page_Load(object sender, EventArgs e)
    {
        // Checks both empty and null, so a missing or blank userOid leaves the page unloaded.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }
        // Only the first request loads data; postbacks keep control state and the ViewState-backed
        // ids.
        if (!IsPostBack)
        {       
            if (Request.QueryString["oid"] != null)            
            {
                //从通知发布首页传入的参数
                LoadNotice(long.Parse(Request.QueryString["oid"].ToString()));
                try
                {
                    // processOID was just set by LoadNotice; zero means the notice has no process,
                    // and the lookups are skipped.
                    if (processOID > 0)//这个地方是取得process信息,并展现到text
                    {
                        string workContext = hdbll.GetWorkContent(processOID);
                        // A null result is treated as failure and reported with the handler's own
                        // error text.
                        if (workContext == null)
                        {
                            NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                        }
                        else
                        {
                            // Overwrites the notice content that LoadNotice placed in the box.
                            this.TxtContent.Text = workContext;
                            //变更目的获取与档案的连接
                            object ob = _dbHelper.ExecuteScalar(string.Format("select t.oid from frm_archives t where t.processoid = {0}", processOID));
                            // ExecuteScalar gives null when no archive row matches the process id,
                            // and the page then shows an error instead of continuing.
                            if (ob == null)
                            {
                                NewAssistant.ClearResponseAndShowError(Response, "找不到对应档案信息。");
                                return;
                            }
                            else
                            {
                                archiveOID = Convert.ToInt64(ob);
                            }
                        }
                   
                    }
                   
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                     // Reached for any exception except ThreadAbortException, which the empty
                     // handler above lets pass without a message.
                     NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                   
                }
            }
        }
    }

    /// <summary>
    /// Kept in ViewState so it survives postbacks; reads 0 when never set, and the cast relies on
    /// the setter storing a long.
    /// </summary>
    protected long processOID
    {
        get
        {
            if (ViewState["processOID"] == null)
            { return 0; }
            else
            {
                return (long)ViewState["processOID"];
            }
        }
        set
        {
            ViewState["processOID"] = value;
        }

    }

    /// <summary>
    /// Set only after the archive lookup succeeds; otherwise reads 0.
    /// </summary>
    protected long archiveOID
    {
        get
        {
            if (ViewState["archiveOID"] == null)
            { return 0; }
            else
            {
                return (long)ViewState["archiveOID"];
            }
        }
        set
        {
            ViewState["archiveOID"] = value;
        }

    }

    /// <summary>
    /// 加载要显示的通知
    /// </summary>
    /// <param name="Oid"></param>
    private void LoadNotice(long Oid)
    {
        notic = new BulletinNoticeBll();
        // A null table means no notice was found, so the read-log grid stays unbound.
        DataTable dtNotice = notic.SearchNotice(Oid, vNoticeInfo);
        if (dtNotice != null)
        {
            processOID = vNoticeInfo.ProcessOID;

            LabTitle.Text = vNoticeInfo.Title;
            TxtContent.Text = vNoticeInfo.Content;

            // The read log is keyed on the oid column of the first returned row.
            DataTable dtUser = notic.GetReadNoticUser(long.Parse(dtNotice.Rows[0]["oid"].ToString()));
            if (dtUser != null)
            {
                NoticeReadLog.DataSource = dtUser;
                NoticeReadLog.DataBind();
            }
           
        }
        if (vNoticeInfo != null)
        {
            // Pushes title and content through SetPageControl with both flags true, falling back
            // to empty strings.
            SetPageControl(LabTitle, true, true, vNoticeInfo.Title.ToString());
            SetPageControl(TxtContent, true, true, vNoticeInfo.Content.ToString());
            
        }
        else
        {
            SetPageControl(LabTitle, true, true, "");
            SetPageControl(TxtContent, true, true, "");
        }
    }

    /// <summary>
    /// 取附件
    /// </summary>
    /// <returns></returns>
    private DataTable LoadFile(long OID)
    {
        notic = new BulletinNoticeBll();
        DataTable dtFile = notic.GetAttach(OID);
        return dtFile;
    }

    protected void B_Click(object sender, EventArgs e)
    {
        Response.Redirect("NoticeWaitIssue.aspx");
    }

    /// <summary>
    /// 阅读
    /// </summary>
    /// <param name="oid"></param>
    private void DoWithReadNotice(long oid)
    {
        // Uses the "UserOid" key; the notice is marked read only for a non-empty value, and
        // long.Parse throws on non-numeric text.
        string currentUserOid = GetParaValueAndJudge("UserOid");
        if (currentUserOid != string.Empty)
        {
            notic = new BulletinNoticeBll();
            notic.SetNoticeToRead(oid, long.Parse(currentUserOid));
        }
    }

    protected string ShowReadInfo(object readdate)
    {
        // A DBNull read date gives an empty string, so an unread row renders the red unread label
        // and a row with a date shows read.
        string dtReadDate = readdate.ToString();
        StringBuilder readInfo = new StringBuilder();
        if (dtReadDate != "")
        {
            readInfo.Append("已阅");
        }
        else
        {
            readInfo.Append("<font color=\"#ff0000\">未阅</font>");
        }
        return readInfo.ToString();
    }

    protected void NoticeReadLog_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Runs once per bound row, including header and footer rows.
        ChangeRowColor(e);
    }
    protected void NoticeReadLog_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid's data is not kept across postbacks, so the notice is searched again from the
        // query oid before rebinding; without an oid the page index is not changed.
        if (Request.QueryString["oid"] != null)
        {
            NoticeReadLog.PageIndex = e.NewPageIndex;
            notic = new BulletinNoticeBll();
            DataTable dtNotice = notic.SearchNotice(long.Parse(Request.QueryString["oid"].ToString()), vNoticeInfo);
            if (dtNotice != null)
            {
                DataTable dtUser = notic.GetReadNoticUser(long.Parse(dtNotice.Rows[0]["oid"].ToString()));
                if (dtUser != null)
                {
                    PageGridViewBind(NoticeReadLog, dtUser);
                }
                else
                {
                    // Binds null when no read records come back, clearing the grid.
                    PageGridViewBind(NoticeReadLog, null);
                }
            }
        }
    }
}

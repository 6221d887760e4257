/*
 * Publishes the bulletin notice named by the "oid" query value to a set of chosen departments or a
 * set of chosen users. On first load it fills the title and content through BulletinNoticeBll.
 * When the notice is tied to a workflow process, it replaces the content with the process work
 * content and looks up the matching archive OID. It also keeps the return-list query values in
 * ViewState. The two select handlers turn delimited hidden-field strings into list box items, and
 * choosing one kind clears the other. Submit builds the reader string, issues the notice, may send
 * an IM message, writes the operation log and redirects back to the waiting list.
 */
using System;
using System.Data;
using System.Linq;
using norviNia.Core.Database;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.BulletinNotice;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Web.Business.CurWork;
using System.Linq.Expressions;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;
using norviNia.Web.Business;
using norviNia.Web.Business.IMMessage;
public partial class BulletinNotice_NoticeIssue : BasePage
{
    /// <summary>
    /// Each method that uses it creates it again, so it carries nothing between requests.
    /// </summary>
    BulletinNoticeBll notic;
    /// <summary>
    /// LoadNotice fills this object on first load. On a postback it is a fresh object, and
    /// IssureNotices sets only the fields it needs before passing it to IssueNotice.
    /// </summary>
    BulletinNoticeData vNoticeInfo = new BulletinNoticeData();
    /// <summary>
    /// Holds the "userOid" parameter, which is used as the message sender and the operation-log
    /// user.
    /// </summary>
    string userOID = string.Empty;
    HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Built with the configured command timeout and used only for the archive lookup.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a userOid parameter the page returns at once and none of the setup below runs.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }
        // Any SMSState other than "1" locks the SMS checkbox off. Otherwise the first load reads
        // its default from the "defstatesmscheckbox" setting, with true passed as the fallback.
        if (Application["SMSState"].ToString() != "1")
        {
            CheckSendMobile.Checked = false;
            CheckSendMobile.Enabled = false;
        }
        else
        {
            if (!IsPostBack)
            {
                CheckSendMobile.Checked = NewAssistant.ParseConfigBoolean("defstatesmscheckbox", true);
            }
        }
        //从地址栏获取登录用户的OID
        userOID = GetParaValueAndJudge("userOid").ToString();

        //如果不在回调和回传
        if (!IsPostBack)
        {
            //加载通知公告

            if (Request.QueryString["oid"] != null)
            {
                // Seeds the hidden department field with the configured department root.
                txtDeptOID.Value = SysBizString.Instance.DepRoot.ToString();
                // LoadNotice must run before the check below, because it sets processOID from the
                // notice record.
                LoadNotice(Int64.Parse(Request.QueryString["oid"].ToString()));

                // ThreadAbortException gets its own empty handler so that it is not shown as an
                // error message by the general handler.
                try
                {
                    // A processOID of 0 means there is no process, and the loaded notice content
                    // stays as it is. Otherwise a null work content or a missing archive row ends
                    // the page with an error.
                    if (processOID > 0)
                    {
                        string content = hdbll.GetWorkContent(processOID);
                        if (content == null)
                        {
                            NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                            return;
                        }
                        TxtContent.Text = content;

                        // The archive row is found by process OID, and its oid is kept across
                        // postbacks through archiveOID.
                        object objArchiveOid = _dbHelper.ExecuteScalar(string.Format("select t.oid from frm_archives t where t.processoid = {0}", processOID));
                        if (objArchiveOid == null)
                        {
                            NewAssistant.ClearResponseAndShowError(Response, "找不到对应档案信息。");
                            return;
                        }
                        archiveOID = Convert.ToInt64(objArchiveOid);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {

                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                }

                //通知公告单位限制按钮不可用

                base.SetPageControl(Btn_Cancle, true, false, Btn_Cancle.Text);
                // Both remove buttons start disabled until a selection fills a list.
                base.SetPageControl(Btn_CancleDep, true, false, Btn_CancleDep.Text);

                //通知公告单位是否含下级单位不可用

                ChkSendChildDep.Enabled = false;

                //获取跳转传递的参数
                GetParament();
            }
        }
    }
    /// <summary>
    /// Kept in ViewState so it survives postbacks; a missing entry reads as 0.
    /// </summary>
    protected long processOID
    {
        get
        {
            if (ViewState["processOID"] == null)
            {
                return 0;
            }
            return (long)ViewState["processOID"];
        }
        set
        {
            ViewState["processOID"] = value;
        }
    }
    /// <summary>
    /// Same pattern as processOID: stored in ViewState, with a missing entry read as 0.
    /// </summary>
    protected long archiveOID
    {
        get
        {
            if (ViewState["archiveOID"] == null)
            {
                return 0;
            }
            return (long)ViewState["archiveOID"];
        }
        set
        {
            ViewState["archiveOID"] = value;
        }
    }
    //加载发布公告页面
    private void LoadNotice(Int64 Oid)
    {

        notic = new BulletinNoticeBll();
        // SearchNotice fills vNoticeInfo in place; the returned table is only tested for null.
        DataTable notices = notic.SearchNotice(Oid, vNoticeInfo);
        if (notices != null)//修改_当没有数据返回时。
        {
            LabTitle.Text = vNoticeInfo.Title;
            TxtContent.Text = vNoticeInfo.Content;
            processOID = vNoticeInfo.ProcessOID;
        }

        if (vNoticeInfo != null)
        {
            base.SetPageControl(LabTitle, true, true, vNoticeInfo.Title.ToString());
            base.SetPageControl(TxtContent, true, true, vNoticeInfo.Content.ToString());
        }
        else
        {
            base.SetPageControl(LabTitle, true, true, "");
            base.SetPageControl(TxtContent, true, true, "");
        }
    }
    //加载文件信息
    private DataTable LoadFile(Int64 OID)
    {
        notic = new BulletinNoticeBll();
        DataTable files = notic.GetAttach(OID);
        return files;
    }


    //选择单位
    protected void LinkBtn_SelectConsignUser_Click(object sender, EventArgs e)
    {
        // Choosing departments first clears any user selection and disables the user remove
        // button. It then rebuilds txtSelDep from scratch.
        hidSelcetUser.Value = "";
        txtSelDep.Value = string.Empty;
        ListB_User.Items.Clear();

        base.SetPageControl(Btn_Cancle, true, false, Btn_Cancle.Text);

        string selValue = hidSelcetText.Value.ToString();
        // hidSelcetText holds '|'-separated "text:value" entries. For example, "A:10|B:20" gives
        // two items and a txtSelDep of "10:20". Entries that do not split into exactly two parts
        // are skipped.
        string[] sel = selValue.Split('|');

        // An empty hidden value leaves the current department list as it is.
        if (selValue != "" && sel.Length > 0)
        {
            ListB_Dep.Items.Clear();
            for (int j = 0; j < sel.Length; j++)
            {
                string[] valuelist = sel[j].Split(':');
                if (valuelist.Length == 2)
                {
                    ListItem li = new ListItem(valuelist[0], valuelist[1]);  //显示的文本和传出的值
                    //控制重复添加
                    if (!ListB_Dep.Items.Contains(li))
                    {
                        ListB_Dep.Items.Add(li);
                        txtSelDep.Value = txtSelDep.Value.Trim() + valuelist[1] + ":";
                    }
                }

            }

            if (txtSelDep.Value.Trim() != string.Empty)
            {
                // Removes the trailing ':' left by the loop.
                txtSelDep.Value = txtSelDep.Value.TrimEnd(':');
            }

            //控制按钮可用
            if (ListB_Dep.Items.Count > 0)
            {
                base.SetPageControl(Btn_CancleDep, true, true, Btn_CancleDep.Text);
                // The child-department option is usable only while at least one department is
                // listed.
                ChkSendChildDep.Enabled = true;
            }
            else
            {
                base.SetPageControl(Btn_CancleDep, true, false, Btn_CancleDep.Text);
                ChkSendChildDep.Enabled = false;
            }
        }
    }
    /// <summary>
    /// 发布公告
    /// </summary>
    private void IssureNotices(string Url)
    {
        try
        {
            // Publishing goes ahead only when the query carries a non-empty oid.
            if (Request.QueryString["oid"].ToString() != string.Empty)
            {
                //绑定数据

                string radio = Request["Radio1"];
                notic = new BulletinNoticeBll();
                string userdep = string.Empty;
                vNoticeInfo.OID = Int64.Parse(Request.QueryString["oid"].ToString());
                //判定选择是单位还是用户
                if (radio == "1")
                {
                    // A Radio1 value of "1" publishes to users. Their values are joined with
                    // commas into ReadPeople, so users 7 and 9 give "7,9", and Readdep is left
                    // empty.
                    foreach (ListItem lisuser in ListB_User.Items)
                    {
                        userdep = userdep + lisuser.Value + ",";

                    }
                    vNoticeInfo.Readdep = "";
                    vNoticeInfo.ReadPeople = userdep.TrimEnd(',');
                    vNoticeInfo.SendDepOrPeople = 1;
                }
                else
                {
                    foreach (ListItem lisdep in ListB_Dep.Items)
                    {
                        // When department 5000 is listed and child departments are included, the
                        // reader string becomes just "5000" and the loop stops. Any departments
                        // already gathered are dropped.
                        if (lisdep.Value.ToString().Trim() == "5000" && ChkSendChildDep.Checked)
                        {
                            userdep = "5000";
                            break;
                        }
                        userdep = userdep + lisdep.Value + ",";
                    }
                    vNoticeInfo.Readdep = userdep.TrimEnd(',');
                    vNoticeInfo.ReadPeople = "";
                    vNoticeInfo.SendDepOrPeople = 0;
                    // The flag is inverted: it is 0 when the child-department box is checked and 1
                    // when it is not.
                    vNoticeInfo.IsSnddepartment = ChkSendChildDep.Checked ? 0 : 1;
                }
                //发布
                string sendMsmMessageError = string.Empty;
                // Only a true result leads to messaging, the success log and the redirect.
                if (notic.IssueNotice(vNoticeInfo))
                {
                    SysBizString eCSysBizInfo = SysBizString.Instance;
                    string sUrl = eCSysBizInfo.SysIMServerURL;
                    // The IM message is attempted only when SysIMServerURL is set.
                    if (sUrl != null && sUrl != "")
                    {
                        DataTable receiveNoticUser = notic.GetReceiveNoticUser(vNoticeInfo.OID);
                        if (receiveNoticUser != null && receiveNoticUser.Rows.Count > 0)
                        {
                            // The array is sized to the row count. A row with an empty UserOid
                            // leaves 0 in its slot.
                            long[] receiveOids = new long[receiveNoticUser.Rows.Count];
                            string receiveOid = string.Empty;

                            for (int i = 0; i < receiveNoticUser.Rows.Count; i++)
                            {
                                receiveOid = receiveNoticUser.Rows[i]["UserOid"].ToString();
                                if (receiveOid != null && receiveOid != string.Empty)
                                {
                                    receiveOids[i] = Int64.Parse(receiveNoticUser.Rows[i]["UserOid"].ToString());
                                }
                            }

                            // The send condition uses the UserOid read from the last row. The SMS
                            // checkbox state is passed as the last argument.
                            if (receiveOid.Length > 0)
                            {
                                SendMesseng.SendBulletinNoticeWebMsg(long.Parse(userOID), receiveOids, "您有通知公告【" + LabTitle.Text + "】。", CheckSendMobile.Checked);
                            }
                            receiveOids = null;
                        }
                        else
                        {
                            // With no reader rows the notice is still issued and logged, but this
                            // text replaces the success message.
                            sendMsmMessageError = "通知公告没有阅读人员！";
                        }
                    }

                    //清空已选人员session
                    this.Session["dtHaveSelectForBulletinNotice"] = null;

                    //发布成功
                    if (sendMsmMessageError == string.Empty)
                    {
                        // Used only when no earlier message was set, so the reader warning wins
                        // over the success text.
                        sendMsmMessageError = "通知公告发布成功！";
                    }

                    //写操作日志
                    this.WriteOperationLog("通知公告发布", "FRM_ELECNOTICE,FRM_ELECINFOLOG"
                        , "新增", "OID=" + vNoticeInfo.OID.ToString()
                        , sendMsmMessageError, userOID, "操作日志");
                    // The alert shows the final message and returns to the list URL built by
                    // GetUrl.
                    base.AlertAndRedirect(sendMsmMessageError, "../BulletinNotice/" + Url);

                }
                else
                {
                    // On failure the user stays on the page and the failure is logged.
                    base.ShowMessageBox("通知公告发布失败！");

                    //写操作日志
                    this.WriteOperationLog("通知公告发布", "FRM_ELECNOTICE,FRM_ELECINFOLOG"
                        , "新增", "OID=" + vNoticeInfo.OID.ToString()
                        , "通知公告发布失败", userOID, "操作日志");
                }
            }
        }
        catch (Exception err)
        {
            // Any exception shows its message and redirects to the same list URL as a success.
            base.AlertAndRedirect(err.Message, "../BulletinNotice/" + Url);
        }
    }

    protected void Btn_Submit_Click(object sender, EventArgs e)
    {
        // GetUrl reads the ViewState values that GetParament stored on first load.
        IssureNotices(GetUrl());
    }

    //单位限制删除
    protected void Btn_Cancle_Click(object sender, EventArgs e)
    {
        // Selected positions are recorded first and then removed from the highest index down, so a
        // removal does not shift items still to be removed. For example, with four items and
        // indexes 1 and 3 selected, ListIndex is [-1,1,-1,3], and item 3 is removed before item 1.
        if (ListB_User.SelectedIndex != -1)
        {
            int[] ListIndex = new int[ListB_User.Items.Count];
            int count = 0;

            foreach (ListItem li in ListB_User.Items)
            {
                if (li.Selected == true)
                {
                    ListIndex[count] = count;
                }
                else
                {
                    ListIndex[count] = -1;
                }
                count++;
            }


            for (int i = ListIndex.Length - 1; i >= 0; i--)
            {

                if (ListIndex[i] != -1)
                {
                    ListB_User.Items.RemoveAt(ListIndex[i]);
                }
            }

            if (ListB_User.Items.Count > 0)
            {
                base.SetPageControl(Btn_Cancle, true, true, Btn_Cancle.Text);
            }
            else
            {
                base.SetPageControl(Btn_Cancle, true, false, Btn_Cancle.Text);
            }
        }
        else
        {
            base.ShowMessageBox("请选择待删除项！");
        }
    }

    //选择用户
    protected void LinkBtn_SelectUser_Click(object sender, EventArgs e)
    {
        // Choosing users clears the department list and turns off the child-department option, so
        // only one reader kind is ever submitted.
        hidSelcetText.Value = "";
        ListB_Dep.Items.Clear();
        base.SetPageControl(Lab_DepError, false, true, Lab_DepError.Text);
        base.SetPageControl(Btn_CancleDep, true, false, Btn_CancleDep.Text);
        ChkSendChildDep.Enabled = false;
        ChkSendChildDep.Checked = false;
        string selValue = hidSelcetUser.Value.ToString();
        // hidSelcetUser holds '|'-separated entries of three ':' parts. Part 2 becomes the text
        // and part 1 the value, so "x:12:Name" shows "Name" with value 12. Entries with any other
        // part count are skipped.
        string[] sel = selValue.Split('|');

        if (selValue != "" && sel.Length > 0)
        {
            ListB_User.Items.Clear();
            for (int j = 0; j < sel.Length; j++)
            {
                string[] valuelist = sel[j].Split(':');
                if (valuelist.Length == 3)
                {
                    ListItem li = new ListItem(valuelist[2], valuelist[1]);  //显示的文本和传出的值
                    //控制重复添加
                    if (!ListB_User.Items.Contains(li))
                    {
                        ListB_User.Items.Add(li);
                    }
                }
            }

            if (ListB_User.Items.Count > 0)
            {
                base.SetPageControl(Btn_Cancle, true, true, Btn_Cancle.Text);
            }
            else
            {
                base.SetPageControl(Btn_Cancle, true, false, Btn_Cancle.Text);
            }
        }
    }
    //返回
    protected void B_Click(object sender, EventArgs e)
    {
        // Back uses the same return URL as the redirect after publishing.
        Response.Redirect(GetUrl());
    }

    //获取传递回的URL
    private string GetUrl()
    {
        // Title and BegTime are read with ToString, so they must be in ViewState. They are set
        // only by GetParament during the first load.
        string uri = "NoticeWaitIssue.aspx?Title=" + this.ViewState["Title"].ToString()
            + "&BegTime=" + this.ViewState["BegTime"].ToString()
            + "&EndTime=" + this.ViewState["EndTime"] + "&bcurPage=" + this.ViewState["ncurPage"] + "&Back=1";
        return uri;
    }

    //获取传递的参数
    private void GetParament()
    {
        // Each of these query parameters must be present, since ToString on a missing one throws.
        this.ViewState["oid"] = Request.QueryString["oid"].ToString();
        this.ViewState["ProcessOID"] = Request.QueryString["ProcessOID"].ToString();
        this.ViewState["CreateDate"] = Request.QueryString["CreateDate"].ToString();
        this.ViewState["Title"] = Request.QueryString["Title"].ToString();
        this.ViewState["BegTime"] = Request.QueryString["BegTime"].ToString();
        this.ViewState["EndTime"] = Request.QueryString["EndTime"].ToString();
        this.ViewState["ncurPage"] = Request.QueryString["ncurPage"].ToString();
    }


    //单位不限制删除
    protected void Btn_CancleDep_Click(object sender, EventArgs e)
    {
        // Works like the user removal, removing from the highest index down. It also enables the
        // child-department option only while departments remain.
        if (ListB_Dep.SelectedIndex != -1)
        {
            int[] ListIndex = new int[ListB_Dep.Items.Count];
            int count = 0;

            foreach (ListItem li in ListB_Dep.Items)
            {
                if (li.Selected == true)
                {
                    ListIndex[count] = count;
                }
                else
                {
                    ListIndex[count] = -1;
                }
                count++;
            }


            for (int i = ListIndex.Length - 1; i >= 0; i--)
            {

                if (ListIndex[i] != -1)
                {
                    ListB_Dep.Items.RemoveAt(ListIndex[i]);
                }
            }

            if (ListB_Dep.Items.Count > 0)
            {
                base.SetPageControl(Btn_CancleDep, true, true, Btn_CancleDep.Text);
                ChkSendChildDep.Enabled = true;
            }
            else
            {
                base.SetPageControl(Btn_CancleDep, true, false, Btn_CancleDep.Text);
                ChkSendChildDep.Enabled = false;
            }
        }
        else
        {
            base.ShowMessageBox("请选择待删除项！");
        }
    }
}

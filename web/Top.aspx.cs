/*
 * Builds the top bar of the main frame. Page_Load checks the entry route, sets display values and
 * a timer interval, then writes a welcome line with the user's department path, name and date. On
 * the first load only, HidLink decides which links (archive, statistics, monitoring) the user sees
 * and records each decision as a 0/1 session flag. Then chgPass registers script to open the
 * password page when the query asks for it.
 */
using System;
using System.Web;
using System.Data;

using norviNia.Web.Business.Console;
using norviNia.Web.Business;
using norviNia.Web.Common;
using norviNia.Core.Database;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core;

public partial class Top : BasePage
{
    protected string UserCNName;
    protected string action;
    protected long userOid;
    protected string rootUrl;
    protected string toptitletdbkurl, toprighttdbkurl;
    protected bool hasMIS;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Sessions entered from external links get an error response and no top bar.
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // All three link flags are reset on every load; only HidLink, which runs on the first
        // load, sets them to 1.
        Session["TopLinkJianKong"] = 0;
        Session["TopLinkTongJi"] = 0;
        Session["TopLinkGuiDang"] = 0;

        if (NewAssistant.isInECOS)
        {
            // Hides the lock link in this environment; the default "inline" keeps it shown
            // otherwise.
            lockhlDisplay = "none";
        }

        //判断是否是最高管理者
        if (NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) || NewAssistant.IsCurrentUserHasRight("流程检索权"))
        {
            flowhlDisplay = "table-cell";
        }

        // The online-user timer interval is handed to client script through the hidden field.
        hidTimerInterval.Value = NewAssistant.OnlineUserTimerInterval.ToString();

        // the top bar links the data management (mis/data) once it holds data tables
        hasMIS = new DatabaseHelper().ExecuteScalarInt32("select count(*) from MIS_TB") > 0;

        // Both images are embedded resources in the assembly that holds LoginInfoBll.
        toptitletdbkurl = Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.title.jpg");
        toprighttdbkurl = Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.tTopbg.jpg");

        rootUrl = SysBizString.Instance.WebRootFullUrl;

        DepBll bll = new DepBll();
        DataTable tblByLevelDeptTop = bll.GetNext(0);

        // long.Parse throws if the userOid parameter isn't a number.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        UserCNName = GetParaValue("UserCNName");
        string tmpf = UserBll.GetFullUserDepNameByOid(userOid) + "\\" + UserCNName;
        Tips.Text = string.Format("欢迎您: {0}. {1}", tmpf, getdtstr());
        if (!IsPostBack)
        {
            HidLink();
            chgPass();
        }


    }
    private string getdtstr()
    {
        string tmpc;
        // Characters that aren't format letters are copied as they are, so only the date is filled
        // in; the weekday is appended below, e.g. a Wednesday ends the text with "星期三".
        tmpc = DateTime.Now.ToString("今天是 yyyy年MM月dd日, 星期");
        switch (DateTime.Now.DayOfWeek)
        {
            case System.DayOfWeek.Monday:
                tmpc = tmpc + "一";
                break;
            case DayOfWeek.Tuesday:
                tmpc = tmpc + "二";
                break;
            case DayOfWeek.Wednesday:
                tmpc = tmpc + "三";
                break;
            case DayOfWeek.Thursday:
                tmpc = tmpc + "四";
                break;
            case DayOfWeek.Friday:
                tmpc = tmpc + "五";
                break;
            case DayOfWeek.Saturday:
                tmpc = tmpc + "六";
                break;
            case DayOfWeek.Sunday:
                tmpc = tmpc + "天";
                break;
        }
        return tmpc;
    }
    private void HidLink()
    {
        //清除监管查看代理人
        Session.Remove("RefUserOIDForMonitor");

        // If no post table comes back, none of the three links is turned on.
        DataTable dtUserPost = UserBll.GetUserLeaderPost(userOid);
        if (dtUserPost != null)
        {
            // Archive is shown for either archive right or for any user holding a leader post.
            if (CommonInfoBll.CheckRightByUserOId(userOid, "根机构归档查看权") || CommonInfoBll.CheckRightByUserOId(userOid, "部门归档查看权") || dtUserPost.Rows.Count > 0)
            {
                Session["TopLinkGuiDang"] = 1;
                this.hrefArc.Visible = true;
            }
            if (CommonInfoBll.CheckRightByUserOId(userOid, "根机构工作统计权") || dtUserPost.Rows.Count > 0)
            {
                Session["TopLinkTongJi"] = 1;
                this.hrefTotal.Visible = true;
            }

            // The monitoring link shows for either flow-monitoring right.
            if (PublicAssistant.IsUserHasRight(userOid, "部门流转监控权") || PublicAssistant.IsUserHasRight(userOid, "根机构流转监控权"))
            {
                Session["TopLinkJianKong"] = 1;
                this.hrefMon.Visible = true;

                //为监管分派默认查看者，默认查看第一个董事长，否则第一个总裁
                try
                {
                    // ExecuteScalar takes the first column of the first row, so the viewer becomes
                    // the user whose active, non-party post in department 5000 has the highest
                    // levelno above 10.
                    object tuseroid = new DatabaseHelper().ExecuteScalar("select t4.oid from eng_actualpost t1 inner join eng_underlyingpost t2 on t1.underlyingpostoid = t2.oid and " +
            "           t2.isdeleted = 0 and t2.levelno > 10 and (t2.isparty is null or t2.isparty = 0) inner join eng_userpost t3 on t1.oid = t3.postoid inner join eng_user t4 on t3.useroid = t4.oid and t4.delflag = 0 where t1.departmentoid = 5000 and t1.isdeleted = 0 order by t2.levelno desc"
                        );
                    // No match or a query error leaves the viewer key unset, because it was
                    // removed at the start of this method.
                    if (tuseroid != null && tuseroid.ToString() != "")
                    {
                        Session["RefUserOIDForMonitor"] = Convert.ToInt64(tuseroid.ToString());
                    }
                }
                catch
                {
                }
            }

            // Holding a leader post alone is also enough for the monitoring link, without the
            // monitoring rights.
            if (dtUserPost.Rows.Count > 0)
            {
                Session["TopLinkJianKong"] = 1;
                this.hrefMon.Visible = true;
            }
        }
    }

    protected void chgPass()
    {
        // action defaults to "" so markup can read it without a null check.
        action = Request.QueryString["action"];
        if (action == null)
            action = "";

        if (Request.QueryString["action"] != null && Request.QueryString["action"].ToString() == "mod")
        {
            // When Incustombrowse is "1", ChgPass.aspx opens directly in a new window; otherwise
            // the client-side openWin function is called with pass.aspx.
            if (GetParaValue("Incustombrowse") == "1")
            {
                RegisterClientScript("window.open(\"ChgPass.aspx\")");
            }
            else
            {
                RegisterClientScript("openWin('pass.aspx','更改密码','1,4',0)", "", true);
            }

            return;
        }


    }

    /// <summary>
    /// Turns a bool into a CSS display value for the markup: true gives "table-cell", false "none".
    /// </summary>
    protected string getDisplayAttr(bool b)
    {
        if (b)
        {
            return "table-cell";
        }
        return "none";
    }
    /// <summary>
    /// Default display values read by the markup; Page_Load may change them before rendering.
    /// </summary>
    protected string lockhlDisplay = "inline";
    protected string flowhlDisplay = "none";
}

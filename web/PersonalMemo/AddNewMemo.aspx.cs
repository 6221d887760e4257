/*
 * Adds a memo for a date passed in the request, for the user whose ID comes with it. Page_Load
 * reads the date and user ID on every request, postbacks included, so the add handler can use
 * them. The reminder-days list sets whether the reminder-type checkbox can be used. On add, the
 * form becomes a PersonalMemoData record and is saved through PersonalMemoBll. On success the
 * window closes and returns the year and month to its opener. The operation is logged whether or
 * not the save succeeds.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Web.DataEntity.PersonalAssistant;

public class PersonalMemo_AddNewMemo : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected DropDownList drpStartTime;
    protected DropDownList drpEndTime;
    protected TextBox txtMEMONAME;
    protected TextBox txtMEMOTASK;
    protected DropDownList drpWebwake;
    protected CheckBox chkRemindType;
    protected Button btnAdd;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {

        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }

    }

    protected ASP.global_asax ApplicationInstance
    {

        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }

    }

    protected string showDate;
    /// <summary>
    /// Filled only when SelectedDate is present; otherwise it stays 0 and is saved and logged as
    /// such.
    /// </summary>
    protected long userOid;

    #region 页面加载
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";

        // Both the date and userOid are parsed only when SelectedDate is non-empty, so a missing
        // date leaves showDate null.
        if ("" != GetParaValueAndJudgeOpenWin("SelectedDate"))
        {
            DateTime Date = DateTime.Parse(GetParaValue("SelectedDate"));

            showDate = Date.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            userOid = long.Parse(GetParaValue("userOid"));
        }

        // Defaults are set only on first load so that later postbacks keep the user's chosen times
        // and reminder state.
        if (!IsPostBack)
        {
            setRadBtnIsEnable();
            drpStartTime.SelectedValue = "08:00";
            drpEndTime.SelectedValue = "18:00";
        }
    }

    protected void drpWebwake_SelectedIndexChanged(object sender, EventArgs e)
    {
        setRadBtnIsEnable();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Angle brackets become full-width brackets before trimming, so the stored text holds no
        // literal tags.
        txtMEMONAME.Text = txtMEMONAME.Text.Replace("<", "〈").Replace(">", "〉");
        txtMEMOTASK.Text = txtMEMOTASK.Text.Replace("<", "〈").Replace(">", "〉");
        PersonalMemoBll memoBll = new PersonalMemoBll();
        PersonalMemoData memoData = new PersonalMemoData();
        memoData.mTITLE = txtMEMONAME.Text.Trim();
        memoData.mUSEROID = userOid;
        memoData.mCONTENT = txtMEMOTASK.Text.Trim();
        memoData.mEVENTDATE = DateTime.Parse(GetParaValue("SelectedDate"));
        memoData.mSTARTTIME = drpStartTime.SelectedValue.ToString();
        memoData.mENDTIME = drpEndTime.SelectedValue.ToString();
        memoData.mWEBREMINDDAYS = int.Parse(drpWebwake.SelectedValue.ToString());


        // Zero reminder days forces flag 0 whatever the checkbox shows; otherwise a checked box
        // gives 10 and an unchecked one gives 1.
        if (memoData.mWEBREMINDDAYS == 0)
        {
            memoData.mWEBREMINDFLAG = 0;
        }
        else
        {
            memoData.mWEBREMINDFLAG = chkRemindType.Checked == true ? int.Parse("10") : int.Parse("1");
        }

        string logDescription = string.Empty;
        int result = memoBll.AddNewMemo(memoData);

        // Any result except -1 counts as success.
        if (result != -1)
        {
            Alert("操作成功");
            string opener, isCloseWindow;
            DateTime currentTime = DateTime.Parse(GetParaValue("SelectedDate"));
            // The month is not zero-padded: March gives the year, a colon and 3.
            opener = currentTime.Year + ":" + DateTime.Parse(GetParaValue("SelectedDate")).Month;
            // The script sets the dialog return value so the opener can refresh that month, then
            // closes the window.
            isCloseWindow = String.Format("<SCRIPT language=\"JavaScript\">" +
                                            "  window.returnValue='{0}'; " +
                                            " window.close(); </SCRIPT>", opener);
            Response.Write(isCloseWindow);
            //记录日志
            logDescription = "新增备忘成功";
        }
        else
        {
            Alert("操作失败");
            logDescription = "新增备忘失败";
        }


        // The log entry records the same user ID that was saved on the memo.
        WriteOperationLog("个人辅助，历史备忘", "FRM_MEMO", "新增", "USEROID=" + userOid.ToString(), logDescription, userOid.ToString(), "操作日志");
    }
    #endregion

    #region 设置RadBtn控件状态
    /// <summary>
    /// 设置RadBtn控件状态
    /// </summary>
    private void setRadBtnIsEnable()
    {
        // A value of "0" also clears the checkbox, so a hidden reminder type cannot be submitted.
        if (drpWebwake.SelectedValue == "0")
        {
            chkRemindType.Enabled = false;
            chkRemindType.Checked = false;
        }
        else
        {
            chkRemindType.Enabled = true;
        }
    }
    #endregion
}

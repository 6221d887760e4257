/*
 * Lets the signed-in user send a hastn notice to one recipient about a process, and lists earlier
 * hastn records for that process and recipient. On the first request, Page_Load reads the
 * recipient, title, process and assignment from the query string and fills hidden and visible
 * labels. When Send is clicked, the values are parsed back out of those labels, checked, and
 * stored through HastnBll. A web message, optionally with SMS, is sent only when the store
 * returned a positive OID. After a successful send the window closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.IMMessage;
using norviNia.Web.Business.Hastn;
using AjaxControlToolkit;
using norviNia.Web.Business;

public partial class HastnManager_SendHastnInfo : BasePage
{
    #region 页面加载
    /// <summary>
    /// 页面加载初始化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels keep their text across postbacks through view state, so they are filled only on
        // the first request and Btn_Send_Click can read them back later.
        if (!IsPostBack)
        {
            // Seeded from the config key, with true passed as the fallback argument.
            chkSendEmail.Checked = NewAssistant.ParseConfigBoolean("defstateemailcheckbox", true);
            // AcceptUserOID, AcceptUserName, Title and ProcessOID must all be present; otherwise
            // the error text is shown and Send is set up for the failure state.
            if (Request.QueryString["AcceptUserOID"] != null && Request.QueryString["AcceptUserName"] != null && Request.QueryString["Title"] != null && Request.QueryString["ProcessOID"] != null)
            {
                InitPageInfo(Request.QueryString["AcceptUserOID"].ToString(), Request.QueryString["AcceptUserName"].ToString(), Request.QueryString["Title"].ToString(), Request.QueryString["ProcessOID"].ToString(), Request.QueryString["AssignmentOID"].ToString());
                // Both ids go through long.Parse, so a non-numeric value throws FormatException
                // here.
                HastnInfoBind(long.Parse(Request.QueryString["ProcessOID"].ToString()), long.Parse(Request.QueryString["AcceptUserOID"]));
            }
            else
            {
                SetPageControl(Lab_ErrMsg, true, true, "获取信息失败，请重试！");
                SetPageControl(Btn_Send, true, false, Btn_Send.Text.ToString());
            }
        }
    }
    #endregion
    #region 私有方法
    /// <summary>
    /// 初始化页面参数 
    /// </summary>
    /// <returns></returns>
    private bool InitPageInfo(string vAcceptUserOID, string vAcceptUserName, string vTitle, string vProcessOID, string vAssignmentOID)
    {
        bool RetBool = false;
        // An empty result for either the user OID or the Chinese name sends the method to the
        // failure branch, which also sets up Send for failure.
        string strUserOID = GetParaValueAndJudge("UserOid");
        string strUserCNName = GetParaValueAndJudge("UserCNName");
        if ((strUserOID != "") && (strUserCNName != ""))
        {
            string strSMSState = Application["SMSState"].ToString();
            // SMS can be chosen only when the application-wide SMSState is exactly "1"; any other
            // value disables the checkbox.
            if (strSMSState == "1")
            {
                IsSendPhone.Enabled = true;
                IsSendPhone.Checked = NewAssistant.ParseConfigBoolean("defstatesmscheckbox", true);
            }
            else
            {
                IsSendPhone.Enabled = false;
            }
            // The ids are stored without HTML encoding because SendHastnInfo and Btn_Send_Click
            // pass these label texts to long.Parse.
            SetPageControl(Lab_UserOID, false, true, strUserOID);
            SetPageControl(Lab_AcceptOID, false, true, vAcceptUserOID);
            SetPageControl(Lab_ProcessOID, false, true, vProcessOID);
            // Names and the title come from the query string, so they are HTML-encoded before
            // being shown.
            SetPageControl(Lab_UserCNName, true, true, HttpUtility.HtmlEncode(strUserCNName));
            SetPageControl(Lab_AcceptUserName, true, true, HttpUtility.HtmlEncode(vAcceptUserName));
            SetPageControl(Lab_AssignmentOID, true, true, HttpUtility.HtmlEncode(vAssignmentOID));
            SetPageControl(Lab_Title, true, true, HttpUtility.HtmlEncode(vTitle));
            // The default body puts a fixed prompt in front of the raw, unencoded title; the user
            // may edit it before sending.
            string strContent = "请您尽快办理业务： " + vTitle;
            SetPageControl(Txt_Content, true, true, strContent);
            // Shows the time the form was opened, not the time of sending.
            SetPageControl(Lab_SendDate, true, true, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            SetPageControl(Btn_Send, true, true, Btn_Send.Text.ToString());
            RetBool = true;
        }
        else
        {
            SetPageControl(Lab_ErrMsg, true, true, "获取系统信息失败，请重试！");
            SetPageControl(Btn_Send, true, false, Btn_Send.Text.ToString());
            RetBool = false;
        }
        return RetBool;
    }
    /// <summary>
    /// 检验信息
    /// </summary>
    /// <returns></returns>
    private bool JudgeInfo()
    {
        bool RetBool = true;
        // The check uses trimmed text, so a body of only spaces counts as empty; the untrimmed
        // text is what gets stored.
        if (Txt_Content.Text.Trim().ToString() == "")
        {
            SetPageControl(Lab_ErrMsg, true, true, "请您填写督办内容！");
            ShowMessageBox("请您填写督办内容！");
            RetBool = false;
        }
        else if (Txt_Content.Text.Trim().ToString().Length > 250)
        {
            ShowMessageBox("您填写的督办内容太大！");
            SetPageControl(Lab_ErrMsg, true, true, "您填写的督办内容太大！");
            RetBool = false;
        }
        return RetBool;
    }
    /// <summary>
    /// 发送指定督办信息
    /// </summary>
    private long SendHastnInfo()
    {
        HastnBll objHastnBll = new HastnBll();
        // The title comes from the query string rather than Lab_Title, which holds the encoded
        // form. The last argument joins the current user's department path and name with a
        // backslash. The returned OID is treated as success only when it is greater than zero.
        long vOID = objHastnBll.InserNewRecord(long.Parse(Lab_ProcessOID.Text.ToString()), Request.QueryString["Title"].ToString(), Txt_Content.Text.ToString(),
            long.Parse(Lab_UserOID.Text.ToString()), long.Parse(Lab_AcceptOID.Text.ToString()), 0, false, long.Parse(Lab_AssignmentOID.Text.ToString()), long.Parse(Request.QueryString["ProcessOID"].ToString()),chkSendEmail.Checked, string.Format("{0}\\{1}", NewAssistant.CurrentUserDeptPathName, NewAssistant.CurrentUserCNName));
        return vOID;
    }
    /// <summary>
    /// 关闭页面
    /// </summary>
    private void CloseWindow()
    {
        StringBuilder str = new StringBuilder();
        str.Append("<script language='javascript' type='text/javascript'>");
        str.Append("window.close();");
        str.Append("</script>");
        // The script runs when the response loads in the browser. The fixed key "E" means a second
        // registration in the same request is ignored.
        ClientScript.RegisterStartupScript(typeof(Page), "E", str.ToString());
    }
    /// <summary>
    /// 返回文件状态
    /// </summary>
    /// <param name="vState"></param>
    /// <returns></returns>
    public string GetStateInfo(object vState)
    {
        string vBackString = "";
        // "0" and "1" map to the no-receipt and receipt-returned texts; every other value gives
        // the unknown text. A null argument throws.
        switch (vState.ToString())
        {
            case "0":
                vBackString = "没有回执";
                break;
            case "1":
                vBackString = "已经回执";
                break;
            default:
                vBackString = "未知";
                break;
        }
        return vBackString;
    }
    /// <summary>
    /// 历史被督办信息绑定
    /// </summary>
    /// <param name="vProcessOID"></param>
    private void HastnInfoBind(long vProcessOID,long vAccepterOID)
    {
        HastnBll clsHastnBll = new HastnBll();
        DataTable HastnInfoDT = null;
        HastnInfoDT = clsHastnBll.GetAllHastnInfoByProcessOID(vProcessOID, vAccepterOID);
        PageGridViewBind(HastnDetialInfo, HastnInfoDT);
        // The count label is shown only when there are rows. With 3 rows it reports a total of 3.
        if (HastnInfoDT.Rows.Count > 0)
        {
            SetPageControl(Lab_HastnTip, true, true, string.Format("所有历史督办信息，共： {0} 条", HastnInfoDT.Rows.Count.ToString()));
        }
        else
        {
            SetPageControl(Lab_HastnTip, false, true, "");
        }
    }
    #endregion
    #region 响应事件
    protected void Btn_Send_Click(object sender, EventArgs e)
    {
        long vHastnOID = 0;
        if (JudgeInfo())
        {
            vHastnOID = SendHastnInfo();
            // The web message is sent only after the record exists, and it carries the new OID so
            // the message refers to that record.
            if (vHastnOID > 0)
            {
                string TextContent = Txt_Content.Text.ToString();
                bool boolSendSMS = IsSendPhone.Checked;
                SendMesseng.SendHastnWebMsg(long.Parse(Lab_UserOID.Text.ToString()), long.Parse(Lab_AcceptOID.Text.ToString()), TextContent, boolSendSMS, long.Parse(Lab_AssignmentOID.Text.ToString()), long.Parse(Request.QueryString["ProcessOID"].ToString()), vHastnOID);
                // On success Send is set the same way as in the failure paths, so the notice
                // cannot be resent from this page.
                SetPageControl(Btn_Send, true, false, Btn_Send.Text.ToString());
                SetPageControl(Lab_ErrMsg, true, true, "督办发送成功！");
                ShowMessageBox("督办发送成功！");
                CloseWindow();
            }
            else
            {
                SetPageControl(Lab_ErrMsg, true, true, "督办发送失败，请重试！");
                SetPageControl(Btn_Send, true, true, Btn_Send.Text.ToString());
            }
        }
    }
    protected void HastnDetialInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have RowIndex -1. Data row 0 is numbered "1" in the first cell,
        // which replaces whatever the cell was bound to.
        if (e.Row.RowIndex != -1)
        {
            int RepirIndex = e.Row.RowIndex + 1;
            e.Row.Cells[0].Text = RepirIndex.ToString();
        }
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lb = (Label)e.Row.FindControl("lbDBNR");
            // Angle brackets in the bound content are replaced with entities so stored text shows
            // as literal characters.
            lb.Text = lb.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }


    }
    #endregion

}

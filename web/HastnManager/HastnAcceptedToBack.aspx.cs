/*
 * Shows one supervision record to the user who accepted it and lets that user submit a reply. On
 * first load, Page_Load takes RecordOID from the query string and passes it to DataInfoInit.
 * DataInfoInit loads the record, turns away anyone but the accepter, and fills the form according
 * to the record's STATE. The record, sender and accepter IDs are stored in hidden labels. On
 * postback, Btn_Submit_Click reads them back to recheck the user, save the trimmed reply, send a
 * web message and close the window.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business;
using norviNia.Web.Business.IMMessage;

public partial class HastnManager_HastnAcceptedToBack : BasePage
{
    #region 初始化被督办信息
    /// <summary>
    /// Returns true only when the record exists and its STATE is 0 or 1. A found record with any
    /// other state passes the access check but fills nothing and returns false, with no error
    /// message. A non-numeric vRecordOID makes long.Parse throw before any lookup happens.
    /// </summary>
    private bool DataInfoInit(string vRecordOID)
    {
        bool SetFlage = false;
        norviNia.Web.Business.Hastn.HastnBll RestHastnBll = new norviNia.Web.Business.Hastn.HastnBll();
        norviNia.Web.DataEntity.Hastn.HastnInfo HastnInfoStruct = null;

        HastnInfoStruct = RestHastnBll.GetHastnInfoStruct(long.Parse(vRecordOID));
        // A missing record skips this check and reaches the error branch below. For a found
        // record, any user other than the accepter gets an error response, and the request ends
        // here.
        if (HastnInfoStruct != null && HastnInfoStruct.ACCEPTEROID != NewAssistant.CurrentUserOID)
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return false;
        }
        if (HastnInfoStruct != null)
        {
            if (HastnInfoStruct.STATE == 0)//等待签收本次督办信息
            {
                this.SetPageControl(Lab_RecordOID, false, true, HastnInfoStruct.OID.ToString());
                this.SetPageControl(Lab_UserOID, false, true, HastnInfoStruct.SENDEROID.ToString());
                this.SetPageControl(Lab_UserCNName, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.SENDERNAME.ToString()));
                this.SetPageControl(Lab_AcceptOID, false, true, HastnInfoStruct.ACCEPTEROID.ToString());
                this.SetPageControl(Lab_AcceptUserName, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.ACCEPTERNAME.ToString()));
                this.SetPageControl(Lab_Title, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.TITLE.ToString()));
                this.SetPageControl(Txt_Content, true, true, HastnInfoStruct.CONTENT.ToString());
                this.SetPageControl(Lab_SendDate, true, true, HastnInfoStruct.SENDDATE.ToString("yyyy-MM-dd HH:mm:ss"));
                // Until a reply is saved, the reply date shown is the current server time rather
                // than a stored value.
                this.SetPageControl(Lab_BackDate, true, true, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                this.SetPageControl(Txt_LastReason, true, true, "");
                this.SetPageControl(Btn_Submit, true, true, Btn_Submit.Text.ToString());
                // Only the pending branch makes the reply box writable; the answered branch leaves
                // ReadOnly untouched.
                Txt_LastReason.ReadOnly = false;
                SetFlage = true;

            }
            if (HastnInfoStruct.STATE == 1)//已回执的督办信息，可查看
            {
                this.SetPageControl(Lab_RecordOID, false, true, HastnInfoStruct.OID.ToString());
                this.SetPageControl(Lab_UserOID, false, true, HastnInfoStruct.SENDEROID.ToString());
                this.SetPageControl(Lab_UserCNName, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.SENDERNAME.ToString()));
                this.SetPageControl(Lab_AcceptOID, false, true, HastnInfoStruct.ACCEPTEROID.ToString());
                this.SetPageControl(Lab_AcceptUserName, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.ACCEPTERNAME.ToString()));
                this.SetPageControl(Lab_Title, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.TITLE.ToString()));
                this.SetPageControl(Txt_Content, true, true, HastnInfoStruct.CONTENT.ToString());
                this.SetPageControl(Lab_SendDate, true, true, HastnInfoStruct.SENDDATE.ToString("yyyy-MM-dd HH:mm:ss"));
                // An answered record shows its stored ACCEPTDATE and LASTREASON instead of the
                // current time and an empty box.
                this.SetPageControl(Lab_BackDate, true, true, HastnInfoStruct.ACCEPTDATE.ToString("yyyy-MM-dd HH:mm:ss"));
                this.SetPageControl(Txt_LastReason, true, true, HastnInfoStruct.LASTREASON.ToString());
                // Unlike the pending branch, this call passes false as the third argument. That
                // matches the calls made for a missing record and after a successful submit.
                this.SetPageControl(Btn_Submit, true, false, Btn_Submit.Text.ToString());
                Lab_Title.Font.Bold = true;
                SetFlage = true;
            }
        }
        else
        {
            this.SetPageControl(Lab_ErrMsg, true, true, "获取指定被督办信息失败，请重试！");
            this.SetPageControl(Btn_Submit, true, false, Btn_Submit.Text.ToString());
            SetFlage = false;
        }
        return SetFlage;
    }
    #endregion

    #region 判断输入区域信息是否完整
    /// <summary>
    /// Rejects a reply that is empty or only whitespace, because the same trimmed text is what
    /// SubmitHastnInfo stores.
    /// </summary>
    private bool JudegDomainInfo()
    {
        bool SFlage = true;
        if (Txt_LastReason.Text.Trim().ToString() == "")
        {
            this.ShowMessageBox("系统提示：请您填写回执内容！");
            SFlage = false;
        }
        return SFlage;
    }
    #endregion

    #region 提交督办回执信息
    private bool SubmitHastnInfo()
    {
        bool SFlage = false;
        norviNia.Web.Business.Hastn.HastnBll RestHastnBll = new norviNia.Web.Business.Hastn.HastnBll();
        // The record ID comes from the hidden label filled by DataInfoInit, so this works only on
        // a postback after a successful first load. The result of UpdateOldRecord is returned
        // unchanged.
        SFlage = RestHastnBll.UpdateOldRecord(long.Parse(Lab_RecordOID.Text.ToString()), Txt_LastReason.Text.Trim().ToString());
        return SFlage;
    }
    #endregion

    #region 关闭窗口
    /// <summary>
    /// Emits a startup script that sets window.returnValue to 'CloseWin', shows AlertMsg in an
    /// alert, then closes the window.
    /// </summary>
    private void CloseWindow(string AlertMsg)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<script language='javascript' type='text/javascript'>");
        sb.Append("window.returnValue ='CloseWin';");
        sb.Append("window.alert('" + AlertMsg + "');");
        sb.Append("window.close();");
        sb.Append("</script>");
        // Registered under type Page with key "E", so only the first registration with that key in
        // a request is kept.
        ClientScript.RegisterStartupScript(typeof(Page), "E", sb.ToString());
    }
    #endregion

    #region 页面初始化及事件处理
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading happens only on the first request. On postback nothing is reloaded, and the
        // submit handler works with the values already on the controls.
        if (!IsPostBack)
        {
            if (Request.QueryString["RecordOID"] != null)
            {
                if (this.DataInfoInit(Request.QueryString["RecordOID"].ToString()))
                {
                    return;
                }
            }
            else
            {
                // With no RecordOID, the page shows the prompt both in the label and in a message
                // box.
                this.SetPageControl(Lab_ErrMsg, true, true, "请您选择指定的被督办信息！");
                this.SetPageControl(Btn_Submit, true, false, Btn_Submit.Text.ToString());
                this.ShowMessageBox("请您选择指定的被督办信息！");
            }
        }
    }
    protected void Btn_Submit_Click(object sender, EventArgs e)
    {
        // The first-load access check does not run again on postback. So this compares the
        // accepter ID held in the hidden label with the current user's ID as a string.
        if (Lab_AcceptOID.Text != NewAssistant.CurrentUserOID.ToString())
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }

        if (JudegDomainInfo())//判断指定区域信息是否完整
        {
            if (SubmitHastnInfo())//提交输入的指定区域信息 
            {
                  string MessengCont = "您有新的督办回执信息，等待您的查看！";
                  // Sent only after the update succeeds, with the accepter ID passed first, the
                  // sender ID second, and the fixed text above.
                  norviNia.Web.Business.IMMessage.SendMesseng.SendHastnWebMsg(long.Parse(Lab_AcceptOID.Text.ToString()), long.Parse(Lab_UserOID.Text.ToString()), MessengCont, false);

                this.SetPageControl(Lab_ErrMsg, true, true, "回执信息提交成功！");
                this.SetPageControl(Btn_Submit, true, false, Btn_Submit.Text.ToString());
                // Locks the reply box and sets the button as in the answered state, so the page
                // stays read-only even if the script does not close the window.
                Txt_LastReason.ReadOnly = true;
                this.CloseWindow("回执信息提交成功！");
            }
            else
            {
                this.SetPageControl(Lab_ErrMsg, true, true, "数据提交失败，请重试！");
            }
        }
        else
        {
            this.SetPageControl(Lab_ErrMsg, true, true, "请您填写回执内容！");
        }
    }
    #endregion
}

/*
 * Shows one supervision record, including its reply, read-only to the user who sent it. On first
 * load, Page_Load passes RecordOID from the query string to DataInfoInit. DataInfoInit loads the
 * record through HastnBll, ends the request for anyone but the sender, and copies the record's
 * fields into the page's labels and text boxes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business;

public partial class HastnManager_ShowSendedBacked : BasePage
{
    #region 初始化被督办信息
    /// <summary>
    /// Unlike the accepter page, this fills the fields whatever the record's STATE is, so the reply
    /// date and reply text show whatever ACCEPTDATE and LASTREASON hold. It returns false only when
    /// no record is found.
    /// </summary>
    private bool DataInfoInit(string vRecordOID)
    {
        bool SetFlage = false;
        norviNia.Web.Business.Hastn.HastnBll RestHastnBll = new norviNia.Web.Business.Hastn.HastnBll();
        norviNia.Web.DataEntity.Hastn.HastnInfo HastnInfoStruct = null;

        HastnInfoStruct = RestHastnBll.GetHastnInfoStruct(long.Parse(vRecordOID));
        // A found record whose sender is not the current user ends the request with an error
        // response. A missing record skips this check and reaches the error branch.
        if (HastnInfoStruct != null && HastnInfoStruct.SENDEROID != NewAssistant.CurrentUserOID)
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return false;
        }
        if (HastnInfoStruct != null)
        {
            this.SetPageControl(Lab_RecordOID, false, true, HastnInfoStruct.OID.ToString());
            this.SetPageControl(Lab_UserOID, false, true, HastnInfoStruct.SENDEROID.ToString());
            this.SetPageControl(Lab_UserCNName, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.SENDERNAME.ToString()));
            this.SetPageControl(Lab_AcceptOID, false, true, HastnInfoStruct.ACCEPTEROID.ToString());
            this.SetPageControl(Lab_AcceptUserName, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.ACCEPTERNAME.ToString()));
            this.SetPageControl(Lab_Title, true, true, HttpUtility.HtmlEncode(HastnInfoStruct.TITLE.ToString()));
            this.SetPageControl(Txt_Content, true, true, HastnInfoStruct.CONTENT.ToString());
            this.SetPageControl(Lab_SendDate, true, true, HastnInfoStruct.SENDDATE.ToString("yyyy-MM-dd HH:mm:ss"));
            this.SetPageControl(Lab_BackDate, true, true, HastnInfoStruct.ACCEPTDATE.ToString("yyyy-MM-dd HH:mm:ss"));
            this.SetPageControl(Txt_LastReason, true, true, HastnInfoStruct.LASTREASON.ToString());
            SetFlage = true;

         }
         else
         {
             this.SetPageControl(Lab_ErrMsg, true, true, "获取指定被督办信息失败，请重试！");
             SetFlage = false;
         }
        return SetFlage;
    }
    #endregion

    #region 页面初始化及事件处理
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Without RecordOID, the page shows a prompt in the label and a message box. A
            // non-numeric value makes long.Parse throw inside DataInfoInit.
            if (Request.QueryString["RecordOID"] != null)
            {
                if (this.DataInfoInit(Request.QueryString["RecordOID"].ToString()))
                {
                    return;
                }
            }
            else
            {
                this.SetPageControl(Lab_ErrMsg, true, true, "请您选择指定的被督办信息！");
                this.ShowMessageBox("请您选择指定的被督办信息！");
            }
        }
    }
    #endregion
}

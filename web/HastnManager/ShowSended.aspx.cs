/*
 * Shows one stored hastn record, chosen by the RecordOID query parameter, in read-only labels.
 * Page_Load passes the id to DataInfoInit only on the first request. DataInfoInit loads the record
 * through HastnBll and fills the page only when the record's sender is the current user. A missing
 * parameter, a record it cannot show, or any exception each produce a message box.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Hastn;
using norviNia.Web.Business.IMMessage;
using norviNia.Web.DataEntity.Hastn;
using AjaxControlToolkit;
using norviNia.Web.Business;
using System.Web.Services;
using System.Web.SessionState;
using Microsoft.SqlServer.Server;

public partial class HastnManager_ShowSended : BasePage
{
    #region 私有方法
    /// <summary>
    /// A non-numeric RecordOID makes long.Parse throw. The catch below shows that exception's
    /// message and the method returns false.
    /// </summary>
    private bool DataInfoInit(string vRecordOID)
    {
        bool RetBool = false;
        try
        {
            HastnBll clsHastnBll = new HastnBll();
            HastnInfo objHastnInfo = new HastnInfo();
            objHastnInfo = clsHastnBll.GetHastnInfoStruct(long.Parse(vRecordOID));
            // Records sent by another user are refused in the same way as a missing record, so
            // neither their content nor their existence is shown.
            if (objHastnInfo != null && objHastnInfo.SENDEROID == NewAssistant.CurrentUserOID)
            {
                SetPageControl(Lab_RecordOID, false, true, objHastnInfo.OID.ToString());
                SetPageControl(Lab_UserOID, false, true, objHastnInfo.SENDEROID.ToString());
                SetPageControl(Lab_UserCNName, true, true, HttpUtility.HtmlEncode(objHastnInfo.SENDERNAME.ToString()));
                SetPageControl(Lab_AcceptOID, false, true, objHastnInfo.ACCEPTEROID.ToString());
                SetPageControl(Lab_AcceptUserName, true, true, HttpUtility.HtmlEncode(objHastnInfo.ACCEPTERNAME.ToString()));
                SetPageControl(Lab_Title, true, true, HttpUtility.HtmlEncode(objHastnInfo.TITLE.ToString()));
                // Content is put into the text box as stored, while names and the title are
                // encoded for the labels.
                SetPageControl(Txt_Content, true, true, objHastnInfo.CONTENT.ToString());
                SetPageControl(Lab_SendDate, true, true, objHastnInfo.SENDDATE.ToString("yyyy-MM-dd HH:mm:ss"));
                RetBool = true;
            }
            else
            {
                ShowMessageBox("获取指定被督办信息失败，请重试！");
                RetBool = false;
            }
        }
        catch (System.Exception e)
        {
            ShowMessageBox(e.Message.ToString());
        }

        return RetBool;
    }
    #endregion

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["RecordOID"] != null)
            {
                // Success and failure both end page loading here; failure has already shown its
                // message inside DataInfoInit.
                if (DataInfoInit(Request.QueryString["RecordOID"].ToString()))
                {
                    return;
                }
            }
            else
            {
                ShowMessageBox("请您选择指定的被督办信息！");
                return;
            }
        }
    }
    #endregion
}

/*
 * Lets the signed-in user send a message to the user whose OID is given in the query string. On
 * first load the page checks that the target is not the sender. It looks up whether the target is
 * online in the custom browser, and reads a maximum message length. Both values are kept in
 * ViewState for the send postback. On send, the text is checked and then either delivered as a
 * dialogue message or stored through PublicAssistant. The window is then closed.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.IMMessage;
using norviNia.Core;
using norviNia.Core.Database;

public partial class common_sendim : BasePageV3
{
    /// <summary>
    /// Re-parsed from the "u" query value on every request, so postbacks still know the recipient.
    /// </summary>
    private long otherUserOID;
    /// <summary>
    /// Stored in ViewState because it is only determined on first load; it reads false until then.
    /// </summary>
    private bool isInECOS
    {
        get
        {
            if(this.ViewState["isInECOS"] == null)
                return false;
            return (bool)this.ViewState["isInECOS"];
        }
        set
        {
            this.ViewState["isInECOS"] = value;
        }
    }
    /// <summary>
    /// Zero, the default when nothing was stored, turns off the length check in btnSend_Click.
    /// </summary>
    private int maxMsgLen
    {
        get
        {
            if (this.ViewState["maxMsgLen"] == null)
                return 0;
            return (int)this.ViewState["maxMsgLen"];
        }
        set
        {
            this.ViewState["maxMsgLen"] = value;
        }
    }
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Caching is disabled so every open of the page reloads the recipient's online state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A missing or non-numeric "u" leaves otherUserOID at 0, which the next check rejects.
        long.TryParse(Request.QueryString["u"], out otherUserOID);
        if(NewAssistant.CurrentUserOID <= 0 || otherUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        if (!Page.IsPostBack)
        {
            if (otherUserOID == NewAssistant.CurrentUserOID)
            {
                NewAssistant.ClearResponseAndShowError(Response, "不能自己给自己发消息。");
                return;
            }
            txtMsg.Attributes["onkeydown"] = "txtmsgonkeydown();";
            // The display name from the "n" query value is HTML-encoded before it is shown in the
            // label.
            lbUser.Text = HttpUtility.HtmlEncode(Request.QueryString["n"] + "");
            try
            {
                // No con_onlineuser row for the recipient yields null and shows the tip label. A
                // value of 1 marks them as in the custom browser. Any other value changes nothing.
                object isCB = _dbHelper.ExecuteScalar(string.Format("select incustombrowser from con_onlineuser where useroid = {0}", otherUserOID));
                if(isCB == null)
                {
                    lbTip.Visible = true;
                }
                else if(Convert.ToInt32(isCB) == 1)
                {
                    isInECOS = true;
                    imgECOS.Visible = true;
                }
            }
            catch(Exception ex)
            {
                // A lookup failure replaces the response with the exception message.
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
            try
            {
                System.Configuration.Configuration configuration = SysBizString.Instance.ECOSConfiguration;
                int maxLen;
                // A missing or non-numeric config value leaves maxLen at 0. A thrown exception is
                // swallowed, leaving maxMsgLen unset, which also reads as 0.
                int.TryParse(SysBizString.Instance.GetConfigVal(configuration, "ECOIM.DlgMaxMsgLen"), out maxLen);
                maxMsgLen = maxLen;
            }
            catch { }
        }
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        try
        {
            // Text made only of line breaks and whitespace counts as empty.
            if(txtMsg.Text.Replace("\r", "").Replace("\n", "").Trim() == "")
            {
                NewAssistant.Alert(this, "未输入消息内容。");
                return;
            }
            // The limit is measured in bytes of Encoding.Default, not characters, so multi-byte
            // characters use up more of the limit.
            if(maxMsgLen > 0 && txtMsg.Text != "" && System.Text.Encoding.Default.GetByteCount(txtMsg.Text) > maxMsgLen)
            {
                NewAssistant.Alert(this, "消息内容过长。");
                return;
            }
            // A recipient in the custom browser gets a dialogue message built from the sender's
            // user, department, client IP and WAN flag. Anyone else gets the message inserted as a
            // system message that cannot be recalled.
            if (isInECOS)
            {
                norviNia.InstanceMessage.Common.DialogueUserInfo from = new norviNia.InstanceMessage.Common.DialogueUserInfo()
                {
                    UserOID = NewAssistant.CurrentUserOID,
                    UserName = NewAssistant.CurrentUserCNName,
                    DeptOID = NewAssistant.CurrentUserDeptOID,
                    DeptPath = NewAssistant.CurrentUserDeptPathName,
                    IsInECOS = false,
                    IP = BaseHelper.GetClientIPInHttpRequest(Request),
                    IsFromWan = norviNia.EConsole.Common.Utility.isFromWan,
                    Location = "协作门户"
                };
                IMCommonMethod comm = new IMCommonMethod();
                comm.SendDialogueMessage(from, otherUserOID,
                    norviNia.InstanceMessage.Common.MessageType.SysMsg, txtMsg.Text, false);
            }
            else
            {
                PublicAssistant.InsertMessage2(NewAssistant.CurrentUserOID, 0, otherUserOID,
                    (int)norviNia.InstanceMessage.Common.MessageType.SysMsg, txtMsg.Text, DateTime.Now, false, 0, 0, 0,
                    (int)norviNia.Utility.MessageCategory.不可取回消息, NewAssistant.CurrentUserOID, 0);
            }
            // Closing with "1" happens only after a successful send; any exception is shown as an
            // alert instead and the window stays open.
            NewAssistant.CloseWindow(this, null, "1", false);
        }
        catch(Exception ex)
        {
            NewAssistant.Alert(this, ex.Message);
        }
    }
}

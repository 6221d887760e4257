/*
 * Drives a page that sends a new Hastn for the assignment of an existing one and lists that
 * assignment's Hastn records, newest first. On first load Page_Load fetches the record named by
 * query value t, copies its ids, names and title into labels, and calls BinData, which may first
 * purge old records. The labels are the shared state: Btn_Send_Click reads them back on postback
 * to build the new record. It then sends the record through the facade, copies it into
 * HastnHistory with AddHastnToHistory, and closes the window with script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web;
using norviNia.Web.DataEntity;
using norviNia.Web.Business;

public partial class HastnManager_SendHastnInfo : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling happens only on the first request; on postback the labels keep their text, which
        // Btn_Send_Click depends on.
        if (!IsPostBack)
        {
            Lab_SendDate.Text = DateTime.Now.ToString();
            Lab_UserCNName.Text = NewAssistant.UserCNName;
            HastnFacade facade = NewAssistant.CreateHastnFacade();
            Hastn hastn = facade.GetHastn(Request.QueryString["t"]);
            // If no record matches t, the labels stay empty and BinData is skipped, since it
            // converts Lab_AssignmentOID.Text to an int.
            if (hastn != null)
            {
                Lab_AcceptUserName.Text = hastn.AUserCNName;
                Lab_ProcessOID.Text = hastn.OID.ToString();
                Lab_UserOID.Text = hastn.UserOID.ToString();
                Lab_AcceptOID.Text = hastn.AUserOID.ToString();
                Lab_AssignmentOID.Text = hastn.AssignmentOID.ToString();
                Lab_Title.Text = hastn.Title;
                BinData();
            }
        }
    }
    /// <summary>
    /// 循环得到督办的历史记录
    /// </summary>
    private void BinData()
    {
        //删除过期的督办历史记录
        if (NewAssistant.IsDelHastnHistory == "1")
            DeleteHastnHistory();
        DataEntityView<Hastn> dv = new DataEntityView<Hastn>();
        dv.Entity = new Hastn();
        // Limits the grid to records of the assignment held in Lab_AssignmentOID, which Page_Load
        // filled from the loaded record.
        dv.Entity.MoreWhereClause = "  AssignmentOID = " + Convert.ToInt32(Lab_AssignmentOID.Text);
        TableSortExpression exper = new TableSortExpression();
        exper.SortDirection = TableSortDirection.DESC;
        exper.PropertyName = "[Senddate]";
        dv.SortExpression = exper;

        HastnFacade facade = NewAssistant.CreateHastnFacade();
        dataBindpageindex = HastnDetialInfo.PageIndex;

        if (dv.TotleCount <= 0)
        {
            HastnDetialInfo.DataSource = dv;
            HastnDetialInfo.DataBind();
        }
        else
        {
            // Integer division clamps a page index past the data. For example, 25 rows with
            // PageSize 10 give 2, so PageIndex 3 becomes 2, and dataBindpageindex records it too.
            if (dv.TotleCount / HastnDetialInfo.PageSize < HastnDetialInfo.PageIndex)
            {
                dataBindpageindex = HastnDetialInfo.PageIndex = dv.TotleCount / HastnDetialInfo.PageSize;
            }
            HastnDetialInfo.DataSource = dv;
            HastnDetialInfo.DataBind();
        }

    }
    /// <summary>
    /// Maps the State code to its display text: 0 to 3 each get a label, and any other code gives
    /// an empty string. Convert.ToInt32 turns a null object into 0.
    /// </summary>
    public string GetStateInfo(object status)
    {
        string statusinfo = "";

        switch (Convert.ToInt32(status))
        {
            case 0:
                statusinfo = "已发送";
                break;
            case 1:
                statusinfo = "已确认";
                break;
            case 2:
                statusinfo = "已反馈";
                break;
            case 3:
                statusinfo = "已结束";
                break;
        }
        return statusinfo;
    }
    #region 删除和添加督办历史记录
    /// <summary>
    /// 删除督办的历史记录
    /// </summary>
    private void DeleteHastnHistory()
    {
        HastnFacade facad = NewAssistant.CreateHastnFacade();
        // DateDiff(d, ...) counts whole days from Senddate to now. With WeekHastnHistory at 7,
        // this assignment's records sent more than 7 days ago are deleted.
        string delsql = "AssignmentOID=" + Convert.ToInt32(Lab_AssignmentOID.Text) + " And DateDiff(d,Senddate,Getdate())>" + NewAssistant.WeekHastnHistory;
        facad.DeleteHastnByWhere(delsql);  //执行删除
    }

    /// <summary>
    /// 添加历史记录到HastnHistory表中
    /// </summary>
    /// <param name="hastn"></param>
    private void AddHastnToHistory(Hastn hastn)
    {
        HastnHistory historyHastn = new HastnHistory();
        HastnFacade facade = NewAssistant.CreateHastnFacade();
        historyHastn.AUserCNName = hastn.AUserCNName;
        historyHastn.Content = hastn.Content;
        historyHastn.OperatorCNName = hastn.UserCNName;
        historyHastn.Senddate = hastn.Senddate;
        historyHastn.State = hastn.State;
        // The history entry takes ForthwithDate before the reset below, so it keeps the old value
        // and only the passed-in hastn gets the new deadline.
        if (hastn.ForthwithDate != null)
            historyHastn.ForthwithDate = hastn.ForthwithDate;
        //增加督促时间  重新对ForthwithDate赋值
        if (hastn.ForthwithDate != System.DateTime.Parse("1753-1-1 0:00:00"))
            hastn.ForthwithDate = DateTime.Now.AddHours(Convert.ToInt32(NewAssistant.nForthHours));
        if (hastn.CountPersonHastn != null)
            historyHastn.CountPersonHastn = hastn.CountPersonHastn;
        facade.Create(historyHastn);
    }
    #endregion
   protected  void Btn_Send_Click(object sender, EventArgs e)
    {

        try
        {

            Hastn hastn = new Hastn();
            hastn.CreationDate = DateTime.Now;
            hastn.OID = 0;
            hastn.CopyAssignment = false;
            // State 0 is the code GetStateInfo shows as 已发送.
            hastn.State = 0;
            // ProcessView is built as HTML holding the sender's name, OID, a status caption, the
            // sender and time, and the typed content. Only the content is HTML-encoded.
            hastn.ProcessView = string.Format("<DIV name={0} oid={1}><DIV class=divTitle>{2}</DIV><DIV class=divOperation>{3}</DIV>【催办样式】<DIV class=divTitle>{4}</DIV><DIV class=divOperation>{5}</DIV></DIV>",
               NewAssistant.UserName, NewAssistant.UserOID, "催办【已发送】", NewAssistant.UserCNName + "（" + DateTime.Now.ToString() + "）", "督办内容：", HttpUtility.HtmlEncode(this.Txt_Content.Text));

            hastn.Title = this.Lab_Title.Text;
            hastn.UserOID = Convert.ToInt32(this.Lab_UserOID.Text);
            hastn.UserCNName = this.Lab_UserCNName.Text;
            hastn.AUserOID = Convert.ToInt32(this.Lab_AcceptOID.Text);
            hastn.AUserCNName = this.Lab_AcceptUserName.Text;
            hastn.Content = this.Txt_Content.Text;
            hastn.Senddate = DateTime.Now;
            // Lab_ProcessOID holds the OID of the record loaded in Page_Load.
            hastn.ProcessOID = Convert.ToInt32(this.Lab_ProcessOID.Text);
            hastn.AssignmentOID = Convert.ToInt32(this.Lab_AssignmentOID.Text);
            hastn.RealName = "";
            hastn.Reader = "";
            // nReadHours and nForthHours are converted with Convert.ToInt32. A non-numeric setting
            // throws, and the catch below shows the error label. For example, 24 sets each date
            // one day ahead.
            hastn.ReadedDate = DateTime.Now.AddHours(Convert.ToInt32(NewAssistant.nReadHours));
            hastn.ForthwithDate = DateTime.Now.AddHours(Convert.ToInt32(NewAssistant.nForthHours));//进一步赋值
            hastn.Ext01 = "";
            hastn.IsSendEmail = this.chkSendEmail.Checked;
            hastn.IsSMS = IsSendPhone.Checked;
            hastn.OverDueDate = DateTime.Now.ToString();
            hastn.HastnCount = NewAssistant.HastnCount; //催办次数
            hastn.CountPersonHastn = 0;
            HastnFacade facade = NewAssistant.CreateHastnFacade();

            #region
            // Send runs before the history copy, so a failed send leaves no history entry.
            facade.Send(hastn);
            AddHastnToHistory(hastn);
            Lab_ErrMsg.Visible = false;
            Lab_ErrMsg.Text = "对不起，督办发送不成功！";

            // On success the script closes the window, so the hidden error label is never seen.
            Response.Write("<script>window.close();</script>");

            #endregion
        }
        catch (Exception ex)
        {
            Lab_ErrMsg.Visible = true;
            Lab_ErrMsg.Text = "对不起，督办发送不成功！";
        }
    }
    /// <summary>
    /// 催办历史记录 焦点样式
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HastnDetialInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The == test means an alternate row whose state also carries flags such as Edit or
        // Selected is not shaded.
        if (e.Row.RowType == DataControlRowType.DataRow && sender != null)
        {
            if (e.Row.RowState == DataControlRowState.Alternate)
            {
                e.Row.BackColor = System.Drawing.Color.Gainsboro;
            }
        }
    }
}

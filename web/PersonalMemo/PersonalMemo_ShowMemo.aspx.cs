/*
 * Shows a user's memos for one date, chosen through query string parameters, and lets the user
 * select, edit, update or delete them. Page_Load reads the date and user ID and, on the first
 * request, binds the grid. Selecting a row loads the memo into the edit tables and stores its ID
 * in ViewState, where btnUpdate_Click reads it when saving. The reminder-days list and the confirm
 * checkbox are kept in step by setRadBtnIsEnable. btnClose_Click sends the year and month back to
 * the opener and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Globalization;
using norviNia.Utility;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Web.DataEntity.PersonalAssistant;



public class PersonalMemo_ShowMemo : BasePage
{
    protected string showDate;
    protected long userOid;
    /// <summary>
    /// Parsed from the SelectedDate parameter and used to filter the grid to that day.
    /// </summary>
    protected DateTime selectedDate;
    protected HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected Button btnClose;
    protected GridView CtrlGrid;
    protected Label lblCurdate;
    protected DropDownList drpStartTime;
    protected DropDownList drpEndTime;
    protected TextBox txtMEMONAME;
    protected TextBox txtMEMOTASK;
    protected HtmlTable EditTable;
    protected DropDownList drpWebwake;
    protected CheckBox chkRemindType;
    protected HtmlTable EditRemindTable;
    protected Button btnUpdate;
    protected HtmlTable EditBtnTable;
    protected HtmlForm form1;


    protected void Page_Load(object sender, EventArgs e)
    {

        // Disables response caching so the memo list is fetched again each time.
        Response.CacheControl = "no-cache";

        if (this.GetParaValueAndJudge("userOid") == string.Empty || this.GetParaValueAndJudge("userOid")==null)
        {
            return ;
        }
        // userOid is parsed only inside this branch, so without a SelectedDate it keeps its
        // default of 0.
        if (this.GetParaValueAndJudge("SelectedDate") != "")
        {
            selectedDate = DateTime.Parse(this.GetParaValue("SelectedDate"));
            showDate = selectedDate.ToString("yyyy年MM月dd日", DateTimeFormatInfo.InvariantInfo);
            userOid = long.Parse(this.GetParaValue("userOid"));
        }

        if (!IsPostBack)
        {
            this.BindGrid();
            setRadBtnIsEnable();
        }

    }

    protected void drpWebwake_SelectedIndexChanged(object sender, EventArgs e)
    {
        setRadBtnIsEnable();
    }

    /// <summary>
    /// A reminder-days value of "0" disables and unchecks the confirm checkbox, so a memo without a
    /// reminder can't be saved with a confirm flag.
    /// </summary>
    private void setRadBtnIsEnable()
    {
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

    private void BindGrid()
    {
  
        PersonalMemoBll memoBll = new PersonalMemoBll();
        DataTable dt = new DataTable();
        dt = memoBll.GetUserMemoList(userOid);
        DataView dv = new DataView();
        dv.Table = dt;
        // Loads all of the user's memos and keeps only the rows whose eventdate equals the
        // selected day formatted as yyyy-MM-dd.
        dv.RowFilter = string.Format("eventdate='{0}'", selectedDate.ToString("yyyy-MM-dd"));
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }

    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        PersonalMemoBll memoBll = new PersonalMemoBll();

        long memoOid;
        memoOid = long.Parse(this.CtrlGrid.DataKeys[e.RowIndex][0].ToString());
        memoBll.DeleteMemoByOid(memoOid);
        EditBtnTable.Visible = false;
        EditRemindTable.Visible = false;
        EditTable.Visible = false;
        BindGrid();
    }
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Expects the delete LinkButton to be the first control in the fourth cell; the
            // confirm dialog returns false on cancel, which stops the postback.
            LinkButton lnk = (LinkButton)e.Row.Cells[3].Controls[0];
            lnk.Attributes.Add("onclick", "return confirm('你真的要删除此条备忘信息吗？');");
        }
    }

    protected void CtrlGrid_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        EditBtnTable.Visible = true;
        EditRemindTable.Visible = true;
        EditTable.Visible = true;
        long memoOid;
        memoOid = long.Parse(this.CtrlGrid.DataKeys[e.NewSelectedIndex][0].ToString());
        this.DisplayData(memoOid);
        // btnUpdate_Click reads this ID back, so a row must be selected before an update saves the
        // right memo.
        this.SetViewState("SelectMEMOOID", memoOid.ToString());
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Angle brackets are replaced with full-width ones before saving, and the text boxes also
        // show the replaced text afterwards.
        this.txtMEMONAME.Text = this.txtMEMONAME.Text.Replace("<", "〈").Replace(">", "〉");
        this.txtMEMOTASK.Text = this.txtMEMOTASK.Text.Replace("<", "〈").Replace(">", "〉");

        PersonalMemoBll memoBll = new PersonalMemoBll();
        PersonalMemoData memoData = new PersonalMemoData();
        memoData.mOID = long.Parse(this.GetViewState("SelectMEMOOID"));
        memoData.mTITLE = this.txtMEMONAME.Text.Trim();
        memoData.mUSEROID = this.userOid;
        memoData.mCONTENT = this.txtMEMOTASK.Text.Trim();
        // The event date comes from the query string, not from the stored memo.
        memoData.mEVENTDATE = DateTime.Parse(this.GetParaValue("SelectedDate"));
        memoData.mSTARTTIME = this.drpStartTime.SelectedValue.ToString();
        memoData.mENDTIME = this.drpEndTime.SelectedValue.ToString(); ;
        memoData.mWEBREMINDDAYS = int.Parse(this.drpWebwake.SelectedValue.ToString());
        //如果消息提示时间选择空白值，那么是否确认会消失
        if (memoData.mWEBREMINDDAYS == 0)
        {
            memoData.mWEBREMINDFLAG = 0;
        }
        else
        {
            // The flag is 0 when there is no reminder, otherwise 10 if the confirm box is checked
            // and 1 if it is not; DisplayData reads 10 back as checked.
            memoData.mWEBREMINDFLAG = int.Parse((this.chkRemindType.Checked == true) ? "10" : "1");
        }
        int updateCount;
        updateCount = memoBll.UpdateMemoByOId(memoData);
        // A return of -1 is treated as failure, and the grid is rebound only after a successful
        // update.
        if (updateCount != -1)
        {
            this.Alert("更新成功");
            this.BindGrid();
        }
        else
        {
            this.Alert("更新失败");
        }
    }
    protected void DisplayData(long MemoOid)
    {
        PersonalMemoBll memoBll = new PersonalMemoBll();
        DataTable dt = memoBll.GetMemoByOId(MemoOid);
        if (dt != null)
        {
            this.txtMEMONAME.Text = dt.Rows[0]["TITLE"].ToString();
            this.txtMEMOTASK.Text = dt.Rows[0]["CONTENT"].ToString();
            this.drpStartTime.SelectedValue = dt.Rows[0]["STARTTIME"].ToString();
            this.drpEndTime.SelectedValue = dt.Rows[0]["ENDTIME"].ToString();
            this.drpWebwake.SelectedValue = dt.Rows[0]["WEBREMINDDAYS"].ToString();
            if (dt.Rows[0]["WEBREMINDFLAG"].ToString() == "10")
            {
                this.chkRemindType.Checked = true;
            }
            else
            {
                this.chkRemindType.Checked = false;
            }
            // Runs after the checkbox is set, so a memo with zero reminder days is shown with the
            // checkbox cleared and disabled.
            setRadBtnIsEnable();
            this.lblCurdate.Text = DateTime.Parse(dt.Rows[0]["EVENTDATE"].ToString()).ToString("yyyy年MM月dd日", DateTimeFormatInfo.InvariantInfo);
        }
    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        string tDate;

        DateTime selDate = DateTime.Parse(this.GetParaValue("SelectedDate"));
        // Month has no leading zero, so for a date in month 3 of year Y the value is "Y:3".
        tDate = selDate.Year + ":" + DateTime.Parse(this.GetParaValue("SelectedDate")).Month;
        string script = "<SCRIPT language=\"JavaScript\">" +
               "  window.returnValue='" + tDate + "';" +
               "  window.close(); " +
               "</SCRIPT>";

        // The script sets window.returnValue for the window that opened this one and then closes
        // this window.
        Response.Write(script);
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {     
        ChangeRowColor(e);
    }
}

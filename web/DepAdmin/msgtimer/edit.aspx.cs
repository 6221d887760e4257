/*
 * Edits one scheduled-message record in con_scheduledmsg for the signed-in user, or creates one
 * when the query string has no usable oid. Page_Load fills the weekday, month-day, hour and minute
 * pickers on the first request, keeps the record id in view state through RecOID, and calls
 * RestoreUI to copy an existing row into the controls. btnSave_Click validates the form and writes
 * it back through a data adapter, then logs the change and closes the window with the saved id.
 * btnSendNow_Click skips the database record and hands the current text straight to the
 * instant-message service for the listed users.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;
using norviNia.Web.Business.IMMessage;

public class DepAdmin_msgtimer_edit : BasePage
{
    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected Button btnSave;
    protected Button btnSendNow;
    protected Button btnAddUser;
    protected Button btnRemoveUser;
    protected ListBox listUsers;
    protected TextBox txtXXNR;
    protected DropDownList ddlDayType;
    protected Button btnSelAll;
    protected Button btnSelNone;
    protected CheckBoxList chkListWeekDays;
    protected CheckBoxList chkListMonthDays;
    protected DropDownList ddlHH;
    protected DropDownList ddlMin;
    protected TextBox txtHowManyTimes;
    protected TextBox txtMinInterval;
    protected CheckBox chkPassHoliday;
    protected CheckBox chkSendSMS;
    protected HtmlForm form1;

    protected string pageTitle;

    /// <summary>
    /// Id of the record being edited. It is kept in view state so it survives postbacks, and 0
    /// means a new record, whether nothing was stored yet or the oid query value was missing or not
    /// a number.
    /// </summary>
    protected long RecOID
    {
        get
        {
            if (ViewState["RecOID"] == null) { return 0; }
            return (long)ViewState["RecOID"];
        }
        set { ViewState["RecOID"] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expire the response at once and disable caching so each visit fetches a fresh form.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // This check runs on every request, postbacks included; on failure the response is
        // replaced by an error message.
        if (!NewAssistant.IsCurrentUserHasRight("定时消息设置权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        if (!IsPostBack)
        {

            long recoid;
            // TryParse leaves 0 on failure, so a bad oid opens an empty form for a new record.
            long.TryParse(Request.QueryString["oid"], out recoid);
            RecOID = recoid;

            string text = "";
            // Item values are 1 to 7; only value 7 uses the isweek label from inttochs instead of
            // the plain numeral seven.
            for (int i = 1; i <= 7; i++)
            {
                text = "周" + inttochs(i, true);
                ListItem li = new ListItem(text, i.ToString());
                chkListWeekDays.Items.Add(li);
            }

            for (int i = 1; i <= 31; i++)
            {
                text = i.ToString() + "号";
                ListItem li = new ListItem(text, i.ToString());
                chkListMonthDays.Items.Add(li);
            }

            // Items "00" to "23" sit at the index equal to the hour, which RestoreUI relies on
            // when it sets SelectedIndex from the stored time. Index 9 makes "09" the default.
            for (int i = 0; i <= 23; i++)
            {
                text = i.ToString().PadLeft(2, '0');
                ListItem li = new ListItem(text, text);
                ddlHH.Items.Add(li);
            }
            ddlHH.SelectedIndex = 9;

            for (int i = 0; i <= 59; i++)
            {
                text = i.ToString().PadLeft(2, '0');
                ListItem li = new ListItem(text, text);
                ddlMin.Items.Add(li);
            }
            ddlMin.SelectedIndex = 0;

            // RestoreUI must run after the lists above are filled, because it selects items by
            // value and by index.
            if (RecOID > 0)
            {
                RestoreUI();
            }
            else
            {
                // Defaults for a new record: send once, 60 minutes apart.
                txtHowManyTimes.Text = "1";
                txtMinInterval.Text = "60";
            }
        }

        // Runs on every request, so the title and the send-now button follow RecOID after a save
        // as well.
        if (RecOID > 0)
        {
            pageTitle = "修改设置";
            btnSendNow.Enabled = true;
        }
        else
        {
            pageTitle = "添加设置";
            btnSendNow.Enabled = false;
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Page_Load's early return does not stop postback event handlers from running, so the
        // right is checked again here.
        if (!NewAssistant.IsCurrentUserHasRight("定时消息设置权")) { return; }
        if (listUsers.Items.Count == 0)
        {
            Alert("至少指定一个用户。");
            return;
        }

        txtXXNR.Text = txtXXNR.Text.Trim();
        if (txtXXNR.Text == "")
        {
            Alert("请输入消息内容。");
            return;
        }
        // The limit counts bytes in the system default encoding, not characters. Where that
        // encoding uses two bytes per Chinese character, 400 bytes is 200 such characters.
        if (System.Text.Encoding.Default.GetByteCount(txtXXNR.Text) > 400)
        {
            Alert("消息内容过长（要少于200个汉字）。");
            return;
        }

        List<ListItem> listSelecteds = new List<ListItem>();
        CheckBoxList ddl;
        // Day type index 0 uses the weekday list and any other index uses the month-day list. The
        // same index is stored as DAYTYPE.
        if (ddlDayType.SelectedIndex == 0) { ddl = chkListWeekDays; }
        else { ddl = chkListMonthDays; }

        foreach (ListItem li in ddl.Items)
        {
            if (li.Selected)
            {
                listSelecteds.Add(li);
            }
        }

        if (listSelecteds.Count == 0)
        {
            Alert("至少选取一个日期。");
            return;
        }

        // On non-numeric input TryParse writes 0 over the initial 1, so the check below rejects
        // it.
        int howmany = 1;
        int.TryParse(txtHowManyTimes.Text, out howmany);
        if (howmany <= 0)
        {
            Alert("请输入有效发送次数。");
            return;
        }
        // Writes the parsed count back, so input such as "007" becomes "7".
        txtHowManyTimes.Text = howmany.ToString();

        int interval = 0;
        int.TryParse(txtMinInterval.Text, out interval);
        // Non-numeric or negative intervals become 0.
        if (interval < 0) { interval = 0; }
        txtMinInterval.Text = interval.ToString();

        System.Data.Common.DbConnection conn = null;
        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();

            System.Data.Common.DbCommand comm = conn.CreateCommand();
            if (RecOID == 0)
            {
                // "1 = 2" returns no rows but still gives the DataSet the table's columns, so
                // NewRow below has every field. The edit query also filters on creatoroid, so
                // users only reach their own records.
                comm.CommandText = "select * from con_scheduledmsg where 1 = 2";
            }
            else
            {
                comm.CommandText = "select * from con_scheduledmsg where oid = " + RecOID.ToString() + " and creatoroid = " + NewAssistant.CurrentUserOID;
            }

            System.Data.Common.DbDataAdapter da = _dbHelper.GetDataAdapter(comm);
            // The return value is discarded; the call is made for its effect on da before Update
            // is used.
            _dbHelper.GetCommandBuilder(da);

            DataSet ds = new DataSet();
            da.Fill(ds, "TbToUpdate");

            long recoid = RecOID;
            DataRow dr;
            if (ds.Tables[0].Rows.Count > 0)
            {
                dr = ds.Tables[0].Rows[0];
            }
            else
            {
                // A missing row while editing means it was deleted or belongs to another creator.
                // The exception is shown by the catch below.
                if (RecOID > 0)
                {
                    throw new Exception("无法保存编辑，该记录可能已被其他用户删除。");
                }

                // 新建
                dr = ds.Tables[0].NewRow();
                // Only new rows get an id, fixed DEPTOID and STATE values, the creator and the
                // creation time. The list page shows rows with STATE >= 0.
                recoid = PublicAssistant.NewObjectID("CON_SCHEDULEDMSG");
                dr["OID"] = recoid;
                dr["DEPTOID"] = 5000;
                dr["STATE"] = 1;
                dr["CREATOROID"] = NewAssistant.CurrentUserOID;
                dr["CREATETIME"] = DateTime.Now;
            }

            // listUsers is known to be non-empty here; the DBNull branch only applies when the
            // joined string is empty.
            string val = NewAssistant.GetListControlValString(listUsers, false);
            dr["USEROIDS"] = (val != "" ? val : System.DBNull.Value);
            dr["MSGCONTENT"] = txtXXNR.Text.Trim();
            dr["DAYTYPE"] = ddlDayType.SelectedIndex;

            // RestoreUI and the list page read DAYVALS back by splitting on commas.
            val = NewAssistant.GetListControlValString(listSelecteds, true);
            dr["DAYVALS"] = (val != "" ? val : System.DBNull.Value);

            // Stored as "HH:mm", for example "09:00"; RestoreUI splits on ':' and uses each part
            // as a list index.
            dr["MSGTIME"] = string.Format("{0}:{1}", ddlHH.SelectedValue, ddlMin.SelectedValue);
            dr["HOWMANYTIMES"] = howmany;
            dr["MININTERVAL"] = interval;
            dr["SENDSMS"] = (chkSendSMS.Checked ? 1 : 0);
            dr["SENDEMAIL"] = 0;
            dr["PASSHOLIDAY"] = (chkPassHoliday.Checked ? 1 : 0);
            
            // Only a new row is added; an edited row is already in the table, so Update writes it
            // as a change.
            if (RecOID == 0) { ds.Tables[0].Rows.Add(dr); }
            da.Update(ds, "TbToUpdate");

            // The action text depends on RecOID still being 0 for a new record, so this log call
            // must come before RecOID is reassigned.
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "定时消息发送设置", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), 
                "CON_SCHEDULEDMSG", RecOID == 0 ? "添加" : "修改", "OID=" + recoid, null, null);
            
            RecOID = recoid;
            NewAssistant.CloseWindow(this, null, RecOID.ToString(), false);
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
        finally
        {
            // Closes the connection on success and on error alike.
            if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
        }
    }

    /// <summary>
    /// Sends the text currently in the form right away. It repeats the save checks but neither
    /// reads nor writes the stored record.
    /// </summary>
    protected void btnSendNow_Click(object sender, EventArgs e)
    {
        if (!NewAssistant.IsCurrentUserHasRight("定时消息设置权")) { return; }
        if (listUsers.Items.Count == 0)
        {
            Alert("至少指定一个用户。");
            return;
        }

        txtXXNR.Text = txtXXNR.Text.Trim();
        if (txtXXNR.Text == "")
        {
            Alert("请输入消息内容。");
            return;
        }
        if (System.Text.Encoding.Default.GetByteCount(txtXXNR.Text) > 400)
        {
            Alert("消息内容过长（要少于200个汉字）。");
            return;
        }

        try
        {
            IMCommonMethod imcm = new IMCommonMethod();
            // An empty service URL is reported through the catch below.
            if (imcm.IMServerURL == "") { throw new Exception("即时消息服务配置错误。"); }

            List<long> recOIDs = new List<long>();
            List<int> subIDs = new List<int>();
            List<string> messageText = new List<string>();
            
            // Builds three parallel lists with one entry per recipient: the user oid, sub id 99
            // and the same text.
            foreach(ListItem li in listUsers.Items)
            {
                recOIDs.Add(long.Parse(li.Value));
                subIDs.Add(99);
                messageText.Add(txtXXNR.Text);
            }

            // The same timestamp goes to InsertMessage and NotifyServer.
            DateTime dt = DateTime.Now;
            PublicAssistant.InsertMessage(NewAssistant.CurrentUserOID, 0, recOIDs, subIDs, messageText, dt,
                chkSendSMS.Checked && Application["SMSState"].ToString() == "1");
            imcm.NotifyServer(NewAssistant.CurrentUserOID, dt, chkSendSMS.Checked && Application["SMSState"].ToString() == "1");
            Alert("消息已提交给即时消息服务器。");
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }

    /// <summary>
    /// Reloads the record for the current creator into the form. Any failure, including a record
    /// that cannot be found, shows an alert and disables Save so the form cannot overwrite the row.
    /// </summary>
    void RestoreUI()
    {
        listUsers.Items.Clear();
        txtXXNR.Text = "";

        try
        {
            DataSet ds = _dbHelper.ExecuteDataSet("select * from con_scheduledmsg where oid = " + RecOID.ToString() + " and creatoroid = " + NewAssistant.CurrentUserOID);
            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new Exception("找不到要编辑的记录。");
            }
            DataRow dr = ds.Tables[0].Rows[0];

            string val = dr["USEROIDS"].ToString();
            // A null USEROIDS becomes "" and splits to one empty entry, which is skipped. Ids that
            // are not positive numbers and users missing from eng_user are also skipped.
            string[] oids = val.Split(',');
            foreach (string oid in oids)
            {
                long oidl;
                long.TryParse(oid, out oidl);
                if (oidl <= 0) { continue; }
                ds = _dbHelper.ExecuteDataSet("select id, name, departmentoid from eng_user where oid = " + oidl.ToString());
                if (ds.Tables[0].Rows.Count == 0) { continue; }
                string pathStr = "";
                // The department path prefix is left off for department 5000. Each entry then
                // reads as path\id【name】.
                if (ds.Tables[0].Rows[0]["departmentoid"].ToString() != "5000")
                {
                    pathStr = PublicAssistant.GetDeptPathByUserOID(oidl, false) + "\\";
                }

                string userName = String.Format("{0}{1}【{2}】", pathStr, ds.Tables[0].Rows[0]["id"], ds.Tables[0].Rows[0]["name"]);
                listUsers.Items.Add(new ListItem(userName, oidl.ToString()));
            }

            txtXXNR.Text = dr["MSGCONTENT"].ToString().Trim();
            ddlDayType.SelectedIndex = Convert.ToInt32(dr["DAYTYPE"].ToString());
            // Setting SelectedIndex in code raises no change event, so visibility is set here as
            // well.
            chkListWeekDays.Visible = (ddlDayType.SelectedIndex == 0);
            chkListMonthDays.Visible = (ddlDayType.SelectedIndex == 1);
            val = dr["DAYVALS"].ToString();
            List<string> listDays = new List<string>(val.Split(','));
            CheckBoxList ddl;
            if (ddlDayType.SelectedIndex == 0) { ddl = chkListWeekDays; }
            else { ddl = chkListMonthDays; }
            foreach (ListItem li in ddl.Items)
            {
                // Stored day values and item values are compared as strings.
                if (listDays.Contains(li.Value))
                {
                    li.Selected = true;
                }
                else
                {
                    li.Selected = false;
                }
            }

            string[] times = dr["MSGTIME"].ToString().Split(':');
            // Works only because hour and minute items sit at the index equal to their value. For
            // example, "09:30" selects index 9 and index 30.
            ddlHH.SelectedIndex = Convert.ToInt32(times[0]);
            ddlMin.SelectedIndex = Convert.ToInt32(times[1]);
            txtHowManyTimes.Text = dr["HOWMANYTIMES"].ToString();
            txtMinInterval.Text = dr["MININTERVAL"].ToString();
            chkPassHoliday.Checked = Convert.ToInt32(dr["PASSHOLIDAY"].ToString()) == 1;
            chkSendSMS.Checked = Convert.ToInt32(dr["SENDSMS"].ToString()) == 1;
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
            btnSave.Enabled = false;
        }
    }

    /// <summary>
    /// Hides the inactive list without clearing it. Save reads only the list for the current day
    /// type.
    /// </summary>
    protected void ddlDayType_SelectedIndexChanged(object sender, EventArgs e)
    {
        chkListWeekDays.Visible = (ddlDayType.SelectedIndex == 0);
        chkListMonthDays.Visible = (ddlDayType.SelectedIndex == 1);
    }

    /// <summary>
    /// Selects every item in the day list for the current day type.
    /// </summary>
    protected void btnSelAll_Click(object sender, EventArgs e)
    {
        CheckBoxList ddl;
        if (ddlDayType.SelectedIndex == 0) { ddl = chkListWeekDays; }
        else { ddl = chkListMonthDays; }
        foreach (ListItem li in ddl.Items)
        {
            li.Selected = true;
        }
    }

    /// <summary>
    /// Clears every item in the day list for the current day type.
    /// </summary>
    protected void btnSelNone_Click(object sender, EventArgs e)
    {
        CheckBoxList ddl;
        if (ddlDayType.SelectedIndex == 0) { ddl = chkListWeekDays; }
        else { ddl = chkListMonthDays; }
        foreach (ListItem li in ddl.Items)
        {
            li.Selected = false;
        }
    }

    /// <summary>
    /// Expects a posted "oid,name" value. It returns quietly when there is no comma or the comma is
    /// first, and a non-numeric oid is reported through the catch below.
    /// </summary>
    protected void btnAddUser_Click(object sender, EventArgs e)
    {
        string result = Request.Form["txtUserToAdd"] + "";
        if (result == "" || result.IndexOf(",") <= 0) { return; }
        
        try
        {
            string[] retVals = result.Split(',');
            long oid;
            oid = long.Parse(retVals[0]);
            foreach (ListItem li in listUsers.Items)
            {
                if (li.Value == oid.ToString())
                {
                    Alert("该用户已被添加。");
                    return;
                }
            }

            // Drops the first path segment and ends the rest with a backslash; a path with no
            // backslash becomes empty. For example, "A\B\C" becomes "B\C\".
            string pathStr = PublicAssistant.GetDeptPathByUserOID(oid, true);
            if (pathStr.IndexOf("\\") > 0)
            {
                pathStr = pathStr.Substring(pathStr.IndexOf("\\") + 1) + "\\";
            }
            else
            {
                pathStr = "";
            }
            // The id comes from eng_user, while the shown name is taken from the posted value.
            object objId = _dbHelper.ExecuteScalar("select id from eng_user where oid = " + oid);
            listUsers.Items.Add(new ListItem(String.Format("{0}{1}【{2}】", pathStr, objId, retVals[1]), oid.ToString()));
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }

    protected void btnRemoveUser_Click(object sender, EventArgs e)
    {
        if (listUsers.SelectedItem != null)
        {
            // Only the first selected item is removed.
            listUsers.Items.Remove(listUsers.SelectedItem);
        }
    }

    /// <summary>
    /// Returns Chinese numerals for 1 to 12 and an empty string for any other number. Only 7
    /// depends on isweek.
    /// </summary>
    string inttochs(int n, bool isweek)
    {
        switch (n)
        {
            case 1:
                return "一";
            case 2:
                return "二";
            case 3:
                return "三";
            case 4:
                return "四";
            case 5:
                return "五";
            case 6:
                return "六";
            case 7:
                return isweek? "日" : "七";
            case 8:
                return "八";
            case 9:
                return "九";
            case 10:
                return "十";
            case 11:
                return "十一";
            case 12:
                return "十二";
            default:
                return "";
        }
    }
}

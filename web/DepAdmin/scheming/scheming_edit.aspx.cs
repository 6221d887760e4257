/*
 * Edits a scheduled task that starts a chosen business workflow on a timetable, can draft it
 * automatically, and sends advance and overdue notices. Page_Load reads the department and
 * optional task id from the query string. It rejects admins whose department does not cover the
 * task's department, fills the pickers on first load and, for an existing task, copies it into the
 * controls with RestoreUI. The click handlers change the executor, attachment and overdue-user
 * lists, which persist only as control state. checkall must pass before SetTaskProperties copies
 * the controls into a ScheduledTask; preview keeps that task in Session, and save writes it and
 * its executor rows in one transaction. getSelBiz has to run on every request before updateuistate
 * and checkall, because bizOID is rebuilt from the workflow text box each time.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Net;
using System.Collections.Generic;

using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Core.Database;

using norviNia.Scheduler;

using norviNia.Utility;

using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;

/// <summary>
/// 日程规划 的摘要说明
/// </summary>
public partial class DepAdmin_scheming_edit : BasePage
{
    /// <summary>
    /// One helper serves the whole request: scalar queries, transactional connections, and the
    /// adapter and command builder used on save.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Only TestTask uses this container. It is created with each page instance, so cookies from
    /// the test call are not kept between postbacks.
    /// </summary>
    CookieContainer _cookie = new CookieContainer();

    public DepAdmin_scheming_edit()
    {
    }

    // Under Mono a multi-line box breaks the line after <textarea> with WriteLine, so the writer's indentation (the
    // boxes stand in panels) became their text and was posted back: the page is written without indentation.
    protected override HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter tw)
    {
        // An empty tab string makes every indent level write no characters, while tags and line
        // breaks are written as usual.
        return new HtmlTextWriter(tw, "");
    }

    #region 与用户交互数据属性

    /// <summary>
    /// Comes from the query value "d". It is the department checked for access when no stored task
    /// is found for taskOID.
    /// </summary>
    protected long deptOID = 0;
    /// <summary>
    /// Starts equal to deptOID and is widened to the root department when the current admin post is
    /// the corporate admin post.
    /// </summary>
    protected long selUserRootDeptOID = 0;

    protected string deptName = "";
    /// <summary>
    /// Holds a CSS display value, "block" or "none". It is recomputed on every request from
    /// rdEveryMonth, so the monthly options show only in monthly mode.
    /// </summary>
    protected string monthSettingsDisplay = "";

    /// <summary>
    /// 任务OID
    /// </summary>
    protected long taskOID
    {
        get
        {
            // The id lives in ViewState so it survives postbacks. 0 means an unsaved task, and the
            // first successful save stores the new id so later saves update that row instead of
            // inserting another.
            if (ViewState["TaskOID"] == null)
                return 0;
            return (long)ViewState["TaskOID"];
        }
        set
        {
            ViewState["TaskOID"] = value;
        }
    }

    #endregion

    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        lbError.Text = "";
        try
        {
            // long.Parse throws when "d" is missing or not a number. The catch below then writes
            // only the exception message as the whole response.
            this.deptOID = long.Parse(this.Request.QueryString["d"]);
            this.deptName = this.Request.QueryString["n"] + "";
            // The task id is optional; without "o" the ViewState value is kept, which is 0 on a
            // first load.
            if (Request.QueryString["o"] != null)
            {
                this.taskOID = long.Parse(this.Request.QueryString["o"]);
            }

            selUserRootDeptOID = deptOID;
            if (NewAssistant.CurrentAdminPostOID == ConstData.GetCorpAdminOid())
            {
                selUserRootDeptOID = PublicAssistant.RootDeptOID;
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ee)
        {
            // Response.End raises a thread abort, so the inner catch swallows anything thrown
            // while writing the message. The return stops the rest of the page from running.
            try
            {
                Response.Clear();
                Response.Write(ee.Message);
                Response.End();
            }
            catch {}
            return;
        }
        ScheduledTask ownerTask = ScheduledTasks.GetScheduledTask(this.taskOID);
        // The check uses the stored task's department when the task exists and falls back to the
        // query's department only for a new or unknown task. The current admin's department must
        // be that department or one of its parents.
        if (!PublicAssistant.IsSameOrChildDeptOfAnother(ownerTask != null ? ownerTask.DeptOID : deptOID, NewAssistant.CurrentAdminDeptOID))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }

        // The pickers are filled only on the first request; on postbacks their items come back
        // from view state.
        if (!this.IsPostBack)
        {
            btnTest.Visible = NewAssistant.ParseConfigBoolean("SCHCanTestAutoDraft", true);

            #region 初始化日期时间设置

            string str = "";
            for (int i = 0; i <= 23; i++)
            {
                str = i.ToString().PadLeft(2, '0');
                ListItem oitem = new ListItem(str, str);
                ddlHH.Items.Add(oitem);
            }
            // Index 18 holds "18", so a new task defaults to 18:00 together with minute index 0.
            ddlHH.SelectedIndex = 18;
            for (int i = 0; i <= 59; i++)
            {
                str = i.ToString().PadLeft(2, '0');
                ListItem oitem = new ListItem(str, str);
                ddlMin.Items.Add(oitem);
            }
            ddlMin.SelectedIndex = 0;

            // Item i-1 shows i. SetTaskProperties stores SelectedIndex rather than the value, so
            // picking "every 3 days" saves "2" and RestoreUI selects the index back.
            for (int i = 1; i <= 366; i++)
            {
                ListItem oitem = new ListItem(i.ToString(), i.ToString());
                ddlEveryDayCount.Items.Add(oitem);
            }
            ddlEveryDayCount.SelectedIndex = 0;

            for (int i = 1; i <= 53; i++)
            {
                ListItem oitem = new ListItem(i.ToString(), i.ToString());
                ddlEveryWeekCount.Items.Add(oitem);
            }
            ddlEveryWeekCount.SelectedIndex = 0;

            // Item text and value are both the Chinese month name, and every month starts checked.
            // RestoreUI relies on item n standing for month n+1.
            for (int i = 1; i <= 12; i++)
            {
                str = inttochs(i, false) + "月";
                ListItem oitem = new ListItem(str, str);
                oitem.Selected = true;
                chkListMonths.Items.Add(oitem);
            }

            for (int i = 1; i <= 31; i++)
            {
                ListItem oitem = new ListItem(i.ToString(), i.ToString());
                ddlDayOfMonth.Items.Add(oitem);
            }
            ddlDayOfMonth.SelectedIndex = 0;

            // Passing true makes 7 map to 日, giving Monday through Sunday with Sunday last.
            for (int i = 1; i <= 7; i++)
            {
                str = "星期" + inttochs(i, true);
                ListItem oitem = new ListItem(str, str);
                ddlMonthWeeks.Items.Add(oitem);
            }
            ddlMonthWeeks.SelectedIndex = 0;

            int max = 0;
            // A missing or non-numeric setting leaves max at 0, so only "0天" is offered. A value
            // outside 0–366, such as 400, falls back to 30, giving 31 items from 0 to 30.
            int.TryParse(ConfigurationManager.AppSettings["SCHPreInfromMaxDay"], out max);
            if ((max < 0) || (max > 366))
            {
                max = 30;
            }
            for (int i = 0; i <= max; i++)
            {
                // The text carries a unit suffix but the value is the bare number. RestoreUI
                // selects by that number, for example "5" for the item shown as "5天".
                ListItem oitem = new ListItem(i.ToString() + "天", i.ToString());
                ddlInformDay.Items.Add(oitem);
            }
            ddlInformDay.SelectedIndex = 0;
            for (int i = 0; i <= 23; i++)
            {
                ListItem oitem = new ListItem(i.ToString() + "小时", i.ToString());
                ddlInformHour.Items.Add(oitem);
            }
            ddlInformHour.SelectedIndex = 0;
            for (int i = 0; i <= 59; i++)
            {
                ListItem oitem = new ListItem(i.ToString() + "分钟", i.ToString());
                ddlInformMinute.Items.Add(oitem);
            }
            ddlInformMinute.SelectedIndex = 0;

            #endregion

            #region 初始化全局字符替代参数

            // The setting is a comma-separated list of placeholders; blank entries are dropped.
            // The same list feeds the three message-insert pickers, whose change handlers ignore
            // index 0.
            str = ConfigurationManager.AppSettings["SCHAutoFMTs"] + "";
            string[] ss = str.Split(',');
            foreach (string s in ss)
            {
                if (s.Trim() != "")
                {
                    ddlInsertFMTInformIMContent.Items.Add(s.Trim());
                    ddlInsertFMTDelayIMContent1.Items.Add(s.Trim());
                    ddlInsertFMTDelayIMContent2.Items.Add(s.Trim());
                }
            }

            #endregion

            #region 初始化公文主题字符替代参数

            // Subject placeholders come from a different configuration source than the message
            // placeholders and are appended with no separating space.
            str = Utility.GetNorviNiaWebCfgVal("SCHAutoFMTsForSubject") + "";
            ss = str.Split(',');
            foreach (string s in ss)
            {
                if (s.Trim() != "")
                {
                    ddlInsertFMTSubjectFormat.Items.Add(s.Trim());
                }
            }

            #endregion

            #region 初始化其他设置

            if (taskOID <= 0)
            {
                // A new task starts on the first day of the current month, with e-mail notice
                // switched on.
                this.txtStartDate.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
                this.chkSendEmail.Checked = true;
            }
            else
            {
                #region 初始化既有计划任务设置

                try
                {
                    ScheduledTask task = ScheduledTasks.GetScheduledTask(taskOID);
                    // A missing task, or one whose State is negative, is treated as deleted.
                    // Preview and save are disabled so the form cannot write a stale task back.
                    if (task == null || task.State < 0)
                    {
                        this.lbError.Text = "该任务可能已被其他用户删除。";
                        btnPreview.Enabled = false;
                        btnSave.Enabled = false;
                    }
                    else
                    {
                        RestoreUI(task);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ee)
                {
                    // This also catches RestoreUI failures. For example, setting SelectedValue to
                    // a stored advance-notice day that is no longer in ddlInformDay throws
                    // ArgumentOutOfRangeException, which blocks saving.
                    this.lbError.Text = ee.Message;
                    btnPreview.Enabled = false;
                    btnSave.Enabled = false;
                }

                // Once a task exists its workflow cannot be changed here: the link becomes a plain
                // label. getSelBiz then reads the id from the text RestoreUI wrote into txtBiz.
                lkbtnSelBiz.Text = "要启动的流程：";
                lkbtnSelBiz.Enabled = false;
                lkbtnSelBiz.OnClientClick = "";
                this.getSelBiz();

                #endregion
            }

            #endregion
        }
        else
        {
            // bizOID is an ordinary field, so it is rebuilt from txtBiz on every postback.
            // Page_Load runs before the control event handlers, so they see the current value.
            this.getSelBiz();
        }

        // These enable flags are worked out on every request from the radio buttons, so the
        // server-side state follows whichever frequency mode was last posted.
        if (rdEveryMonth.Checked)
        {
            monthSettingsDisplay = "block";
        }
        else
        {
            monthSettingsDisplay = "none";
        }
        ddlEveryDayCount.Enabled = rdEveryDay.Checked;
        ddlEveryWeekCount.Enabled = rdEveryWeek.Checked;
        ddlDayOfMonth.Enabled = rdDayInMonth.Checked;
        ddlMonthWhichWeek.Enabled = rdWeekInMonth.Checked;
        ddlMonthWeeks.Enabled = rdWeekInMonth.Checked;

        // This uses the state as posted. Handlers that change users, mode or the task id call
        // updateuistate again afterwards.
        this.updateuistate();

        if (IsPostBack)
        {
            // ListItem attributes are not kept in view state, so the hover titles that show the
            // full text are set again on each postback.
            foreach (ListItem oitem in this.listUsers.Items)
            {
                oitem.Attributes["title"] = oitem.Text;
            }
            foreach (ListItem oitem in this.listAttach.Items)
            {
                oitem.Attributes["title"] = oitem.Text;
            }
            foreach (ListItem oitem in this.listDelayUsers.Items)
            {
                oitem.Attributes["title"] = oitem.Text;
            }

            #region 如果用户要求作废最后一次自动发起情况

            // btnSave registers the confirmclearlastdraft prompt when the last automatic draft
            // happened today and the next run is later today. A posted clearlastdraft of "1" for a
            // saved task clears both last-draft columns of that task.
            if ((Request.Form["clearlastdraft"] == "1") && (taskOID > 0))
            {
                try
                {
                    _dbHelper.ExecuteNonQuery(string.Format("update con_scheduledtask set lastautodrafttime = null, lastautodraftprocoid = null where oid = {0}", taskOID));
                    base.Alert("更新成功。");
                }
                catch (Exception ee)
                {
                    base.Alert("更新异常：\r\n" + ee.Message);
                }
            }

            #endregion
        }
    }
    #endregion

    #region AddUI()

    #region lkbtnSelBiz_Click

    protected void lkbtnSelBiz_Click(object sender, EventArgs e)
    {
        // The workflow text the client put in txtSelBiz is copied into txtBiz, and bizOID is
        // parsed again from the "[id]..." form.
        this.txtBiz.Text = Request.Form["txtSelBiz"] + "";

        this.getSelBiz();

        // The first step's executors are filled in only when a workflow was picked and no executor
        // has been added by hand.
        if ((bizOID > 0) && (listUsers.Items.Count == 0))
        {
            #region 尝试自动加入第一步执行人

            try
            {
                // Reads participantdata of the workflow definition's first activity, only when its
                // participant type is 7 or 17 and the data is present. The result is treated as a
                // comma-separated list of post ids.
                string sql = string.Format(@"select b.participantdata from eng_business a
inner join eng_activitydefinition b on a.definitionoid = b.bizdefoid and b.isfirst = 1 and (b.participanttype = 7 or b.participanttype = 17) and b.participantdata is not null
where a.oid = {0}", bizOID);
                object objV = _dbHelper.ExecuteScalar(sql);
                if ((objV != null) && (objV.ToString().Trim() != ""))
                {
                    string iusts = objV.ToString().Trim();
                    string[] s2 = iusts.Split(',');
                    foreach (string s in s2)
                    {
                        long postOID = long.Parse(s);
                        // For each post only the first user ordered by userpriority is taken; a
                        // post with no users adds nothing.
                        sql = string.Format("select useroid from eng_userpost where postoid = {0} order by userpriority", postOID);
                        objV = _dbHelper.ExecuteScalar(sql);
                        if ((objV != null) && (objV.ToString().Trim() != ""))
                        {
                            long userOID = long.Parse(objV.ToString().Trim());

                            PublicAssistant.asDeptPostUserInfo info = PublicAssistant.GetDeptPostUserInfo(userOID, postOID, false);
                            string itemText = "";
                            // The display text matches btnAddUser: posts in the root department
                            // show "user(post)", and others are prefixed with the department path
                            // and a backslash.
                            if (info.postDeptOID == PublicAssistant.RootDeptOID)
                                itemText = string.Format("{0}({1})", info.userName, info.postName);
                            else
                                itemText = string.Format("{0}\\{1}({2})", info.postDeptPath, info.userName, info.postName);

                            // The "userOID,postOID" value is the format SetTaskProperties splits
                            // and btnSave inserts as two columns.
                            ListItem Item = new ListItem(itemText, string.Format("{0},{1}", userOID, postOID));
                            Item.Attributes["title"] = Item.Text;
                            this.listUsers.Items.Add(Item);
                        }
                    }
                }
            }
            catch {}

            #endregion
        }

        this.updateuistate();
    }

    #endregion

    #region btnAddUser_Click

    protected void btnAddUser_Click(object sender, EventArgs e)
    {
        // The expected form is "userOID:userName:postOID:postName:postDeptOID:postDeptPath". A
        // colon at index 0 or no colon at all is ignored, and fewer than six parts throw into the
        // catch below.
        string str = Request.Form["txtUserToAdd"] + "";
        if ((str == "") || (str.IndexOf(":") <= 0))
        {
            return;
        }

        try
        {
            string[] ss = str.Split(':');

            long userOID = long.Parse(ss[0]);
            string userName = ss[1];
            long postOID = long.Parse(ss[2]);
            string postName = ss[3];
            long postDeptOID = long.Parse(ss[4]);
            string postDeptPath = ss[5];

            foreach (ListItem oitem in this.listUsers.Items)
            {
                // Duplicates are found by user id alone, so the same user cannot be added again
                // under a different post.
                if (oitem.Value.Split(',')[0] == userOID.ToString())
                {
                    base.Alert("该用户已被添加。");
                    return;
                }
            }

            // For example, "12:U:34:P:r:D", where r is the root department id, shows "U(P)"; any
            // other department shows "D\U(P)". The value is "12,34" in both cases.
            if (postDeptOID == PublicAssistant.RootDeptOID)
                str = string.Format("{0}({1})", userName, postName);
            else
                str = string.Format("{0}\\{1}({2})", postDeptPath, userName, postName);

            ListItem Item = new ListItem(str, string.Format("{0},{1}", userOID, postOID));
            Item.Attributes["title"] = Item.Text;
            this.listUsers.Items.Add(Item);
        }
        catch (Exception ee)
        {
            this.lbError.Text = ee.Message;
            base.Alert(ee.Message);
        }

        this.updateuistate();
    }

    #endregion

    #region btnRemoveUser_Click

    protected void btnRemoveUser_Click(object sender, EventArgs e)
    {
        if (listUsers.SelectedItem != null)
        {
            listUsers.Items.Remove(listUsers.SelectedItem);
        }
        this.updateuistate();
    }

    #endregion

    #region btnAddDelayUser_Click

    protected void btnAddDelayUser_Click(object sender, EventArgs e)
    {
        string str = Request.Form["txtDelayUserToAdd"] + "";
        // The expected form is "userOID,displayText". The list value keeps only the id, which is
        // what SetTaskProperties collects for DelayUserOIDsInRow.
        if ((str == "") || (str.IndexOf(",") <= 0))
        {
            return;
        }

        try
        {
            string[] ss = str.Split(',');

            long userOID = long.Parse(ss[0]);

            foreach (ListItem oitem in this.listDelayUsers.Items)
            {
                if (oitem.Value == userOID.ToString())
                {
                    base.Alert("该用户已被添加。");
                    return;
                }
            }

            ListItem Item = new ListItem(ss[1], userOID.ToString());
            Item.Attributes["title"] = Item.Text;
            this.listDelayUsers.Items.Add(Item);
        }
        catch (Exception ee)
        {
            this.lbError.Text = ee.Message;
            base.Alert(ee.Message);
        }
    }

    #endregion

    #region btnRemoveDelayUser_Click

    protected void btnRemoveDelayUser_Click(object sender, EventArgs e)
    {
        if (listDelayUsers.SelectedItem != null)
        {
            listDelayUsers.Items.Remove(listDelayUsers.SelectedItem);
        }
    }

    #endregion

    #region btnGenInformIMContent_Click

    protected void btnGenInformIMContent_Click(object sender, EventArgs e)
    {
        // The default advance-notice template depends on the mode: auto-draft tasks use
        // SCHDefInfromFMTAuto, others use SCHDefInfromFMT. A missing setting yields an empty box.
        if (this.chkAutoDraft.Checked)
        {
            txtInformIMContent.Text = ConfigurationManager.AppSettings["SCHDefInfromFMTAuto"] + "";
        }
        else
        {
            txtInformIMContent.Text = ConfigurationManager.AppSettings["SCHDefInfromFMT"] + "";
        }
    }

    #endregion

    #region btnGenDelayIMContent1_Click

    protected void btnGenDelayIMContent1_Click(object sender, EventArgs e)
    {
        txtDelayIMContent1.Text = ConfigurationManager.AppSettings["SCHDefDelayFMT1"] + "";
    }

    #endregion

    #region btnGenDelayIMContent2_Click

    protected void btnGenDelayIMContent2_Click(object sender, EventArgs e)
    {
        txtDelayIMContent2.Text = ConfigurationManager.AppSettings["SCHDefDelayFMT2"] + "";
    }

    #endregion

    #region btnPreview_Click

    protected void btnPreview_Click(object sender, EventArgs e)
    {
        try
        {
            // checkall also trims the subject and opinion boxes, so it has to run before
            // SetTaskProperties reads them.
            string str = this.checkall();    //先检查输入信息有效性
            if (str != null)
            {
                base.Alert(str);
                return;
            }

            ScheduledTask task = new ScheduledTask(true);
            task.TaskOID = 1;
            // false skips the next-time calculation here; it is done below, after
            // ResetDescProperties has run on the finished task.
            this.SetTaskProperties(task, false);

            task.TaskAttachs.Clear();

            foreach (ListItem oitem in this.listAttach.Items)
            {
                string fileName = oitem.Value;
                bool isReadonly = false;

                if (fileName.EndsWith("(只读)"))
                {
                    isReadonly = true;
                    // "(只读)" is four characters long, so "a.doc(只读)" becomes "a.doc" with the
                    // read-only flag set.
                    fileName = fileName.Substring(0, fileName.Length - 4);
                }

                task.TaskAttachs.Add(new ScheduledTaskAttach(fileName, isReadonly));
            }

            task.ResetDescProperties(0);
            task.NextTime = task.CalculateNextTime(DateTime.Now);

            // The built task is never saved. It is stored in Session under PreviewScheduledTask,
            // and the startup script calls the client's onpreview().
            Session["PreviewScheduledTask"] = task;

            ClientScript.RegisterStartupScript(base.GetType(), "previewTaskJS", string.Format(JSFormatString, "onpreview();"));
        }
        catch (Exception ee)
        {
            lbError.Text = ee.Message;
            base.Alert(ee.Message);
        }
    }

    #endregion

    #region ddlInsertFMTInformIMContent_SelectedIndexChanged

    protected void ddlInsertFMTInformIMContent_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlInsertFMTInformIMContent.SelectedIndex <= 0)
        {
            return;
        }
        // The placeholder is appended after a space to whatever is already in the message box.
        this.txtInformIMContent.Text += " " + ddlInsertFMTInformIMContent.SelectedValue;
    }

    #endregion

    #region ddlInsertFMTDelayIMContent1_SelectedIndexChanged

    protected void ddlInsertFMTDelayIMContent1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlInsertFMTDelayIMContent1.SelectedIndex <= 0)
        {
            return;
        }
        this.txtDelayIMContent1.Text += " " + ddlInsertFMTDelayIMContent1.SelectedValue;
    }

    #endregion

    #region ddlInsertFMTDelayIMContent2_SelectedIndexChanged

    protected void ddlInsertFMTDelayIMContent2_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlInsertFMTDelayIMContent2.SelectedIndex <= 0)
        {
            return;
        }
        this.txtDelayIMContent2.Text += " " + ddlInsertFMTDelayIMContent2.SelectedValue;
    }

    #endregion

    #region chkAutoDraft_CheckedChanged

    protected void chkAutoDraft_CheckedChanged(object sender, EventArgs e)
    {
        // The box is cleared because the default template differs between auto-draft and normal
        // mode. Enabled states are refreshed first for the new mode.
        this.updateuistate();
        this.txtInformIMContent.Text = "";
    }

    #endregion

    #region chkMultiInstanceMode_CheckedChanged

    protected void chkMultiInstanceMode_CheckedChanged(object sender, EventArgs e)
    {
        this.updateuistate();
    }

    #endregion

    #region btnTest_Click

    protected void btnTest_Click(object sender, EventArgs e)
    {
        try
        {
            // Testing needs a stored task, since TestTask loads the task from the database by id.
            if (taskOID <= 0)
            {
                base.Alert("请先保存设置。");
                return;
            }

            DateTime now = DateTime.Now;

            // SMS is off and the draft is submitted (doNotSubmit is false). A null result means
            // success.
            string str = TestTask(taskOID, false, false);

            // Convert.ToInt64 rounds to the nearest whole number, with ties going to the even
            // number, so 2.5 seconds reports 2 and 3.5 reports 4.
            long tt = Convert.ToInt64((DateTime.Now - now).TotalSeconds);

            if (str == null)
            {
                base.Alert(string.Format("测试成功(用时{0}秒)。", tt));
            }
            else
            {
                base.Alert(string.Format("测试失败(用时{0}秒)：\r\n{1}", tt, str));
            }
        }
        catch (Exception ee)
        {
            lbError.Text = ee.Message;
            base.Alert("测试异常：\r\n" + ee.Message);
        }
    }

    #endregion

    #region ddlInsertFMTSubjectFormat_SelectedIndexChanged

    protected void ddlInsertFMTSubjectFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlInsertFMTSubjectFormat.SelectedIndex <= 0)
        {
            return;
        }
        // The subject placeholder is appended with no space in front, unlike the message boxes.
        this.txtSubjectFormat.Text += ddlInsertFMTSubjectFormat.SelectedValue;
    }

    #endregion

    #region btnAddAttach_Click

    protected void btnAddAttach_Click(object sender, EventArgs e)
    {
        // The attachment name is posted by the client in txtAttachToAdd. Only the list is changed
        // here; nothing is stored until the next save.
        string str = Request.Form["txtAttachToAdd"] + "";
        if (str == "")
        {
            return;
        }

        ListItem Item = new ListItem(str, str);
        Item.Attributes["title"] = str;
        this.listAttach.Items.Add(Item);
    }

    #endregion

    #region btnRemoveAttach_Click

    protected void btnRemoveAttach_Click(object sender, EventArgs e)
    {
        if (listAttach.SelectedItem == null)
        {
            return;
        }

        DbConnection connection = null;
        DbTransaction transaction = null;
        try
        {
            string fileName = listAttach.SelectedItem.Value;
            // The read-only suffix shown in the list is stripped so the name matches both the
            // stored file name and the file on disk.
            if (fileName.EndsWith("(只读)"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }

            connection = _dbHelper.CreateConnection();
            connection.Open();
            DbCommand command = connection.CreateCommand();
            transaction = connection.BeginTransaction();
            command.Transaction = transaction;

            #region 删除附件记录

            // The delete compares lower-cased names, so the match ignores case. Single quotes in
            // the name are doubled inside the SQL literal.
            command.CommandText = string.Format("delete from con_scheduledtaskattach where taskoid = {0} and lower(filename) = '{1}'", taskOID, fileName.ToLower().Replace("'", "''"));
            command.ExecuteNonQuery();

            string fn = GetTaskAttachPath(fileName);
            // The file is deleted before Commit. A rollback after this point restores only the
            // database row, not the file.
            if ((fn != null) && System.IO.File.Exists(fn))
            {
                System.IO.File.Delete(fn);
            }

            #endregion

            transaction.Commit();
            // Setting the transaction to null after Commit keeps the catch from calling Rollback
            // on work that is already committed, for example if logging fails.
            transaction = null;

            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务管理", "控制台", BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDTASK", "删除附件", string.Format("OID={0}", taskOID), fileName, null);

            // The item leaves the list only after the row is committed, so a failed removal keeps
            // it visible.
            listAttach.Items.Remove(listAttach.SelectedItem);
        }
        catch (Exception ee)
        {
            if (transaction != null)
            {
                transaction.Rollback();
            }
            NewAssistant.Alert(this, ee.Message);
        }
        finally
        {
            if ((connection != null) && (connection.State == System.Data.ConnectionState.Open))
            {
                connection.Close();
            }
        }
    }

    #endregion

    #region btnDownloadAttach_Click

    protected void btnDownloadAttach_Click(object sender, EventArgs e)
    {
        if (listAttach.SelectedItem == null)
        {
            return;
        }

        try
        {
            string fileName = listAttach.SelectedItem.Value;
            if (fileName.EndsWith("(只读)"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }

            string fn = GetTaskAttachPath(fileName);
            // A null path means the name resolved outside this task's attachment folder; it is
            // reported the same way as a missing file.
            if ((fn == null) || !System.IO.File.Exists(fn))
            {
                NewAssistant.Alert(this, "找不到文件 " + fileName);
                return;
            }

            NewAssistant.DownloadFile(Response, fn, null);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ee)
        {
            NewAssistant.Alert(this, ee.Message);
        }
    }

    #endregion

    #region btnSave_Click

    protected void btnSave_Click(object sender, EventArgs e)
    {
        DbConnection connection = null;
        DbTransaction transaction = null;
        try
        {
            string str = this.checkall();    //先检查输入信息有效性
            if (str != null)
            {
                base.Alert(str);
                return;
            }

            connection = _dbHelper.CreateConnection();
            connection.Open();
            DbCommand command = connection.CreateCommand();
            transaction = connection.BeginTransaction();
            command.Transaction = transaction;

            #region 添加/更新常规的设置

            // "1 = 2" returns no rows but still gives the adapter the table schema, so NewRow has
            // every column and the command builder can generate the insert.
            if (this.taskOID == 0)
            {
                command.CommandText = "select * from con_scheduledtask where 1 = 2";
            }
            else
            {
                command.CommandText = "select * from con_scheduledtask where oid = " + this.taskOID.ToString();
            }

            DataSet dstmp = new DataSet();
            DbDataAdapter adp = _dbHelper.GetDataAdapter(command);
            DbCommandBuilder cmdbdr = _dbHelper.GetCommandBuilder(adp);
            adp.Fill(dstmp, "TbToUpdate");

            DataRow row;
            if (dstmp.Tables[0].Rows.Count > 0)
            {
                row = dstmp.Tables[0].Rows[0];
            }
            else
            {
                if (this.taskOID > 0)
                {
                    // An edited task whose row has vanished throws, and the catch rolls the
                    // transaction back.
                    throw new Exception("无法保存编辑，该任务可能已被其他用户删除。");
                }
                row = dstmp.Tables[0].NewRow();
            }

            ScheduledTask newTask = new ScheduledTask(false);
            // Only row is handed to the adapter, and newTask is bound to it through TaskRow.
            newTask.TaskRow = row;
            if (this.taskOID == 0)
            {
                // A new id is allocated before the properties are set, so the executor inserts
                // below can use newTask.TaskOID.
                newTask.TaskOID = PublicAssistant.NewObjectID("CON_SCHEDULEDTASK");
            }
            newTask.TaskType = 0;
            this.SetTaskProperties(newTask, true);

            string s = newTask.FormatSubject(DateTime.Now, 0);
            if (!string.IsNullOrEmpty(s))
            {
                // The formatted subject is measured in bytes of the system default encoding. Where
                // each Chinese character takes two bytes, 51 characters make 102 bytes and are
                // rejected.
                int n = Encoding.Default.GetByteCount(s);
                if (n > 100)
                {
                    throw new Exception("工作主题格式输入过长。");
                }
            }

            if (this.taskOID == 0)
            {
                // The new row joins the table only after the subject check, so an over-long
                // subject throws before anything is written.
                dstmp.Tables[0].Rows.Add(row);
            }

            adp.Update(dstmp, "TbToUpdate");

            if (this.taskOID > 0)
            {
                // Executors are replaced as a whole: the old rows are deleted and every list item
                // is inserted again, all in the same transaction.
                command.CommandText = string.Format("delete from con_scheduledtaskuser where taskoid = {0}", this.taskOID);
                command.ExecuteNonQuery();
            }

            foreach (ListItem oitem in this.listUsers.Items)
            {
                // The item value supplies two columns at once. For task 5 and value "12,34" the
                // statement inserts values (5, 12,34).
                command.CommandText = string.Format("insert into con_scheduledtaskuser(taskoid, useroid, postoid) values ({0}, {1})", newTask.TaskOID, oitem.Value);
                command.ExecuteNonQuery();
            }

            #endregion

            transaction.Commit();
            transaction = null;

            // taskOID is still 0 here for a new task, which chooses "添加" (add) over "修改" (edit).
            // The logged OID is the newly allocated one.
            PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务管理", "控制台", BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDTASK", taskOID == 0 ? "添加" : "修改", string.Format("OID={0}", newTask.TaskOID), null, null);


            if (this.taskOID == 0)
            {
                // From now on taskOID is in ViewState, so the next save updates this row. The
                // workflow link is locked just as it is for a loaded task.
                this.taskOID = newTask.TaskOID;

                lkbtnSelBiz.Text = "要启动的流程：";
                lkbtnSelBiz.Enabled = false;
                lkbtnSelBiz.OnClientClick = "";
            }

            bool confirmShown = false;
            // The prompt appears only for auto-draft tasks that drafted earlier today and whose
            // next run, after recalculation, is also later today. Otherwise a plain success alert
            // is shown.
            if (chkAutoDraft.Checked && (newTask.LastAutoDraftTime != DateTime.MinValue) && (newTask.NextTime != DateTime.MinValue))
            {
                if (newTask.LastAutoDraftTime.ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"))
                {
                    if ((newTask.NextTime.ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd")) && (newTask.NextTime > DateTime.Now))
                    {
                        ClientScript.RegisterStartupScript(base.GetType(), "confirmclearlastdraftJS", string.Format(NewAssistant.JSFormatString, string.Format("confirmclearlastdraft('{0}', '{1}')", newTask.NextTime.ToString("HH点mm分"), newTask.LastAutoDraftTime.ToString("HH点mm分"))));
                        confirmShown = true;
                    }
                }
            }

            if (!confirmShown)
            {
                base.Alert("保存成功。");
            }
        }
        catch (Exception ee)
        {
            // After Commit the transaction is null, so errors in logging or in the prompt logic do
            // not undo the save.
            if (transaction != null)
            {
                transaction.Rollback();
            }
            lbError.Text = ee.Message;
            base.Alert(ee.Message);
        }
        finally
        {
            if ((connection != null) && (connection.State == System.Data.ConnectionState.Open))
            {
                connection.Close();
            }
        }

        // This runs even after an error. After a first save the attachment controls become usable
        // because taskOID is now above 0.
        this.updateuistate();
    }

    #endregion

    #endregion

    #region Function part

    private string GetTaskAttachPath(string fileName)
    {
        // The task folder is normalised and given one trailing separator so the prefix test below
        // compares whole folder names.
        string folder = System.IO.Path.GetFullPath(string.Format(@"{0}\{1}", NewAssistant.TaskAttachRootFolder, taskOID)).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        string fn = System.IO.Path.GetFullPath(string.Format(@"{0}\{1}\{2}", NewAssistant.TaskAttachRootFolder, taskOID, fileName));
        // For example, "..\x.doc" resolves outside the task folder and gives null. An empty name
        // resolves to the folder itself, which is no longer than the prefix, and also gives null.
        if (!fn.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || (fn.Length <= folder.Length))
        {
            return null;
        }
        return fn;
    }

    /// <summary>
    /// Copies every control into the task, converting list items and dropdowns into the stored row
    /// formats. reCalculateNextTime is true only for save, so preview can compute the next time
    /// itself later.
    /// </summary>
    private void SetTaskProperties(ScheduledTask task, bool reCalculateNextTime)
    {
        task.BizOID = bizOID;

        task.UserPostOIDs3.Clear();
        string str = "";
        foreach (ListItem oitem in listUsers.Items)
        {
            long userOID = long.Parse(oitem.Value.Split(',')[0]);
            long postOID = long.Parse(oitem.Value.Split(',')[1]);
            str += userOID.ToString() + ",";
            task.UserPostOIDs3.Add(userOID, postOID);
        }
        // The executor ids are joined with commas and the trailing comma removed, for example
        // "12,34," becomes "12,34".
        task.UserOIDsInRow = str.TrimEnd(',');
        task.IsAnyUser = rdAnyUser.Checked;

        DateTime dt = DateTime.Parse(this.txtStartDate.Text);
        // The start date is taken from midnight and the end date runs to 23:59:59, so both days
        // are included. An empty end date is stored as DateTime.MinValue, meaning no end.
        dt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
        task.StartDate = dt;

        if (this.txtEndDate.Text != "")
        {
            dt = DateTime.Parse(this.txtEndDate.Text);
            dt = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
            task.EndDate = dt;
        }
        else
        {
            task.EndDate = DateTime.MinValue;
        }

        // Both parts are the zero-padded dropdown values, for example "08:05".
        task.TaskTimeInRow = string.Format("{0}:{1}", ddlHH.SelectedValue, ddlMin.SelectedValue);

        if (this.rdEveryDay.Checked)
        {
            task.IntervalType = 0;
            // The index, which is the count minus one, is stored; RestoreUI restores it through
            // IntervalIndex.
            task.IntervalsInRow = this.ddlEveryDayCount.SelectedIndex.ToString();
            task.MonthIntervalType = 0;
            task.MonthIntervalsInRow = null;
        }
        else if (this.rdEveryWeek.Checked)
        {
            task.IntervalType = 1;
            task.IntervalsInRow = this.ddlEveryWeekCount.SelectedIndex.ToString();
            task.MonthIntervalType = 0;
            task.MonthIntervalsInRow = null;
        }
        else
        {
            task.IntervalType = 2;
            task.IntervalsInRow = NewAssistant.GetListControlValString(this.chkListMonths, true);

            if (this.rdDayInMonth.Checked)
            {
                task.MonthIntervalType = 0;
                // The day index starts at 0, so the 1st of the month is stored as "0".
                task.MonthIntervalsInRow = this.ddlDayOfMonth.SelectedIndex.ToString();
            }
            else
            {
                task.MonthIntervalType = 1;
                // Stored as "which-week value,weekday name". The weekday values are the Chinese
                // item texts built in Page_Load.
                task.MonthIntervalsInRow = string.Format("{0},{1}", this.ddlMonthWhichWeek.SelectedValue, this.ddlMonthWeeks.SelectedValue);
            }
        }

        task.PassHoliday = chkPassHoliday.Checked;
        // The dropdown index is the stored state. RestoreUI maps back only states 0 and 1 and
        // shows anything else as index 0.
        task.State = this.ddlState.SelectedIndex;

        task.AutoDraft = this.chkAutoDraft.Checked;
        // Importance is the numeric value of the selected item. RestoreUI selects index
        // importance+1 for 0–2, which relies on the item order in the markup.
        task.WorkImportance = int.Parse(this.ddlWorkImportance.SelectedValue);
        task.SubjectFormat = this.txtSubjectFormat.Text;
        task.DraftOpinion = this.txtDraftOpinion.Text;
        task.TaskAttachs.Clear();
        foreach (ListItem oitem in this.listAttach.Items)
        {
            string fileName = oitem.Value;
            bool isReadonly = false;

            if (fileName.EndsWith("(只读)"))
            {
                isReadonly = true;
                fileName = fileName.Substring(0, fileName.Length - 4);
            }

            task.TaskAttachs.Add(new ScheduledTaskAttach(fileName, isReadonly));
        }

        task.MultiInstanceMode = chkMultiInstanceMode.Checked;

        task.ToDeptOIDsInRow = this.txtToDeptOIDs.Text;
        task.ToUserOIDsInRow = this.txtToUserOIDs.Text;

        // The advance-notice offset is stored as "days:hours:minutes", for example "1:2:30".
        task.PreInformTimeInRow = string.Format("{0}:{1}:{2}", this.ddlInformDay.SelectedValue, this.ddlInformHour.SelectedValue, this.ddlInformMinute.SelectedValue);
        task.PreInformMsg = this.txtInformIMContent.Text.Trim();
        task.PreInformInterval = 0;
        int n;
        // Text that does not parse yields 0, and a negative number is ignored, so the interval
        // stays 0 in both cases.
        int.TryParse(this.txtInformInterval.Text, out n);
        if (n >= 0)
        {
            task.PreInformInterval = n;
        }

        task.DelayMsg = this.txtDelayIMContent1.Text.Trim();
        // An empty overdue-user list is stored as null rather than an empty string.
        str = NewAssistant.GetListControlValString(this.listDelayUsers, false);
        if (str.Length > 0)
        {
            task.DelayUserOIDsInRow = str;
        }
        else
        {
            task.DelayUserOIDsInRow = null;
        }
        task.DelayMsg2 = this.txtDelayIMContent2.Text.Trim();

        task.SendSMS = chkSendSMS.Checked;
        task.SendEmail = chkSendEmail.Checked;

        // The creator and creation time are set only when empty. An edit loads the existing row,
        // so the original values are kept.
        if (task.CreatorOID == 0)
        {
            task.CreatorOID = NewAssistant.CurrentUserOID;
        }

        if (task.CreateTime == DateTime.MinValue)
        {
            task.CreateTime = DateTime.Now;
        }

        if (reCalculateNextTime)
        {
            task.NextTime = task.CalculateNextTime(DateTime.Now);
        }
    }

    private void RestoreUI(ScheduledTask task)
    {
        string str = "";
        int n;

        // Writes the "[oid]catalog\name" form from which getSelBiz takes the id between '[' and
        // ']'.
        this.txtBiz.Text = string.Format("[{0}]{1}\\{2}", task.BizOID, task.BizCatalogName, task.BizName);

        this.listUsers.Items.Clear();
        List<string> names = task.UserPostNameList;
        // Display names and user ids are read in parallel by position, and each user's post comes
        // from UserPostOIDs3. The items use the same "userOID,postOID" value as the add handlers.
        for (n = 0; n < task.UserOIDs.Length; n++)
        {
            ListItem Item = new ListItem(names[n], string.Format("{0},{1}", task.UserOIDs[n], task.UserPostOIDs3[task.UserOIDs[n]]));
            Item.Attributes["title"] = Item.Text;
            this.listUsers.Items.Add(Item);
        }

        this.rdAnyUser.Checked = task.IsAnyUser;
        this.rdAllUser.Checked = !this.rdAnyUser.Checked;

        this.txtStartDate.Text = task.StartDate.ToString("yyyy-MM-dd");
        this.txtEndDate.Text = "";
        if (task.EndDate != DateTime.MinValue)
        {
            this.txtEndDate.Text = task.EndDate.ToString("yyyy-MM-dd");
        }
        // The hour and minute are padded to match the dropdown values, so 7 selects "07".
        ddlHH.SelectedValue = task.TaskTimeH.ToString().PadLeft(2, '0');
        ddlMin.SelectedValue = task.TaskTimeM.ToString().PadLeft(2, '0');

        #region 恢复反馈设置

        if (task.IntervalType == 0)
        {
            this.rdEveryDay.Checked = true;
            this.rdEveryWeek.Checked = false;
            this.rdEveryMonth.Checked = false;
            // IntervalIndex is the saved SelectedIndex, so it selects the same count that was
            // picked.
            this.ddlEveryDayCount.SelectedIndex = task.IntervalIndex;
        }
        else if (task.IntervalType == 1)
        {
            this.rdEveryDay.Checked = false;
            this.rdEveryWeek.Checked = true;
            this.rdEveryMonth.Checked = false;
            this.ddlEveryWeekCount.SelectedIndex = task.IntervalIndex;
        }
        else
        {
            this.rdEveryDay.Checked = false;
            this.rdEveryWeek.Checked = false;
            this.rdEveryMonth.Checked = true;

            for (n = 0; n < this.chkListMonths.Items.Count; n++)
            {
                // Month item n is checked only when task.Months contains n+1.
                if (task.Months.Contains(n + 1))
                {
                    chkListMonths.Items[n].Selected = true;
                }
                else
                {
                    chkListMonths.Items[n].Selected = false;
                }
            }
            if (task.MonthIntervalType == 0)
            {
                this.rdDayInMonth.Checked = true;
                this.rdWeekInMonth.Checked = false;
                this.ddlDayOfMonth.SelectedIndex = task.MonthIntervalIndex1;
            }
            else
            {
                this.rdDayInMonth.Checked = false;
                this.rdWeekInMonth.Checked = true;
                this.ddlMonthWhichWeek.SelectedIndex = task.MonthIntervalIndex1;
                this.ddlMonthWeeks.SelectedIndex = task.MonthIntervalIndex2;
            }
        }

        #endregion

        this.chkPassHoliday.Checked = task.PassHoliday;

        this.ddlState.SelectedIndex = 0;
        if ((task.State >= 0) && (task.State <= 1))
        {
            this.ddlState.SelectedIndex = task.State;
        }

        this.chkAutoDraft.Checked = task.AutoDraft;

        if ((task.WorkImportance >= 0) && (task.WorkImportance <= 2))
        {
            // Importance 0–2 selects items 1–3; any other value falls back to item 0.
            this.ddlWorkImportance.SelectedIndex = task.WorkImportance + 1;
        }
        else
        {
            this.ddlWorkImportance.SelectedIndex = 0;
        }

        txtSubjectFormat.Text = task.SubjectFormat;
        txtDraftOpinion.Text = task.DraftOpinion;

        listAttach.Items.Clear();
        foreach (ScheduledTaskAttach attach in task.TaskAttachs)
        {
            string fn = attach.FileName;
            if (attach.IsReadOnly)
            {
                // The read-only suffix is added back here, the form that the download, remove and
                // save code strips again.
                fn += "(只读)";
            }
            ListItem Item = new ListItem(fn, fn);
            Item.Attributes["title"] = fn;
            listAttach.Items.Add(Item);
        }

        chkMultiInstanceMode.Checked = task.MultiInstanceMode;
        txtToDeptOIDs.Text = task.ToDeptOIDsInRow;
        txtToUserOIDs.Text = task.ToUserOIDsInRow;

        // Selection is by value, so each stored number has to exist among the items built in
        // Page_Load.
        ddlInformDay.SelectedValue = task.PreInformTimeD.ToString();
        ddlInformHour.SelectedValue = task.PreInformTimeH.ToString();
        ddlInformMinute.SelectedValue = task.PreInformTimeM.ToString();
        txtInformIMContent.Text = task.PreInformMsg;
        this.txtInformInterval.Text = task.PreInformInterval.ToString();
        txtDelayIMContent1.Text = task.DelayMsg;
        this.listDelayUsers.Items.Clear();
        foreach (long userOID in task.DelayUserOIDs)
        {
            str = userOID.ToString();
            if (task.DelayUserNames.ContainsKey(userOID))
            {
                str = task.DelayUserNames[userOID];
            }
            // A stored name such as "Dept\User" is shortened to "User". A backslash at the start
            // or end is left alone, and the id is shown when no name is stored.
            n = str.IndexOf("\\");
            if ((n > 0) && (n < str.Length - 1))
            {
                str = str.Substring(n + 1);
            }
            ListItem Item = new ListItem(str, userOID.ToString());
            Item.Attributes["title"] = Item.Text;
            this.listDelayUsers.Items.Add(Item);
        }
        txtDelayIMContent2.Text = task.DelayMsg2;

        chkSendSMS.Checked = task.SendSMS;
        chkSendEmail.Checked = task.SendEmail;
    }

    private void updateuistate()
    {
        // Testing needs a saved auto-draft task that is not in one-draft-per-recipient mode.
        this.btnTest.Enabled = (taskOID > 0) && chkAutoDraft.Checked && (!chkMultiInstanceMode.Checked);

        this.ddlWorkImportance.Enabled = chkAutoDraft.Checked;
        this.ddlInsertFMTSubjectFormat.Enabled = chkAutoDraft.Checked;
        this.txtSubjectFormat.Enabled = chkAutoDraft.Checked;

        this.txtDraftOpinion.Enabled = chkAutoDraft.Checked;

        // Attachments are stored in a folder named after the task id, so they stay disabled until
        // the task has been saved.
        this.btnAddAttach.Enabled = (taskOID > 0) && chkAutoDraft.Checked;
        this.btnRemoveAttach.Enabled = (taskOID > 0) && chkAutoDraft.Checked;
        this.btnDownloadAttach.Enabled = (taskOID > 0) && chkAutoDraft.Checked;
        this.listAttach.Enabled = (taskOID > 0) && chkAutoDraft.Checked;

        this.chkMultiInstanceMode.Enabled = chkAutoDraft.Checked;
        this.btnSelToDepts.Enabled = chkAutoDraft.Checked && chkMultiInstanceMode.Checked;
        this.btnSelToUsers.Enabled = chkAutoDraft.Checked && chkMultiInstanceMode.Checked;

        this.ddlInsertFMTInformIMContent.Enabled = (bizOID > 0) && (listUsers.Items.Count > 0);
        // Overdue notices and their users apply only to tasks that are not drafted automatically,
        // and only once a workflow and at least one executor exist. The controls below all follow
        // this one flag.
        ddlInsertFMTDelayIMContent1.Enabled = (bizOID > 0) && (listUsers.Items.Count > 0) && (!chkAutoDraft.Checked);
        btnGenDelayIMContent1.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        txtDelayIMContent1.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        btnAddDelayUser.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        btnRemoveDelayUser.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        listDelayUsers.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        ddlInsertFMTDelayIMContent2.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        btnGenDelayIMContent2.Enabled = ddlInsertFMTDelayIMContent1.Enabled;
        txtDelayIMContent2.Enabled = ddlInsertFMTDelayIMContent1.Enabled;

        if (taskOID > 0)
        {
            lbAttach.Enabled = true;
            lbAttach.Text = "要自动上传的附件：";
        }
        else
        {
            // Before the first save, the label tells auto-draft users to save first, since
            // attachments cannot be added yet.
            if (chkAutoDraft.Checked)
            {
                lbAttach.Enabled = false;
                lbAttach.Text = "要自动上传的附件(要添加附件，请先保存)：";
            }
            else
            {
                lbAttach.Enabled = true;
                lbAttach.Text = "要自动上传的附件：";
            }
        }
    }

    /// <summary>
    /// Not kept in ViewState. It is 0 until getSelBiz parses txtBiz on the current request.
    /// </summary>
    protected long bizOID = 0;
    private void getSelBiz()
    {
        bizOID = 0;
        if (this.txtBiz.Text != "")
        {
            try
            {
                // Takes the text between the first character and ']': "[123]a\b" gives 123. If
                // there is no ']', IndexOf returns -1, Substring throws and bizOID stays 0.
                bizOID = long.Parse(this.txtBiz.Text.Substring(1, this.txtBiz.Text.IndexOf("]") - 1));
            }
            catch {}
        }
    }

    /// <summary>
    /// Returns the first problem found as a message, or null when the input is acceptable. It also
    /// normalises the subject and opinion boxes, which save and preview then read.
    /// </summary>
    private string checkall()
    {
        if ((bizOID == 0) || (txtBiz.Text == ""))
        {
            return "未选择流程。";
        }

        if (this.listUsers.Items.Count == 0)
        {
            return "未选择执行人。";
        }

        if (rdEveryMonth.Checked)
        {
            bool haschecked = false;
            foreach (ListItem oitem in this.chkListMonths.Items)
            {
                if (oitem.Selected)
                {
                    haschecked = true;
                    break;
                }
            }
            if (!haschecked)
            {
                return "至少选择一个月份。";
            }
        }

        if (this.txtStartDate.Text == "")
        {
            return "请设置起始日期(终止日期可以不设)。";
        }

        // DateTime.Parse throws on text that is not a date; both callers catch it and show the
        // message.
        DateTime dt = DateTime.Parse(this.txtStartDate.Text);
        dt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
        DateTime edt = DateTime.MinValue;
        if (this.txtEndDate.Text != "")
        {
            edt = DateTime.Parse(this.txtEndDate.Text);
            edt = new DateTime(edt.Year, edt.Month, edt.Day, 23, 59, 59);
            // The end date counts up to 23:59:59, so an end date of today passes the "not before
            // now" check for the rest of the day.
            if ((edt <= dt) || (edt < DateTime.Now))
            {
                return "终止日期要大于起始日期，且不能小于今日。\r\n也可不设终止日期。";
            }
        }

        // Line breaks are removed from the subject completely, while the opinion keeps its inner
        // line breaks and loses only those at the ends.
        txtSubjectFormat.Text = txtSubjectFormat.Text.Replace("\r", "").Replace("\n", "").Trim();

        this.txtDraftOpinion.Text = this.txtDraftOpinion.Text.TrimStart('\r', '\n').TrimEnd('\r', '\n').Trim();
        // The opinion is limited to 500 bytes in the system default encoding.
        if ((txtDraftOpinion.Text != "") && (Encoding.Default.GetByteCount(txtDraftOpinion.Text) > 500))
        {
            return "工作要求输入过长。";
        }

        if (chkAutoDraft.Checked)
        {
            // An automatic draft can only use the "any one executor" mode, not "every executor".
            if (rdAllUser.Checked)
            {
                return "自动发起时，不支持“所有用户都得发起”选项。";
            }
            if (chkMultiInstanceMode.Checked && (txtToDeptOIDs.Text == "") && (txtToUserOIDs.Text == ""))
            {
                return "选中“为每个接收人各发起一份业务”时，必须设置接收部门或接收人。";
            }
        }

        return null;
    }

    /// <summary>
    /// Maps 1–12 to Chinese numerals for the month and weekday labels. With isweek set, 7 becomes 日
    /// for Sunday, and any other number yields an empty string.
    /// </summary>
    private string inttochs(int n, bool isweek)
    {
        switch (n)
        {
            case 1: return "一";
            case 2: return "二";
            case 3: return "三";
            case 4: return "四";
            case 5: return "五";
            case 6: return "六";
            case 7: return isweek ? "日" : "七";
            case 8: return "八";
            case 9: return "九";
            case 10: return "十";
            case 11: return "十一";
            case 12: return "十二";
            default: return "";
        }
    }

    /// <summary>
    /// Runs the task once through the site's exectask endpoint. It returns null on success, or an
    /// error message from the reply or from an exception.
    /// </summary>
    private string TestTask(long taskOID, bool sendSMS, bool doNotSubmit)
    {
        try
        {
            string urlbase = Utility.ECOWebRootFullUrl;
            if (urlbase == "")
            {
                // An empty site address makes every test fail with this configuration message.
                throw new Exception("参数配置错误：找不到 Web 站点地址。");
            }
            urlbase = string.Format("{0}/asyncutl/utl.aspx?cmd=exectask", urlbase);

            ScheduledTask task = ScheduledTasks.GetScheduledTask(taskOID);
            if (task == null)
            {
                throw new Exception("找不到该任务。");
            }
            DateTime tt = DateTime.Now;
            long userOID = 0;
            long postOID = 0;
            string userName = "";
            string postName = "";
            DatabaseHelper helper = new DatabaseHelper();
            int i = 0;
            long[] oids = task.UserOIDs;
            // With several executors, the first user whose offjoboid is DB null is chosen.
            // ExecuteScalar returning null for a missing user row does not count as a match.
            if (oids.Length > 1)
            {
                for (i = 0; i < oids.Length; i++)
                {
                    object v = helper.ExecuteScalar(string.Format("select t.offjoboid from eng_user t where t.oid = {0}", oids[i]));
                    if (v == DBNull.Value)
                    {
                        userOID = oids[i];
                        break;
                    }
                }
            }
            // When no executor matched, the first one is used and i is reset to 0. The loop
            // otherwise leaves i equal to the array length, outside the name list.
            if ((userOID == 0) && (oids.Length > 0))
            {
                userOID = oids[0];
                i = 0;
            }
            if ((userOID > 0) && task.UserPostOIDs3.ContainsKey(userOID))
            {
                postOID = task.UserPostOIDs3[userOID];
            }
            // Failure follows when there are no executors or the chosen user has no post recorded.
            if ((userOID <= 0) || (postOID <= 0))
            {
                throw new Exception("找不到计划任务自动发起所需执行人及其岗位。");
            }
            userName = userOID.ToString();
            if (task.UserNames3.ContainsKey(userOID))
            {
                userName = task.UserNames3[userOID];
            }
            postName = userOID.ToString();
            List<string> lst = task.UserPostNameList;
            // The post display name comes from the entry at the chosen executor's position, and
            // falls back to the user id text.
            if ((lst.Count > 0) && (i >= 0) && (i < lst.Count))
            {
                postName = lst[i];
            }
            // The time and names are escaped with ReplaceQueryValues before going into the form
            // body, and the test flag is always sent as 0.
            string data = string.Format("task={0}&time={1}&user={2}&post={3}&username={4}&userpostname={5}&sms={6}&notsubmit={7}&test=0", taskOID, Utility.ReplaceQueryValues(tt.ToString("yyyy-MM-dd HH:mm:ss")), userOID, postOID, Utility.ReplaceQueryValues(userName), Utility.ReplaceQueryValues(postName), sendSMS ? 1 : 0, doNotSubmit ? 1 : 0);
            int st = -1;
            string errCode = "";

            // The body is encoded with the system default encoding. The status and error code
            // returned by reference are not examined afterwards.
            string text = BaseHelper.SendHttpRequest(urlbase, this._cookie, null, null, null, Encoding.Default.GetBytes(data), Encoding.Default, ref st, ref errCode);
            if (text == null)
            {
                text = "";
            }

            long rtiOID = 0;
            string str = "";
            // A reply starting with "1" means success, optionally followed by "_id". str stays
            // empty and the method returns null.
            if (text.StartsWith("1"))
            {
                string[] ss = text.Split('_');
                if (ss.Length > 1)
                {
                    long.TryParse(ss[1], out rtiOID);
                }
            }
            else if (text.StartsWith("0"))
            {
                if (text.StartsWith("0_"))
                {
                    string[] ss = text.Split('_');
                    if (ss.Length > 1)
                    {
                        long.TryParse(ss[1], out rtiOID);
                    }

                    // For example, "0_77_bad" gives the prefix "0_77_" and the message "bad". A
                    // bare "0msg" reply gives "msg".
                    string qz = "0_" + rtiOID + "_";
                    str = "";
                    if (text.Length > qz.Length)
                    {
                        str = text.Substring(qz.Length);
                    }
                }
                else
                {
                    if (text.Length > 1)
                    {
                        str = text.Substring(1);
                    }
                }

                if (str.Trim() == "")
                {
                    str = "(错误未知)";
                }
            }
            else
            {
                // Any other reply, including an empty one, is treated as the error text, and a
                // blank reply becomes "(错误未知)".
                str = text;
                if (str.Trim() == "")
                {
                    str = "(错误未知)";
                }
            }

            if (str != "")
            {
                return str;
            }
        }
        catch (Exception ee)
        {
            // Exceptions are returned as messages rather than thrown, so btnTest reports them as a
            // failed test.
            return ee.Message;
        }
        return null;
    }
    #endregion
}

/*
 * Shows the trace of one workflow process as a grid, one row per assignment. Page_Load reads the
 * query flags, loads the process through HandlerBll and stops with the business error if none is
 * found. Otherwise it sets up the subject and limit links and calls TranceDateBind. TranceDateBind
 * fills formatedDT and collects the running activities into runningActs before binding. Binding
 * raises GvWorkFlowDetial_RowDataBound for each row, which uses proc, cfg, vCurUserOID and
 * runningActs to style the row and to choose its edit-limit, urging and cancel links.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Collections.Generic;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Utility;
using norviNia.Web.Common.DisplayFmtEngine;
using norviNia.Web.Common.MetaFmtEl;
using norviNia.Web.Common.SysBizInfo;

using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;

public partial class WorkWatch_WorkFlowMainDetial : BasePage
{
    /// <summary>
    /// Filled from the UserOid parameter in Page_Load and compared with each row's PerformerOID, so
    /// no urging link is offered on the current user's own assignment.
    /// </summary>
    private String vCurUserOID = "";
    /// <summary>
    /// Read by the page markup; Page_Load sets it to "none" when the page is opened with infrm=1.
    /// </summary>
    protected string subjectDisplay = "inline";

    /// <summary>
    /// The null check in JudgeShowAssign covers a call made before Page_Load assigns this field.
    /// </summary>
    private SysBizString cfg;
    /// <summary>
    /// RowDataBound dereferences this without a null check; that holds because Page_Load returns
    /// before binding when getproc yields null.
    /// </summary>
    private Process proc;

    #region Binding Method
    /// <summary>
    /// Distinct OIDs of activities still being handled. A count above one means parallel activities
    /// exist, which is the precondition for offering a cancel link.
    /// </summary>
    List<long> runningActs = new List<long>();
    /// <summary>
    /// Rebuilt on every request, postbacks included, since runningActs starts empty each time.
    /// </summary>
    private void TranceDateBind(long vProcessOid, ProcessState procState)
    {
        CurWorkBll handlerbll = new CurWorkBll();
        formatedDT = handlerbll.GetTraceEntryList(vProcessOid, procState);
        if (procState == ProcessState.Running)
        {
            long actOID;
            AssignmentState assState;
            ActivityState actState;
            foreach (DataRow row in formatedDT.Rows)
            {
                actOID = Convert.ToInt64(row["ActivityOID"].ToString());
                // Rows lacking either state are skipped and never count as running.
                if (row["AssignState"] != DBNull.Value && row["ActState"] != DBNull.Value)
                {
                    assState = (AssignmentState)row["AssignState"];
                    actState = (ActivityState)row["ActState"];

                    //获取当前正在运行的环节
                    if (actState == ActivityState.Running)
                    {
                        // Only waiting or countersign-launched assignments mark the activity as
                        // running. Two such rows for activity 7 still add 7 once, because of the
                        // Contains check.
                        if (assState == AssignmentState.WaitingHandling || assState == AssignmentState.LaunchedAndCountersigned)
                        {
                            if (!runningActs.Contains(actOID))
                                runningActs.Add(actOID);
                        }
                    }
                }
            }
        }

        // Binding triggers RowDataBound, which reads runningActs, so the list must be complete
        // before this call.
        PageGridViewBind(GvWorkFlowDetial, formatedDT);
    }

    /// <summary>
    /// When ShowAssignOID is "1", returns the assignment, activity and process OIDs joined by
    /// commas, e.g. "12,34,56"; otherwise an empty string. procOID is 0 if the proc parameter did
    /// not parse.
    /// </summary>
    protected string JudgeShowAssign(object vAssignOID, object vActivtyOID)
    {
        if (cfg == null)
            cfg = SysBizString.Instance;

        if (cfg.ShowAssignOID == "1")
            return vAssignOID.ToString() + "," + vActivtyOID.ToString() + "," + procOID.ToString();

        return "";
    }
    #endregion

    #region Page Event
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response at once keeps a stale trace from being served from cache.
        Response.Cache.SetExpires(DateTime.Now);
        vCurUserOID = GetParaValueAndJudge("UserOid");

        cfg = SysBizString.Instance;

        // TryParse leaves 0 when the parameter is missing or invalid, so the viewer is then
        // treated as not a monitor.
        int.TryParse(Request.QueryString["ismonitor"], out ismonitor);

        int.TryParse(Request.QueryString["infrm"], out isinfrm);
        if (isinfrm == 1)
        {
            subjectDisplay = "none";
        }

        // A missing or invalid proc parameter leaves procOID at 0, and getproc decides what that
        // yields.
        long.TryParse(Request.QueryString["proc"], out procOID);
        HandlerBll bll = new HandlerBll();
        proc = bll.getproc(procOID);
        if (proc == null)
        {
            // Clearing first keeps only the error text in the response; the return skips all
            // binding.
            Response.Clear();
            Response.Write(bll.Error);
            return;
        }

        // Subject and hidden fields are filled only on the first request; postbacks rely on the
        // controls keeping these values.
        if (!IsPostBack)
        {
            hlSubject.Text = string.Format("工作主题：{0}", NewAssistant.ReplaceForInnerText(proc.Subject));
            // The process diagram link is offered only when the process has a business definition.
            if (proc.BizOID > 0)
            {
                hlSubject.ToolTip = "点击查看流程图示";
                hlSubject.NavigateUrl = string.Format("javascript:ShowProcImg({0});", proc.Oid);
            }

            hidProcessOID.Value = procOID.ToString();
            hidTitle.Value = proc.Subject;
        }
        else
        {
            if (isinfrm == 1)
            {
                // A postback inside a frame may have changed a limit, so the client script
                // onlmtmaychanged() is registered to run.
                string js = string.Format(NewAssistant.JSFormatString, "onlmtmaychanged();");
                ClientScript.RegisterClientScriptBlock(GetType(), "lmtmaychangedJS", js);
            }
        }

        hlProcLmt.CssClass = "link";
        TranceDateBind(procOID, proc.State);
        // DateTime.MinValue stands for a process with no limit date.
        if (proc.LimitDate == DateTime.MinValue)
        {
            if ((proc.BizOID > 0) || cfg.FreeTimeLimitEnabled)
            {
                //判断该默认屏是否设置了可编辑时限的权限
                if (NewAssistant.IsCurrentUserCanModifyLimitDate) {
                    // With no limit date, the tip text shows "不限" in place of a date.
                    hlProcLmt.Text = string.Format(cfg.ProcDelayedTipFmt2, "不限");
                } else {
                    hlProcLmt.Visible = false;
                }
            }
            else
                hlProcLmt.Visible = false;
        }
        else
        {
            // Kept as the shown text if TimeLimitUIFormat makes ToString throw.
            string strlmt = "[格式异常]";
            try
            {
                strlmt = proc.LimitDate.ToString(cfg.TimeLimitUIFormat);
            }
            catch { }
            hlProcLmt.Text = string.Format(cfg.ProcDelayedTipFmt2, strlmt);

            if (proc.IsDelayed)
                hlProcLmt.CssClass = "red";
        }
        //详细页中不支持修改流程办理时限
        hlProcLmt.Visible = false;

        // 处理意见这一列只有正在办理的工作才有
        if (proc.State != ProcessState.Running)
        {
            // Depends on the opinion column being last in the grid markup.
            GvWorkFlowDetial.Columns[GvWorkFlowDetial.Columns.Count - 1].Visible = false;
        }

        // 是否显示延迟时间这一列
        if (!NewAssistant.ParseConfigBoolean("TotalizeDelayedTime", true))
        {
            // Depends on the delay-time column being fifth from the end; the setting defaults to
            // true, so the column is shown unless it is configured off.
            GvWorkFlowDetial.Columns[GvWorkFlowDetial.Columns.Count - 5].Visible = false;
        }

        // Column 1 holds business attributes, which have no meaning without a business definition.
        if (proc.BizOID == 0)
        {
            //业务属性也不显示
            GvWorkFlowDetial.Columns[1].Visible = false;
        }

    }
    #endregion

    #region GridView Event
    protected void GvWorkFlowDetial_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Row coloring is applied to every row type, headers included, before the data-row check.
        base.ChangeRowColor(e);

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //取出本行数据
            DataRowView drv = (DataRowView)e.Row.DataItem;


            // Bolds the row of the assignment named by the hlassign parameter; with no parameter
            // nothing matches.
            if (drv["AssignOID"].ToString() == Request.QueryString["hlassign"])
            {
                foreach (TableCell cell in e.Row.Cells)
                    cell.CssClass = "boldtxt";
            }


            //取出行记录各项值
            AssignmentState assState = AssignmentState.Unknown;
            // A null state stays Unknown, which fails every later state test, so such rows get no
            // action links.
            if (drv["AssignState"] != DBNull.Value)
                assState = (AssignmentState)drv["AssignState"];

            ActivityState actState = ActivityState.Unknown;
            if (drv["ActState"] != DBNull.Value)
                actState = (ActivityState)drv["ActState"];


            //状态列
            if (actState == ActivityState.Completed && (long)drv["ActCancelUserOID"] > 0)
            {
                //是活动撤消事件
                HyperLink hlState = (HyperLink)e.Row.FindControl("hlState");
                // A completed activity with a cancelling user above 0 was cancelled, so its state
                // links to the cancel details.
                hlState.ToolTip = "点击查看取消信息";
                hlState.NavigateUrl = string.Format("javascript:viewactcancelinfo({0})", drv["AssignOID"]);
            }

            //办理人列
            HyperLink hlPerformer = (HyperLink)e.Row.FindControl("hlPerformer");
            hlPerformer.Text = drv["Performer"].ToString().Trim();

            //使用图标提示是否是代办任务
            hlPerformer.NavigateUrl = string.Format("javascript:winopenCurWork({0});", drv["AssignOID"]);
            // A non-empty consigner marks a delegated task with the weituohref style, and column 2
            // shows the consigner as a tooltip.
            string consigner = drv["Consigner"].ToString().Trim();
            if (consigner.Length > 0)
            {
                hlPerformer.CssClass = "weituohref";
                e.Row.Cells[2].ToolTip = consigner;
            }

            //办理时限列
            HyperLink hlActLmt = (HyperLink)e.Row.FindControl("hlActLmt");
            hlActLmt.Text = drv["LimitTime"].ToString();

            // Delay is highlighted only while the activity is running or suspended; finished rows
            // keep the normal style.
            if (actState == ActivityState.Running || actState == ActivityState.TemporarySuspended)
            {
                if ((bool)drv["IsDelayed"])
                    hlActLmt.CssClass = "red";
            }

            // Edit-limit links need a business process or free limits, the edit permission, a
            // running process, a running or suspended activity and a pending assignment; any other
            // assignment state falls through the switch with no link.
            if ((proc.BizOID > 0) || cfg.FreeTimeLimitEnabled)
            {
                //判断该默认屏是否设置了可编辑时限的权限
                if (NewAssistant.IsCurrentUserCanModifyLimitDate && proc.State == ProcessState.Running)
                {
                    //被代理撤消的工作或申请不可修改时限
                    if (actState == ActivityState.Running || actState == ActivityState.TemporarySuspended)
                    {
                        switch (assState)
                        {
                            case AssignmentState.WaitingHandling:
                            case AssignmentState.LaunchedAndCountersigned:
                            case AssignmentState.LaunchedAndConsigned:
                                hlActLmt.NavigateUrl = string.Format("javascript:modifyactlmtdt({0});", drv["AssignOID"]);
                                hlActLmt.ToolTip = "点击修改环节办理时限";
                                break;
                        }
                    }

                }
            }

            Label lbActivityName = (Label)e.Row.FindControl("lbActivityName");

            //延迟原因列
            Label lbDelayReason = (Label)e.Row.FindControl("lbDelayReason");

            //处理意见列
            Label lbOpinion = (Label)e.Row.FindControl("lbOpinion");

            string activityName = drv["ActivityName"].ToString().Trim();
            string delayReason = drv["DelayReason"].ToString().Trim();
            string opinion = drv["Opinion"].ToString().Trim();

            //环节名称
            if (activityName.Length > 0)
            {
                lbActivityName.ToolTip = activityName;
                // Cuts to 30 bytes and adds "…" only when characters were dropped. The angle
                // brackets are escaped because the Label text is rendered as HTML.
                string ms = BaseHelper.GetSubStringByByteLen(activityName, 0, 30);
                if (ms.Length < activityName.Length)
                    ms += "…";
                lbActivityName.Text = ms.Replace("<", "&lt;").Replace(">", "&gt;");
                // Clicking the activity name is wired up only for processes with a business
                // definition.
                if (proc.BizOID > 0)
                {
                    lbActivityName.Attributes["onclick"] = string.Format("viewactinfo({0})", drv["ActivityOID"]);

                    lbActivityName.CssClass = "hreflabel2";
                }
            }

            //延迟原因
            if (delayReason.Length > 0)
            {
                lbDelayReason.ToolTip = delayReason;
                // Same truncation and escaping as the activity name, at 10 bytes.
                string leftDelayereason = BaseHelper.GetSubStringByByteLen(delayReason, 0, 10);
                if (leftDelayereason.Length < delayReason.Length)
                    leftDelayereason += "…";
                lbDelayReason.Text = leftDelayereason.Replace("<", "&lt;").Replace(">", "&gt;");
                lbDelayReason.Attributes["onclick"] = "viewtitle('查看延迟原因', this)";
                lbDelayReason.CssClass = "hreflabel2";
            }

            //处理意见
            if (opinion.Length > 0)
            {
                lbOpinion.ToolTip = opinion;
                // Same truncation and escaping, at 50 bytes.
                string ms = BaseHelper.GetSubStringByByteLen(opinion, 0, 50);
                if (ms.Length < opinion.Length)
                    ms += "…";
                lbOpinion.Text = ms.Replace("<", "&lt;").Replace(">", "&gt;");
                lbOpinion.Attributes["onclick"] = "viewtitle('查看处理意见', this)";
                lbOpinion.CssClass = "hreflabel2";
            }

            //往办链接
            HyperLink hlDuBan = (HyperLink)e.Row.FindControl("hlDuBan");
            // The urging link appears only on pending assignments of a running activity in a
            // running process, held by someone other than the current user; the performer name is
            // JavaScript-encoded for the quoted argument.
            if (proc.State == ProcessState.Running)
            {
                if (actState == ActivityState.Running || actState == ActivityState.TemporarySuspended)
                {
                    switch (assState)
                    {
                        case AssignmentState.WaitingHandling:
                        case AssignmentState.LaunchedAndCountersigned:
                        case AssignmentState.LaunchedAndConsigned:
                            if (drv["PerformerOID"].ToString() != vCurUserOID)
                            {
                                hlDuBan.Visible = true;
                                hlDuBan.Attributes["onclick"] = string.Format("winopenSendHastn({0}, '{1}', {2});", drv["PerformerOID"], HttpUtility.JavaScriptStringEncode(drv["Performer"].ToString()), drv["AssignOID"]);
                            }
                            break;
                    }
                }
            }

            //环节取消链接
            HyperLink hlCancel = (HyperLink)e.Row.FindControl("hlCancel");
            //配置文件有要求的情况下
            if (NewAssistant.ParseConfigBoolean("EnableActivityCancel", false) && proc.State == ProcessState.Running)
            {
                //判断当前活动是否为办理中
                if (actState == ActivityState.Running)
                {
                    //判断当前办理人是否处于办理中或者办理中会签状态
                    if (assState == AssignmentState.WaitingHandling || assState == AssignmentState.LaunchedAndCountersigned)
                    {
                        //是否存在并列的活动
                        if (runningActs.Count > 1)
                        {
                            // Monitor, initiator and performer roles are treated as exclusive. A
                            // monitor is governed by AllowMonitorCancelProcess alone; anyone else
                            // qualifies as initiator or, when not the initiator, as performer.
                            bool showCancelLink = false;
                            #region 判断当前是否有权限对该环节进行取消

                            //注：监控者、发起人、办理人互斥，判断时用的合集
                            if (ismonitor == 1)
                            {
                                showCancelLink = cfg.AllowMonitorCancelProcess;
                            }
                            else
                            {
                                showCancelLink = ((cfg.AllowInitiatorCancelProcess && proc.InitiatorOID == NewAssistant.CurrentUserOID)
                                || (cfg.AllowPerformerCancelProcess && proc.InitiatorOID != NewAssistant.CurrentUserOID && true));
                            }
                            #endregion

                            //遍历判断所有办理人的环节状态，有一个办理人不处于办理时则不满足环节取消要求
                            if (showCancelLink)
                            {
                                // A single other performer who is not still waiting or
                                // countersigning withdraws the link.
                                foreach (Performer per in (PerformerList)drv["OtherPerformers"])
                                {
                                    if (per.Action != AssignmentState.WaitingHandling && per.Action != AssignmentState.LaunchedAndCountersigned)
                                    {
                                        showCancelLink = false;
                                        break;
                                    }
                                }
                            }
                            //如果条件满足
                            if (showCancelLink)
                            {
                                // The arguments are the assignment OID, the performer count (the
                                // others plus this one) and the line breaks in the activity name.
                                // "A\r\nB\r\nC" is 7 characters against 3 without CRLF, giving
                                // (7-3)/2 = 2.
                                hlCancel.Visible = true;

                                //最后一个参数为当前活动的换行数目
                                hlCancel.NavigateUrl = string.Format("javascript:oncancelact({0}, {1}, {2});"
                                                   , drv["AssignOID"]
                                                   , ((PerformerList)drv["OtherPerformers"]).Count + 1
                                                    , (activityName.Length - activityName.Replace("\r\n", "").Length) / 2);
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 表达式引擎相关
    /// <summary>
    /// 注意：必须作为页面的成员变量存在，不可作为函数的局部变量！此变量不可用“ViewState”保存！
    /// </summary>
    private DataTable formatedDT;
    /// <summary>
    /// 是否为监控者
    /// </summary>
    protected int ismonitor;

    /// <summary>
    /// Set from the infrm parameter; 1 means the page runs inside a frame.
    /// </summary>
    protected int isinfrm;
    /// <summary>
    /// Parsed from the proc parameter in Page_Load and reused by JudgeShowAssign.
    /// </summary>
    protected long procOID;

    #endregion
}

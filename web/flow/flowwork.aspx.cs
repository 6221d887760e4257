/*
 * Searches workflow process records through a web API, shows them in a paged list control, and
 * exports matching records to an Excel file. A search or pager click reads the filter controls and
 * hands them to run, which posts the filter to Process/Get, posts the returned IDs to
 * Process/GetProcessInfo for detail rows and the total, then feeds procListCtrl and SaveSubjects.
 * Between postbacks the query lives only in the page controls; run rewrites the date boxes so
 * later paging parses the same text. Export sends its own Process/Get request, fills a 13-column
 * DataTable row by row, stops at NewAssistant.maxExportRows, and otherwise writes the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.GenericReportEngine;
using Resources;
using norviNia.Core.Model;
using norviNia.Core.Model.CollectionModels;
using norviNia.Core.Model.MergedModels;
using norviNia.Web.Business.LogicObjects.Workflow;
using norviNia.Web.Business.ViewModels;


public partial class flow_flowwork : System.Web.UI.Page
{
    /// <summary>
    /// 20 * 60 evaluates to 1200, well inside short's upper limit of 32767.
    /// </summary>
    public short iSubjectTimeout = 20 * 60;

    /// <summary>
    /// 当前检索到的流程记录数（供页面导出脚本使用）
    /// </summary>
    protected int procCount;

    /// <summary>
    /// 是否仅查询自己的工作
    /// </summary>
    protected FilterParticipationType participationType
    {
        // The checkbox is read on every access, so the value always follows the state posted back
        // in the current request.
        get { return this.chkWaitOrAcceptedOnly.Checked ? FilterParticipationType.RelatedOnly : FilterParticipationType.Any; }
    }

    #region ***** 事件方法 *****

    /// <summary>
    /// 进行检索调用的方法
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // 带日、时、分、秒的日期
        DateTime dtStart, dtEnd;
        // Appending a time to the bare date text makes the range run from midnight of the start
        // day through the last second of the end day. Both days are included.
        if (!DateTime.TryParse(txtStartDate.Text.Trim() + " 0:0:0", out dtStart))
        {
            // Returning here means no API request is sent when either date fails to parse.
            WebUtil.AlertInAjaxPage(MultiLanguageResource.StrTip_IllegalDateFormat);
            return;
        }
        if (!DateTime.TryParse(txtEndDate.Text.Trim() + " 23:59:59", out dtEnd))
        {
            WebUtil.AlertInAjaxPage(MultiLanguageResource.StrTip_IllegalDateFormat);
            return;
        }

        string _txtSubject = txtSubject.Text.Trim();
        // Convert.ToInt16 throws if the selected value is not a numeric string within short's
        // range.
        short _importance = Convert.ToInt16(ddlWorkImportance.SelectedValue);
        //是否仅查询自己的工作（1：自己的工作 0：全部工作）
        FilterParticipationType participationType = this.chkWaitOrAcceptedOnly.Checked ? FilterParticipationType.RelatedOnly : FilterParticipationType.Any;
        // A new search passes a null page index, which run sends to the API as -1.
        run(null, ddlVers.SelectedValue, _txtSubject, rdlistStates.SelectedValue, dtStart, dtEnd, _importance, participationType);
    }
    /// <summary>
    /// 本人或本部门的流程列表数据绑定方法
    /// 如果pageindex=-1，表示加载最后一页
    /// </summary>
    private void run(int? pageIndex, object vers, string subject, object states, DateTime dtStart, DateTime dtEnd, short importance, FilterParticipationType participationType)
    {
        // Both boxes are rewritten from the parsed dates, so a paging postback later re-parses the
        // same normalized text.
        this.txtStartDate.Text = dtStart.SafeFormat(false);
        this.txtEndDate.Text = dtEnd.SafeFormat(false);


        int totalRecords;
        IEnumerable<MB_CM_PROCESS> result;
        HttpClient client;
        // The URL carries the page index, with null written as -1, followed by int.MaxValue.
        client = new HttpClient(UtilConstants.BASEAPIURL + "Process/Get/" + (pageIndex == null ? "-1" : pageIndex.ToString()) + "/" + int.MaxValue);
        // changeTime packs both bounds into one space-separated string with a trailing space. The
        // export filter builds the same string without that trailing space.
        var filter = new
        {
            versionList = vers.ToString(),
            subjectLike = subject,
            stateList = states.ToString(),
            changeTime = dtStart.SafeFormat() + " " + dtEnd.SafeFormat() + " ",
            workImportance = importance,
            participationType = participationType,
            viewType = ""

        };
        var orderBy = "";
        // Escaping an empty string yields an empty string, so orderBy is sent as an empty
        // parameter.
        orderBy = Uri.EscapeDataString(orderBy);
        client.Parameters.Add("orderBy", orderBy);

        client.CallTypeHeader = norviNia.Core.Utilities.CallType.LIST;
        client.ContentType = "application/json";
        result = client.Post<IEnumerable<MB_CM_PROCESS>>(filter);
        DataTable dt=null;
        // A null or empty result skips the detail request and sets the total to zero.
        if (result != null && result.Count() > 0)
        {
            // The IDs are joined as a quoted, comma-separated list. For example, IDs p1 and p2
            // become 'p1','p2'.
            string ids = "";
            int k=0;
            foreach (MB_CM_PROCESS process in result)
            {
                if (k > 0)
                    ids += ",";
                ids += "'" + process.PROCESS_ID + "'";
                k += 1;
            }
            client = new HttpClient(UtilConstants.BASEAPIURL + "Process/GetProcessInfo/");
            client.ContentType = "application/json";
            Dictionary<string, object> names = new Dictionary<string, object>();
            names["processids"] = ids;
            var output = client.Post<List<MB_CM_PROCESS>>(names);
            // The total is read from the first detail record. A null TOTALRECORDS counts as zero,
            // which takes the no-records branch below.
            totalRecords = output[0].TOTALRECORDS??0;
            dt = WebUtil.getDataTableFromList(output);
        }
        else
            totalRecords = 0;
        procCount = totalRecords;
        // This early return happens before SaveSubjects, so the stored index links are not cleared
        // when nothing is found.
        if (totalRecords == 0)
        {
            procListCtrl.Visible = false;
            lbTip.Text = MultiLanguageResource.StrTip_NoProcesses;
            lbTip.ForeColor = System.Drawing.Color.Red;
            return;
        }
        // The page index and the total are handed to the list control before it is shown.
        procListCtrl.Run(pageIndex, false, -1, totalRecords);

        lbTip.Text = null;
        procListCtrl.Visible = true;


        List<Dictionary<string, string>> dataList = new List<Dictionary<string, string>>();
        if (dt != null)
        {
            // The category is reset with an empty set first. Then each row goes through its own
            // SaveSubjects call.
            SaveSubjects(new Dictionary<string, string>());
            foreach (DataRow row in dt.Rows)
            {
                Dictionary<string, string> subject2Vars = new Dictionary<string, string>();
                // SUBJECT, PROCESS_DEF_NAME, CREATOR_NAME and END_DATE are stored under the keys
                // the index link store uses, together with a fixed source-module label.
                subject2Vars.Add("XBTGZ", WebUtil.GetDataString(row["SUBJECT"]));
                subject2Vars.Add("LCMC", WebUtil.GetDataString(row["PROCESS_DEF_NAME"]));
                subject2Vars.Add("FQZ", WebUtil.GetDataString(row["CREATOR_NAME"]));
                subject2Vars.Add("WCRQ", WebUtil.GetDataString(row["END_DATE"]));
                subject2Vars.Add("LYMK", "流程管理");
                SaveSubjects(subject2Vars);
            }
        }
        else
        {
            // Even without a detail table, SaveSubjects runs with an empty set.
            SaveSubjects(new Dictionary<string, string>());
        }
    }

    protected void procListCtrl_Changed(object sender, EventArgs e)
    {
        // The checkbox is touched only when the list control reports no exception and the filter
        // is RelatedOnly.
        if (!procListCtrl.HasException)
        {
            if (this.participationType != FilterParticipationType.Any)
            {
                this.chkWaitOrAcceptedOnly.Checked = true;
                return;
            }
        }
    }

    protected void procListCtrl_PagerClick(object sender, EventArgs e)
    {
        DateTime dtStart, dtEnd;
        // The || short-circuits, so the end date is parsed only after the start date succeeds.
        // Either failure shows the same alert.
        if (!DateTime.TryParse(txtStartDate.Text.Trim() + " 0:0:0", out dtStart) || !DateTime.TryParse(txtEndDate.Text.Trim() + " 23:59:59", out dtEnd))
        {
            WebUtil.AlertInAjaxPage(MultiLanguageResource.StrTip_IllegalDateFormat);
            return;
        }
        // Filter values are re-read from the controls. Edits made without pressing search
        // therefore take effect when paging.
        run(procListCtrl.CurrentPageIndex, ddlVers.SelectedValue, txtSubject.Text.Trim(), rdlistStates.SelectedValue, dtStart, dtEnd, Convert.ToInt16(ddlWorkImportance.SelectedValue), this.participationType);
    }

    protected void procListCtrl_Export(object sender, EventArgs e)
    {
        int count = 0;
        // The using block disposes the table once the export finishes or returns early.
        using (DataTable dt = new DataTable())
        {
            dt.Columns.Add("workSubject", typeof(String));//工作主题
            dt.Columns.Add("flowName", typeof(String));//流程
            dt.Columns.Add("procStatus", typeof(String));//流程状态
            dt.Columns.Add("state", typeof(String));//活动状态
            dt.Columns.Add("actName", typeof(String));//活动
            dt.Columns.Add("activatedTime", typeof(String));//活动开始时间
            dt.Columns.Add("createrName", typeof(String));//申请人
            dt.Columns.Add("procStartedTime", typeof(String));//发起时间
            dt.Columns.Add("acceptedUserName", typeof(String));//处理人
            dt.Columns.Add("endTime", typeof(String));//处理时间
            dt.Columns.Add("procVersion", typeof(String));//流程版本
            dt.Columns.Add("duration", typeof(String));//流程总耗时
            dt.Columns.Add("admins", typeof(String));//流程管理者

            // 带日、时、分、秒的日期，调用eapi时，会转换成UTC时间
            DateTime dtStart, dtEnd;
            if (!DateTime.TryParse(txtStartDate.Text.Trim() + " 0:0:0", out dtStart) || !DateTime.TryParse(txtEndDate.Text.Trim() + " 23:59:59", out dtEnd))
            {
                // This script alerts the user and then calls export_done(), as the row-limit path
                // also does.
                WebUtil.UpdateScriptInAjax(WebUtil.GetFormatRawScriptStartTag(this.Page) + "alert('" + MultiLanguageResource.StrTip_IllegalDateFormat + "');export_done();" + Environment.NewLine + NewAssistant.GetRawScriptEndTag());
                return;
            }
            IEnumerable<MB_CM_PROCESS> processList;
            HttpClient client;
            // Export always requests page -1, whatever page the list is showing.
            client = new HttpClient(UtilConstants.BASEAPIURL + "Process/Get/-1/" + int.MaxValue);
            // workImportance is sent here as the dropdown's raw string, whereas run sends a parsed
            // short.
            var filter = new
            {
                versionList = ddlVers.SelectedValue,
                subjectLike = txtSubject.Text.Trim(),
                stateList = rdlistStates.SelectedValue,
                changeTime = dtStart.SafeFormat() + " " + dtEnd.SafeFormat(),
                workImportance = ddlWorkImportance.SelectedValue,
                participationType = participationType,
                viewType = ""
            };
            var orderBy = "";
            orderBy = Uri.EscapeDataString(orderBy);
            client.Parameters.Add("orderBy", orderBy);
            client.CallTypeHeader = norviNia.Core.Utilities.CallType.LIST;
            client.ContentType = "application/json";
            processList = client.Post<IEnumerable<MB_CM_PROCESS>>(filter);
            foreach (MB_CM_PROCESS process in processList)
            {
                DataRow dr = dt.NewRow();
                dr["workSubject"] = process.SUBJECT;
                dr["flowName"] = process.PROCESS_DEF_NAME;
                dr["procStatus"] = StateDescriptionUtil.GetStateDescription(process.STATE, Resources.TaskResource.ResourceManager);
                dr["state"] = StateDescriptionUtil.GetStateDescription(process.CURR_ACTIVITY_STATE, Resources.TaskResource.ResourceManager);
                // A null activity name becomes an empty cell.
                if (process.CURR_ACTIVITY_NAME != null)
                {
                    dr["actName"] = process.CURR_ACTIVITY_NAME;
                }
                else
                {
                    dr["actName"] = "";
                }
                dr["activatedTime"] = WebUtil.GetDataString(process.START_DATE);
                // The creator is written with the department in full-width parentheses. For
                // example, creator X in department D gives X（D）.
                dr["createrName"] = process.CREATOR_NAME + "（" + process.DEPT_NAME + "）";
                dr["procStartedTime"] = WebUtil.GetDataString(process.CREATED_DATE);
                // A null current user gives an empty cell. Otherwise the cell uses the same
                // name（department） form.
                dr["acceptedUserName"] = process.CURR_USER_NAME == null ? "" : process.CURR_USER_NAME + "（" + process.CURR_DEPT_NAME + "）";
                dr["endTime"] = WebUtil.GetDataString(process.END_DATE);
                dr["procVersion"] = process.PROCESS_DEF_VERSION;
                // Duration and administrators each take a separate helper call per row, keyed by
                // PROCESS_INSTANCE_ID.
                dr["duration"] = WebUtil.getProcessDuration(process.PROCESS_INSTANCE_ID).ToString();//流程总耗时
                dr["admins"] = WebUtil.getProcessAdminsToString(process.PROCESS_INSTANCE_ID);

                dt.Rows.Add(dr);

                // 为防止导出过多资源造成服务器所在机器内存耗尽，设置最大允许导出记录数，取自系统配置
                if (++count >= NewAssistant.maxExportRows)
                {
                    // The row is added before the check, so reaching the limit aborts with an
                    // alert and writes no file. For example, with a limit of N, the Nth row
                    // triggers the return.
                    WebUtil.UpdateScriptInAjax(WebUtil.GetFormatRawScriptStartTag(this.Page) + "alert('"
                        + MultiLanguageResource.StrTip_ExportMaxReordsLimite + "'.replace('{0}', '" + NewAssistant.maxExportRows.ToString() + "'));export_done();" + Environment.NewLine + NewAssistant.GetRawScriptEndTag());
                    // 中止导出操作
                    return;
                }
            }
            string fileName;

            fileName = "按流程检索工作记录";

            DataTableExportToExcel e2x = new DataTableExportToExcel();
            // The caption uses the untrimmed subject text, while the search used the trimmed
            // value.
            e2x.Caption = new string[] { "按流程检索工作记录", MultiLanguageResource.StrLable_WorkSubject + "包含 " + this.txtSubject.Text };
            // The title order must match the order of the DataTable columns above. Both have 13
            // entries.
            e2x.Title = new string[] 
            {
                MultiLanguageResource.StrLable_WorkSubject,
                MultiLanguageResource.StrLable_Process,
                MultiLanguageResource.StrLable_ProcessState,

                MultiLanguageResource.StrLable_WorkState,
                MultiLanguageResource.StrLable_Activity,
                MultiLanguageResource.StrLable_ActivatedTime,   
                
                MultiLanguageResource.StrLable_ProcOriginator,
                MultiLanguageResource.StrLable_ProcStartedTime,
                MultiLanguageResource.StrLable_WorkAcceptor,

                MultiLanguageResource.StrLabel_EndTime,
                MultiLanguageResource.StrLable_VersionNumber,
                MultiLanguageResource.StrLable_ProcDuration,
                MultiLanguageResource.StrLable_ProcManagers
            };
            e2x.Sender = this.Page;
            // There are 13 widths, one per column, in the same order as the titles.
            e2x.Width = new int[] { 120, 100, -1, -1, -1, 160, 200, 160, 200, 160, -1, 130, 80 };

            e2x.HasTotalInCaption = true;
            e2x.NeedReportTime = true;

            // The file is written only when the loop finishes under the row limit.
            e2x.ExportAsFile(dt, fileName);

        }
    }
    #endregion

    /// <summary>
    /// Each call builds a new IndexPageLink and sets its category before calling ClearLinks and
    /// then AppendLinks on that object.
    /// </summary>
    private void SaveSubjects(Dictionary<string, string> subject2Vars)
    {
        // 保存首页锚链接数据
        IndexPageLink idxLink = new IndexPageLink();
        idxLink.Category = CONSTANTS.CATEGORY_PROCESS;
        idxLink.ClearLinks();
        idxLink.AppendLinks(subject2Vars);
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        /// <summary>业务列表要取的页（取出后为实际取出的页）</summary>
        public long ProcessPageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }

        /// <summary>
        /// Setter only; the size is used only when paging is enabled.
        /// </summary>
        public long ProcessPageSize
        {
            set { _pageSize = value; }
        }

        public long ProcessPageCount
        {
            get { return _pageCount; }
        }

        public long ProcessRecordCount
        {
            get { return _totalRecordCount; }
        }

        // The name of the user's latest work item in a process as the work search shows it.
        private static string AssignStateName(AssignmentState state)
        {
            // Any state not listed here shows as an empty string.
            switch (state)
            {
                case AssignmentState.未签收: return "等待签收";
                case AssignmentState.签收未办: return "已签收";
                case AssignmentState.拟办: return "拟办";
                case AssignmentState.已转交: return "已提交";
                case AssignmentState.已改派: return "已分发";
                case AssignmentState.拒绝改派: return "拒绝分发";
                case AssignmentState.退回提交: return "已退回";
                default: return "";
            }
        }

        /// <summary>
        /// 用户参与的业务（条件见 HandlerBll.GetProcessListByUser，userOID 一人），按页（EnablePaging 时）取出，列：ProcessOID、Subject、
        /// Importance、IsProcessDelayed、ProcessLimitDate、ProcState、state（状态名称）、BizOID、InitiatorOID、Initiator、InitiatorDept、StartTime、
        /// EnderOID、Ender、EnderDept、EndTime、Canceledreason、SuspendString、CurAssignState（用户最后一项工作的状态）、CurrentUserAssignOID
        /// （用户待办的工作项）、SubBizOIDs（定义的下游业务）、SecrecyLevel、BizCharacter、TagUser；失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetProcessListByUser(long userOID, long postOID, string subject, ProcessState[] procStates, DateTime startLeft, DateTime startRight,
            BusinessCharacter[] characters, long deptCatalogOID, long bizOID, long bizDefOID, WorkImportance? importance, string impLevel,
            AssignmentState[] assignStates, DateTime enterLeft, DateTime enterRight, DateTime leaveLeft, DateTime leaveRight, bool delaysOnly,
            string[] actRunningStateFlags, bool withBizTableData, string filterSql, string orderBy, bool onlyMyStart, bool onlyConsigned,
            bool withConsigned, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            // A page is requested only when paging is enabled. Otherwise the whole list is
            // fetched.
            HandlerBll hb = _enablePaging ? new HandlerBll(_pageNumber, _pageSize) : new HandlerBll();
            ProcessList procs = hb.GetProcessListByUser(new long[] { userOID }, postOID, subject, procStates, startLeft, startRight, characters, deptCatalogOID,
                bizOID, bizDefOID, importance, impLevel, assignStates, enterLeft, enterRight, leaveLeft, leaveRight, delaysOnly, actRunningStateFlags,
                withBizTableData, filterSql, orderBy, onlyMyStart, onlyConsigned, withConsigned, true, waitOrAcceptedOnly);
            if (procs == null)
            {
                _errMsg = hb.Error;
                return null;
            }
            // These take the page set the handler actually returned, so the page number can differ
            // from the one requested.
            _pageNumber = hb.ProcessControllerPageSet.PageNumber;
            _pageCount = hb.ProcessControllerPageSet.PageCount;
            _totalRecordCount = hb.ProcessControllerPageSet.TotalRecordCount;
            try
            {
                DataTable dt = new DataTable();
                foreach (string c in new[] { "Subject", "Initiator", "InitiatorDept", "Ender", "EnderDept", "state", "Canceledreason", "SuspendString",
                    "CurAssignState", "SecrecyLevel", "BizCharacter", "TagUser" })
                {
                    dt.Columns.Add(c, typeof(string));
                }
                foreach (string c in new[] { "ProcessOID", "BizOID", "InitiatorOID", "EnderOID" })
                {
                    dt.Columns.Add(c, typeof(long));
                }
                dt.Columns.Add("Importance", typeof(int));
                dt.Columns.Add("IsProcessDelayed", typeof(bool));
                dt.Columns.Add("ProcState", typeof(ProcessState));
                // Typed as object so that DBNull can stand for "no date".
                dt.Columns.Add("ProcessLimitDate", typeof(object));
                dt.Columns.Add("StartTime", typeof(object));
                dt.Columns.Add("EndTime", typeof(object));
                dt.Columns.Add("CurrentUserAssignOID", typeof(long));
                dt.Columns.Add("SubBizOIDs", typeof(List<long>));
                foreach (Process p in procs)
                {
                    DataRow r = dt.NewRow();
                    r["ProcessOID"] = p.Oid;
                    r["Subject"] = p.Subject;
                    r["Importance"] = (int)p.Importance;
                    r["IsProcessDelayed"] = p.IsDelayed;
                    // DateTime.MinValue means the process has no limit date, so the cell holds
                    // DBNull.
                    r["ProcessLimitDate"] = p.LimitDate == DateTime.MinValue ? (object)DBNull.Value : p.LimitDate;
                    r["ProcState"] = p.State;
                    r["state"] = HandlerBll.GetProcStateString(p.State);
                    r["BizOID"] = p.BizOID;
                    r["InitiatorOID"] = p.InitiatorOID;
                    // who[0] is the user name and who[1] the department path. Without a result,
                    // both columns get empty strings.
                    string[] who = PublicAssistant.GetUserNameAndDeptPath(p.InitiatorOID, false);
                    r["Initiator"] = who == null ? "" : who[0];
                    r["InitiatorDept"] = who == null ? "" : who[1];
                    r["StartTime"] = p.StartTime;
                    r["EnderOID"] = p.EnderOID;
                    // MinValue means the process has not ended. Ender, EnderDept and EndTime then
                    // stay DBNull, while EnderOID is still copied.
                    if (p.EndTime != DateTime.MinValue)
                    {
                        who = PublicAssistant.GetUserNameAndDeptPath(p.EnderOID, false);
                        r["Ender"] = who == null ? "" : who[0];
                        r["EnderDept"] = who == null ? "" : who[1];
                        r["EndTime"] = p.EndTime;
                    }
                    r["Canceledreason"] = p.State == ProcessState.Abandoned ? p.Info : "";
                    r["SuspendString"] = p.State == ProcessState.Suspended ? p.SuspendMsg : "";
                    // Finds the user's latest work item in this process. Equal enter times are
                    // settled by the highest oid. This runs one query per process row.
                    object last = DbAccess.Scalar("select a.state from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                        "where b.processoid = :p0 and a.performeroid = :p1 order by a.entertime desc, a.oid desc limit 1", p.Oid, userOID);
                    // With no work item in the process the column is empty. States that
                    // AssignStateName does not name are also empty.
                    r["CurAssignState"] = last == null || last == DBNull.Value ? "" : AssignStateName((AssignmentState)Convert.ToInt32(last));
                    // Takes the first current performer that is this user. If there is none,
                    // CurrentUserAssignOID stays DBNull.
                    foreach (Performer pf in p.CurrentPerformers)
                    {
                        if (pf.UserOID == userOID)
                        {
                            r["CurrentUserAssignOID"] = pf.AssignOID;
                            break;
                        }
                    }
                    List<long> subs = new List<long>();
                    // With no business definition (BizDefOID 0 or less) the list stays empty.
                    object defSubs = p.BizDefOID > 0 ? DbAccess.Scalar("select subbizoids from eng_businessdefinition where oid = :p0", p.BizDefOID) : null;
                    // Entries may be split by commas or semicolons. Blank and non-numeric entries
                    // are dropped, so "12, 34;;x" gives [12, 34].
                    foreach (string s in (defSubs == null || defSubs == DBNull.Value ? "" : defSubs.ToString()).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        long oid;
                        if (long.TryParse(s.Trim(), out oid)) subs.Add(oid);
                    }
                    r["SubBizOIDs"] = subs;
                    // Every level other than NONE shows the same mark.
                    r["SecrecyLevel"] = p.SecrecyLevel == BusinessSecrecyLevel.NONE ? "" : "密";
                    r["BizCharacter"] = "";
                    r["TagUser"] = "";
                    dt.Rows.Add(r);
                }
                return dt;
            }
            catch (Exception ex)
            {
                // The paging fields have already been updated when a row fails.
                _errMsg = ex.Message;
                return null;
            }
        }
    }
}

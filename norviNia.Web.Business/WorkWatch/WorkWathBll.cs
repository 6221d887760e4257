using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.WorkWatch
{
    /// <summary>
    /// 委托办理的工作：用户委托出去的岗位上交给代理人办理的工作项（ENG_ASSIGNMENT.CONSIGNEROID）
    /// </summary>
    public class WorkWathBll
    {
        private string _error = "";

        /// <summary>最后一次失败的原因</summary>
        public string ErrorMessage
        {
            get { return _error; }
        }

        /// <summary>
        /// 用户（委托人）委托办理的工作（分页，页数与总数填入 para）：para 的委托岗位、代理人、主题为条件（0、空为全部），时段按
        /// queryType 1 到达时间、2 办理（离开）时间。列：ProcessOID、Subject、Importance、ActivityName、ConsignPost、ReplaceUser、EnterTime、
        /// LeaveTime、IsEntryDelayed、Opinion（截短的）、OpinionFull、ProcessStateString。失败返回 null，原因在 ErrorMessage 中
        /// </summary>
        public DataTable GetConsignInfoByUserOID2(long userOID, int queryType, WorkWatchPara para, WorkImportance? importance, string impLevel)
        {
            try
            {
                List<object> args = new List<object> { userOID };
                string where = "c.useroid = :p0 and a.state <> 20 and p.state <> 20";
                Func<object, string> arg = v => { args.Add(v); return ":p" + (args.Count - 1); };
                if (para.ConsignPostOID > 0) where += " and c.userpostoid = " + arg(para.ConsignPostOID);
                if (para.ConsignReplacerOID > 0) where += " and c.replaceuseroid = " + arg(para.ConsignReplacerOID);
                if (!string.IsNullOrEmpty(para.Title)) where += " and p.subject like " + arg("%" + para.Title.Trim() + "%");
                if (importance.HasValue) where += " and p.importance = " + arg((int)importance.Value);
                string timeCol = queryType == 2 ? "a.leavetime" : "a.entertime";
                if (para.StartDate != DateTime.MinValue) where += " and " + timeCol + " >= " + arg(para.StartDate);
                if (para.EndDate != DateTime.MinValue) where += " and " + timeCol + " <= " + arg(para.EndDate);
                string from = " from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                    "inner join frm_consignreg c on c.oid = (select max(c2.oid) from frm_consignreg c2 where c2.useroid = a.consigneroid and c2.userpostoid = a.consignerpostoid " +
                    "and c2.replaceuseroid = a.performeroid and c2.state in (1, 2)) " +
                    "left join eng_actualpost ap on c.userpostoid = ap.oid left join eng_user r on c.replaceuseroid = r.oid where " + where;
                long total = DbAccess.ScalarInt64("select count(*)" + from, args.ToArray());
                long size = para.PageSize > 0 ? para.PageSize : 15;
                long pages = (total + size - 1) / size;
                long page = Math.Min(Math.Max(para.CurPage, 1), Math.Max(pages, 1));
                para.TotleRecordCount = total;
                para.PageCount = pages;
                DataTable src = DbAccess.Query("select p.oid as processoid, p.subject, coalesce(p.importance, 0) as importance, p.state as procstate, b.activityname, " +
                    "b.limitdate, a.state, a.entertime, a.leavetime, a.signopinion, ap.name as consignpost, r.name as replaceuser" + from +
                    string.Format(" order by a.entertime desc, a.oid desc limit {0} offset {1}", size, (page - 1) * size), args.ToArray());
                DataTable dt = new DataTable();
                dt.Columns.Add("ProcessOID", typeof(long));
                dt.Columns.Add("Subject", typeof(string));
                dt.Columns.Add("Importance", typeof(int));
                dt.Columns.Add("ActivityName", typeof(string));
                dt.Columns.Add("ConsignPost", typeof(string));
                dt.Columns.Add("ReplaceUser", typeof(string));
                dt.Columns.Add("EnterTime", typeof(DateTime));
                dt.Columns.Add("LeaveTime", typeof(object));
                dt.Columns.Add("IsEntryDelayed", typeof(bool));
                dt.Columns.Add("Opinion", typeof(string));
                dt.Columns.Add("OpinionFull", typeof(string));
                dt.Columns.Add("ProcessStateString", typeof(string));
                foreach (DataRow r in src.Rows)
                {
                    DateTime limit = r["limitdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["limitdate"]);
                    DateTime leave = r["leavetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["leavetime"]);
                    ProcessState ps = (ProcessState)Convert.ToInt32(r["procstate"]);
                    norviNia.Core.Meta.Objects.TraceEntry te = new norviNia.Core.Meta.Objects.TraceEntry();
                    te.State = (AssignmentState)Convert.ToInt32(r["state"]);
                    te.LimitDate = limit;
                    te.LeaveTime = leave;
                    string opinion = r["signopinion"].ToString();
                    dt.Rows.Add(Convert.ToInt64(r["processoid"]), r["subject"].ToString(), Convert.ToInt32(r["importance"]), r["activityname"].ToString(),
                        r["consignpost"].ToString(), r["replaceuser"].ToString(), Convert.ToDateTime(r["entertime"]),
                        leave == DateTime.MinValue ? (object)DBNull.Value : leave, te.IsDelayed(ps),
                        opinion.Length > 20 ? opinion.Substring(0, 20) + "…" : opinion, opinion, HandlerBll.GetProcStateString(ps));
                }
                return dt;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }
    }
}

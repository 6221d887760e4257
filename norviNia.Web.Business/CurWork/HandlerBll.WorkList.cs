using System;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 取用户尚未接收的工作中等待最久的前 top 项；失败返回 null
        /// </summary>
        public WorkList GetTopNonAcceptedWorkListOfUser(long userOID, int top)
        {
            try
            {
                // Ordering by entry time, then by oid, keeps the result stable when two
                // assignments entered at the same moment. Only unaccepted assignments of running
                // processes are taken, at most top rows.
                DataTable dt = DbAccess.Query(
                    "select a.oid, a.entertime, a.fromuseroid, a.frompostoid, b.limitdate as actlimitdate, " +
                    "p.oid as processoid, p.subject, p.importance, p.limitdate as proclimitdate " +
                    "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid " +
                    "inner join eng_process p on b.processoid = p.oid " +
                    "where a.performeroid = :p0 and a.state = :p1 and p.state = :p2 " +
                    "order by a.entertime, a.oid limit :p3",
                    userOID, (int)AssignmentState.未签收, (int)ProcessState.运行中, top);
                WorkList list = new WorkList();
                foreach (DataRow row in dt.Rows)
                {
                    WorkItem wi = new WorkItem();
                    wi.AssignOID = Convert.ToInt64(row["oid"]);
                    wi.ProcessOID = Convert.ToInt64(row["processoid"]);
                    wi.Subject = row["subject"].ToString();
                    // A null importance reads as General.
                    wi.Importance = row["importance"] == DBNull.Value ? WorkImportance.General : (WorkImportance)Convert.ToInt32(row["importance"]);
                    wi.EnterTime = Convert.ToDateTime(row["entertime"]);
                    // DateTime.MinValue stands for an activity with no limit date.
                    wi.ActivityLimitDate = row["actlimitdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["actlimitdate"]);
                    // A process is delayed only when it has a limit date and that date is already
                    // past local now.
                    wi.IsProcessDelayed = row["proclimitdate"] != DBNull.Value && Convert.ToDateTime(row["proclimitdate"]) < DateTime.Now;
                    // At most one sender performer is added; its post is 0 when unknown.
                    if (row["fromuseroid"] != DBNull.Value)
                    {
                        Performer from = new Performer();
                        from.UserOID = Convert.ToInt64(row["fromuseroid"]);
                        from.PostOID = row["frompostoid"] == DBNull.Value ? 0 : Convert.ToInt64(row["frompostoid"]);
                        wi.FromPerformers.Add(from);
                    }
                    list.Add(wi);
                }
                return list;
            }
            catch (Exception ex)
            {
                // The caller gets null and reads the reason from Error.
                _error = ex.Message;
                return null;
            }
        }
    }
}

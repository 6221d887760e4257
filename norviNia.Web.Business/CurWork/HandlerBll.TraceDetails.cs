using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.DataEntity.CurWork;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        // The rest of each trace entry: its activity (instance, type, who cancelled it), the refusal and delay
        // reasons, whether it ended passively, the admin's reassignment, and the other performers of its activity.
        private static void FillTraceDetails(long procOID, TraceEntryList list)
        {
            // Only the work item's state is filtered here. Through the left join, an activity with
            // no matching definition gets activitytype 0.
            DataTable dt = DbAccess.Query("select a.oid, a.activityoid, a.performeroid, a.postoid, a.state, a.signopinion, a.rejectreason, a.delayreason, " +
                "coalesce(a.isactionpassive, 0) as isactionpassive, coalesce(a.formeruseroid, 0) as formeruseroid, " +
                "coalesce(b.canceluseroid, 0) as canceluseroid, coalesce(d.activitytype, 0) as activitytype " +
                "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid inner join eng_process p on b.processoid = p.oid " +
                "left join eng_activitydefinition d on d.bizdefoid = p.definitionoid and d.activityid = b.activityid " +
                "where b.processoid = :p0 and a.state <> 20", procOID);
            Dictionary<long, DataRow> rows = new Dictionary<long, DataRow>();
            foreach (DataRow r in dt.Rows)
            {
                // Indexed by work item OID. A repeated OID keeps the last row.
                rows[Convert.ToInt64(r["oid"])] = r;
            }
            foreach (TraceEntry te in list)
            {
                DataRow r;
                // An entry with no row here keeps its detail fields at their defaults.
                if (!rows.TryGetValue(te.AssignOID, out r)) continue;
                te.ActivityOID = Convert.ToInt64(r["activityoid"]);
                te.ActivityType = (ActivityType)Convert.ToInt32(r["activitytype"]);
                te.RejectReason = r["rejectreason"].ToString();
                te.DelayReason = r["delayreason"].ToString();
                te.IsActionPassive = Convert.ToInt32(r["isactionpassive"]) == 1;
                te.FormerUserOID = Convert.ToInt64(r["formeruseroid"]);
                te.CancelUserOID = Convert.ToInt64(r["canceluseroid"]);
                // The filter is built from two numbers, so the DataTable expression needs no
                // quoting. Other performers are the other live work items of the same activity, in
                // the query's row order.
                foreach (DataRow o in dt.Select("activityoid = " + te.ActivityOID + " and oid <> " + te.AssignOID))
                {
                    te.OtherPerformers.Add(new Performer
                    {
                        AssignOID = Convert.ToInt64(o["oid"]),
                        UserOID = Convert.ToInt64(o["performeroid"]),
                        PostOID = o["postoid"] == DBNull.Value ? 0 : Convert.ToInt64(o["postoid"]),
                        Action = (AssignmentState)Convert.ToInt32(o["state"]),
                        Opinion = o["signopinion"].ToString(),
                        IsActionPassive = Convert.ToInt32(o["isactionpassive"]) == 1
                    });
                }
            }
        }

        /// <summary>工作项 assignOID 的来源（由哪些工作项而来）</summary>
        public List<AssignLog> GetAssignLogs(DbCommand comm, ref DbDataReader dr, long procOID, long assignOID)
        {
            List<AssignLog> logs = new List<AssignLog>();
            // Only direct sources are returned: one entry per log row. An empty list means the
            // work item came from no other.
            foreach (DataRow r in DbAccess.Query("select assignoid, fromassignoid from eng_assignlog where assignoid = :p0", assignOID).Rows)
            {
                logs.Add(new AssignLog { AssignOID = Convert.ToInt64(r["assignoid"]), FromAssignOID = Convert.ToInt64(r["fromassignoid"]) });
            }
            return logs;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 业务的跟踪记录：各工作项（已删除的除外）按到达时间先后；withToAssigns 时同时读出由各工作项转交或退回而产生的工作项（ENG_ASSIGNLOG）。
        /// 失败返回 null，原因在 Error 中
        /// </summary>
        public TraceEntryList gettrances(long procOID, bool withToAssigns)
        {
            try
            {
                // Rows in state 20 are left out, whether the state is on the work item or on its
                // activity. Ordering by a.oid after the arrival time keeps items that arrived at
                // the same moment in a fixed order. The consigner columns are coalesced to 0, so
                // they are read below without a null check.
                DataTable dt = DbAccess.Query("select a.oid, b.activityname, a.performeroid, a.postoid, a.state, a.entertime, a.leavetime, b.limitdate, a.signopinion, a.evalscore, b.state as actstate, " +
                    "coalesce(a.consigneroid, 0) as consigneroid, coalesce(a.consignerpostoid, 0) as consignerpostoid " +
                    "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid = :p0 and a.state <> 20 and b.state <> 20 " +
                    "order by a.entertime, a.oid", procOID);
                Dictionary<long, List<long>> toAssigns = new Dictionary<long, List<long>>();
                if (withToAssigns)
                {
                    // This query has no state filter, so ToAssignOIDs can name work items that the
                    // main query leaves out.
                    foreach (DataRow r in DbAccess.Query("select l.fromassignoid, l.assignoid from eng_assignlog l inner join eng_assignment a on l.assignoid = a.oid " +
                        "inner join eng_activity b on a.activityoid = b.oid where b.processoid = :p0 order by l.assignoid", procOID).Rows)
                    {
                        long from = Convert.ToInt64(r["fromassignoid"]);
                        // One list of targets per source work item. The query is ordered by
                        // l.assignoid, so each list is ascending.
                        if (!toAssigns.ContainsKey(from)) toAssigns.Add(from, new List<long>());
                        toAssigns[from].Add(Convert.ToInt64(r["assignoid"]));
                    }
                }
                TraceEntryList list = new TraceEntryList();
                foreach (DataRow r in dt.Rows)
                {
                    TraceEntry te = new TraceEntry();
                    te.AssignOID = Convert.ToInt64(r["oid"]);
                    te.ActivityName = Convert.ToString(r["activityname"]);
                    // Missing IDs read as 0 and missing times as DateTime.MinValue. Callers must
                    // treat these values as "none".
                    te.PerformerOID = r["performeroid"] == DBNull.Value ? 0 : Convert.ToInt64(r["performeroid"]);
                    te.PerformerPostOID = r["postoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["postoid"]);
                    te.ConsignerOID = Convert.ToInt64(r["consigneroid"]);
                    te.ConsignerPostOID = Convert.ToInt64(r["consignerpostoid"]);
                    te.State = r["state"] == DBNull.Value ? AssignmentState.无 : (AssignmentState)Convert.ToInt32(r["state"]);
                    te.EnterTime = r["entertime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["entertime"]);
                    te.LeaveTime = r["leavetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["leavetime"]);
                    te.LimitDate = r["limitdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["limitdate"]);
                    te.Opinion = Convert.ToString(r["signopinion"]);
                    te.ActState = r["actstate"] == DBNull.Value ? ActivityState.RESERVED : (ActivityState)Convert.ToInt32(r["actstate"]);
                    // An unscored item keeps a null EvalScore, which is distinct from a score of
                    // 0.
                    te.EvalScore = r["evalscore"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(r["evalscore"]);
                    // Items that forwarded nothing keep ToAssignOIDs unset.
                    if (toAssigns.ContainsKey(te.AssignOID)) te.ToAssignOIDs = toAssigns[te.AssignOID].ToArray();
                    list.Add(te);
                }
                FillTraceDetails(procOID, list);
                return list;
            }
            catch (Exception ex)
            {
                // Any failure, including one in FillTraceDetails, drops the whole list.
                _error = ex.Message;
                return null;
            }
        }
    }
}

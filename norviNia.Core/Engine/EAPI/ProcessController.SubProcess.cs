using System;
using System.Collections.Generic;
using System.Data;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;

namespace norviNia.Core.Engine.EAPI
{
    public partial class ProcessController
    {
        // What GetProcess reads beside the engine's columns: the abort reason, the suspension, and the downstream
        // businesses its definition names (ENG_BUSINESSDEFINITION.SUBBIZOIDS).
        private static void ReadControlInfo(EngineSession s, DataRow r, Process p)
        {
            p.Info = r["info"].ToString();
            p.SuspendUserOID = EngineSession.L(r["suspenduseroid"]);
            p.SuspendTime = EngineSession.T(r["suspendtime"]);
            p.SuspendMsg = r["suspendmsg"].ToString();
            p.ParentProcessOID = EngineSession.L(r["parentprocessoid"]);
            // Free processes (no definition) have no downstream businesses, so the list stays
            // empty.
            if (p.BizDefOID > 0)
            {
                DataRow d = s.Row("select subbizoids from eng_businessdefinition where oid = :p0", p.BizDefOID);
                // A missing definition row is parsed as an empty string, which gives no OIDs
                // rather than an error.
                p.SubBizOIDs.AddRange(ProcessDefinition.ParseOIDs(d == null ? "" : d["subbizoids"].ToString()));
            }
        }

        /// <summary>业务定义的启动设置：其表单</summary>
        public ProcessStartupInstruction GetStartupInstruction(long bizOID)
        {
            ProcessStartupInstruction psi = null;
            bool ok = Run(s =>
            {
                // Only an enabled business (state 1) yields its definition. Anything else is
                // reported as an error.
                long defOID = s.Int64("select definitionoid from eng_business where oid = :p0 and state = 1", bizOID);
                if (defOID <= 0)
                {
                    throw new Exception(string.Format("业务【{0}】不存在或没有启用。", bizOID));
                }
                psi = new ProcessStartupInstruction();
                foreach (DataRow r in s.Query("select formdefoid from eng_businessdefform where bizdefoid = :p0 order by formdefoid", defOID).Rows)
                {
                    psi.FormDefOIDs.Add(EngineSession.L(r["formdefoid"]));
                }
            });
            return ok ? psi : null;
        }

        /// <summary>
        /// 由正常结束的上游业务发起下游业务（须是上游业务的定义所设的下游业务之一，且已启用）：按其启用的版本建立业务，记下上游业务与操作人，
        /// 所选的发起人（用户及岗位）在第一个环节中有一项待签收的工作，由操作人呈送。返回这项工作，失败时返回 null
        /// </summary>
        public WorkItem StartSubProcess(long bizOID, long parentProcOID, string subject, long initUserOID, long initPostOID, WorkImportance importance,
            BusinessSecrecyLevel secrecyLevel, long opUserOID)
        {
            long defOID = 0, catalogOID = 0;
            // This session only checks. StartProcess and the update below each run and commit in
            // their own session.
            bool ok = Run(s =>
            {
                DataRow p = s.Row("select state, definitionoid from eng_process where oid = :p0", parentProcOID);
                if (p == null)
                {
                    throw new Exception(string.Format("业务【{0}】不存在。", parentProcOID));
                }
                if ((ProcessState)EngineSession.I(p["state"]) != ProcessState.正常结束)
                {
                    throw new Exception("上游流程没有正常结束。");
                }
                DataRow d = s.Row("select subbizoids from eng_businessdefinition where oid = :p0", EngineSession.L(p["definitionoid"]));
                if (d == null || Array.IndexOf(ProcessDefinition.ParseOIDs(d["subbizoids"].ToString()), bizOID) < 0)
                {
                    throw new Exception(string.Format("业务【{0}】不是上游流程的下游业务。", bizOID));
                }
                DataRow b = s.Row("select definitionoid, catalogoid from eng_business where oid = :p0 and state = 1", bizOID);
                if (b == null || b["definitionoid"] == DBNull.Value)
                {
                    throw new Exception("下游业务没有启用。");
                }
                defOID = EngineSession.L(b["definitionoid"]);
                catalogOID = EngineSession.L(b["catalogoid"]);
            });
            // Passes 0 for the archives catalog and the business character. The catalog comes from
            // the downstream business.
            WorkItem wi = ok ? StartProcess(defOID, subject, importance, initUserOID, initPostOID, catalogOID, 0, secrecyLevel, 0) : null;
            if (wi == null)
            {
                return null;
            }
            ok = Run(s =>
            {
                // Overwrites draftuseroid with the operator, where StartProcess had set it to the
                // chosen initiator.
                s.Execute("update eng_process set parentprocessoid = :p0, draftuseroid = :p1 where oid = :p2", parentProcOID, opUserOID, wi.ProcessOID);
                // Placeholders bind by position, so :p2 (fromuseroid) takes opUserOID and :p1
                // takes the assignment OID.
                s.Execute("update eng_assignment set state = :p0, fromuseroid = :p2 where oid = :p1", (int)AssignmentState.未签收, wi.AssignOID, opUserOID);
            });
            // wi was read before the update, so its state is set here to match the row.
            wi.State = AssignmentState.未签收;
            return ok ? wi : null;
        }
    }
}

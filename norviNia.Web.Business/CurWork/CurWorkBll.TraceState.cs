using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        /// <summary>
        /// 流转历史中工作项的状态：办理中的与办理后的动作；由别人代为办理时为“代…(代办人)”
        /// </summary>
        public string FormatWorkState(DbCommand comm, long anotherOperatorOID, AssignmentState state)
        {
            string text;
            switch (state)
            {
                case AssignmentState.签收未办: text = "办理中"; break;
                case AssignmentState.初始化: text = "等待汇聚"; break;
                case AssignmentState.已转交: text = "已提交"; break;
                case AssignmentState.退回提交: text = "已退回"; break;
                case AssignmentState.已改派: text = "已分发"; break;
                case AssignmentState.拒绝改派: text = "已拒签"; break;
                case AssignmentState.管理员撤销: text = "已取消"; break;
                // Any other state takes the generic name from HandlerBll.
                default: text = HandlerBll.GetAssignStateString2(state); break;
            }
            if (anotherOperatorOID > 0)
            {
                // Drops a leading "已" before adding "代". E.g. "已提交" done by someone else becomes
                // "代提交(name)", and "办理中" becomes "代办理中(name)". Only the first returned name is
                // used.
                text = string.Format("代{0}({1})", text.StartsWith("已") ? text.Substring(1) : text, PublicAssistant.GetUserNames(comm, anotherOperatorOID)[0]);
            }
            return text;
        }

        /// <summary>
        /// GetTraceEntryList 的各行，另有工作项的状态 AssignState、处理人 PerformerOID 及同环节的其他处理人 OtherPerformers；
        /// 失败返回 null
        /// </summary>
        public DataTable GetTraceEntryList(long ProcessOID, ProcessState procState)
        {
            DataTable dt = GetTraceEntryList(ProcessOID);
            if (dt == null)
            {
                return null;
            }
            dt.Columns.Add("AssignState", typeof(object));
            dt.Columns.Add("PerformerOID", typeof(long));
            dt.Columns.Add("OtherPerformers", typeof(PerformerList));
            Dictionary<long, TraceEntry> entries = new Dictionary<long, TraceEntry>();
            // Entries are keyed by AssignOID, so a later entry with the same key replaces an
            // earlier one. A null list adds nothing.
            TraceEntryList list = new HandlerBll().gettrances(ProcessOID, false);
            foreach (TraceEntry te in list ?? new TraceEntryList())
            {
                entries[te.AssignOID] = te;
            }
            foreach (DataRow r in dt.Rows)
            {
                TraceEntry te;
                // Rows without a matching entry keep DBNull in the three added columns.
                if (!entries.TryGetValue(Convert.ToInt64(r["AssignOID"]), out te)) continue;
                // Stored as the numeric state, not as the enum.
                r["AssignState"] = (int)te.State;
                r["PerformerOID"] = te.PerformerOID;
                r["OtherPerformers"] = te.OtherPerformers;
            }
            return dt;
        }
    }
}

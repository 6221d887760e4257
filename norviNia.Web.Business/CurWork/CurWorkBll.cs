using System;
using System.Data;
using norviNia.Web.DALFactory.CurWork;
using norviNia.Web.OracleDAL;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 业务的性质与分类
    /// </summary>
    public partial class CurWorkBll
    {
        private string _errMsg = "";

        /// <summary>最后一次失败的原因</summary>
        public string ErrMsg
        {
            get { return _errMsg; }
        }

        /// <summary>
        /// 业务的审批记录（审批单的行）：序号 ID、环节 ActivityName、处理人 Performer、岗位 PerformerPost、部门 PerformerDept、
        /// 到达 EnterTime、离开 LeaveTime、状态 State、意见 Opinion，以及流转历史用的 AssignOID、ActivityOID、ActState、ActCancelUserOID、
        /// 委托人 Consigner、时限 LimitTime、IsDelayed、DelayedMinutesText、DelayReason、StateMemo（退回原因）、WaitingForReturn（转交待返回为 "1"），
        /// 按时间先后；失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetTraceEntryList(long ProcessOID)
        {
            try
            {
                DataTable src = CurWorkFactory.Create().GetHistroyTraceList(ProcessOID);
                DataTable dt = new DataTable();
                foreach (string col in new[] { "ID", "ActivityName", "Performer", "PerformerPost", "PerformerDept", "EnterTime", "LeaveTime", "State", "Opinion",
                    "AssignOID", "ActivityOID", "ActState", "ActCancelUserOID", "Consigner", "LimitTime", "IsDelayed", "DelayedMinutesText", "DelayReason", "StateMemo", "WaitingForReturn" })
                {
                    dt.Columns.Add(col, typeof(object));
                }
                foreach (DataRow r in src.Rows)
                {
                    TraceEntry te = new TraceEntry();
                    te.State = r["state"] == DBNull.Value ? AssignmentState.无 : (AssignmentState)Convert.ToInt32(r["state"]);
                    te.LimitDate = r["limitdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["limitdate"]);
                    te.LeaveTime = r["leavetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["leavetime"]);
                    int delayed = te.GetDelayedMinutes((ProcessState)Convert.ToInt32(r["procstate"]));
                    dt.Rows.Add(dt.Rows.Count + 1, r["activityname"], r["performername"], r["postname"], r["depname"], r["entertime"], r["leavetime"],
                        r["state"] == DBNull.Value ? "" : HandlerBll.GetAssignStateString2(te.State), r["opinion"],
                        Convert.ToInt64(r["assignoid"]), Convert.ToInt64(r["activityoid"]), r["actstate"] == DBNull.Value ? 0 : Convert.ToInt32(r["actstate"]),
                        r["canceluseroid"] == DBNull.Value ? 0L : Convert.ToInt64(r["canceluseroid"]), r["consigner"],
                        te.LimitDate == DateTime.MinValue ? "" : te.LimitDate.ToString(SysBizString.Instance.TimeLimitUIFormat), delayed > 0,
                        delayed > 0 ? string.Format("{0}天{1}小时{2}分", delayed / 1440, delayed % 1440 / 60, delayed % 60) : "", r["delayreason"], r["rejectreason"],
                        r["waitingforreturn"] == DBNull.Value ? "" : "1");
                }
                return dt;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }

        /// <summary>业务的类型：通知、所属业务定义的名称或自由流程</summary>
        public string GetWorkType(long ProcessOID)
        {
            return CurWorkFactory.Create().GetWorkType(ProcessOID);
        }

        /// <summary>部门业务分类（ENG_DEPTBUSINESSCATALOG）的名称，没有时为空串</summary>
        public string GetDepCatalogName(string DepCatalogOID)
        {
            object o = DbAccess.Scalar("select name from eng_deptbusinesscatalog where oid = :p0", long.Parse(DepCatalogOID));
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        /// <summary>工作项所处状态的动作名称：提交、退回、分发、拒签，其余为空串</summary>
        public string getAssignActionName1(AssignmentState state)
        {
            switch (state)
            {
                case AssignmentState.已转交: return "提交";
                case AssignmentState.退回提交: return "退回";
                case AssignmentState.已改派: return "分发";
                case AssignmentState.拒绝改派: return "拒签";
                default: return "";
            }
        }

        /// <summary>
        /// 提交到的环节及其处理人的说明，每个环节一行："环节【名称】：处理人、处理人"（withTip 时说明用 \n 分行，供提示框）
        /// </summary>
        public string FromatWorkTip(norviNia.Core.Meta.EAPI.ActivityInstructionList activities, bool withTip)
        {
            string tip = "";
            foreach (norviNia.Core.Meta.EAPI.ActivityInstruction ai in activities)
            {
                System.Collections.Generic.List<long> users = new System.Collections.Generic.List<long>();
                foreach (norviNia.Core.Meta.EAPI.PerformerInstruction pi in ai.PerformerInstructions)
                {
                    users.Add(pi.PerformerOID);
                }
                tip += string.Format("环节【{0}】：{1}\\n", ai.ActivityName, string.Join("、", norviNia.Core.PublicAssistant.GetUserNames(users.ToArray())));
            }
            return tip;
        }

        public string FromatWorkTip(norviNia.Core.Meta.EAPI.ActivityInstructionList activities)
        {
            return FromatWorkTip(activities, false);
        }

        /// <summary>环节类型的名称</summary>
        public string FormatActivityType(ActivityType type)
        {
            switch (type)
            {
                case ActivityType.Route: return "路由";
                case ActivityType.MultiPerformer: return "会签";
                case ActivityType.Free: return "自由";
                default: return "办理";
            }
        }
    }
}

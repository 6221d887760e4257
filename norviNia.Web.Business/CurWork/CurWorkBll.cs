using System;
using System.Data;
using norviNia.Web.DALFactory.CurWork;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    /// <summary>
    /// 业务的性质与分类
    /// </summary>
    public class CurWorkBll
    {
        private string _errMsg = "";

        /// <summary>最后一次失败的原因</summary>
        public string ErrMsg
        {
            get { return _errMsg; }
        }

        /// <summary>
        /// 业务的审批记录（审批单的行）：序号 ID、环节 ActivityName、处理人 Performer、岗位 PerformerPost、部门 PerformerDept、
        /// 到达 EnterTime、离开 LeaveTime、状态 State、意见 Opinion，按时间先后；失败返回 null，原因在 ErrMsg 中
        /// </summary>
        public DataTable GetTraceEntryList(long ProcessOID)
        {
            try
            {
                DataTable src = CurWorkFactory.Create().GetHistroyTraceList(ProcessOID);
                DataTable dt = new DataTable();
                foreach (string col in new[] { "ID", "ActivityName", "Performer", "PerformerPost", "PerformerDept", "EnterTime", "LeaveTime", "State", "Opinion" })
                {
                    dt.Columns.Add(col, typeof(object));
                }
                foreach (DataRow r in src.Rows)
                {
                    dt.Rows.Add(dt.Rows.Count + 1, r["activityname"], r["performername"], r["postname"], r["depname"], r["entertime"], r["leavetime"],
                        r["state"] == DBNull.Value ? "" : ((norviNia.Core.Meta.AssignmentState)Convert.ToInt32(r["state"])).ToString(), r["opinion"]);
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
    }
}

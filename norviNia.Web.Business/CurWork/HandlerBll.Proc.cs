using System;
using System.Data;
using norviNia.Core.Meta.Objects;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 读取业务（ENG_PROCESS 的一行）；没有时返回 null，原因在 Error 中。getCurrentPerformers 时带上当前处理人
        /// （未签收、签收未办、挂起未办的工作项；waitOrAcceptedOnly 时不含挂起的）。业务数据表的列不在此读取
        /// </summary>
        public Process getproc(long procOID, bool getBizTableData, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            try
            {
                DataTable dt = DbAccess.Query("select * from eng_process where oid = :p0", procOID);
                if (dt.Rows.Count == 0)
                {
                    _error = string.Format("业务【{0}】不存在。", procOID);
                    return null;
                }
                DataRow r = dt.Rows[0];
                Process p = new Process();
                p.Oid = procOID;
                p.Subject = Convert.ToString(r["subject"]);
                p.State = (norviNia.Core.Meta.ProcessState)Convert.ToInt32(r["state"]);
                p.BizDefOID = r["definitionoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["definitionoid"]);
                p.DeptCatalogOID = r["deptcatalogoid"] == DBNull.Value ? 0 : Convert.ToInt64(r["deptcatalogoid"]);
                p.InitiatorOID = r["initiatoroid"] == DBNull.Value ? 0 : Convert.ToInt64(r["initiatoroid"]);
                p.StartTime = r["starttime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["starttime"]);
                p.EndTime = r["endtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["endtime"]);
                if (getCurrentPerformers)
                {
                    DataTable performers = DbAccess.Query("select a.oid, a.performeroid, a.postoid, a.state, b.activityname, b.limitdate " +
                        "from eng_assignment a inner join eng_activity b on a.activityoid = b.oid where b.processoid = :p0 and a.state in (1, 2, :p1) order by a.oid",
                        procOID, waitOrAcceptedOnly ? 2 : 3);
                    foreach (DataRow a in performers.Rows)
                    {
                        p.CurrentPerformers.Add(new Performer
                        {
                            AssignOID = Convert.ToInt64(a["oid"]),
                            UserOID = Convert.ToInt64(a["performeroid"]),
                            PostOID = a["postoid"] == DBNull.Value ? 0 : Convert.ToInt64(a["postoid"]),
                            Action = (norviNia.Core.Meta.AssignmentState)Convert.ToInt32(a["state"]),
                            ActivityName = Convert.ToString(a["activityname"]),
                            LimitDate = a["limitdate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(a["limitdate"])
                        });
                    }
                }
                return p;
            }
            catch (Exception ex)
            {
                _error = ex.Message;
                return null;
            }
        }
    }
}

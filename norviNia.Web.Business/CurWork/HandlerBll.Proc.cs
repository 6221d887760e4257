using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.Objects;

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
            // A new controller for each call. Its LastError is copied into Error only when nothing
            // is read.
            ProcessController pc = new ProcessController();
            Process p = pc.GetProcess(procOID, getBizTableData, getCurrentPerformers, waitOrAcceptedOnly);
            if (p == null)
            {
                _error = pc.LastError;
            }
            return p;
        }

        /// <summary>
        /// 读取业务及其结束人、发起与结束岗位、时限、保密级别与归档分类；没有时返回 null，原因在 Error 中
        /// </summary>
        public Process getproc(long procOID)
        {
            // All three flags off: no business table columns and no current performers.
            return getproc(procOID, false, false, false);
        }
    }
}

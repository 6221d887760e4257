/*
 * Declares abstract department and personal work-watch queries, each filtered by a WorkWatchPara
 * and returning a DataTable, plus a process-detail lookup by OID. GetLastErr gives the reason for
 * the last failure, and a caller reads it after a query fails.
 */
using System.Data;
using norviNia.Web.DataEntity.WorkWatch;

namespace norviNia.Web.IDAL.WorkWatch
{
    public abstract class IWorkWatch
    {
        #region 部门工作监控
        /// <summary>
        /// 获得部门办理业务类型
        /// </summary>
        public abstract DataTable GetDepWorkWatchInfo(WorkWatchPara workWatchPara);
	
        #endregion
        #region 个人工作监控
        /// <summary>
        /// 获得个人办理业务类型
        /// </summary>
        public abstract DataTable GetUserWorkWatchInfo(WorkWatchPara workWatchPara);
        #endregion
	
        #region 公共函数
        /// <summary>
        /// 获得工作办理详细情况
        /// </summary>
        public abstract DataTable GetWorkDetailInfo(long processOid);
	
		
        /// <summary>
        /// 获得上一次操作失败的原因
        /// </summary>
        public abstract string GetLastErr();
		
        #endregion
    }
}

using System.Data;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.IDAL.WorkWatch;

namespace norviNia.Web.OracleDAL.WorkWatch
{
    /// <summary>
    /// 工作监控（WorkWatchPara 参数）：按部门、用户取其在 NewWatchDal 中的同名查询
    /// </summary>
    public class WorkWatchDal : IWorkWatch
    {
        /// <summary>
        /// The same NewWatchDal instance serves every call, so GetLastErr reports the error of the
        /// last query run through this object.
        /// </summary>
        private readonly NewWatchDal _watch = new NewWatchDal();

        public override DataTable GetDepWorkWatchInfo(WorkWatchPara workWatchPara)
        {
            ParameterInfo para = new ParameterInfo();
            para.DepOid = workWatchPara.DepOid;
            return _watch.GetDepWorkWatchInfo(para);
        }

        public override DataTable GetUserWorkWatchInfo(WorkWatchPara workWatchPara)
        {
            // The user query is given only the department oid, the same field the department query
            // uses; no user oid is passed on.
            ParameterInfo para = new ParameterInfo();
            para.DepOid = workWatchPara.DepOid;
            return _watch.GetUserWorkWatchInfo(para);
        }

        public override DataTable GetWorkDetailInfo(long processOid)
        {
            return _watch.GetWorkDetailInfo(processOid);
        }

        public override string GetLastErr()
        {
            return _watch.GetLastErr();
        }
    }
}

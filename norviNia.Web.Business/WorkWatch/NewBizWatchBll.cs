using System.Data;
using norviNia.Web.DALFactory.WorkWatch;
using norviNia.Web.DataEntity.WorkWatch;
using norviNia.Web.IDAL.WorkWatch;

namespace norviNia.Web.Business.WorkWatch
{
    /// <summary>
    /// 工作监控：部门、个人的待签收、在办、延迟工作及其业务明细
    /// </summary>
    public class NewBizWatchBll
    {
        private INewWatch Dal = new WorkWatchDFactory().CreateNewWatchInstance();

        public string GetLastErr()
        {
            return Dal.GetLastErr();
        }

        public DataTable GetDepWorkKind(ParameterInfo workWatchPara)
        {
            return Dal.GetDepWorkKind(workWatchPara);
        }

        public DataTable GetUserWorkKind(ParameterInfo workWatchPara)
        {
            return Dal.GetUserWorkKind(workWatchPara);
        }

        public DataTable GetWorkDetialByDepOid(ParameterInfo workWatchPara)
        {
            return Dal.GetWorkDetialByDepOid(workWatchPara);
        }

        public DataTable GetWorkDetialByUserOid(ParameterInfo workWatchPara)
        {
            return Dal.GetWorkDetialByUserOid(workWatchPara);
        }

        public DataTable GetWorkBizInfoByDepOID(ParameterInfo workWatchPara)
        {
            return Dal.GetWorkBizInfoByDepOID(workWatchPara);
        }
    }
}

using System.Data;
using norviNia.Web.DALFactory.WorkStatistic;
using norviNia.Web.DataEntity.WorkStatistic;
using norviNia.Web.IDAL.WorkStatistic;

namespace norviNia.Web.Business.WorkStatistic
{
    /// <summary>
    /// 工作统计：部门、个人在时段内办理的业务（按业务性质、超时、督办）及其明细
    /// </summary>
    public partial class NewBizStatisticBll
    {
        private INewStatistic Dal = new WorkStatisticDFactory().CreateNewStatisticInstance();

        public string GetLastErr()
        {
            return Dal.GetLastErr();
        }

        public DataTable GetDepBizCharacter(ParameterInfo workStatisticPara)
        {
            return Dal.GetDepBizCharacter(workStatisticPara);
        }

        public DataTable GetUserBizCharacter(ParameterInfo workStatisticPara)
        {
            return Dal.GetUserBizCharacter(workStatisticPara);
        }

        public DataTable GetWorkBizInfoNumByDepOID(ParameterInfo workStatisticPara)
        {
            return Dal.GetWorkBizInfoNumByDepOID(workStatisticPara);
        }

        public DataTable GetMutilDepLeaderInfo(ParameterInfo workStatisticPara)
        {
            return Dal.GetMutilDepLeaderInfo(workStatisticPara);
        }

        public DataTable GetBizCharacterDetialByDepOid(ParameterInfo workStatisticPara)
        {
            return Dal.GetBizCharacterDetialByDepOid(workStatisticPara);
        }

        public DataTable GetBizCharacterDetialByUserOid(ParameterInfo workStatisticPara)
        {
            return Dal.GetBizCharacterDetialByUserOid(workStatisticPara);
        }

        public DataTable GetUserHastnedInfo(ParameterInfo workStatisticPara)
        {
            return Dal.GetUserHastnedInfo(workStatisticPara);
        }

        public DataTable GetDeptHastnedInfo(ParameterInfo workStatisticPara)
        {
            return Dal.GetDeptHastnedInfo(workStatisticPara);
        }
    }
}

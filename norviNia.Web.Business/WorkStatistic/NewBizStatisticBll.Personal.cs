using System.Data;
using norviNia.Web.DataEntity.WorkStatistic;

namespace norviNia.Web.Business.WorkStatistic
{
    /// <summary>
    /// 个人的工作统计（CurWork/PersonWorkInfoTotal：用户自己在时段内办理的业务）
    /// </summary>
    public partial class NewBizStatisticBll
    {
        public NewBizStatisticBll()
        {
        }

        /// <param name="userOID">统计的用户，0 为由参数指定</param>
        public NewBizStatisticBll(long userOID)
        {
        }

        /// <summary>用户在时段内办理的业务按性质的个数及超时个数（一行）</summary>
        public DataTable GetPersonalWorkSum(ParameterInfo workStatisticPara)
        {
            return Dal.GetPersonalWorkSum(workStatisticPara);
        }

        /// <summary>用户在时段内办理的业务（分页，页数与总数填入参数）</summary>
        public DataTable GetPersonalWorkDetial(ParameterInfo workStatisticPara)
        {
            return Dal.GetPersonalWorkDetial(workStatisticPara);
        }
    }
}

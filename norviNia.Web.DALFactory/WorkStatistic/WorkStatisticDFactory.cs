/*
 * One WorkStatisticDFactory object hands out two separate data access types, behind IWorkStatistic
 * and INewStatistic.
 */
using norviNia.Web.IDAL.WorkStatistic;

namespace norviNia.Web.DALFactory.WorkStatistic
{
    public class WorkStatisticDFactory
    {
        public IWorkStatistic CreateInstance()
        {
            return new norviNia.Web.OracleDAL.WorkStatistic.WorkStatisticDal();
        }

        /// <summary>
        /// Returns a new NewStatisticDal typed as INewStatistic, a different interface from
        /// CreateInstance's IWorkStatistic.
        /// </summary>
        public INewStatistic CreateNewStatisticInstance()
        {
            return new norviNia.Web.OracleDAL.WorkStatistic.NewStatisticDal();
        }
    }
}

/*
 * Like WorkStatisticDFactory, one factory instance serves two interfaces, IWorkWatch and
 * INewWatch.
 */
using norviNia.Web.IDAL.WorkWatch;

namespace norviNia.Web.DALFactory.WorkWatch
{
    public class WorkWatchDFactory
    {
        public IWorkWatch CreateInstance()
        {
            return new norviNia.Web.OracleDAL.WorkWatch.WorkWatchDal();
        }
        /// <summary>
        /// Yields a new NewWatchDal as INewWatch, separate from the WorkWatchDal CreateInstance
        /// returns.
        /// </summary>
        public INewWatch CreateNewWatchInstance()
        {
            return new norviNia.Web.OracleDAL.WorkWatch.NewWatchDal();
        }
    }
}

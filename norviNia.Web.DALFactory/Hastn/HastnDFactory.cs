/*
 * CreateInstance is non-static: construct HastnDFactory first, then each call yields a new
 * HastnDal.
 */
using norviNia.Web.IDAL.Hastn;

namespace norviNia.Web.DALFactory.Hastn
{
    public class HastnDFactory 
    {
        public IHastn CreateInstance()
        {
            return new norviNia.Web.OracleDAL.Hastn.HastnDal();
        }
    }
}

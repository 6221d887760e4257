/*
 * CreateInstance is non-static, so callers must first construct ConsignRegDFactory to get a new
 * ConsignRegDal.
 */
using norviNia.Web.IDAL.ConsignReg;

namespace norviNia.Web.DALFactory.ConsignReg
{
    public class ConsignRegDFactory 
    {
        public IConsignReg CreateInstance()
        {
            return new norviNia.Web.OracleDAL.ConsignReg.ConsignRegDal();
        }
    }
}

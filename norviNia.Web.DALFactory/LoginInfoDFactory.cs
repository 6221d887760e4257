/*
 * Static CreateInstance on LoginInfoDfactory, spelled with a lowercase f, returns a new
 * LoginInfoDal as ILoginInfo.
 */
using norviNia.Web.IDAL;
using norviNia.Web.OracleDAL;

namespace norviNia.Web.DALFactory
{
    /// <summary>
    /// LoginInfo工厂类
    /// </summary>
    public class LoginInfoDfactory
    {
        public static ILoginInfo CreateInstance()
        {
            return new LoginInfoDal();
        }
    }
}

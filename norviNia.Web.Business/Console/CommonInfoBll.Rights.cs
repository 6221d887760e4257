using norviNia.Web.DALFactory.Console;

namespace norviNia.Web.Business.Console
{
    public partial class CommonInfoBll
    {
        /// <summary>用户是否有指定名称的权限（经由其岗位）</summary>
        public static bool CheckRightByUserOId(long userOid, string rightName)
        {
            // Each check creates a new data-layer instance and goes to the data layer; nothing is
            // cached here.
            return CommonInfoDFactory.CreateInstance().CheckRightByUserOId(userOid, rightName);
        }
    }
}

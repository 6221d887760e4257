namespace norviNia.EConsole.Business
{
    /// <summary>
    /// 控制台的常量
    /// </summary>
    public partial class ConstBll
    {
        /// <summary>系统管理员的用户OID</summary>
        public static long GetSysAdminOid()
        {
            // ConstData.GetSysAdminOid forwards here, so this is the single definition.
            return 10000;
        }
    }
}

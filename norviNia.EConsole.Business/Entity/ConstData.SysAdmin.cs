namespace norviNia.EConsole.Entity
{
    public partial class ConstData
    {
        /// <summary>系统管理员的用户OID</summary>
        public static long GetSysAdminOid()
        {
            // Forwards to ConstBll, so 10000 is defined in one place.
            return norviNia.EConsole.Business.ConstBll.GetSysAdminOid();
        }
    }
}

namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 控制台的常量：根机构、部门管理员的基础岗位
    /// </summary>
    public partial class ConstData
    {
        /// <summary>根机构管理员的称呼</summary>
        public static string RootAdminText = "根机构管理员";

        /// <summary>根机构（部门OID）</summary>
        public static long GetDepRoot()
        {
            // ConstBll.GetDepRoot returns this same value.
            return 5000;
        }

        /// <summary>部门管理员的基础岗位OID</summary>
        public static long GetDepAdminUnderlyingpostOid()
        {
            // A post whose Underlyingpostoid equals this is a department admin post.
            return 10100;
        }
    }
}

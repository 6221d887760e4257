namespace norviNia.EConsole.Entity
{
    public partial class ConstData
    {
        /// <summary>根机构管理员岗位OID（根机构中部门管理员基础岗位的实体岗位）</summary>
        public static long GetCorpAdminOid()
        {
            // A fixed OID, not read from the database.
            return 10200;
        }
    }
}

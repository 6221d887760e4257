namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 部门业务分类（ENG_DEPTBUSINESSCATALOG），PARENTOID 为空的是部门的根分类
    /// </summary>
    public class DeptbusinesscatalogData
    {
        public long Oid { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// -1 when the row has no department.
        /// </summary>
        public long Departmentoid { get; set; }
        public long? Parentoid { get; set; }
        /// <summary>
        /// Add sets this to the highest sibling value plus one.
        /// </summary>
        public long Orderid { get; set; }
    }
}

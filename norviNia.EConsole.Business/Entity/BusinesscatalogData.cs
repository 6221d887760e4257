namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 表单分类 / 业务规划目录（ENG_BUSINESSCATALOG）
    /// </summary>
    public class BusinesscatalogData
    {
        public long Oid { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Null for a top-level entry.
        /// </summary>
        public long? Parentoid { get; set; }
    }
}

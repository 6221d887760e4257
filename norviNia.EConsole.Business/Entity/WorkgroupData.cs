namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 工作组（ENG_DEPARTMENT 中 ISGROUP 非0的行：1 为机构下的工作组，2 为工作组下的工作组）
    /// </summary>
    public class WorkgroupData
    {
        public long Oid { get; set; }
        public string Code { get; set; }
        public string Shortname { get; set; }
        public string Longname { get; set; }
        public int Isgroup { get; set; }
        /// <summary>
        /// DepartmentBll.Delete counts these rows as children of their parent, so a parent with
        /// groups cannot be deleted.
        /// </summary>
        public long Parentoid { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string Contact { get; set; }
        public string Memo { get; set; }
    }
}

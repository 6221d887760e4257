namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 机构（ENG_DEPARTMENT 中 ISGROUP=0 的行）
    /// </summary>
    public class DepartmentData
    {
        public long Oid { get; set; }
        public string Code { get; set; }
        public string Shortname { get; set; }
        public string Longname { get; set; }
        /// <summary>
        /// Always 0 for rows loaded by DepartmentBll.GetModel.
        /// </summary>
        public int Isgroup { get; set; }
        /// <summary>
        /// -1 when there is no parent. DepartmentBll stores -1 as null.
        /// </summary>
        public long Parentoid { get; set; }
        public string Type { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string Contact { get; set; }
        public string Memo { get; set; }
    }
}

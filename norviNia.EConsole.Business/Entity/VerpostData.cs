namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 部门的复核岗位（CON_VERPOST）
    /// </summary>
    public class VerpostData
    {
        /// <summary>
        /// Depoid is a department OID. Postoid is the post set for it.
        /// </summary>
        public long Depoid { get; set; }
        public long Postoid { get; set; }
    }
}

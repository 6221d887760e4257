namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 基础岗位（ENG_UNDERLYINGPOST）
    /// </summary>
    public class UnderlyingpostData
    {
        public long Oid { get; set; }
        public string Name { get; set; }
        public int Isparty { get; set; }
        public int Levelno { get; set; }
        /// <summary>
        /// Kept as an int flag like the other ENG_ tables.
        /// </summary>
        public int Isdeleted { get; set; }
        public long Creatoroid { get; set; }
        public string Memo { get; set; }
    }
}

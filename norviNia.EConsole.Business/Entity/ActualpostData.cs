namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 实际岗位（ENG_ACTUALPOST）
    /// </summary>
    public class ActualpostData
    {
        public long Oid { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Responsibility { get; set; }
        /// <summary>
        /// Null when the post has no superior post.
        /// </summary>
        public long? Superioroid { get; set; }
        public string Memo { get; set; }
        public long Departmentoid { get; set; }
        public string Departmentname { get; set; }
        /// <summary>
        /// The underlying post this post stands for. ConstData.GetDepAdminUnderlyingpostOid marks
        /// department admin posts.
        /// </summary>
        public long Underlyingpostoid { get; set; }
        public long Creatoroid { get; set; }
        public int Isdeleted { get; set; }
        /// <summary>1：岗位只能由一人担任（首个用户）</summary>
        public int AssignFirstUser { get; set; }
    }
}

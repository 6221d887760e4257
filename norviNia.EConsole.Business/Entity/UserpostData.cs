namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 用户的岗位（ENG_USERPOST）
    /// </summary>
    public class UserpostData
    {
        public long Useroid { get; set; }
        public long Postoid { get; set; }
        /// <summary>
        /// Priority and UserPriority are separate orderings and are set independently.
        /// </summary>
        public int Priority { get; set; }
        public int UserPriority { get; set; }
    }
}

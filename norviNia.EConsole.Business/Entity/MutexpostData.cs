namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 互斥岗位（ENG_MUTEXPOST）：两个基础岗位不能由一人兼任
    /// </summary>
    public class MutexpostData
    {
        /// <summary>
        /// Each instance is one pair. Postoid1 and Postoid2 hold the two post OIDs.
        /// </summary>
        public long Postoid1 { get; set; }
        public long Postoid2 { get; set; }
    }
}

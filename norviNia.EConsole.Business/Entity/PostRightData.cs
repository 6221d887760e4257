namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 岗位的权限（CON_POSTRIGHT）
    /// </summary>
    public class PostRightData
    {
        /// <summary>
        /// The post that holds right Rightoid.
        /// </summary>
        public long Postoid { get; set; }
        public long Rightoid { get; set; }
        public long Createpostoid { get; set; }
    }
}

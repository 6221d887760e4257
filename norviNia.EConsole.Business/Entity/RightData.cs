namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 权限（CON_RIGHT）
    /// </summary>
    public class RightData
    {
        /// <summary>
        /// Oid is the value PostRightData.Rightoid refers to.
        /// </summary>
        public long Oid { get; set; }
        public string Name { get; set; }
        public string Righttype { get; set; }
    }
}

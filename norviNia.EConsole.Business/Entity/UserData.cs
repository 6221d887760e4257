using System;

namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 用户（ENG_USER）
    /// </summary>
    [Serializable]
    public partial class UserData
    {
        /// <summary>
        /// [Serializable] applies to the whole partial class, including the fields in
        /// UserData.Manage.
        /// </summary>
        public long Oid { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Pwd { get; set; }
    }
}

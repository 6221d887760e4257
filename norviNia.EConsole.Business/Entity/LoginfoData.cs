using System;

namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 登录日志（CON_LOGINFO）
    /// </summary>
    [Serializable]
    public class LoginfoData
    {
        /// <summary>
        /// [Serializable] covers all fields, so any field added must be serializable as well.
        /// </summary>
        public string Userid { get; set; }
        public DateTime Logintime { get; set; }
        public string Success { get; set; }
        public string Ip { get; set; }
        public string Loginlocation { get; set; }
        public string Usertag { get; set; }
        public string Reson { get; set; }
        public string Serverip { get; set; }
        public string MemoInfo { get; set; }
    }
}

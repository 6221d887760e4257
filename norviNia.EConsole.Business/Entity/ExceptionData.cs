using System;

namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 异常日志（CON_EXCEPTION）
    /// </summary>
    [Serializable]
    public class ExceptionData
    {
        /// <summary>
        /// ExceptionBll copies these fields one by one. A new field must be mapped there too.
        /// </summary>
        public long Useroid { get; set; }
        public string Userip { get; set; }
        public string Pageurl { get; set; }
        public string Extype { get; set; }
        public string Message { get; set; }
    }
}

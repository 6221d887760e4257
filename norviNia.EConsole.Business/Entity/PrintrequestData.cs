using System;

namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 表单打印申请（CON_PRINTREQUEST）
    /// </summary>
    [Serializable]
    public class PrintrequestData
    {
        /// <summary>
        /// [Serializable] covers all fields, so any field added must be serializable as well.
        /// </summary>
        public long Printentityoid { get; set; }
        public long Requestuseroid { get; set; }
        public long Requestuserpostoid { get; set; }
        public DateTime Requesttime { get; set; }
        public string Requestreason { get; set; }
        public long Operatoroid { get; set; }
        public string Memo { get; set; }
    }
}

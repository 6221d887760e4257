/*
 * Holds one serializable print request: its id, the print notice id, the requester id and time, a
 * reason, an operator id and a memo. Each is stored and returned unchanged by a get/set property
 * declared below its backing field.
 */
using System;

namespace norviNia.Web.DataEntity.PrintCenter
{
    /// <summary>
    /// 打印办理对象清单
    /// </summary>
    [Serializable]
    public class PrintRequestInfo
    {
        #region 

        private long vOid;

        /// <summary>
        /// 编号
        /// </summary>
        public long OID
        {
            get { return vOid; }
            set { vOid = value; }
        }
        private long vPrintentityOID;

        /// <summary>
        /// 打印通知单编号
        /// </summary>
        public long PrintentityOID
        {
            get { return vPrintentityOID; }
            set { vPrintentityOID = value; }
        }
        private long vRequestUserOID;

        /// <summary>
        /// 请求人
        /// </summary>
        public long RequestUserOID
        {
            get { return vRequestUserOID; }
            set { vRequestUserOID = value; }
        }
        /// <summary>
        /// Not nullable, so a request time that was never set reads as DateTime.MinValue.
        /// </summary>
        private DateTime vRequestTime;

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime RequestTime
        {
            get { return vRequestTime; }
            set { vRequestTime = value; }
        }
        /// <summary>
        /// Unlike the capped text fields in ConsignRegInfo, HastnInfo and WorkFormInfo, the reason
        /// and memo have no length limit; any string, including null, is stored as given.
        /// </summary>
        private string vRequestReason;

        /// <summary>
        /// 请求原因
        /// </summary>
        public string RequestReason
        {
            get { return vRequestReason; }
            set { vRequestReason = value; }
        }
        /// <summary>
        /// An unset operator id reads as 0, and the class does not tell that apart from a real id.
        /// </summary>
        private long vOperatorOid;

        /// <summary>
        /// 操作员编号
        /// </summary>
        public long OperatorOid
        {
            get { return vOperatorOid; }
            set { vOperatorOid = value; }
        }
        private string vMemo;

        /// <summary>
        /// 说明
        /// </summary>
        public string Memo
        {
            get { return vMemo; }
            set { vMemo = value; }
        }

        #endregion
    }
}

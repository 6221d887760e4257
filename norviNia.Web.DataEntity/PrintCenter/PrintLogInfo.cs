/*
 * Holds one serializable print log entry: its id, the assignment, form, operator and request ids,
 * the print time and a cancel count. Each sits in a plain get/set property with its backing field
 * just above it.
 */
using System;

namespace norviNia.Web.DataEntity.PrintCenter
{
    /// <summary>
    /// 打印经办人记录
    /// </summary>
    [Serializable]
    public class PrintLogInfo
    {
        #region 

        private long vOID;

        public long OID
        {
            get { return vOID; }
            set { vOID = value; }
        }
        private long vAssignOID;

        public long AssignOID
        {
            get { return vAssignOID; }
            set { vAssignOID = value; }
        }
        private long vFormOID;

        public long FormOID
        {
            get { return vFormOID; }
            set { vFormOID = value; }
        }
        private long vOperatorOID;

        public long OperatorOID
        {
            get { return vOperatorOID; }
            set { vOperatorOID = value; }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        private DateTime vPrintTime;


        public DateTime PrintTime
        {
            get { return vPrintTime; }
            set { vPrintTime = value; }
        }
        /// <summary>
        /// A plain int with no checks. Nothing here increments it, so callers set the count
        /// themselves; an unset one reads as 0.
        /// </summary>
        private int vCancleCount;

        public int CancleCount
        {
            get { return vCancleCount; }
            set { vCancleCount = value; }
        }
        private long vRequestOID;

        public long RequestOID
        {
            get { return vRequestOID; }
            set { vRequestOID = value; }
        }
        #endregion
    }
}

/*
 * Holds one serializable printable form entry: its id, assignment id, form id, form name and
 * printed flag. Only FormName checks its input.
 */
using System;

namespace norviNia.Web.DataEntity.PrintCenter
{
    /// <summary>
    /// 工作打印表单对象
    /// </summary>
    [Serializable]
    public class WorkFormInfo
    {
        #region 

        private long vOID;

        /// <summary>
        /// 编号
        /// </summary>
        public long OID
        {
            get { return vOID; }
            set { vOID = value; }
        }
        private long vAssignOID;

        /// <summary>
        /// 步骤经办人编号
        /// </summary>
        public long AssignOID
        {
            get { return vAssignOID; }
            set { vAssignOID = value; }
        }
        private long vFormOID;

        /// <summary>
        /// 表单编号
        /// </summary>
        public long FormOID
        {
            get { return vFormOID; }
            set { vFormOID = value; }
        }
        private string vFormName;

        /// <summary>
        /// 表单名称
        /// </summary>
        public string FormName
        {
            get { return vFormName; }
            set
            {
                // Names under 200 characters are kept whole; longer ones keep their first 200, so
                // a 250-character name is stored as 200. Null throws NullReferenceException at the
                // Length check.
                if (value.Length < 200)
                    vFormName = value;
                else
                    vFormName = value.Substring(0, 200);
            }
        }
        /// <summary>
        /// An int, so values other than the 0 and 1 named in its summary are stored unchecked.
        /// </summary>
        private int vPrintedFlag;

        /// <summary>
        /// 是否已经打印 0：未打印 1：打印
        /// </summary>
        public int PrintedFlag
        {
            get { return vPrintedFlag; }
            set { vPrintedFlag = value; }
        }
        #endregion
    }
}

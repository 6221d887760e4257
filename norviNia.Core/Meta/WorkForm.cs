using System;
using System.Collections.Generic;

namespace norviNia.Core.Meta.Objects
{
    /// <summary>
    /// 工作项或业务的一份 HTML 表单（ENG_ACTIVITYFORM 或 ENG_PROCESSFORM 的一行）
    /// </summary>
    [Serializable]
    public class WorkForm
    {
        /// <summary>表单实例（ENG_ACTIVITYFORM.OID），业务的表单为 0</summary>
        public long OID { get; set; }
        /// <summary>
        /// For a process form OID is 0, so this definition OID is what tells process forms apart.
        /// </summary>
        public long FormDefOID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        /// <summary>表单正由别的工作项修改，或工作项已不能修改</summary>
        public bool ContentReadOnly { get; set; }
    }

    /// <summary>
    /// Adds no members; it is a named, serializable list of forms.
    /// </summary>
    [Serializable]
    public class WorkFormList : List<WorkForm>
    {
    }

    /// <summary>
    /// 环节或业务定义上的一份业务数据表单（ENG_ACTIVITYDEFXFORM / ENG_BUSINESSDEFXFORM 与 ENG_XFORMDEFINITION）
    /// </summary>
    [Serializable]
    public class XFormItem
    {
        public long XFormOID { get; set; }
        public string XFormName { get; set; }
        public int XFormType { get; set; }
        public string CustomPage { get; set; }
        public string XBizTBName { get; set; }
        public bool CanAdd { get; set; }
        public bool CanDelete { get; set; }
        public bool CanEdit { get; set; }
    }
}

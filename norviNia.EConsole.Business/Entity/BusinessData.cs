using System;

namespace norviNia.EConsole.Entity
{
    /// <summary>
    /// 业务（ENG_BUSINESS）：业务规划目录或部门业务分类（CATALOGOID）下登记的业务
    /// </summary>
    public class BusinessData
    {
        public long Oid { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public long? Catalogoid { get; set; }
        public long? Definitionoid { get; set; }
        /// <summary>
        /// Name used as spelled. Null like the other optional links.
        /// </summary>
        public long? Deparentmentoid { get; set; }
        public string ImpLevel { get; set; }
        /// <summary>
        /// Holds BusinessState values: 0 停用, 1 正常.
        /// </summary>
        public int State { get; set; }
        public long? Creatoroid { get; set; }
        public DateTime? Createtime { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>业务状态（ENG_BUSINESS.STATE）</summary>
    public enum BusinessState
    {
        停用 = 0,
        正常 = 1
    }

    /// <summary>业务定义（版本）状态（ENG_BUSINESSDEFINITION.STATE）</summary>
    public enum BusinessDefinition
    {
        正常 = 1,
        /// <summary>
        /// Approved is an alias of 正常. Both are 1, so turning 1 back into a name may give either.
        /// </summary>
        Approved = 1
    }
}

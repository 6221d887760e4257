namespace norviNia.EProcess.Editor.Common
{
    /// <summary>
    /// 业务规划树节点的类型
    /// </summary>
    public enum NodeInfoType
    {
        /// <summary>占位节点（“数据加载中...”）</summary>
        None,
        /// <summary>业务规划（ENG_BUSINESSCATALOG）</summary>
        Bussiness,
        /// <summary>业务（ENG_BUSINESS）</summary>
        BussinessInfo,
        /// <summary>流程版本（ENG_BUSINESSDEFINITION）</summary>
        Process
    }
}

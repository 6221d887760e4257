namespace norviNia.EProcess.Editor.Common
{
    /// <summary>
    /// 业务规划树节点（TreeNode.Tag）所带的信息
    /// </summary>
    public class TreeNodeInfo
    {
        /// <summary>
        /// long.MinValue marks an Oid that is not set.
        /// </summary>
        public long Oid = long.MinValue;
        public string Code;
        public string Name;
        public NodeInfoType NodeType = NodeInfoType.None;
        /// <summary>下级节点是否已经加载</summary>
        public bool IsLoadedChild;
        /// <summary>流程版本是否已经发布</summary>
        public bool IsRelease;
        /// <summary>业务状态（ENG_BUSINESS.STATE）</summary>
        public int State;
        /// <summary>
        /// Same unset marker as Oid for both owner fields.
        /// </summary>
        public long CreateOID = long.MinValue;
        public long DeptOid = long.MinValue;
    }
}

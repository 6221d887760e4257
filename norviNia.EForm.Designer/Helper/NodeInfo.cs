namespace norviNia.EForm.Designer.Helper
{
    /// <summary>
    /// 表单树与数据表树中结点的信息：业务分类、表单或数据表
    /// </summary>
    public class NodeInfo
    {
        public long Oid;
        public string Code;
        public string Name;
        public string Version;
        public string TableName;
        public TreeNodeType NodeType;
        public BizFormState FormState;
        public bool IsLoadedChild;

        /// <summary>
        /// MemberwiseClone makes a shallow copy: each field is copied as it stands.
        /// </summary>
        public NodeInfo Clone()
        {
            return (NodeInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// 下拉框的一项：显示的文字与其值
    /// </summary>
    public class DropDownListItem
    {
        public string IText;
        public string IValue;

        public DropDownListItem(string text, string value)
        {
            IText = text;
            IValue = value;
        }

        /// <summary>
        /// List and combo boxes display IText; the caller reads IValue from the selected item.
        /// </summary>
        public override string ToString()
        {
            return IText;
        }
    }
}

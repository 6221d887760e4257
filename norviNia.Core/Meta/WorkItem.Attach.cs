namespace norviNia.Core.Meta.Objects
{
    public partial class WorkItem
    {
        /// <summary>
        /// 环节定义的附件权限（ENG_ACTIVITYDEFINITION 的同名列，流程编辑器的 ActivityItem 设置）：上传 1 可在本环节上传，
        /// 修改 1 可修改先前环节上传的附件，删除 1 可删除先前环节上传的附件
        /// </summary>
        public int AttachUploadMode { get; set; }
        public int AttachEditMode { get; set; }
        public int AttachDeleteMode { get; set; }
    }
}

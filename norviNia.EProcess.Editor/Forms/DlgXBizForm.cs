namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 批量设置环节表单时选取表单：即流程模型的表单选择（DlgBizXForm），FormTName 为表单所用的业务数据表。
    /// </summary>
    public class DlgXBizForm : norviNia.EProcess.Core.Forms.DlgBizXForm
    {
        public string FormTName
        {
            // Same value as the inherited BizTableName.
            get { return BizTableName; }
        }
    }
}

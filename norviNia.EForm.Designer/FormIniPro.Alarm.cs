namespace norviNia.EForm.Designer
{
    public partial class FormIniPro
    {
        /// <summary>
        /// 初始化进度通知：已初始化的表单名称与版本
        /// </summary>
        private delegate void aEventHandler(object sender, AlarmEventArgs e);
    }
}

namespace norviNia.Core.Meta.Objects
{
    public partial class Process
    {
        /// <summary>显示用的标题：业务的主题</summary>
        public string DisplayTitle
        {
            // Returns Subject as is, so it is null whenever Subject is null.
            get { return Subject; }
        }
    }
}

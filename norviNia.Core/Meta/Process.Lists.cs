namespace norviNia.Core.Meta.Objects
{
    public partial class Process
    {
        /// <summary>所属业务为定制业务（ENG_BUSINESS.ISCUSTBIZ 为 1）</summary>
        public bool IsCustomizedBiz { get; set; }
    }
}

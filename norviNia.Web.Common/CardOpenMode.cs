namespace norviNia.Web.Common
{
    /// <summary>
    /// 业务数据卡片的打开方式：ADClass2.constructCardUI 的 cardUIType（0 查看，1 新增，2 修改）
    /// </summary>
    public static class CardOpenMode
    {
        public const int View = 0;
        public const int New = 1;
        public const int Edit = 2;
    }
}

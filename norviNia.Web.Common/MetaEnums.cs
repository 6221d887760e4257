namespace norviNia.Web.Common.MetaEnums
{
    /// <summary>
    /// 业务数据表字段的输入框类型（ENG_BIZCOLUMN / ENG_XBIZTABLECOLUMN 的 TEXTBOXTYPE）：单行通用文本、单行长文本、多行长文本
    /// </summary>
    public enum TextBoxType
    {
        SingleLine = 1,
        LongSingleLine = 2,
        MultiLine = 3
    }
}

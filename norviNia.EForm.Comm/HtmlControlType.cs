namespace norviNia.EForm.Comm
{
	/// <summary>
	/// 表单中归入数据域的控件类型
	/// </summary>
	public enum HtmlControlType
	{
		/// <summary>
		/// Stored by value in saved forms; add new members at the end.
		/// </summary>
		Text,
		Memo,
		Select,
		CheckBox,
		Label,
		HTMLTable
	}
}

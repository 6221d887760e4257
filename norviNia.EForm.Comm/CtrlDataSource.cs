using System;
using System.Collections.Generic;

namespace norviNia.EForm.Comm
{
	/// <summary>
	/// 控件数据源的类型（11 为保留值）
	/// </summary>
	public enum CtrlDataSourceType
	{
		/// <summary>
		/// The numbers are stored with saved forms, so existing values must not change.
		/// </summary>
		Text = 0,
		TextBox = 1,
		TextArea = 2,
		CheckBox = 3,
		Dropdown = 4,
		SelectList = 5,
		DateText = 6,
		NumText = 7,
		NumberRegion = 8,
		EmbedOffice = 9,
		TEXT_TableField = 10,
		TEXTAREA_Worklist = 12,
		SELECT_TableField = 13,
		CHECKBOX_TableField = 14
	}

	/// <summary>
	/// 控件绑定的数据源：控件ID、数据表、字段（表名.字段名）及其中文名称
	/// </summary>
	[Serializable]
	public class CtrlDataSourceItem
	{
		public CtrlDataSourceType DataSourceType { get; set; }
		public string HtmlControlID { get; set; }
		public string TableName { get; set; }
		public string FieldName { get; set; }
		public string FieldCNName { get; set; }
		public string SqlExpression { get; set; }
	}

	/// <summary>
	/// 表单使用的数据表的名称（也可以作为名称数组使用）
	/// </summary>
	[Serializable]
	public class TableNameCollection : List<string>
	{
		/// <summary>
		/// Copies into a new array; later changes to either one do not affect the other.
		/// </summary>
		public static implicit operator string[](TableNameCollection names)
		{
			return names.ToArray();
		}
	}

	/// <summary>
	/// 表单使用的数据表及各控件绑定的数据源
	/// </summary>
	[Serializable]
	public class CtrlDataSourceCollection
	{
		public TableNameCollection TableNameList = new TableNameCollection();
		public List<CtrlDataSourceItem> CtrlDbSourceList = new List<CtrlDataSourceItem>();

		public void AddTableName(string tableName)
		{
			// Duplicate names are ignored; the comparison is case-sensitive.
			if (!TableNameList.Contains(tableName)) TableNameList.Add(tableName);
		}

		public void DeleteTableName(string tableName)
		{
			TableNameList.Remove(tableName);
		}

		public void DeleteCtrlDataSource(CtrlDataSourceItem item)
		{
			// CtrlDataSourceItem does not override Equals, so only that same instance is removed.
			CtrlDbSourceList.Remove(item);
		}

		/// <summary>
		/// 数据源列表的副本（列表是新的，其中的项与原列表相同）
		/// </summary>
		public IList<CtrlDataSourceItem> Clone()
		{
			// A shallow copy lets a caller iterate it while removing items from the original.
			return new List<CtrlDataSourceItem>(CtrlDbSourceList);
		}
	}
}

/*
 * Turns a work-character enum name into a display label; the class keeps no state.
 */
namespace norviNia.Web.DataEntity
{
	/// <summary>
	/// SysEnum 的摘要说明。
	/// </summary>
	public class SysEnum
	{
		/// <summary>
		/// 取出工作性质中辅助名称
		/// </summary>
		public string GetBizCharacterByEnumValue(string enumValue) 
		{
			// Any name outside the five cases, including null or a different casing, falls through
			// the case-sensitive switch and returns this default label.
			string strTip = "未定义";
			switch (enumValue)
			{
				case "FromSuperior":
					strTip = "领导交办";		break;
				case "ToInferior":	
					strTip = "交办下级";		break;
				case "ToSuperior":	
					strTip = "上报";			break;
				case "BetweenDepts":
					strTip = "协作";			break;
				case "WithinDept":
					strTip = "自助";			break;
			}
			return strTip;
		}
	}
}

using System;

namespace norviNia.EProcess.Common
{
	/// <summary>
	/// 活动的考核规则：考核属性、说明、所占分值（百分比）和顺序
	/// </summary>
	[Serializable]
	public class ActivityEvalRule
	{
		public long BizDefOID = long.MinValue;
		public string ActivityID = "";
		public long RuleOID = long.MinValue;
		public string RuleDesc = "";
		public float RuleScore;
		public int RulePropCode;
		public int OrderID;

		/// <summary>
		/// Every field is a value or an immutable string, so the shallow copy shares nothing
		/// mutable.
		/// </summary>
		public ActivityEvalRule Clone()
		{
			return (ActivityEvalRule)MemberwiseClone();
		}
	}
}

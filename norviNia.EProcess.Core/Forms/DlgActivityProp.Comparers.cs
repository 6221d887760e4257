/*
 * Supplies two static comparison helpers for the activity property dialog. One compares strings
 * without regard to case, and the other orders ActivityXFormItem objects by OrderID. Both match
 * the Comparison<T> delegate, so they can be passed straight to Sort.
 */
namespace norviNia.EProcess.Core.Forms
{
	#region Using directives

	using System.Resources;
	using System.Windows.Forms;
	using norviNia.EProcess.Core;
	using norviNia.EProcess.Common;
    using norviNia.EForm.Handler;
	using norviNia.EProcess.Core.WfActivityModel;
	using norviNia.EProcess.Core.WfProcessModel;

	#endregion

	public partial class DlgActivityProp : Form
	{
        /// <summary>
        /// 不区分大小写比较字符串
        /// </summary>
        private static int CompareIgnoreCase(string s1, string s2)
        {
            // Passing true ignores case, and a null string sorts before any non-null string.
            return string.Compare(s1, s2, true);
        }

        /// <summary>
        /// 按OrderID排序
        /// </summary>
        private static int Compare(ActivityXFormItem o1, ActivityXFormItem o2)
        {
            // Subtracting the two OrderID values gives the sign Sort needs. For example, 3 and 5
            // give -2, so o1 sorts first.
            return o1.OrderID - o2.OrderID;
        }
	}
}

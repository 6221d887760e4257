using System;
namespace norviNia.EProcess.Core {
#region codesnippet
/// <summary>
/// ReturnActivity links are drawn with an open arrow head.
/// </summary>
[Serializable]
public enum NavigationType
{
	NextActivity = 0,
	NavigationFilter = 1,
	ReturnActivity = 2,
	FilterReturn = 3,
	Other = 9,
	// the names the process editor (norviNia.EProcess.Editor) uses for the same kinds
	None = NextActivity, Forward = NextActivity, Custom = NavigationFilter, Unconditional = NavigationFilter,
	Back = ReturnActivity, Backwards = ReturnActivity, konwnNextstep = ReturnActivity,
	BackCustom = FilterReturn, Queried = FilterReturn, unKnownNextstep = FilterReturn
};
#endregion
}

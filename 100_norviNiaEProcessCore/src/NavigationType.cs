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
	Other = 9
};
#endregion
}

using System;
namespace norviNia.EProcess.Core {
#region codesnippet
/// <summary>
/// Values are odd numbers from 1 to 11.
/// </summary>
[Serializable]
public enum ActivityType
{
	ManualTransaction = 1,	
	AutoTransaction = 3,
	ManualRoute=5,
	AutoRoute = 7,
	JointExamine=9,
	SubFlow=11,
	// the names the process editor (norviNia.EProcess.Editor) uses for the same kinds
	Normal = ManualTransaction, Extend = AutoTransaction, Router = ManualRoute, FlowRouting = AutoRoute,
	EntityLocate = AutoRoute, Joint = JointExamine, RecheckNode = JointExamine, HandWrittenish = SubFlow,
};
#endregion
}

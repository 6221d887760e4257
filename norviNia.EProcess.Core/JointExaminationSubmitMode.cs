/*
 * Lists the submission rules a joint examination step can vote with.
 */
using System;
namespace norviNia.EProcess.Core {
#region codesnippet
[Serializable]
public enum JointExaminationSubmitMode
{
	Default = 0,	//默认投票方式
	AnyOne = 1,
	HalfOrMajority = 2,
	Majority = 3	
};
#endregion
}

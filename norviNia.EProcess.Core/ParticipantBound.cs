using System;
namespace norviNia.EProcess.Core {
#region codesnippet
/// <summary>
/// Value 1 is not used.
/// </summary>
[Serializable]
public enum ParticipantBound
{
    None = 0,								//无
    SameDepartmentOfPreviousPerformersPost = 2,	//按上一步的执行人的部门：上一步执行人的职位从当前步骤中过滤出来
    SameDepartmentOfPreviousDeliverersPostV3 = 3,
    SameDepartmentOfInitiatorsPost = 4,			//	按流程发起人的部门：发起人的职位从当前步骤中过滤出来
    // the names the process editor (norviNia.EProcess.Editor) uses for the same values
    Unknown = None, Organize = SameDepartmentOfPreviousPerformersPost,
};


#endregion
}

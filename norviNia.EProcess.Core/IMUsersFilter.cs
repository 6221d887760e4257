using System;
namespace norviNia.EProcess.Core {
#region codesnippet
/// <summary>
/// Values are even numbers; None filters nothing.
/// </summary>
[Serializable]
public enum IMUsersFilter
{
	None = 0,					//无(所有相同机构岗位的人)
	FirstInMatchedDeptOfInitiatorsPost = 2,	//根据发起人机构岗位过滤对应机构岗位的第一个人
	AllInMatchedDeptOfInitiatorsPost = 4,	//根据发起人机构岗位过滤对应机构岗位的所有人
	FirstInMatchedDeptOfPerformersPost = 6,	//根据同部门上一步执行人机构岗位过滤对应机构岗位第一个人
	AllInMatchedDeptOfPerformersPost = 8,	//根据同部门上一步执行人机构岗位过滤对应机构岗位所有人
	// the names the process editor's flow properties (norviNia.EProcess.Editor) use for the three choices of its lists
	none = None, AllUsers = None, activeNoRelateProc = FirstInMatchedDeptOfInitiatorsPost, FlowDefineUser = FirstInMatchedDeptOfInitiatorsPost,
	relatedNoActiveProc = AllInMatchedDeptOfInitiatorsPost, SelectUser = AllInMatchedDeptOfInitiatorsPost
};
#endregion
}

using System;
namespace norviNia.EProcess.Core {
#region codesnippet
/// <summary>
/// Values go up in steps of ten.
/// </summary>
[Serializable]
public enum FlowPattern
{
    Sequential = 1,					//串行
    Parallel = 11,						//多路并行
    SynchronousJoin = 21,			//同步汇聚
    SynchronousJoinParallel = 31,		//汇聚多路并行
    // the names the process editor (norviNia.EProcess.Editor) uses for the same patterns
    SplitParallel = Parallel, ParallelJoin = Parallel,
    Join = SynchronousJoin, JoinParallel = SynchronousJoin, AggregationNode = SynchronousJoin, WorkflowJoin = SynchronousJoin,
    JoinAndSplitParallel = SynchronousJoinParallel, ParallelAggregationNode = SynchronousJoinParallel
};
#endregion
}

public partial class WorkInfoTotal_SingleZedGraph
{
    protected global::ZedGraph.Web.ZedGraphWeb ZedGraphWeb1;
}

public partial class WorkInfoTotal_ContrastZedGraph
{
    protected global::ZedGraph.Web.ZedGraphWeb ZedGraphWeb1;
}

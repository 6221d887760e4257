using System;
using System.Drawing;
using norviNia.Web.Business.ReportDefinition;

/// <summary>
/// The comparison chart itself: one group of bars per selected department or person, one bar per business nature.
/// </summary>
public partial class WorkInfoTotal_ContrastZedGraph
{
    private void GetDeptReportImgData(long[] vDepOids, double[] vFormSuperiors, double[] vToSuperiors, double[] vBetweenDepts, double[] vWithDepts, DateTime vStartDate, DateTime vEndDate)
    {
        string[] vNames = new string[vDepOids.Length];
        GetDepNams(ref vNames, vDepOids);
        BuildContrastImage("部门业务量对比图", vNames, vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts, vStartDate, vEndDate);
    }

    private void GetUserReportImgData(long[] vUserOids, double[] vFormSuperiors, double[] vToSuperiors, double[] vBetweenDepts, double[] vWithDepts, DateTime vStartDate, DateTime vEndDate)
    {
        string[] vNames = new string[vUserOids.Length];
        GetUserNames(ref vNames, vUserOids);
        BuildContrastImage("人员业务量对比图", vNames, vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts, vStartDate, vEndDate);
    }

    private void BuildContrastImage(string vTitle, string[] vNames, double[] vFormSuperiors, double[] vToSuperiors, double[] vBetweenDepts, double[] vWithDepts, DateTime vStartDate, DateTime vEndDate)
    {
        GraphicsWebImage vGraph = new GraphicsWebImage();
        vGraph.ImageTitle = vTitle + GetWorkTotalDataTime(vStartDate, vEndDate);
        vGraph.Image_Y_Title = "工作量(份)";
        vGraph.Image_X_Title = "";
        vGraph.Image_X_ItemTitle = vNames;
        vGraph.Image_Sort_Item = new string[] { "领导交办", "上报", "协作", "自助" };
        vGraph.Image_Y_ItemValues = new double[][] { vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts };
        vGraph.Image_Left_Color = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Orange };
        vGraph.Image_Midd_Color = new Color[] { Color.White, Color.White, Color.White, Color.White };
        vGraph.Image_Right_Color = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Orange };

        this.ZedGraphWeb1.Width = 800;
        this.ZedGraphWeb1.Height = 500;
        this.ZedGraphWeb1.XAxis.Scale.FontSpec.Size = GetLength(vNames) ? 7 : 9;
        this.ZedGraphWeb1.MinBarGap = 1;
        int vMax = 5;
        if (GetMaxValue(vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts, ref vMax))
        {
            this.ZedGraphWeb1.YAxis.Scale.Max = vMax;
            this.ZedGraphWeb1.Y2Axis.Scale.Max = vMax;
        }
        this.ZedGraphWeb1.RenderGraph += new ZedGraph.Web.ZedGraphWebControlEventHandler(vGraph.GetBarImageDelegate);
    }
}

using System.Drawing;
using ZedGraph;
using ZedGraph.Web;

namespace norviNia.Web.Business.ReportDefinition
{
    /// <summary>
    /// 统计图：标题、X 轴各项（Image_X_ItemTitle）、分类（Image_Sort_Item，每类一组 Y 值）及各分类的颜色，
    /// 画在 ZedGraphWeb 的图上
    /// </summary>
    public class GraphicsWebImage
    {
        public string ImageTitle { get; set; }
        public string Image_X_Title { get; set; }
        public string Image_Y_Title { get; set; }
        public string[] Image_X_ItemTitle { get; set; }
        public string[] Image_Sort_Item { get; set; }
        public double[][] Image_Y_ItemValues { get; set; }
        public Color[] Image_Left_Color { get; set; }
        public Color[] Image_Midd_Color { get; set; }
        public Color[] Image_Right_Color { get; set; }

        /// <summary>
        /// 柱状图：各分类的柱叠在一起
        /// </summary>
        public void GetStackBarImageDelegate(ZedGraphWeb webObject, Graphics g, MasterPane pane)
        {
            pane.PaneList[0].BarSettings.Type = BarType.Stack;
            GetBarImageDelegate(webObject, g, pane);
        }

        /// <summary>
        /// 柱状图：X 轴每项一组，各分类的柱并排
        /// </summary>
        public void GetBarImageDelegate(ZedGraphWeb webObject, Graphics g, MasterPane pane)
        {
            GraphPane graph = pane.PaneList[0];
            graph.Title.Text = ImageTitle;
            graph.XAxis.Title.Text = Image_X_Title;
            graph.YAxis.Title.Text = Image_Y_Title;
            graph.XAxis.Type = AxisType.Text;
            graph.XAxis.Scale.TextLabels = Image_X_ItemTitle;
            for (int i = 0; i < Image_Sort_Item.Length; i++)
            {
                BarItem bar = graph.AddBar(Image_Sort_Item[i], null, Image_Y_ItemValues[i], Image_Left_Color[i]);
                bar.Bar.Fill = new Fill(Image_Left_Color[i], Image_Midd_Color[i], Image_Right_Color[i]);
            }
            pane.AxisChange(g);
        }
    }
}

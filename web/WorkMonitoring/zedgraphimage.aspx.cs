/*
 * Renders a stacked bar chart image of a department's pending and in-progress work counts, taken
 * entirely from query-string values. On the first load, and only when all four count parameters
 * are present, Page_Load looks up the department name from SelectOID and calls BulidZedImage. That
 * method builds the title, labels, stacked series and colors on a GraphicsWebImage, sizes the
 * ZedGraph control and attaches the drawing delegate. GetMaxValue picks the Y-axis maximum, and
 * GetWathDateTime supplies the date line of the title.
 */
using System;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using ZedGraph.Web;
using System.Drawing;
using norviNia.Web.Business;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.ReportDefinition;

/// <summary>
/// Summary description for WorkMonitoring_ZedGraphImage.
/// </summary>
public class WorkMonitoring_ZedGraphImage : Page, IRequiresSessionState
{
    protected ZedGraph.Web.ZedGraphWeb ZedGraphWeb1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["waitNum"] != null && Request.QueryString["waitDelayNum"] != null && Request.QueryString["doingNum"] != null && Request.QueryString["doingDelayNum"] != null)
        {
            long curDepOID = long.Parse(Request.QueryString["SelectOID"].ToString());
            string fullDepName = DepBll.GetFullDepName(curDepOID);
            BulidZedImage(Request.QueryString["waitNum"].ToString(),
                Request.QueryString["waitDelayNum"].ToString(),
                Request.QueryString["doingNum"].ToString(),
                Request.QueryString["doingDelayNum"].ToString(), fullDepName);
        }
    }

    private void BulidZedImage(string vWaitNum, string vWaitDelayNum, string vDoingNum, string vDoingDelayNum,
                               string vDepName)
    {
        GraphicsWebImage vGraphicsWebImage = new GraphicsWebImage();
        vGraphicsWebImage.ImageTitle = string.Concat(vDepName, " ", "工作项监控图", GetWathDateTime());
        vGraphicsWebImage.Image_Y_Title = "工作量(项)";
        vGraphicsWebImage.Image_X_Title = "工作项";
        string[] vItems = { "待签收工作", "在办工作" };
        //因为目前只考虑待签收和在办工作这两项
        if (vWaitDelayNum != "0")
        {
            // A nonzero delay count makes the label show delayed/total, for example waitDelayNum
            // "2" and waitNum "7" give "待签收工作(2/7)". A delay of "0" shows only the total.
            vItems[0] = string.Concat(vItems[0], "(", vWaitDelayNum, "/", vWaitNum, ")");
        }
        else
        {
            vItems[0] = string.Concat(vItems[0], "(", vWaitNum, ")");
        }
        if (vDoingDelayNum != "0")
        {
            vItems[1] = string.Concat(vItems[1], "(", vDoingDelayNum, "/", vDoingNum, ")");
        }
        else
        {
            vItems[1] = string.Concat(vItems[1], "(", vDoingNum, ")");
        }
        vGraphicsWebImage.Image_X_ItemTitle = vItems;
        vGraphicsWebImage.Image_Sort_Item = new string[] { "延迟", "总量" };
        // Series 0 holds the delayed counts and series 1 the rest, so each stacked bar adds up to
        // the total. With 7 pending and 2 delayed, the segments are 2 and 5. The order matches
        // Image_Sort_Item.
        double[][] vItemValues = new double[2][];
        vItemValues[1] = new double[] { int.Parse(vWaitNum) - int.Parse(vWaitDelayNum), int.Parse(vDoingNum) - int.Parse(vDoingDelayNum) };
        vItemValues[0] = new double[] { int.Parse(vWaitDelayNum), int.Parse(vDoingDelayNum) };
        vGraphicsWebImage.Image_Y_ItemValues = vItemValues;
        vGraphicsWebImage.Image_Left_Color = new Color[2] { Color.Red, Color.Blue };
        vGraphicsWebImage.Image_Midd_Color = new Color[2] { Color.White, Color.White };
        vGraphicsWebImage.Image_Right_Color = new Color[2] { Color.Red, Color.Blue };

        //调整图形状态
        ZedGraphWeb1.Width = 450;
        ZedGraphWeb1.Height = 350;
        ZedGraphWeb1.MinBarGap = 1;
        ZedGraphWeb1.XAxis.Scale.MaxGrace = 1;
        ZedGraphWeb1.XAxis.Scale.MinGrace = 1;
        ZedGraphWeb1.Y2Axis.Scale.MaxGrace = 1;
        ZedGraphWeb1.Y2Axis.Scale.MinGrace = 1;
        ZedGraphWeb1.YAxis.Scale.MaxGrace = 1;
        ZedGraphWeb1.YAxis.Scale.MinGrace = 1;

        // Starts at 5 and is applied to both Y axes only when GetMaxValue returns true. Otherwise
        // ZedGraph scales the axes itself.
        int iReturnValue = 5;
        if (GetMaxValue(vWaitNum, vDoingNum, ref iReturnValue))
        {
            ZedGraphWeb1.YAxis.Scale.Max = iReturnValue;
            ZedGraphWeb1.Y2Axis.Scale.Max = iReturnValue;
        }
        // No drawing happens here; the delegate runs later, when the control raises RenderGraph.
        ZedGraphWeb1.RenderGraph += vGraphicsWebImage.GetStackBarImageDelegate;
    }

    /// <summary>
    /// A maximum below 2 gives 5. A maximum of 2 or 3 returns false and leaves the value unchanged.
    /// Above 3, it adds 30% rounded up, then rounds up to a multiple of 10. For example, 17 becomes
    /// 17+6=23, which becomes 30, while 7 becomes 7+3=10 and stays 10.
    /// </summary>
    private bool GetMaxValue(string vWaitNum, string vDoingNum, ref int vReturnValue)
    {
        bool vIsOwnValue = false;
        int iMax = Math.Max(int.Parse(vWaitNum), int.Parse(vDoingNum));
        if (iMax < 2)
        {
            vIsOwnValue = true;
            vReturnValue = 5;
        }
        else if (iMax > 3)
        {
            vReturnValue = int.Parse(Math.Ceiling(iMax * 0.3).ToString())+iMax;
            int iI = 0;
            Math.DivRem(vReturnValue, 10, out iI);
            if (iI > 0)
            {
                vReturnValue = vReturnValue - iI + 10;
            }
            vIsOwnValue = true;
        }
        return vIsOwnValue;
    }

    /// <summary>
    /// 获得日期和时间字符串形式，用于图形标题
    /// </summary>
    private string GetWathDateTime()
    {
        // The leading newline puts the date on its own line under the title. The year, month and
        // day are not zero-padded.
        return string.Concat("\n( ", DateTime.Now.Year, "年 ", DateTime.Now.Month, "月 ", DateTime.Now.Day, "日 )");
    }
}

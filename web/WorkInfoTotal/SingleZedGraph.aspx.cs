/*
 * Draws a stacked bar chart of one person's or one department's work counts in four categories,
 * with each bar split into a delayed part and the rest. Page_Load reads the counts, the selected
 * OID and the type from the query string and gets the title prefix from GetGraphicTipInfo. It then
 * hands everything to BulidZedImage, which appends the date range from GetWorkTotalDataTime and
 * fills a GraphicsWebImage. BulidZedImage also sizes and scales the ZedGraphWeb1 control and caps
 * its Y axes through GetMaxValue. Finally it hooks the image's delegate to the control's
 * RenderGraph event, so the drawing itself happens when the control renders.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.Business.ReportDefinition;
using System.Drawing;
using norviNia.Utility;

public partial class WorkInfoTotal_SingleZedGraph : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on first load and only when these five keys are present; the delay counts and
        // SelectOID are then parsed as well, so each of those values must also be an integer.
        if (!IsPostBack &&
            Request.QueryString["Type"] != null &&
            Request.QueryString["FromSuperior"] != null &&
            Request.QueryString["ToSuperior"] != null &&
            Request.QueryString["WithinDept"] != null &&
            Request.QueryString["BetweenDepts"] != null)
        {
            string vType = Request.QueryString["Type"].ToString();

            int vFromSuperior = int.Parse(Request.QueryString["FromSuperior"].ToString());
            int vFromSuperiorDelay = int.Parse(Request.QueryString["FromSuperiorDelay"].ToString());
            int vToSuperior = int.Parse(Request.QueryString["ToSuperior"].ToString());
            int vToSuperiorDelay = int.Parse(Request.QueryString["ToSuperiorDelay"].ToString());
            int vWithinDept = int.Parse(Request.QueryString["WithinDept"].ToString());
            int vWithinDeptDelay = int.Parse(Request.QueryString["WithinDeptDelay"].ToString());
            int vBetweenDepts = int.Parse(Request.QueryString["BetweenDepts"].ToString());
            int vBetweenDeptsDelay = int.Parse(Request.QueryString["BetweenDeptsDelay"].ToString());
            long vOID = long.Parse(Request.QueryString["SelectOID"].ToString());

            // The prefix is empty when Type is neither "0" nor "1", or when the name lookup fails.
            string vTipTitle = GetGraphicTipInfo(vType,vOID);

            BulidZedImage(vFromSuperior, vFromSuperiorDelay, vToSuperior, vToSuperiorDelay, 
                          vBetweenDepts, vBetweenDeptsDelay, vWithinDept, vWithinDeptDelay, vTipTitle);

        }
    }
    /// <summary>
    /// Pairs each category's total with its delayed count: FromSuperior with 领导交办, ToSuperior with
    /// 上报, BetweenDepts with 协作 and WithinDept with 自助.
    /// </summary>
    private void BulidZedImage(int vFormSuperior,
                               int vFormSuperiorDelay,
                               int vToSuperior,
                               int vToSuperiorDelay,
                               int vBetweenDepts,
                               int vBetweenDeptsDelay,
                               int vWithDepts,
                               int vWithDeptsDelay,
                               string vTipTitle)
    {
        GraphicsWebImage vGraph = new GraphicsWebImage();
        vGraph.ImageTitle = vTipTitle + this.GetWorkTotalDataTime();  //标题
        vGraph.Image_Y_Title = "工作量(份)";     //Y轴标题
        vGraph.Image_X_Title = "业务性质";   //X轴标题
        string[] WorkType = new string[4] { "领导交办", "上报", "协作", "自助" };
        // Each X label shows delayed/total when there is a delay and just the total otherwise, so
        // a total of 12 with 3 delayed gives "领导交办(3/12)", and 12 with none delayed gives
        // "领导交办(12)".
        if (vFormSuperiorDelay != 0)
            WorkType[0] = WorkType[0] + "(" + vFormSuperiorDelay.ToString() + "/" + vFormSuperior.ToString() + ")";
        else
            WorkType[0] = WorkType[0] + "(" + vFormSuperior.ToString() + ")";

        if (vToSuperiorDelay != 0)
            WorkType[1] = WorkType[1] + "(" + vToSuperiorDelay.ToString() + "/" + vToSuperior.ToString() + ")";
        else
            WorkType[1] = WorkType[1] + "(" + vToSuperior.ToString() + ")";

        if (vBetweenDeptsDelay != 0)
            WorkType[2] = WorkType[2] + "(" + vBetweenDeptsDelay.ToString() + "/" + vBetweenDepts.ToString() + ")";
        else
            WorkType[2] = WorkType[2] + "(" + vBetweenDepts.ToString() + ")";

        if (vWithDeptsDelay != 0)
            WorkType[3] = WorkType[3] + "(" + vWithDeptsDelay.ToString() + "/" + vWithDepts.ToString() + ")";
        else
            WorkType[3] = WorkType[3] + "(" + vWithDepts.ToString() + ")";

        vGraph.Image_X_ItemTitle =WorkType;  //显示在X轴上面的各个标题
        vGraph.Image_Sort_Item = new string[] { "延迟", "总量" }; //各个项目的分类
        // There are two stacked series: row 0 holds the delayed counts and row 1 the remainder, so
        // each bar's full height equals the total; 12 with 3 delayed stacks segments of 3 and 9.
        double[][] dataList = new double[2][];
        dataList[0] = new double[4] { vFormSuperiorDelay, vToSuperiorDelay, vBetweenDeptsDelay, vWithDeptsDelay };
        dataList[1] = new double[4] { (vFormSuperior - vFormSuperiorDelay), (vToSuperior - vToSuperiorDelay),(vBetweenDepts - vBetweenDeptsDelay),(vWithDepts - vWithDeptsDelay) };
        vGraph.Image_Y_ItemValues = dataList;
        // The colour arrays follow the series order, with red for the delayed series and blue for
        // the remainder.
        vGraph.Image_Left_Color = new System.Drawing.Color[] { Color.Red,Color.Blue };   //可设置对应着X轴:Item_X_Title[MAX] 的颜色集合
        vGraph.Image_Midd_Color = new System.Drawing.Color[] { Color.White, Color.White };   //可设置对应着X轴:Item_X_Title[Min] 的颜色集合
        vGraph.Image_Right_Color = new System.Drawing.Color[] { Color.Red,Color.Blue };  //可设置对应着 Item_Sort_Title  的颜色集合

        this.ZedGraphWeb1.Width = 800;
        this.ZedGraphWeb1.Height = 500;
        this.ZedGraphWeb1.XAxis.Scale.FontSpec.Size = 9;
        this.ZedGraphWeb1.MinBarGap = 1;
        this.ZedGraphWeb1.XAxis.Scale.MaxGrace = 1d;
        this.ZedGraphWeb1.XAxis.Scale.MinGrace = 1d;
        this.ZedGraphWeb1.Y2Axis.Scale.MaxGrace = 1d;
        this.ZedGraphWeb1.Y2Axis.Scale.MinGrace = 1d;
        this.ZedGraphWeb1.YAxis.Scale.MaxGrace = 1d;
        this.ZedGraphWeb1.YAxis.Scale.MinGrace = 1d;
        // This default is passed by ref, and GetMaxValue returns true only when it sets a cap;
        // otherwise both Y axes keep their automatic range.
        int vMax = 5;
        if (this.GetMaxValue(vFormSuperior, vToSuperior, vBetweenDepts, vWithDepts, ref vMax))
        {
            this.ZedGraphWeb1.YAxis.Scale.Max = vMax;
            this.ZedGraphWeb1.Y2Axis.Scale.Max = vMax;
        }           
        // The chart is drawn by vGraph's delegate when the control raises RenderGraph, so every
        // vGraph setting above has to be made before the control renders.
        this.ZedGraphWeb1.RenderGraph += new ZedGraph.Web.ZedGraphWebControlEventHandler(vGraph.GetStackBarImageDelegate);
    }

    private string GetGraphicTipInfo(string vType, long vSlectOID)
    {
        string vTipTitle = "";

        // Type "0" treats the OID as a user and yields the department path, a backslash and the
        // user name, while type "1" treats it as a department; any exception from the lookups is
        // swallowed and leaves an empty title.
        if (vType == "0")  //个人统计
        {
            try
            {
                string vDepName = norviNia.Web.Business.Console.UserBll.GetFullUserDepNameByOid(vSlectOID);
                string vUserName = norviNia.Web.Business.Console.UserBll.GetUserCNNameByOid(vSlectOID);

                vTipTitle = vDepName + "\\" + vUserName + " 业务量统计图";                

            }
            catch 
            { }
        }
        else if (vType == "1")//单位统计
        {
            try
            {
                string vDepName = norviNia.Web.Business.Console.DepBll.GetFullDepName(vSlectOID);
                vTipTitle = vDepName + " 业务量统计图";
            }
            catch { }
        }
        return vTipTitle;
    }


    //计算出图例中的Y轴对应的最大值坐标
    private bool GetMaxValue(int vFormSuperior, int vToSuperior, int vBetweenDepts, int vWithDepts, ref int vReturnValue)
    {
        // Takes the largest of the four totals. Below 2 the cap is 5. Above 3 the value grows by
        // 30% rounded up and, if the result is past 10, rounds up to the next multiple of 10: 17
        // gives 17+6=23, with remainder 3, so 30, while 5 gives 5+2=7, which is kept. For 2 or 3
        // it returns false and leaves vReturnValue unchanged.
        bool vIsOK = false;
        int  vMaxValue = Math.Max(Math.Max(vFormSuperior, vToSuperior), Math.Max(vBetweenDepts, vWithDepts));
        if (vMaxValue < 2)
        {
            vIsOK = true;
            vReturnValue = 5;
        }
        else if (vMaxValue > 3)
        {
            string vDevit = Math.Ceiling((double)(vMaxValue * 0.3)).ToString();
            vReturnValue = int.Parse(vDevit) + vMaxValue;

            // y stays 0 for values of 10 or less and for exact multiples of 10, so those values
            // are not rounded further.
            int y=0;
            if (vReturnValue > 10)
            {
                 int x = Math.DivRem(vReturnValue, 10, out y);
            }
            if (y > 0)
            {
                vReturnValue = vReturnValue - y + 10;
            }             
            vIsOK =  true;
        }
        return vIsOK;
    }

    //获取报表统计时间段
    private string GetWorkTotalDataTime()
    {
        // All three keys are required; otherwise no date text is appended to the title.
        if (this.Request.QueryString["DateType"] != null
            && this.Request.QueryString["StartDate"]!=null
            && this.Request.QueryString["Enddate"]!=null)
        {
            string vDateType =              this.Request.QueryString["DateType"].ToString();
            DateTime vStartDate = DateTime.Parse(this.Request.QueryString["StartDate"].ToString());
            DateTime vEnddate = DateTime.Parse(this.Request.QueryString["Enddate"].ToString());

            string vDateScope,vStarTime,vEndTime;
            // Written as year 年, month 月 and day 日, without zero padding.
            vStarTime = vStartDate.Year.ToString() + "年" + vStartDate.Month.ToString() + "月" + vStartDate.Day.ToString() + "日";
            vEndTime = vEnddate.Year.ToString() + "年" + vEnddate.Month.ToString() + "月" + vEnddate.Day.ToString() + "日";
            // A DateType outside the three cases below leaves only a newline and an opening
            // parenthesis.
            vDateScope = "\n(";
             switch (vDateType)
            {
                case "ByMonth":
                    vDateScope = "\n(" + vStartDate.Year.ToString() + "年" + vStartDate.Month.ToString() + "月)";
                    break;
                case "ByYear":
                    vDateScope = "\n(" + vStartDate.Year.ToString() + "年)";
                    break;
                case "Custom":
                    vDateScope = "\n(" + vStarTime + " 至 " + vEndTime + ")";
                    break;
            }
            return vDateScope;
        }
        return "";
    }
}

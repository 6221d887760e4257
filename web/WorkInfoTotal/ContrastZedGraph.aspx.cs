/*
 * Draws comparison charts of four work-count figures (from superiors, to superiors, between
 * departments, within department) for several selected departments or people over a date range.
 * Page_Load reads the query string on the first request and picks one of three builders by the
 * Type value. Each builder splits the '|'-separated selection into ids and asks NewBizStatisticBll
 * for one statistics table. It fills four arrays that line up with the selection order, then hands
 * them to a drawing routine. GetMaxValue, GetLength and GetWorkTotalDataTime are helpers for axis
 * scale, label length and title text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Drawing2D;
using ZedGraph;
using ZedGraph.Web;
using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.DataEntity.WorkStatistic;
using norviNia.Web.Business.Console;

public partial class WorkInfoTotal_ContrastZedGraph : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Charts are built only on the first request; a postback renders nothing new.
        if (!IsPostBack)
        {
            // All five parameters must be present, or the page does nothing. The key "Enddate" is
            // read with that exact casing.
            if (Request.QueryString["Type"] != null && Request.QueryString["DepOID"] != null && Request.QueryString["SelectValue"] != null && Request.QueryString["StartDate"] != null && Request.QueryString["Enddate"] != null)
            {
                string sRptType = Request.QueryString["Type"].ToString();
                string vDepOID = Request.QueryString["DepOID"].ToString();
                string vSelecValue = Request.QueryString["SelectValue"].ToString();
                // Appending fixed times makes the range cover whole days: start at 00:00:00, end
                // at 23:59:59 of the end date.
                DateTime vStartDate = DateTime.Parse(Request.QueryString["StartDate"].ToString() + " 00:00:00");
                DateTime vEndDate = DateTime.Parse(Request.QueryString["Enddate"].ToString() + " 23:59:59");
                // "0" compares people, "1" compares departments and "2" compares people for a
                // department leader; any other Type draws nothing.
                if (sRptType == "0")
                {
                    //人员报行件考察图形化对比
                    GetMutilUserReportImg(vDepOID, vSelecValue, vStartDate, vEndDate);
                }
                else if (sRptType == "1")//部门报行件考察图形化对比
                {
                    // Here vSelecValue holds department ids such as "12|15|20", and vDepOID is the
                    // department the query is scoped to.
                    GetMutilDepReportImg(vDepOID, vSelecValue, vStartDate, vEndDate);
                }
                else if (sRptType == "2")
                {
                    GetMutilDepUser(vDepOID, vSelecValue, vStartDate, vEndDate);
                }
            }
        }
    }

    /// <summary>
    /// 获取多部门绘图条件
    /// </summary>
    /// <param name="vDepOID">部门OID</param>
    /// <param name="vSelecValue">部门值 0|1|2</param>
    /// <param name="vStartDate">开始时间</param>
    /// <param name="vEndDate">结束时间</param>
    private void GetMutilDepReportImg(string vDepOID, string vSelecValue, DateTime vStartDate, DateTime vEndDate)
    {
        // Index i in every array below refers to the i-th selected id, so the chart series stay
        // aligned with the selection order.
        string[] vselectDepOIDArray = vSelecValue.Split('|');

        // Every piece must parse as a long, or long.Parse throws and the page fails.
        long[] vLstDeptOidLst = new long[vselectDepOIDArray.Length];

        double[] vFormSuperiors = new double[vselectDepOIDArray.Length];
        double[] vToSuperiors = new double[vselectDepOIDArray.Length];
        double[] vBetweenDepts = new double[vselectDepOIDArray.Length];
        // The value arrays start at zero, so a selected id with no row in the result is drawn as
        // 0.
        double[] vWithDepts = new double[vselectDepOIDArray.Length];

        for (int i = 0; i < vselectDepOIDArray.Length; i++)
        {
            vLstDeptOidLst[i] = long.Parse(vselectDepOIDArray[i]);
        }

        NewBizStatisticBll _newBll = new NewBizStatisticBll();
        ParameterInfo _ParInfo = new ParameterInfo();
        _ParInfo.DepOid = long.Parse(vDepOID);
        _ParInfo.StartDate = vStartDate;
        _ParInfo.EndDate = vEndDate;

        // One call returns figures for many departments; rows are matched to the selection
        // afterwards by Deptoid.
        DataTable dtResult = _newBll.GetDepBizCharacter(_ParInfo);
        if (dtResult != null && dtResult.Rows.Count > 0)
        {
            SetArrayInfo(dtResult, vselectDepOIDArray, ref vFormSuperiors, ref vToSuperiors, ref vBetweenDepts, ref vWithDepts);
        }
        // This runs even when the query returns no rows, so the chart is then drawn with all
        // zeros.
        GetDeptReportImgData(vLstDeptOidLst, vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts, vStartDate, vEndDate);
    }

    /// <summary>
    /// 获取多人员绘图条件
    /// </summary>
    private void GetMutilUserReportImg(string vDepOID, string vSelecValue, DateTime vStartDate, DateTime vEndDate)
    {
        // Same flow as the department version, but the ids are employees and rows are matched by
        // EmployeeOid.
        string[] vselectDepOIDArray = vSelecValue.Split('|');

        long[] vLstDeptOidLst = new long[vselectDepOIDArray.Length];

        double[] vFormSuperiors = new double[vselectDepOIDArray.Length];
        double[] vToSuperiors = new double[vselectDepOIDArray.Length];
        double[] vBetweenDepts = new double[vselectDepOIDArray.Length];
        double[] vWithDepts = new double[vselectDepOIDArray.Length];

        for (int i = 0; i < vselectDepOIDArray.Length; i++)
        {
            vLstDeptOidLst[i] = long.Parse(vselectDepOIDArray[i]);
        }

        NewBizStatisticBll _newBll = new NewBizStatisticBll();
        ParameterInfo _ParInfo = new ParameterInfo();
        // The operator's own UserOid is sent with the query; GetParaValueAndJudge supplies it.
        _ParInfo.OperationUserOid = long.Parse(GetParaValueAndJudge("UserOid"));
        _ParInfo.DepOid = long.Parse(vDepOID);
        _ParInfo.StartDate = vStartDate;
        _ParInfo.EndDate = vEndDate;


        DataTable dtResult = _newBll.GetUserBizCharacter(_ParInfo);
        if (dtResult != null && dtResult.Rows.Count > 0)
        {
            SetUserArrayInfo(dtResult, vselectDepOIDArray, ref vFormSuperiors, ref vToSuperiors, ref vBetweenDepts, ref vWithDepts);
        }
        GetUserReportImgData(vLstDeptOidLst, vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts, vStartDate, vEndDate);
    }

    /// <summary>
    /// Copies the four figures for each selected department from the table into the arrays at that
    /// department's index. The filter is built by appending the raw id text, so it must be numeric.
    /// Only the first matching row is used, and ids with no row keep their zero. Each of the four
    /// columns must hold text that double.Parse accepts.
    /// </summary>
    private void SetArrayInfo(DataTable vSourceDtable, string[] vselectDepOIDArray, ref double[] vFormSuperiors, ref double[] vToSuperiors,
        ref double[] vBetweenDepts, ref double[] vWithDepts)
    {
        string strFilter = " Deptoid = ";
        for (int i = 0; i < vselectDepOIDArray.Length; i++)
        {
            DataRow[] resultRow = vSourceDtable.Select(strFilter + vselectDepOIDArray[i]);
            if (resultRow != null && resultRow.Length > 0)
            {
                vFormSuperiors[i] = double.Parse(resultRow[0]["FromSuperior"].ToString());
                vToSuperiors[i] = double.Parse(resultRow[0]["ToSuperior"].ToString());
                vBetweenDepts[i] = double.Parse(resultRow[0]["BetweenDepts"].ToString());
                vWithDepts[i] = double.Parse(resultRow[0]["WithinDept"].ToString());
            }
        }
    }

    /// <summary>
    /// 设置人员数据
    /// </summary>
    private void SetUserArrayInfo(DataTable vSourceDtable, string[] vselectUserOidArray, ref double[] vFormSuperiors, ref double[] vToSuperiors,
        ref double[] vBetweenDepts, ref double[] vWithDepts)
    {
        // Same matching as SetArrayInfo, keyed on EmployeeOid instead of Deptoid;
        // GetMutilUserReportImg and GetMutilDepUser both use it.
        string strFilter = " EmployeeOid = ";
        for (int i = 0; i < vselectUserOidArray.Length; i++)
        {
            DataRow[] resultRow = vSourceDtable.Select(strFilter + vselectUserOidArray[i]);
            if (resultRow != null && resultRow.Length > 0)
            {
                vFormSuperiors[i] = double.Parse(resultRow[0]["FromSuperior"].ToString());
                vToSuperiors[i] = double.Parse(resultRow[0]["ToSuperior"].ToString());
                vBetweenDepts[i] = double.Parse(resultRow[0]["BetweenDepts"].ToString());
                vWithDepts[i] = double.Parse(resultRow[0]["WithinDept"].ToString());
            }
        }
    }

    /// <summary>
    /// Fills names in the same order as the ids. endDepNames must already be at least as long as
    /// sourceDepOid.
    /// </summary>
    private void GetDepNams(ref string[] endDepNames, long[] sourceDepOid)
    {
        for (int i = 0; i < sourceDepOid.Length; i++)
        {
            endDepNames[i] = DepBll.GetDeptNameByOID(sourceDepOid[i]);
        }
    }
    /// <summary>
    /// Same as GetDepNams, but looks up each person's name through UserBll.
    /// </summary>
    private void GetUserNames(ref string[] endDepNames, long[] sourceDepOid)
    {
        for (int i = 0; i < sourceDepOid.Length; i++)
        {
            endDepNames[i] = UserBll.GetUserCNNameByOid(sourceDepOid[i]);
        }
    }
    #region 部门领导
    /// <summary>
    /// 获取多人员绘图条件
    /// </summary>
    private void GetMutilDepUser(string vDepOID, string vSelecValue, DateTime vStartDate, DateTime vEndDate)
    {
        // Same pattern as GetMutilUserReportImg. Here the selected employee ids are also sent in
        // SelectEmployeeOIDs, so the query itself is limited to them.
        string[] vselectUserOidArray = vSelecValue.Split('|');

        long[] vLstDeptOidLst = new long[vselectUserOidArray.Length];

        double[] vFormSuperiors = new double[vselectUserOidArray.Length];
        double[] vToSuperiors = new double[vselectUserOidArray.Length];
        double[] vBetweenDepts = new double[vselectUserOidArray.Length];
        double[] vWithDepts = new double[vselectUserOidArray.Length];

        for (int i = 0; i < vselectUserOidArray.Length; i++)
        {
            vLstDeptOidLst[i] = long.Parse(vselectUserOidArray[i]);
        }

        NewBizStatisticBll _newBll = new NewBizStatisticBll();
        ParameterInfo _ParInfo = new ParameterInfo();
        _ParInfo.OperationUserOid = long.Parse(GetParaValueAndJudge("UserOid"));
        _ParInfo.DepOid = long.Parse(vDepOID);
        _ParInfo.StartDate = vStartDate;
        _ParInfo.EndDate = vEndDate;
        _ParInfo.SelectEmployeeOIDs = vLstDeptOidLst;
        DataTable dtResult = _newBll.GetMutilDepLeaderInfo(_ParInfo);
        if (dtResult != null && dtResult.Rows.Count > 0)
        {
            SetUserArrayInfo(dtResult, vselectUserOidArray, ref vFormSuperiors, ref vToSuperiors, ref vBetweenDepts, ref vWithDepts);
        }
        GetUserReportImgData(vLstDeptOidLst, vFormSuperiors, vToSuperiors, vBetweenDepts, vWithDepts, vStartDate, vEndDate);
    }
    #endregion
    /// <summary>
    /// Chooses an axis maximum from the largest value in all four series. If the largest is below
    /// 2, it returns true with 5. Above 3, it adds 30% (rounded up) and rounds up to the next
    /// multiple of 10. For example, 47 gives Ceiling(14.1) = 15, and 15 + 47 = 62, which rounds up
    /// to 70. For a largest value from 2 to 3 it returns false and leaves vReturnValue unchanged.
    /// </summary>
    private bool GetMaxValue(double[] vFormSuperiors, double[] vToSuperiors, double[] vBetweenDepts, double[] vWithDepts, ref int vReturnValue)
    {
        bool lblnIsReturnMaxValue = false;
        double dMaxTempValues1 = GetMaxValue(vFormSuperiors);
        double dMaxTempValues2 = GetMaxValue(vToSuperiors);
        double dMaxTempValues3 = GetMaxValue(vBetweenDepts);
        double dMaxTempValues4 = GetMaxValue(vWithDepts);
        double dMaxTempValues = Math.Max(Math.Max(dMaxTempValues1, dMaxTempValues2), Math.Max(dMaxTempValues3, dMaxTempValues4));
        if (dMaxTempValues < 2)
        {
            lblnIsReturnMaxValue = true;
            vReturnValue = 5;//代表每一个数据报告都小于2
        }
        else if (dMaxTempValues > 3)
        {
            vReturnValue = int.Parse(Math.Ceiling(dMaxTempValues * 0.3).ToString()) + int.Parse(dMaxTempValues.ToString());
            int REMAIN;
            Math.DivRem(vReturnValue, 10, out REMAIN);
            if (REMAIN > 0)
            {
                vReturnValue = vReturnValue - REMAIN + 10;
            }
            lblnIsReturnMaxValue = true;
        }
        return lblnIsReturnMaxValue;
    }

    /// <summary>
    /// Starts from 0, so an empty array or one with only negative values gives 0.
    /// </summary>
    private double GetMaxValue(double[] vTempValues)
    {
        double maxValue = 0;
        for (int i = 0; i < vTempValues.Length; i++)
        {
            if (vTempValues[i] > maxValue)
            {
                maxValue = vTempValues[i];
            }
        }
        return maxValue;
    }

    //字符串长度
    private bool GetLength(string[] vDepNames)
    {
        bool blnIsLongText = false;
        foreach (string s in vDepNames)
        {
            if (s.Length > 14)
            {
                blnIsLongText = true;
                break;
            }
        }
        return blnIsLongText;
    }

    /// <summary>
    /// 获取时间段
    /// </summary>
    private string GetWorkTotalDataTime(DateTime vStart, DateTime vEnd)
    {
        //年、季、月、周、零星
        #region 往里插入日期段
        string workTotalDate = NewAssistant.GetTimeDescString(Request.QueryString["DateType"], vStart, vEnd);
        // A non-empty description goes on its own line in parentheses, e.g. "\n(text)"; an empty
        // one adds nothing to the title.
        if (workTotalDate != "")
        {
            workTotalDate = string.Format("\n({0})", workTotalDate);
        }
        #endregion
        return workTotalDate;
    }
}

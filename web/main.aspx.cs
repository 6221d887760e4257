using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;
using norviNia.Web.DataEntity;
using System.Data.Common;
using System.IO;
using System.Text;

public partial class main : BasePage//System.Web.UI.Page
{
    protected int main_js_timer_interval;
    protected int ansyc_flag;
    
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    protected string showPubcatItems = "1";
    protected string imhlDisplay = "none"; //设置定时消息的权限
    protected string bktimshlDisplay = "none"; //退回次数统计的权限
    protected string rjtimshlDisplay = "none"; //拒签次数统计的权限
    protected string evalhlDisplay = "none"; //评价统计的权限

    protected new void Page_Load(object sender, EventArgs e)
    {
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, "外部链接登录中，请先处理外部链接所导航的页面。");
            return;
        }

        if (SysBizString.Instance.PublicDeptCatalogOID <= 0)
        {
            showPubcatItems = "0";
        }
        //定时消息的权限 
        if (NewAssistant.IsCurrentUserHasRight("定时消息设置权"))
        {
            imhlDisplay = "block";
        }

        //退回次数统计的权限
        if (NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID)
            || NewAssistant.GetDeptsThatCurrentUserCanManage(null, "根机构退回次数统计权").Count > 0)
        {
            bktimshlDisplay = "block";
        }
        //拒签次数统计的权限
        if (NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID)
            || NewAssistant.GetDeptsThatCurrentUserCanManage(null, "根机构拒签次数统计权").Count > 0)
        {
            rjtimshlDisplay = "block";
        }
        //评价统计的权限
        if (NewAssistant.GetFirstDeptThatCurrentUserCanManage("部门评分统计权", "根机构评分统计权") != null)
        {
            evalhlDisplay = "block";
        } 

        #region 主页刷新频率
        main_js_timer_interval = NewAssistant.ParseConfigInt32("HomeAsyncIntervaInMS", 500);
        if (main_js_timer_interval < 0) main_js_timer_interval = 500;
        NewAssistant.TryRefreshAnsycCallFlag("_main_proccount_refreshing", "HomeRefreshIntervaInSec", ref ansyc_flag);
        #endregion
        
        if (!this.IsPostBack)
        {
            if (NewAssistant.ClientScreenWidth >= 1400)
            {
                NewPubcatItems1.SubjectMaxLenInBytes = 42;

                TopWaitingForAccWorks1.SubjectMaxLenInBytes = 118;
            }
            else if (NewAssistant.ClientScreenWidth >= 1280)
            {
                NewPubcatItems1.SubjectMaxLenInBytes = 34;

                TopWaitingForAccWorks1.SubjectMaxLenInBytes = 100;
            }
            else
            {
                NewPubcatItems1.SubjectMaxLenInBytes = 20;

                TopWaitingForAccWorks1.SubjectMaxLenInBytes = 70;
            }

            AsstBll assBll = new AsstBll();
            assBll.GetSCCount(this, jtmpcts);
        }

        if (!this.IsPostBack && showPubcatItems == "1")
        {
            try
            {
                DataTable pubcatItemsTable = this.GetPubcatItemsTable(this.NewPubcatItems1.LinesNumber);
                if (pubcatItemsTable.Rows.Count == 0 && NewAssistant.DoNotShowPublicCatOnMainPageWhenNoItems)
                {
                    showPubcatItems = "0";
                }
                else
                {
                    NewPubcatItems1.PubcatItemsTable = pubcatItemsTable;
                }
            }
            catch (Exception ex)
            {
                this.Alert("错误(PubcatItems)：" + ex.Message);
            }
        }

        ClientScript.RegisterStartupScript(GetType(),
                                           "_hm_getproccnts_js",
                                           string.Format(NewAssistant.JSFormatString, "set_getproccounts_timer();"));
    }

    private DataTable GetPubcatItemsTable(int itemCount)
    {
        string sql;

        if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            sql = string.Format("select a.oid as deptcatoid, b.oid as procoid, b.subject, b.endtime from " +
                                "(select oid, name from eng_deptbusinesscatalog connect by prior oid = parentoid " +
                                "start with oid = {0}) a inner join eng_process b on a.oid = b.deptcatalogoid " +
                                "and b.state = 10 and b.procresult = 1",
                                SysBizString.Instance.PublicDeptCatalogOID);
        }
        else
        {
            sql = string.Format("select c.oid, c.title as filetitle, c.attachext as fileext, b.endtime as uploadtime from " +
                                "dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptBizCatOID({0}) a inner join eng_process b on a.oid = b.deptcatalogoid " +
                                "and b.state = 10 and b.procresult = 1 inner join frm_archives d on d.processoid = b.oid and d.isdeleted = 0 inner join frm_archivescontent c on c.archivesoid = d.oid and c.isattach = 1",
                                SysBizString.Instance.PublicDeptCatalogOID);
        }

        DbParameter param1 = this._dbHelper.CreateParameter("v_sql", norviNiaDataType.String, sql);
        DbParameter param2 = this._dbHelper.CreateParameter("v_colNames", norviNiaDataType.String, "*");
        DbParameter param3 = this._dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, "b.endtime desc");
        DbParameter param4 = this._dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Int32, 1, ParameterDirection.InputOutput);
        DbParameter param5 = this._dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Int32, itemCount);
        DbParameter param6 = this._dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Int32, null, ParameterDirection.Output);
        DbParameter param7 = this._dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

        string name = "PKG_PUBLIC.GetPagedRecordSet";

        if (this._dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
        {
            name = "PKG_PUBLIC_GetPagedRecordSet";
        }

        return this._dbHelper.ExecuteSPDataSet(name,
                                               new DbParameter[]
                                               {
                                                   param1,
                                                   param2,
                                                   param3,
                                                   param4,
                                                   param5,
                                                   param6,
                                                   param7
                                               },
                                               true).Tables[0];
    }
    
    #region 待后台任务定时提示线
    private string jtmpcts
    {
        get
        {
            try
            {
                Stream s = typeof(LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.sc.dat");
                StreamReader sr = new StreamReader(s, Encoding.Default);
                string qtmp = sr.ReadToEnd();
                sr.Close();
                if (qtmp != null && qtmp.Length > 0)
                {
                    return Encoding.Default.GetString(Convert.FromBase64String(qtmp));
                }
            }
            catch { }

            return "";
        }
    }
    #endregion
}

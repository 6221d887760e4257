/*
 * Serves a saved statistics result to a logged-in user as an .xls download, taken from one of two
 * sources. With no ticks value and a positive "o", it reads the stored result text from the
 * database, limited to templates the session lists as viewable, and encodes it as UTF-8 when
 * utf8=1 or in the system default encoding otherwise. Otherwise it streams a text file built from
 * the user's temp path, the oid and the ticks. A missing result raises an exception that is shown
 * as an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using norviNia.Utility;
using norviNia.Core.Utility;
using norviNia.Core;
using System.Text;
using System.Collections.Generic;

using norviNia.Web.Common;
using norviNia.Web;
using norviNia.Core.Database;
using System.Web.Profile;

public partial class custbizdata_dlst : System.Web.UI.Page
{
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    private string ticks
    {
        get
        {
            // Appending "" turns a missing query value into an empty string, so callers compare
            // with "" and not null.
            return Request.QueryString["ticks"] + "";
        }
    }

    private long oid
    {
        get
        {
            long v;
            // A missing or non-numeric "o" leaves v at 0, which the page treats as no record id.
            long.TryParse(Request.QueryString["o"], out v);

            return v;
        }
    }



    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        // Disables caching so each request fetches the current result.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache); 

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }

        // At least one identifier is needed: either a ticks value or a positive oid.
        if (this.ticks == "" && this.oid <= 0L)
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }

        try
        {
            if (this.ticks == "" && this.oid > 0L)
            {
                //读取数据库，查看指定的统计结果

                // 只限模版列表 frm.aspx 记下的可查看模版
                List<long> canViewBizRptTemps = Session["canViewBizRptTemps"] as List<long>;
                // When the session list is null or empty, "-1" fills the IN clause so no row
                // matches and the not-found exception follows.
                string sql = string.Format(@"
                    select a.OID, a.TEMPOID, a.DATEDESC, a.RESULTTXT, b.NAME as TEMPNAME 
                    from CON_BIZRPTSAVED a 
                    inner join CON_BIZRPTTEMP b on a.TEMPOID=b.OID 
                    where a.OID = {0} and a.TEMPOID in ({1})
                    ", this.oid, canViewBizRptTemps == null || canViewBizRptTemps.Count == 0 ? "-1" : BaseHelper.OneDimensionArrayToString(canViewBizRptTemps.ToArray()));

                DataRow dr = this._dbHelper.ExecuteDataRow(sql);
                if (dr == null)
                {
                    throw new Exception("统计结果未找到。");
                }

                string txt = dr["RESULTTXT"].ToString();
                // For example, template "Sales" with date description "2023Q1" gives
                // "Sales(2023Q1)", and ".xls" is added at download.
                string fileName = string.Format("{0}({1})", dr["TEMPNAME"], dr["DATEDESC"]);

                byte[] arr = Request.QueryString["utf8"] == "1" ? System.Text.Encoding.UTF8.GetBytes(txt) : System.Text.Encoding.Default.GetBytes(txt);

                // Clearing is wrapped in an empty catch so a failure here does not stop the
                // download.
                try
                {
                    Response.ClearHeaders();
                    Response.ClearContent();
                    Response.Clear();
                }
                catch
                {
                }

                BaseHelper.WebWriteBufferToHttpResponseForDownload(arr, fileName + ".xls",
                    NewAssistant.BufferSizeForWriteBuffer, false, NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
                return;
            }

            // Rejects ticks containing characters such as a backslash, which would otherwise
            // change the path built below.
            if (this.ticks.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new Exception("统计结果未找到。");
            }

            // With oid 0 and ticks "123", this gives "<temp path>\bzst0123.txt".
            string fullPath = string.Format("{0}\\bzst{1}{2}.txt",
                NewAssistant.CurrentUserTmpFilePath, this.oid, this.ticks);
            //如果统计结果文件存在
            if (File.Exists(fullPath))
            {
                string dltitle = Request.QueryString["dltitle"] + "";
                if (dltitle == "")
                {
                    dltitle = "统计结果";
                }

                BaseHelper.WebWriteFileToHttpResponseForDownload(fullPath, dltitle + ".xls", 
                    NewAssistant.BufferSizeForWriteFile, false,  NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
                return;
            }
            else
            {
                throw new Exception("统计结果未找到。");
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            //下载可能会报错
        }
        catch (Exception err)
        {
            // Every other failure, including the not-found cases, is reported to the user through
            // WebAlert.
            BaseHelper.WebAlert(err);
            return;
        }
    }
}

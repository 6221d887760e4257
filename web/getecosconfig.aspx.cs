/*
 * Answers POST requests that carry an ECOSThread header with an XML document of configuration
 * values, and redirects any other request to the web root. Key names come from four pipe-separated
 * app settings, and their values are read from a separate ECOS configuration. The client IP and
 * the maximum request length in KB are then appended. The table is written as a DataSet named
 * webecosconfigs, and the response is ended with a ThreadAbortException that the first catch
 * ignores.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;

/// <summary>
/// 系统组件页面，用于提供系统级的配置信息
/// </summary>
public partial class getecosconfig : System.Web.UI.Page
{
    /// <summary>
    /// 程序初始化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Request.HttpMethod.ToUpper() != "POST" || Request.Headers["ECOSThread"] == null)
            {
                // Redirect ends the response by throwing ThreadAbortException, so the return below
                // is not reached and the first catch absorbs it.
                Response.Redirect(NewAssistant.WebRootFullUrl);
                return;
            }

            //  不管有没有异常，先把Response清空为好。
            Response.Clear();

            // Appending the empty string turns a missing setting (null) into an empty string, so
            // the trims below do not throw.
            string overwritingECOSConfig1 = ConfigurationManager.AppSettings["OverwritingECOSConfig1"] + "";
            string overwritingECOSConfig2 = ConfigurationManager.AppSettings["OverwritingECOSConfig2"] + "";
            string overwritingECOSConfig3 = ConfigurationManager.AppSettings["OverwritingECOSConfig3"] + "";
            string overwritingECOSConfig4 = ConfigurationManager.AppSettings["OverwritingECOSConfig4"] + "";

            // Outer pipes are trimmed from each list before joining: settings "A|B|" and "|C" with
            // two missing give "A|B|C||", and the empty items from the split are skipped in the
            // loop.
            string keys = string.Format("{0}|{1}|{2}|{3}", overwritingECOSConfig1.TrimStart('|').TrimEnd('|'), overwritingECOSConfig2.TrimStart('|').TrimEnd('|'), overwritingECOSConfig3.TrimStart('|').TrimEnd('|'), overwritingECOSConfig4.TrimStart('|').TrimEnd('|'));

            string[] keysArr = keys.Split('|');

            DataTable dt = new DataTable("webecosconfig");
            dt.Columns.Add("KEY", typeof(string));
            dt.Columns.Add("VAL", typeof(string));

            if (keysArr.Length > 0)
            {
                // If the ECOS configuration is null, no key rows are written, but the two computed
                // rows still are.
                System.Configuration.Configuration cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance.ECOSConfiguration;
                if (cfg != null)
                {
                    foreach (string key in keysArr)
                    {
                        if (key.Trim() != "")
                        {
                            DataRow dr = dt.NewRow();
                            dr["KEY"] = key.Trim();
                            // A key missing from the configuration still gets a row with a null
                            // VAL, which WriteXml writes as a KEY element with no VAL element; a
                            // key listed twice yields two rows.
                            if (cfg.AppSettings.Settings[key.Trim()] == null)
                            {
                                dr["VAL"] = DBNull.Value;
                            }
                            else
                            {
                                dr["VAL"] = cfg.AppSettings.Settings[key.Trim()].Value;
                            }
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }

            // 加入你的计算机的IP
            {
                DataRow dr = dt.NewRow();
                dr["KEY"] = "yourip";
                dr["VAL"] = BaseHelper.GetClientIPInHttpRequest(Request);
                dt.Rows.Add(dr);
            }

            // 加入最大可以上传的文件大小
            {
                DataRow dr = dt.NewRow();
                dr["KEY"] = "maxrequestlen";
                dr["VAL"] = NewAssistant.CurrentMaxRequestLengthInKB.ToString();
                dt.Rows.Add(dr);
            }

            // 以下是固定的处理代码，一般不用修改
            {
                DataSet ds = new DataSet("webecosconfigs");
                ds.Tables.Add(dt);

                Response.ContentType = "text/xml";
                Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
                // WriteXml to a stream writes the rows as elements without an inline schema.
                ds.WriteXml(Response.OutputStream);

                //  输出完成后必须结束
                Response.End();
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // 不要处理这个。
        }
        catch (Exception)
        {
            //  发生异常时也清空。
            Response.Clear();

            // On error the output is cleared and the response ended, so the caller receives an
            // empty body; the abort thrown by this End is swallowed by the inner catch.
            try
            {
                Response.End();
            }
            catch
            {
                // 不处理
            }
        }
    }
}

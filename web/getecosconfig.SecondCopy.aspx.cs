/*
 * Answers POST requests that carry an ECOSThread header with an XML DataSet of KEY/VAL rows, and
 * redirects any other request to the site root. Keys come from four '|'-separated app settings,
 * and each value is read from the ECOS configuration's appSettings. Two more rows give the
 * caller's IP and the maximum request length in KB. On any other error the output is cleared and
 * the response ends empty.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;

public partial class getecosconfig : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Request.HttpMethod.ToUpper() != "POST" || Request.Headers["ECOSThread"] == null)
            {
                Response.Redirect(NewAssistant.WebRootFullUrl);
                return;
            }
            Response.Clear();
            // Adding "" turns a missing setting into an empty string, so the trims below can't
            // fail on null.
            string list1 = ConfigurationManager.AppSettings["OverwritingECOSConfig1"] + "";
            string list2 = ConfigurationManager.AppSettings["OverwritingECOSConfig2"] + "";
            string list3 = ConfigurationManager.AppSettings["OverwritingECOSConfig3"] + "";
            string list4 = ConfigurationManager.AppSettings["OverwritingECOSConfig4"] + "";
            // Trimming outer pipes keeps list boundaries from doubling separators, e.g. "|a|b|"
            // and "c" with two empty lists give "a|b|c||"; the empty keys are skipped by the check
            // on blank keys.
            string str=string.Format("{0}|{1}|{2}|{3}", list1.TrimStart('|').TrimEnd('|'), list2.TrimStart('|').TrimEnd('|'), list3.TrimStart('|').TrimEnd('|'), list4.TrimStart('|').TrimEnd('|'));
            string[] keys = str.Split('|');
            DataTable dt = new DataTable("webecosconfig");
            dt.Columns.Add("KEY", typeof(string));
            dt.Columns.Add("VAL", typeof(string));
            if (keys.Length > 0)
            {
                System.Configuration.Configuration config = SysBizString.Instance.ECOSConfiguration; 
                // Without an ECOS configuration no setting rows are added, but the IP and length
                // rows still are.
                if (config != null)
                {
                    foreach (string key in keys)
                    {
                        if (key.Trim() != "")
                        {
                            DataRow nr = dt.NewRow();
                            nr["KEY"] = key.Trim();
                            // Keys missing from the configuration still get a row, with a DBNull
                            // value.
                            if (config.AppSettings.Settings[key.Trim()] == null)
                                nr["VAL"] = System.DBNull.Value;
                            else
                                nr["VAL"] = config.AppSettings.Settings[key.Trim()].Value;
                            dt.Rows.Add(nr);
                        }
                    }
                }
            }
            DataRow nrIP = dt.NewRow();
            nrIP["KEY"] = "yourip";
            nrIP["VAL"] = BaseHelper.GetClientIPInHttpRequest(Request);
            dt.Rows.Add(nrIP);
            nrIP = dt.NewRow();
            nrIP["KEY"] = "maxrequestlen";
            nrIP["VAL"] = NewAssistant.CurrentMaxRequestLengthInKB.ToString();
            dt.Rows.Add(nrIP);

            DataSet ds = new DataSet("webecosconfigs");
            ds.Tables.Add(dt);
            Response.ContentType = "text/xml";
            // The XML declaration is written by hand, ahead of the DataSet's XML.
            Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
            ds.WriteXml(Response.OutputStream);
            // Response.End raises ThreadAbortException, which the first catch swallows so a normal
            // finish isn't treated as an error.
            Response.End();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (System.Exception)
        {
            Response.Clear();
            try
            {
                Response.End();
            }
            catch { }
        }
    }
}

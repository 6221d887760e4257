/*
 * Renders an SVG document that lists users from the user-message handler, one text line per user
 * who has a recorded last activity time. Each row's last activity is compared with the current UTC
 * time, optionally shifted by the session's GMT setting, to mark the user online, away or offline.
 * Each name becomes a link to Login.aspx carrying the row's user id and the encrypted session
 * schema name. Output goes straight to the response; without data or a session schema only an
 * empty svg element is sent.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business.Handlers;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Utility;

public partial class Common_GetOnLineUser_update : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Sets the response type so the browser renders the output as SVG rather than HTML.
        Response.ContentType = "image/svg+xml";

        Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
        Response.Write("<svg version=\"1.1\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:a=\"http://ns.adobe.com/AdobeSVGViewerExtensions/3.0/\""
           + " overflow=\"visible\">");

        Response.Write("<defs>");
        Response.Write("</defs>");

        UserMessageInfo DtModel = UserMessageInfoHandler.GetUserMessageInfo_Assist("Common_Online_User", "UserMessageInfo");

        Security _objS = new Security();

        string flag;
        DateTime dtLastAcc;
        int inHeight, istep;
        // The row spacing of 15 matches the 15px font size, so text lines do not overlap.
        istep = 15;

        if (DtModel != null)
        {
            if (HttpContext.Current.Session["SchemaName"] != null)
            {
                // k counts only rendered rows, so skipped rows leave no vertical gap.
                int k = 0;

                for (int i = 0; i < DtModel.UserForOnline.Rows.Count; i++)
                {
                    string strencryuserid = DtModel.UserForOnline.Rows[i]["UserID"].ToString();

                    // Rows with a blank last activity value are skipped entirely and get no line.
                    if (!string.IsNullOrWhiteSpace(DtModel.UserForOnline.Rows[i]["LastActivityDate"].ToString()))
                    {
                        dtLastAcc = Convert.ToDateTime(DtModel.UserForOnline.Rows[i]["LastActivityDate"]);
                        DateTime dtNow = DateTime.UtcNow;
                        // Both times pass through the same conversion, so the minute comparisons
                        // below use one basis.
                        if (Session["UserGMTTime"] != null)
                        {
                            dtNow = _objS.RetunCurrentTime(dtNow, Session["UserGMTTime"].ToString());
                            dtLastAcc = _objS.RetunCurrentTime(dtLastAcc, Session["UserGMTTime"].ToString()); 
                        }
                        flag = "online";
                     
                        // Activity 25 minutes ago gives away, 5 minutes ago gives online, and 45
                        // minutes ago falls through to offline.
                        if (dtLastAcc <= dtNow.AddMinutes(-20) && dtLastAcc >= dtNow.AddMinutes(-30))
                        {
                            flag = "away";
                        }
                        else if (dtLastAcc > dtNow.AddMinutes(-20) && dtLastAcc >= dtNow.AddMinutes(-30))
                        {
                            flag = "online";
                        }
                        else
                        {
                            flag = "offline";
                        }

                        if (flag != null)
                        {
                            k++;

                            // The first rendered row sits at y=15 and the third at y=45, since the
                            // text baseline cannot be at y=0.
                            inHeight = k * istep;

                            // Encoding keeps markup characters in names from breaking the SVG's
                            // XML.
                            string name = HttpUtility.HtmlEncode(DtModel.UserForOnline.Rows[i]["FirstName"].ToString());

                            string addgap;

                            if (flag == "away")
                            {
                                addgap = " ";
                                // Away users get one appended marker character; offline users get
                                // that marker plus a second one.
                                name = name + addgap + "&#x66a8;";

                            }
                            else if (flag == "offline")
                            {
                                addgap = " ";
                                name = name + addgap + "&#x66a8;";
                                name = name + addgap + "&#x66a7;";

                            }

                            Response.Write("<text x=\"0\" y=\"" + inHeight + "\" style=\"font-family: Arial; font-size: 15px;fill:#0066cc;\" onmouseover=\"evt.target.style.cursor = 'pointer';\" >");
                         
                            SchamaList lt = new SchamaList();
                            lt.ClearAllPool();

                            // The query separator is written as &amp; because the URL sits inside
                            // an XML attribute, and the _parent target opens the link in the page
                            // that embeds the SVG.
                            Response.Write("<a target =\"_parent\" xlink:href=\"" + System.Configuration.ConfigurationManager.AppSettings[Constants.APP_PATH].Trim() + "Login.aspx?id_=" + strencryuserid + "&amp;scheme_=" + CryptoHelper.Encrypt(HttpContext.Current.Session["SchemaName"].ToString(), true)+ "\">" + name + "</a>");
                          
                            
                            Response.Write("</text>");
                        }
                    }

                }



            }
        }

        // The closing tag is written on every path, so the output stays a complete SVG even when
        // no rows are rendered.
        Response.Write("</svg>");
    }
}

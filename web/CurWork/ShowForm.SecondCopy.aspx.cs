/*
 * Writes the HTML content of a WorkForm kept in session under "Form_" plus the FormOid request
 * value, but only on first load. If the first iframe in that content mentions "meizzDateLayer",
 * that iframe is cut out before the content is written and the response is ended.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using norviNia.Web.DataEntity;
using norviNia.Core.Meta.ActivityManagement;
using norviNia.Core.Meta;
using System.Drawing.Imaging;
using norviNia.Core.Meta.Objects;

public partial class CurWork_ShowForm : BasePage
{
    private long UserOID;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            UserOID = Convert.ToInt64(GetParaValueAndJudge("UserOid"));
            string otherOid = Request["FormOid"].ToString();
            Response.Clear();
            if (Session["Form_" + otherOid] != null)
            {
                string str = ((WorkForm)Session["Form_" + otherOid]).Content;

                // The upper-cased copy is only for case-insensitive searching, and the indexes
                // found in it are applied to the original string.
                String strIFrame = str.ToUpper();
                int iStartIndex = strIFrame.IndexOf("<IFRAME ");
                int iEndIndex = strIFrame.IndexOf("</IFRAME>");
                String strDate = "meizzDateLayer";
                Boolean bExists = false;
                // Zero counts as not found here, so an iframe at the very start is kept.
                if (iStartIndex > 0 && iEndIndex > iStartIndex)
                {
                    bExists = strIFrame.Substring(iStartIndex, iEndIndex - iStartIndex).IndexOf(strDate.ToUpper()) > 0;
                }

                if (bExists)
                {
                    // Adding 9, the length of "</IFRAME>", also drops the closing tag.
                    Response.Write(str.Substring(0, iStartIndex) + str.Substring(iEndIndex + 9));
                }
                else
                {
                    Response.Write(str);
                }
                try
                {
                    // Response.End stops the page by throwing, which the empty catch absorbs.
                    Response.End();
                }
                catch
                {
                }
            }

        }
    }
    #endregion
}

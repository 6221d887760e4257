/*
 * Writes a work form's HTML, cached in session under "Form_" plus the FormOid query value, as the
 * whole response on first load. It removes the first IFRAME block if that block holds the
 * date-layer keyword.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class CurWork_ShowForm : BasePage
{
    long UserOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            UserOID = Convert.ToInt64(GetParaValueAndJudge("UserOid"));
            string sid = Request["FormOid"].ToString();
            Response.Clear();
            if (Session["Form_" + sid] != null)
            {
                string sHTML = ((norviNia.Core.Meta.Objects.WorkForm)Session["Form_" + sid]).Content;
                // The upper-cased copy makes the tag search ignore case, while the output is still
                // cut from the original HTML.
                string s = sHTML.ToUpper();
                int iFrameStart = s.IndexOf("<IFRAME ");
                int iFrameEnd = s.IndexOf("</IFRAME>");
                string sFrameKeyWord = "meizzDateLayer";
                bool bFrameNotDraw = false;
                if (iFrameStart > 0)
                {
                    bFrameNotDraw = s.Substring(iFrameStart, iFrameEnd - iFrameStart).IndexOf(sFrameKeyWord.ToUpper()) > 0;
                }

                if (bFrameNotDraw)
                {
                    // 9 is the length of "</IFRAME>"; with start 10 and end 50, characters 0 to 9
                    // and everything from 59 on are kept.
                    Response.Write(sHTML.Substring(0, iFrameStart) + sHTML.Substring(iFrameEnd + 9));
                }
                else
                {
                    Response.Write(sHTML);
                }
                try
                {
                    // Response.End aborts the thread with an exception, which is swallowed here so
                    // the page simply stops.
                    Response.End();
                }
                catch
                {
                }
               
            }
        }
    }
}

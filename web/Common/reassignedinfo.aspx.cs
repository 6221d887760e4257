/*
 * Shows the reassignment details of one assignment in the txtnr text box. The assign query
 * parameter is parsed, the work item is loaded through HandlerBll, and ADClass2 builds a
 * description from the former and current performer and post, the reason, and the reassigning user
 * and time. Load failures and exceptions write their message into the same box.
 */
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.Extended;


public class common_reassignedinfo : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox txtnr;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        long oidAssign;

        long.TryParse(Request.QueryString["assign"], out oidAssign);

        // A missing or non-numeric assign parses to 0, so the box is left unchanged.
        if (oidAssign > 0)
        {
            try
            {
                HandlerBll b = new HandlerBll();
                WorkItem wi = b.GetWorkItem(oidAssign, false, false, false);
                if (wi == null)
                {
                    txtnr.Text = b.Error;
                    return;
                }

                ADClass2 adclass2 = new ADClass2();
                txtnr.Text = adclass2.getReassignDesc(wi.FormerUserOID, wi.FormerPostOID, wi.PerformerOID, wi.PerformerPostOID, wi.ReassignReason
                    , wi.ReassignUserOID, wi.ReassignTime
                    );
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // ThreadAbortException is caught separately above, so it is never written into the
                // box.
                txtnr.Text = ex.Message;
            }
        }
    }
}

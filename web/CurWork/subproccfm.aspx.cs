/*
 * Makes the IM and SMS checkboxes for notifying the draft user visible on every load, postbacks
 * included, when page_cache.workflow_channel is 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.DTO;
using norviNia.Web.Common;
using norviNia.Web.Business;

public partial class CurWork_subproccfm : BasePage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any other channel leaves both checkboxes' Visible setting as it is.
        if (page_cache.workflow_channel == 1)
        {
            this.chkSendIMToDraftUser.Visible = true;
            this.chkSendSMSToDraftUser.Visible = true;
        }
    }
}

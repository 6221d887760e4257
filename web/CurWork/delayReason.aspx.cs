/*
 * Copies the DelayReason request value into the txtdelay field on each load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class CurWork_delayReason: System.Web.UI.Page {
	protected void Page_Load( object sender, EventArgs e ) {
		string strDelay = Request["DelayReason"].ToString();
		txtdelay.Value = strDelay;
	}

}

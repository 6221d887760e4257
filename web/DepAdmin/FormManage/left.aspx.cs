/*
 * Code-behind for a page derived from BaseLeft, whose Page_Load does nothing. Its designer part
 * declares the CtrlTree tree view, which this class never touches.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Data.OracleClient;
using System.Data.SqlClient;

using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.Core.Database;
using static norviNia.EConsole.Common.DataBaseHelper;

public partial class FormManage_left : BaseLeft
{
    #region  页面事件
    private long data;
    /// <summary>
    /// Load事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion

   
}

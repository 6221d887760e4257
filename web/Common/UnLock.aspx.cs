/*
 * Shows how many work items and attachments can be unlocked, and lets the user unlock them. On
 * first load, DisplayData fills two labels with the counts and hides the unlock button when both
 * counts are zero. The button handler unlocks for the UserOid parameter and the client's address,
 * reports how many items were released, and then calls DisplayData again so the labels and button
 * show the new state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.EConsole.Business;
using norviNia.Utility;

public partial class Common_UnLock : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DisplayData();
        }
    }

    protected void DisplayData()
    {
        long lockWorkCount = -1;
        long lockAttachCount = -1;
        BizBll bizBll = new BizBll();
        // A return of -1 counts as failure: the labels and button then keep their previous state,
        // so the -1 starting values are never displayed.
        if (bizBll.GetUnlockableWorkContentCount(ref lockWorkCount, ref lockAttachCount) != -1)
        {
            lblLockWork.Text = lockWorkCount.ToString();
            lblAttach.Text = lockAttachCount.ToString();
            if (lockWorkCount == 0 && lockAttachCount == 0)
            {
                btnUnLock.Visible = false;
            }
            else
            {
                btnUnLock.Visible = true;
            }
        }
    }

    protected void btnUnLock_Click(object sender, EventArgs e)
    {
        long lockWorkCount = -1;
        long lockAttachCount = -1;
        // long.Parse throws if the UserOid value is not a whole number, and then nothing is
        // unlocked.
        long userOid = long.Parse(GetParaValue("UserOid"));
        string lockHost = GetAddressForClient();
        BizBll bizBll = new BizBll();
        if (bizBll.UnlockWorkState(userOid, lockHost, ref lockWorkCount, ref lockAttachCount) != -1)
        {
            Alert(string.Format("共解锁了{0}项工作、{1}份附件", lockWorkCount, lockAttachCount));
            // Re-reading the counts after unlocking normally hides the button, because both counts
            // should now be zero.
            DisplayData();
        }
    }
}

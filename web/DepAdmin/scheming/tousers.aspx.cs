/*
 * Dialog page that builds a list of chosen users and hands their ids back when it closes. The
 * first load fills the list from a comma-separated "oids" query value. Postbacks from the add,
 * remove and clear buttons change the list, and OK returns the comma-joined item values through
 * WebCloseWindow. Each entry shows the user name, widened when it is shorter than three
 * characters, followed by the department path in brackets without its first segment. The entry's
 * value is the user id.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Utility;

public class DepAdmin_scheming_tousers : BasePage
{
    protected Button btnAdd;
    protected Button btnRemove;
    protected Button btnClear;
    protected ListBox listCtrl;
    protected Button btnOK;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            try
            {
                // Appending "" turns a missing query value into "", and the page then shows an
                // empty list.
                string oids = Request.QueryString["oids"] + "";
                if (oids == "")
                    return;

                string[] oidarray = oids.Split(',');
                List<long> useroids = new List<long>();
                foreach (string oneoid in oidarray)
                {
                    // A non-numeric or empty piece, such as one after a trailing comma, throws
                    // here and is shown by the catch below.
                    useroids.Add(Convert.ToInt64(oneoid));
                }

                {
                    List<PublicAssistant.asDeptPostUserInfo> infos = PublicAssistant.GetDeptPostUserInfos(useroids, null, true);
                    foreach (PublicAssistant.asDeptPostUserInfo oneuser in infos)
                    {
                        string tmp1 = oneuser.userName;
                        if (tmp1.Length < 3)
                            tmp1 = tmp1.Substring(0, 1) + "　" + tmp1.Substring(1);

                        string tmp2 = oneuser.userDeptPath;
                        // The first segment is dropped, so "A\B\C" shows as "(B\C)". A path with
                        // no backslash, or one starting with a backslash, shows nothing.
                        if (tmp2.IndexOf("\\") > 0)
                            tmp2 = "(" + tmp2.Substring(tmp2.IndexOf("\\")).TrimStart('\\') + ")";
                        else
                            tmp2 = "";
                        listCtrl.Items.Add(new ListItem(string.Format("{0}{1}", tmp1, tmp2), oneuser.userOID.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
			}
		}
	}

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // The hidden field holds "oid,label,path", and the name is the label text after "【"
            // minus its last character. For example, "12,x【李四】,A\B" gives oid 12, name "李四" and
            // "(B)".
            string[] vals = (Request.Form["txtHideArg"] + "").Split(',');
            long oid = long.Parse(vals[0]);
            string name = vals[1].Substring(vals[1].IndexOf("【") + 1);
            name = name.Substring(0, name.Length - 1);
            string deptpath = vals[2];
            if (deptpath.IndexOf("\\") > 0)
                deptpath = "(" + deptpath.Substring(deptpath.IndexOf("\\")).TrimStart('\\') + ")";
            else
                deptpath = "";

            // Users are matched by id, and a duplicate only raises an alert while the list stays
            // unchanged.
            foreach (ListItem onei in listCtrl.Items)
            {
                if (onei.Value == oid.ToString())
                {
                    Alert("该用户已添加。");
                    return;
                }
            }
            if (name.Length < 3)
                name = name.Substring(0, 1) + "　" + name.Substring(1);
            listCtrl.Items.Add(new ListItem(string.Format("{0}{1}", name, deptpath), oid.ToString()));
        }
        catch (Exception ex)
        {
            // Parse or index errors, such as a field with fewer than three parts, appear as an
            // alert.
            Alert(ex.Message);
        }
    }

    protected void btnRemove_Click(object sender, EventArgs e)
    {
        // Only the first selected item is removed.
        if (listCtrl.SelectedItem != null)
            listCtrl.Items.Remove(listCtrl.SelectedItem);
    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        listCtrl.Items.Clear();
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // The item values are joined with commas and passed as the window's close result.
        string result = BaseHelper.WebGetListControlValsStrCommaSeparated(listCtrl, false);
        BaseHelper.WebCloseWindow("", result);
    }
}

/*
 * Lets a user build a list of departments in a ListBox and hand it back as comma-separated ids. On
 * the first request, ids from the oids query string are parsed and shown with their department
 * paths. Later postbacks change that same list: they add the id posted in the txtHideArg form
 * field, remove the selected entry or clear everything. OK then passes the remaining values to
 * BaseHelper.WebCloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using System.Xml.Serialization;
using norviNia.EConsole.Business;
using norviNia.Core.Utility;
using norviNia.Utility;

public class DepAdmin_scheming_todepts : BasePage
{
    protected Button btnAdd;
    protected Button btnRemove;
    protected Button btnClear;
    protected ListBox listCtrl;
    protected Button btnOK;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading runs only on the first request, so postbacks don't add the query-string ids
        // again on top of the user's edits.
        if (!IsPostBack)
        {
            try
            {
                // Appending "" turns a missing parameter into an empty string, which skips
                // loading. For example, oids=12,34 yields the ids 12 and 34.
                string oids = Request.QueryString["oids"] + "";
                if (oids != "")
                {
                    string[] oidsArray = oids.Split(',');
                    List<long> oidsArrayLong = new List<long>();
                    foreach(string oidstr in oidsArray)
                        oidsArrayLong.Add(Convert.ToInt64(oidstr));
                    // The paths array is read by the same index as the ids, so it is expected to
                    // hold one path per id in the same order.
                    string[] paths = PublicAssistant.GetDeptPaths(oidsArrayLong.ToArray(), false);
                    for (int i = 0; i < oidsArrayLong.Count; i ++)
                        listCtrl.Items.Add(new ListItem(paths[i], oidsArrayLong[i].ToString()));
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric id, is passed to this helper instead of
                // leaving a partly filled list.
                BaseHelper.WebClearResponseAndShowError(ex);
            }
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // The hidden field is read as "prefix:id", and the id is the second segment. For
            // example, "d:42" gives 42. A value without ':' throws, and the catch turns that into
            // an alert.
            string oidstr = Request.Form["txtHideArg"] + "";
            string[] arr0 = oidstr.Split(':');
            long oid = long.Parse(arr0[1]);
            // Duplicates are found by comparing strings in the same ToString form that Add stores.
            foreach (ListItem item in listCtrl.Items)
            {
                if (item.Value == oid.ToString())
                {
                    Alert("该部门已添加。");
                    return;
                }
            }

            string path = PublicAssistant.GetDeptPath(oid, false);
            listCtrl.Items.Add(new ListItem(path, oid.ToString()));
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
    }


    protected void btnRemove_Click(object sender, EventArgs e)
    {
        // Nothing happens when no item is selected.
        if (listCtrl.SelectedItem != null)
            listCtrl.Items.Remove(listCtrl.SelectedItem);
    }
    protected void btnClear_Click(object sender, EventArgs e)
    {
        listCtrl.Items.Clear();
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // The values are joined in the same comma-separated form that the oids query string uses.
        string items = BaseHelper.WebGetListControlValsStrCommaSeparated(listCtrl, false);
        BaseHelper.WebCloseWindow("", items);
    }
}

/*
 * Lets the user pick one person from a given set of departments. On first load, department ids
 * come from the "oids" query value, or else from a session entry that holds either a
 * comma-separated string or a long array. Each id becomes a link in deptsTD. A postback with a
 * non-empty "fieldArg" value such as "12,345" makes adduser replace the list with that user, and
 * btnOK_Click sends the chosen item's value back to the client script.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class common_selfromsomedepts : BasePage
{
    protected HtmlTableCell deptsTD;
    protected ListBox listUsers;
    protected Button btnOK;
    protected HtmlForm form1;

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now with no caching makes each visit rebuild the department links.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            DbConnection connection = null;
            try
            {
                List<long> deptOIDs = BaseHelper.StringToInt64List(Request.QueryString["oids"], ",", true, true);
                if (deptOIDs.Count == 0)
                {
                    // The session entry is read only when the query string gives no ids.
                    if (Session["selfromsomedepts.deptoids"] != null)
                    {
                        if (Session["selfromsomedepts.deptoids"] is string)
                        {
                            deptOIDs = BaseHelper.StringToInt64List(Session["selfromsomedepts.deptoids"].ToString(), ",", true, true);
                        }
                        else if (Session["selfromsomedepts.deptoids"] is long[])
                        {
                            deptOIDs = new List<long>((long[])Session["selfromsomedepts.deptoids"]);
                        }
                    }
                }
                if (deptOIDs.Count == 0)
                {
                    throw new Exception("无机构可选。");
                }

                const string DEPT_FMTSTR = "<a href=\"javascript:seluserfromdept({0});\">{1}</a>";
                const string SEP_STR = "<span>，</span>";
                // One open connection and command serve every path lookup; the finally block
                // closes the connection.
                connection = _dbHelper.CreateConnection();
                connection.Open();
                DbCommand cmd = connection.CreateCommand();
                for (int i = 0; i < deptOIDs.Count; i++)
                {
                    // A separator goes before every link but the first, so three ids render as
                    // link, separator, link, separator, link.
                    if (i > 0)
                    {
                        deptsTD.InnerHtml += SEP_STR;
                    }
                    string deptPath = PublicAssistant.GetDeptPath(cmd, deptOIDs[i], false);
                    deptsTD.InnerHtml += string.Format(DEPT_FMTSTR, deptOIDs[i], deptPath);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the empty-id exception or a database error, replaces the
                // page output with the message.
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
        else
        {
            // Appending an empty string turns a missing form field into "" instead of null.
            string str = Request.Form["fieldArg"] + "";
            str = str.Trim();
            if (str.Length > 0)
            {
                adduser(str);
            }
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (listUsers.Items.Count == 0)
        {
            base.Alert("请选取用户。");
            return;
        }
        // Only the first item is returned, which is the whole list since adduser keeps one item;
        // the encoding keeps quotes in the value inside the single-quoted literal.
        string str = string.Format(NewAssistant.JSFormatString, string.Format("retandclose('{0}');", HttpUtility.JavaScriptStringEncode(listUsers.Items[0].Value)));
        ClientScript.RegisterClientScriptBlock(GetType(), "retandcloseJS", str);
    }

    private void adduser(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        try
        {
            // With fewer than two parts or non-numeric parts an exception is thrown, and the catch
            // shows it as an alert.
            string[] aStr = str.Split(',');
            long deptOID = long.Parse(aStr[0]);
            long userID = long.Parse(aStr[1]);

            PublicAssistant.asDeptPostUserInfo deptPostUserInfo = PublicAssistant.GetDeptPostUserInfo(userID, deptOID, false);
            string txtvalue = string.Format("{0}\\{1}({2})",
                deptPostUserInfo.postDeptPath, deptPostUserInfo.userName, deptPostUserInfo.postName);
            ListItem listItem = new ListItem();
            listItem.Text = txtvalue;
            // The value keeps the ids before the display text, for example
            // "12,345,Path\Name(Post)".
            listItem.Value = string.Format("{0},{1},{2}", deptOID, userID, txtvalue);
            listUsers.Items.Clear();
            listUsers.Items.Add(listItem);
        }
        catch (Exception ex)
        {
            base.Alert(ex.Message);
        }
    }
}

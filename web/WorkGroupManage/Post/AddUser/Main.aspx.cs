/*
 * Shows a department's users as checkboxes and links the checked ones to a post. Page_Load fills
 * the list on the first request from the DepOid query value and keeps that value in view state, so
 * btnShowAll_Click can later reload the list from GetAllUsers for the same department. btnOk_Click
 * adds one user-post record per checked item and gathers failure text in TipInfo. TipInfo is
 * cleared on every load, so an empty TipInfo means every add succeeded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class WorkGroupManage_Post_AddUser_Main : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TipInfo.Text = "";
        if (!IsPostBack && Request["DepOid"] != null)
        {
            btnShowAll.Visible = true;
            SetViewState("DepOid", Request["DepOid"].ToString()); 
            UserBll userBll = new UserBll();
            DataSet ds = userBll.GetUsers(long.Parse(GetViewState("DepOid")));
            int j = ds.Tables[0].Rows.Count;
            DataRowCollection rows = ds.Tables[0].Rows;

            for (int i = 0; i < j; i++)
            {
                // The text is the HTML-encoded ID followed by the name in 【】 brackets, e.g. ID
                // "u01" and NAME "n" give "u01【n】". The value is the user OID that btnOk_Click
                // parses back into Useroid.
                ListItem item = new ListItem(HttpUtility.HtmlEncode(rows[i]["ID"].ToString() + "【" + rows[i]["NAME"].ToString() + "】"), rows[i]["OID"].ToString());
                chkUsers.Items.Add(item);
            }
        }
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        int j = chkUsers.Items.Count;
        UserpostBll userPostBll = new UserpostBll();

        for (int i = 0; i < j; i++)
        {
            if (chkUsers.Items[i].Selected)
            {
                var userPost = new UserpostData();
                // Request lookups ignore case, so this reads the PostOID query value that the
                // department tree appends to each Main.aspx link.
                userPost.Postoid = long.Parse(Request["PostOId"].ToString());
                userPost.Useroid = long.Parse(chkUsers.Items[i].Value);
                userPost.Priority = 10;
                userPost.UserPriority = 10;
                var addResult = userPostBll.Add(userPost);
                // -1 appends the business layer's error text. -2 overwrites TipInfo with a message
                // that this post takes only one user, dropping any earlier errors. Either way the
                // non-empty text keeps the window open below.
                if (addResult == -1)
                {
                    TipInfo.Text += userPostBll.GetError();
                }
                else if (addResult == -2)
                {
                    TipInfo.Text = "该岗位只能添加一名用户";
                }
                else
                {
                    //添加日志
                    var actualPostBll = new ActualpostBll();
                    // The log detail records both OIDs. The description looks up the post name and
                    // decodes the item text back to its raw ID【NAME】 form.
                    WriteOperateLog("实体岗位管理", "ENG_USERPOST", "岗位加用户", string.Format("POSTOID={0},USEROID={1},",
                        userPost.Postoid, userPost.Useroid), string.Format("岗位{0}添加用户{1}", actualPostBll.GetModel(userPost.Postoid).Name,
                        HttpUtility.HtmlDecode(chkUsers.Items[i].Text)));
                }
            }
        }

        if (TipInfo.Text == "")
        {
            // Sets window.returnValue to 'OK' for the page that opened this window, then closes
            // it.
            string Json = "<SCRIPT language=\"JavaScript\">window.returnValue='OK';window.close();</SCRIPT>";
            Response.Write(Json);
        }
    }

    protected void btnShowAll_Click(object sender, EventArgs e)
    {
        UserBll userBll = new UserBll();
        DataSet ds = userBll.GetAllUsers(long.Parse(GetViewState("DepOid")));
        int j = ds.Tables[0].Rows.Count;
        DataRowCollection rows = ds.Tables[0].Rows;
        // Clearing first replaces the current list instead of appending to it. The department
        // comes from view state because the query value is only read on the first request.
        chkUsers.Items.Clear();

        for (int i = 0; i < j; i++)
        {
            ListItem item = new ListItem(HttpUtility.HtmlEncode(rows[i]["ID"].ToString() + "【" + rows[i]["NAME"].ToString() + "】"), rows[i]["OID"].ToString());
            chkUsers.Items.Add(item);
        }
    }
}

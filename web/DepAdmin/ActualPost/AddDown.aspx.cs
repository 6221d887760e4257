/*
 * Lets an administrator pick underlying posts and create one actual post per chosen post in every
 * child department of the department given by the OID parameter. On first load the left list box
 * is filled with every underlying post below the maximum level, and the two transfer buttons move
 * selected items between the lists across postbacks. Saving builds the records in memory and hands
 * them to the business layer in one call. It then logs each one and redirects to the department's
 * main page.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;
using norviNia.Core.Database;


public class ActualPost_AddDown : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected long OID;
    protected string shortName;
    protected string retUrl;
    protected HtmlHead Head1;
    protected Label TipInfo;
    protected ListBox lstLeftBasicPost;
    protected Button btnSendToRight;
    protected Button BtnSendToLeft;
    protected ListBox lstRightBasicPost;
    protected Button btnSave;
    protected Button btnReturn;
    protected HtmlForm form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // An empty OID becomes 0, which triggers the alert and history-back branch below; a
        // non-numeric value makes Convert.ToInt64 throw.
        OID = GetParaValue("OID") == "" ? 0 : Convert.ToInt64(GetParaValue("OID"));
        retUrl = GetParaValue("retUrl");
        if (OID == 0)
        {
            this.AlertAndGoHistory("错误！没有选择机构不能执行此操作", -1);
        }
        else
        {
            shortName = GetParaValue("shortName");
        }
        // Filling only on the first request keeps the user's moves between lists, which are
        // restored from view state on postbacks, from being overwritten.
        if (!IsPostBack)
        {
            BindGrid();
        }
    }

    //循环删除所有选中的 
    protected void btnSendToRight_Click(System.Object sender, System.EventArgs e)
    {
        // The item count is fixed before the loop while index steps back after each removal,
        // because removing shifts later items down. With [A,B,C] and B selected, B is removed at
        // index 1, leaving C at index 1, which is then checked next.
        int count = lstLeftBasicPost.Items.Count;
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            ListItem Item = lstLeftBasicPost.Items[index];
            if (Item.Selected)
            {
                lstLeftBasicPost.Items.Remove(Item);
                // Inserting at position 0 puts moved items at the top of the target list, so
                // several items moved together end up in reverse order.
                lstRightBasicPost.Items.Insert(0, Item);
                index--;
            }
            index++;
        }
        lstRightBasicPost.SelectedIndex = -1;
        lstLeftBasicPost.SelectedIndex = -1;
    }
    //循环删除所有选中的 
    protected void BtnSendToLeft_Click(System.Object sender, System.EventArgs e)
    {
        int count = lstRightBasicPost.Items.Count;
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            ListItem Item = lstRightBasicPost.Items[index];
            if (Item.Selected)
            {
                lstRightBasicPost.Items.Remove(Item);
                lstLeftBasicPost.Items.Insert(0, Item);
                index--;
            }
            index++;
        }
        lstRightBasicPost.SelectedIndex = -1;
        lstLeftBasicPost.SelectedIndex = -1;

    }
    //保存修改的信息
    protected void btnSave_Click(object sender, EventArgs e)
    {

        if (lstRightBasicPost.Items.Count > 0)
        {
            ArrayList al = new ArrayList();
            DepartmentBll depBll = new DepartmentBll();
            // Child departments are the rows whose PARENTOID is this OID and whose ISGroup is 0.
            DataSet ds = depBll.GetList(string.Format("PARENTOID={0} and ISGroup=0", OID));
            DataView dv = new DataView();
            dv.Table = ds.Tables[0];

            long creatorOid = Convert.ToInt64(GetParaValue("UserOID"));
            // Every child department gets every chosen post. For example, 2 departments and 3
            // posts produce 6 records, each with the same placeholder name for the user to edit
            // later.
            foreach (DataRowView drv in dv)
            {
                for (int i = 0; i < lstRightBasicPost.Items.Count; i++)
                {
                    ActualpostData tempBasicPost = new ActualpostData();
                    tempBasicPost.Name = "新建岗位(请修改)";
                    tempBasicPost.Underlyingpostoid = Convert.ToInt64(lstRightBasicPost.Items[i].Value);
                    tempBasicPost.Departmentoid = Convert.ToInt64(drv["OID"]);
                    tempBasicPost.Isdeleted = 0;
                    tempBasicPost.Creatoroid = creatorOid;
                    al.Add(tempBasicPost);
                }
            }
            ActualpostBll actPostBll = new ActualpostBll();
            // Only a positive return counts as success. Otherwise the database helper's last error
            // is shown and the page stays put.
            int REturn = actPostBll.AddThisBasicPosts(al);
            if (REturn > 0)
            {
                // Each log entry reads the Oid on the in-memory record and looks the post up again
                // by that value in WriteLog.
                for (int i = 0; i < al.Count; i++)
                {
                    WriteLog("添加", ((ActualpostData)al[i]).Oid);
                }
                Response.Redirect("Main.aspx?ShortName=" + shortName + "&OID=" + OID);

            }
            else
            {
                TipInfo.Text = DataBaseHelper.GetError();

                return;
            }
        }
        else
        {
            TipInfo.Text = "请选择至少一个岗位进行添加";
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // A return address that is missing or fails the local check falls back to the department's
        // main page.
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
        else
        {
            Response.Redirect("Main.aspx?ShortName=" + shortName + "&OID=" + OID);
        }
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return false;
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
        Uri uri;
        return Uri.TryCreate(url, UriKind.Relative, out uri);
    }
    //绑定可新增的岗位ListBox
    private void BindGrid()
    {
        UnderlyingpostBll undPostBll = new UnderlyingpostBll();
        // The post types at the highest level number are left out of the selectable list.
        int maxLevel = undPostBll.GetMaxLevel();
        DataSet ds = undPostBll.GetList("levelno <>" + maxLevel);
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            // Each item shows the post name with its level name in brackets, for example
            // "Clerk[Level 2]", and carries the underlying post's OID as its value.
            lstLeftBasicPost.Items.Add(new ListItem(ds.Tables[0].Rows[i]["Name"].ToString() + "[" + ds.Tables[0].Rows[i]["LevelName"].ToString() + "]",
                ds.Tables[0].Rows[i]["OID"].ToString()));
        }
    }


    private void WriteLog(string aOpType, long ActualPostOid)
    {
        ActualpostBll actBll = new ActualpostBll();
        // The record is fetched again so the log text can use its stored name.
        ActualpostData actDep = actBll.GetModel(ActualPostOid);
        //记录操作日志
        WriteOperateLog("实体岗位管理", "ENG_ACTUALPOST", aOpType, string.Format("OID={0}", actDep.Oid), aOpType + "实体岗位" + "：" + actDep.Name);

    }


}

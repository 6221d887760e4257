/*
 * Lets the user add a basic post. On the first request a level dropdown is filled from
 * TB_POST_LEVEL, highest level first, and its third entry is preselected. On submit, a name that
 * already exists is refused. Otherwise the form values become a BasicPostItem that DAPost.Insert
 * stores, and a startup script reports the outcome.
 */
using System;
using System.Data;

public partial class BasicPost_BasicPostAdd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The levels are loaded only on the first request, so a postback does not append them to
        // the list again.
        if (!IsPostBack)
        {
            AddDLevelNoByDB();
            drpLevelNo.SelectedIndex =2;
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("BasicPostMain.aspx");
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // A duplicate name stops the handler before any entity is built or inserted.
        if (DAPost.IsExist(txtName.Text))
        {
            TipInfo.Text = "基本岗位名称已存在";
            return;
        }
        Entity.BasicPostItem objEnt = new Entity.BasicPostItem();
        objEnt.Name = txtName.Text;
        // The selected value is the Level column text set in AddDLevelNoByDB, turned into an int
        // by Common.Int.
        objEnt.LevelNo =Common.Int(drpLevelNo.SelectedValue);
        objEnt.IsParty = chkIsParty.Checked;
        objEnt.Memo = txtMemo.Text;
        if(DAPost.Insert(objEnt))
        {
            // On success the alert is followed by navigation to the main list; on failure the user
            // stays on the filled form.
            string strScript = "alert('添加成功!');window.location.href='BasicPostMain.aspx'";
            Page.RegisterStartupScript("js", "<script>" + strScript + "</script>");
        }
        else
        {
            string strScript = "alert('添加失败!');";
             Page.RegisterStartupScript("js", "<script>" + strScript + "</script>");
        }
        
        
   }

   protected void AddDLevelNoByDB()
   {
        String SqlCmd;
        DataTable dt;
        SqlCmd = "select * from TB_POST_LEVEL order by Level desc";
        dt = DBCallCommon.GetDTUsingSqlText(SqlCmd);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Each row shows NAME as the item text and carries Level as the item value.
            drpLevelNo.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i]["NAME"].ToString(), dt.Rows[i]["Level"].ToString()));
        }
   }
}

/*
 * Shows and changes which post is linked to a department, using the department id and name taken
 * from the page parameters. DisplayData looks up the department's stored link and shows the linked
 * post's name and code. The hidden field hidPostOid carries the chosen post id between postbacks.
 * On Confirm, that field decides whether the link is added, updated or deleted, and the display is
 * then refreshed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;

public partial class SysAdmin_VerPostSet_VerPostSet : BasePage
{
    protected long DepOid = 0;
    protected string DepName;
    protected void Page_Load(object sender, EventArgs e)
    {

        // This runs on every request, postbacks included, because the click handlers need DepOid;
        // long.Parse throws unless the parameter is an integer.
        DepOid = long.Parse(GetParaValue("DepOid"));
        DepName = GetParaValue("DepName");
        // Controls are filled only on first load, so the hidPostOid value sent with a postback is
        // not overwritten before the click handlers read it.
        if (!IsPostBack)
        {
            DisplayData();
        }
    }

    private void DisplayData()
    {
        hidDepRoot.Value = DepOid.ToString();
        lblDepName.Text = HttpUtility.HtmlEncode(DepName);
         norviNia.EConsole.Entity.VerpostData model = new norviNia.EConsole.Entity.VerpostData();       
        VerpostBll bll = new VerpostBll();

        model = bll.GetModel(DepOid);
        // If a link exists but the post lookup returns null, lblPostName keeps its previous text.
        if (model != null)
        {
            hidPostOid.Value = model.Postoid.ToString();
            ActualpostBll actualpostbll = new ActualpostBll();
            norviNia.EConsole.Entity.ActualpostData actualpostdt = new ActualpostData();
            actualpostdt = actualpostbll.GetModel(model.Postoid);
            if (actualpostdt != null)
            {
                lblPostName.Text = actualpostdt.Name + "【" + actualpostdt.Code + "】";
            }
        }
        else
        {
            lblPostName.Text = "暂未设置";
        }
      
    }




    protected void btnConfirm_Click(object sender, EventArgs e)
    {
  
         norviNia.EConsole.Entity.VerpostData model = new norviNia.EConsole.Entity.VerpostData();       
         VerpostBll bll = new VerpostBll();

         model.Depoid = DepOid;
        // With a link and a post id, Update runs; with a link and no id, Delete runs; with no link
        // and a post id, Add runs; with neither, nothing happens.
        if (bll.Exists(DepOid))
        {
            if (hidPostOid.Value != "")
            {
                model.Postoid = long.Parse(hidPostOid.Value);
                int result = bll.Update(model);
                // A result of -1 counts as failure, and then neither an alert nor a log entry is
                // written.
                if (result != -1)
                {
                    Alert("设置成功");
                    this.WriteOperateLog("部门管理员设置", "CON_VERPOST", "设置复核岗位", string.Format("depOId={0} and postOid ={1}", model.Depoid, model.Postoid), "设置" + (new DepartmentBll()).GetModel(model.Depoid).Shortname + "复核岗位");
                }
            }
            else
            {
                int result = bll.Delete(DepOid);
                if (result != -1)
                {
                    this.WriteOperateLog("部门管理员设置", "CON_VERPOST", "清除复核岗位", string.Format("depOId={0}", model.Depoid), "清除" + (new DepartmentBll()).GetModel(model.Depoid).Shortname + "复核岗位");
                    Alert("取消设置成功");
                }
            }
        }
        else
        {
            if (hidPostOid.Value != "")
            {
                model.Postoid = long.Parse(hidPostOid.Value);
                long result = bll.Add(model);
                if (result != -1)
                {
                    this.WriteOperateLog("部门管理员设置", "CON_VERPOST", "设置复核岗位", string.Format("depOId={0} and postOid ={1}", model.Depoid, model.Postoid), "设置" + (new DepartmentBll()).GetModel(model.Depoid).Shortname + "复核岗位");
                    Alert("设置成功");
                }
            }
        }
        // Reloading from the stored data makes the labels match what was actually saved.
        DisplayData();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // This only clears the page; nothing changes in storage until Confirm, which then deletes
        // an existing link.
        hidPostOid.Value = "";
        lblPostName.Text = "暂未设置";
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Main.aspx");
    }
}

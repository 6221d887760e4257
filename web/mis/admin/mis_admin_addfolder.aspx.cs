/*
 * Handles the OK click of a dialog that adds a folder under the category path given in the
 * "catPath" query string. An admin session creates the category at once through CategoryEngine,
 * while any other session files a MISSuggest of type CreateCategory instead. Each outcome ends
 * with a startup script that alerts and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utils;


public partial class mis_admin_addfolder : System.Web.UI.Page
{
    protected void btnOK_Click(object sender, EventArgs e)
    {
        var catPath = Request.QueryString["catPath"];
        var name = txtName.Text.Trim();

        // Without a bool under "isAdmin" the request fails here, which also keeps the unboxing
        // cast below from throwing.
        if (!(Session["isAdmin"] is bool))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('操作失败');window.close();</script>");
            return;
        }
        var isAdmin = (bool)Session["isAdmin"];
        if (isAdmin)
        {
            //新增分类
            Category cat = new Category();
            cat.Path = catPath;
            cat.Name = name;
            cat.DelayOp = -1;
            // A null return from CreateCategory counts as failure.
            if (CategoryEngine.CreateCategory(cat) == null)
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('新增失败');window.close();</script>");
            else
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('新增成功');window.close();</script>");
        }
        else
        {
            //新增提议
            var suggest = new MISSuggest();
            suggest.Content = name;
            suggest.OpType = (int)MISOpType.CreateCategory;
            suggest.CatPath = catPath;
            // The session must hold an int under "New_UserID"; unboxing anything else throws.
            suggest.CreaterId = (int)Session["New_UserID"];
            suggest.State = 0;
            suggest.CreateTime = DateTime.Now;
            MISSuggestEngine.CreateSuggest(suggest);
            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('操作成功，提议已发给管理员');window.close();</script>");
        }
    }
}

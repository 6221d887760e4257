/*
 * Handles the form for adding a business catalog entry: the save button builds an entity from the
 * code, name and memo boxes and the current user's ID, then stores it only if the manager's code
 * check finds no clash.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Utilities;
using norviNia.EConsole.Entity.Depadmin;
using norviNia.Core;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business.ConsoleServices;
using norviNia.EConsole.Business;

public partial class DepAdmin_DEPTBUSINESSCATALOG_Add : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// 添加分类信息
    /// </summary>
    private void AddData()
    {
        DEPTBUSINESSCatalogEntity entity = new DEPTBUSINESSCatalogEntity(CodeName, txtCode.Text, txtName.Text, CurUser.BaseUserID);
        entity.CatalogMemDescription = txtMemo.Text;
        
        
        // When CheckCode returns true the entry is not saved, and an error message is shown
        // instead.
        if (DEPTBUSINESSCatalogManager.CheckCode(entity))
        {
            norviNia.EConsole.Framework.Page.ErrorClientScript("出错提示", "分类编码已存在，请另选编码.", this.GetType());
        }
        else
        {
            entity.CatalogIsEnd = 1;
            DEPTBUSINESSCatalogManager.AddEntity(entity);
            norviNia.EConsole.Framework.Page.ErrorClientScript("操作提示", "添加数据成功", this.GetType());
        }
        
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        AddData();
    }
  

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Server.Transfer runs Main.aspx on the server, so the browser's address stays on this
        // page.
        Server.Transfer("Main.aspx");
    }
}

using System;
using System.Data;
using System.Web;
using norviNia.Web.Business.Archives;

/// <summary>
/// 档案中的一份表单（~/Archives/ShowForm.aspx?ArcId=&amp;id=，ShowDepArcDocAndAttach 的表单框）：id 为档案的表单（GetArcHtmlList）中的序号，
/// 以归档的内容显示（CurWork/oldformcnt.aspx 从档案读表单）。本页的代码与视图不在原代码中
/// </summary>
public class Archives_ShowForm : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        long arcID;
        int id;
        long.TryParse(Request.QueryString["ArcId"], out arcID);
        int.TryParse(Request.QueryString["id"], out id);
        ArchivesBll bll = new ArchivesBll();
        DataTable forms = bll.GetArcHtmlList(arcID), arc = bll.GetArcInfo(arcID);
        if (forms == null || arc == null || arc.Rows.Count == 0 || id < 0 || id >= forms.Rows.Count)
        {
            NewAssistant.ClearResponseAndShowError(Response, "找不到指定表单。");
            return;
        }
        Response.Redirect(string.Format("../CurWork/oldformcnt.aspx?proc={0}&title={1}&archive={2}", arc.Rows[0]["processoid"],
            HttpUtility.UrlEncode(forms.Rows[id]["title"].ToString()), arcID));
    }
}

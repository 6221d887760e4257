/*
 * Serves a notice attachment for download on the first request that carries vProcessOID. The
 * business layer builds the file path from the query-string values, and the inherited
 * DownLoadExpFile receives that path.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.BulletinNotice;
public class ElecInfoManage_NoticeShowAttachFile : BasePage
{
    protected HtmlForm form1;
    /// <summary>
    /// 关闭窗口
    /// </summary>
    private void CloseWindow()
    {
        System.Text.StringBuilder vSb = new System.Text.StringBuilder();
        vSb.Append("<script language='javascript' type='text/javascript'>");
        vSb.Append("window.close();");
        vSb.Append("</script>");
        // Because the key "E" is fixed, a second registration under the same type and key within
        // one request is ignored.
        this.ClientScript.RegisterStartupScript(typeof(Page), "E", vSb.ToString());
    }
    #region 页面加载事件
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only vProcessOID is checked for null, so the other three query-string values must
            // also be present or ToString throws.
            if (Request.QueryString["vProcessOID"] != null)
            {
                string mProcessOID = Request.QueryString["vProcessOID"].ToString();
                string mProcessDate = Request.QueryString["vProcessDate"].ToString();
                // The title arrives URL-encoded and is decoded before it goes into the path
                // lookup.
                string mTitle =Server.UrlDecode(Request.QueryString["vTitle"].ToString());
                string mFileExt = Request.QueryString["vFileExt"].ToString();
                BulletinNoticeBll BulletinNoticeBllInstance = new BulletinNoticeBll();
                string filePath = BulletinNoticeBllInstance.GetAttachFilePath(mProcessDate, mProcessOID, mTitle, mFileExt);
                DownLoadExpFile(filePath);
            }
        }
    }
    #endregion
}

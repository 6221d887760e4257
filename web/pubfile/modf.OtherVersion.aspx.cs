/*
 * Edits the title and keywords of either a public text file (opt=1, named by the file query value)
 * or a public file category (opt=2, CatId), for users holding the 知识共享维护权 right. On first load,
 * Page_Load reads the current values from FRM_PUBLICFILE or FRM_PUBLICFILECAT into the text boxes
 * and copies them into hidden fields. btnOK_Click compares the trimmed input with those hidden
 * copies and writes any change with an UPDATE that must affect exactly one row. It answers with
 * the plain text ok or error.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Utility;

public partial class pubfile_modf : BasePageV2, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // 清除缓存
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // The right check runs on every request, postbacks included, before any button handler.
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndEnd("拒绝访问。");
            return;
        }
        if (!IsPostBack)
        {
            try
            {
                string title = "", keywords = "";
                if ("1".Equals(Request.QueryString["opt"]))
                {
                    if (Request.QueryString["file"] == null)
                        throw new Exception("要编辑不存在的文件！");
                    // The file query value is appended directly to PublicFilePhysicalDirectory;
                    // the file must exist and its extension must be .txt in any letter case.
                    System.IO.FileInfo file = new System.IO.FileInfo(NewAssistant.PublicFilePhysicalDirectory + Request.QueryString["file"]);
                    if (!file.Exists)
                        throw new Exception("要编辑不存在的文件！");
                    if (file.Extension.ToLower() != ".txt")
                        throw new Exception("指定的文件不是文本文件！");

                    // The row is looked up in the root category by matching createby against the
                    // file name without its extension, e.g. 42.txt is matched on the SqlEncode of
                    // 42.
                    string sql = string.Format("select title,keywords from FRM_PUBLICFILE where catid={0} and createby={1}",
                        NewAssistant.PublicFileRootOID, _dbHelper.SqlEncode(System.IO.Path.GetFileNameWithoutExtension(file.Name)));
                    System.Data.DataTable dt = _dbHelper.GetDataTable(sql);
                    // If no row matches, title and keywords stay empty instead of raising an
                    // error.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        title = dt.Rows[0][0].ToString();
                        keywords = dt.Rows[0][1].ToString();
                    }
                }
                else if ("2".Equals(Request.QueryString["opt"]))
                {
                    // CatId 0 and the root category itself are refused, both here and again in
                    // btnOK_Click.
                    if (CatId == NewAssistant.PublicFileRootOID || CatId == 0)
                        throw new Exception("知识共享根目录无权编辑！");

                    string sql = string.Format("select title,keywords from FRM_PUBLICFILECAT where oid={0}", CatId);
                    System.Data.DataTable dt = _dbHelper.GetDataTable(sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        title = dt.Rows[0][0].ToString();
                        keywords = dt.Rows[0][1].ToString();
                    }
                }
                else throw new Exception("参数缺失！");

                // The hidden fields keep the loaded values so btnOK_Click can tell whether
                // anything changed.
                txtTitle.Text = hdtxtOldTitle.Value = title;
                txtKeyWords.Text = hdtxtOldKeyWords.Value = keywords;

                BaseHelper.WebRegJSMustInDialog();
            }
            catch (Exception ex)
            {
                // Any failure above, a missing or unknown opt included, is shown to the user as an
                // alert.
                BaseHelper.WebAlert(ex);
            }
        }
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // Trimmed input is compared with the stored originals; an unchanged form closes the
            // dialog without touching the database.
            if (hdtxtOldTitle.Value == txtTitle.Text.Trim() && hdtxtOldKeyWords.Value == txtKeyWords.Text.Trim())
            {
                BaseHelper.WebCloseWindow();
                return;
            }
            if ("1".Equals(Request.QueryString["opt"]))
            {
                string sql = string.Format(@"update FRM_PUBLICFILE set title={0},keywords={1} where catid={2} and createby={3}",
                        _dbHelper.SqlEncode(txtTitle.Text.Trim()), _dbHelper.SqlEncode(txtKeyWords.Text.Trim()),
                        NewAssistant.PublicFileRootOID, _dbHelper.SqlEncode(System.IO.Path.GetFileNameWithoutExtension(Request.QueryString["file"])));
                // Zero or several affected rows are both turned into an exception, which the catch
                // below reports as error.
                long affectCount = _dbHelper.ExecuteNonQuery(sql);
                if (affectCount != 1)
                    throw new Exception("无效请求，更新标题、关键字失败！");

            }
            else if ("2".Equals(Request.QueryString["opt"]))
            {
                if (CatId == NewAssistant.PublicFileRootOID || CatId == 0)
                    throw new Exception("知识共享根目录无权编辑！");

                string sql = string.Format(@"update FRM_PUBLICFILECAT set title={0},keywords={1} where oid={2}",
                        _dbHelper.SqlEncode(txtTitle.Text.Trim()), _dbHelper.SqlEncode(txtKeyWords.Text.Trim()),
                        CatId);
                // Same one-row rule as the file branch, applied to the category row.
                long affectCount = _dbHelper.ExecuteNonQuery(sql);
                if (affectCount != 1)
                    throw new Exception("无效请求，更新标题、关键字失败！");
            }
            else throw new Exception("参数缺失！");

            BaseHelper.WebClearResponseAndEnd("ok");
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // The ThreadAbortException that ASP.NET raises when a response is ended is ignored
            // above, so the ok reply isn't rewritten; other failures are logged under
            // pubfile-modf.
            PublicAssistant.NewException("pubfile-modf", ex.ToString());
            BaseHelper.WebClearResponseAndEnd("error");
        }
    }
}

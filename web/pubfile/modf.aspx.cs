/*
 * Edits the title and keywords of one FRM_PUBLICFILE row, chosen by the o query value. On first
 * load it checks the login, the id and the 知识共享维护权 right, fills the boxes from the row and keeps
 * the original values in hidden fields. On OK the trimmed values are compared with those
 * originals. If nothing changed, the dialog just closes; otherwise the row is written, an
 * operation log entry is added, and the dialog closes with "1".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public class pubfile_modf : BasePageV3
{
    protected System.Web.UI.WebControls.HiddenField hdtxtOldTitle;
    protected System.Web.UI.WebControls.HiddenField hdtxtOldKeyWords;
    protected System.Web.UI.WebControls.TextBox txtTitle;
    protected System.Web.UI.WebControls.TextBox txtKeyWords;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected long fileOID
    {
        get
        {
            // A missing or non-numeric o gives 0, because TryParse sets result to 0 on failure;
            // Page_Load then rejects it as an invalid request.
            long result;
            Int64.TryParse(Request.QueryString["o"], out result);
            return result;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        #region 权限判断
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (fileOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("无效请求。");
            return;
        }

        // The right checked is 知识共享维护权 (knowledge-sharing maintenance); Response.End stops the
        // rest of the page once the error is shown.
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            Response.End();
            return;
        }
        #endregion

        if (!IsPostBack)
        {
            try
            {
                DataRow dr = _dbHelper.ExecuteDataRow(string.Format("select * from FRM_PUBLICFILE where oid={0}", fileOID));
                if (dr == null)
                {
                    throw new Exception("未找到指定的文件。");
                }

                txtTitle.Text = dr["FILETITLE"].ToString();
                txtKeyWords.Text = dr["KEYWORDS"].ToString();

                // The originals survive the postback in hidden fields, so btnOK_Click can tell
                // whether anything changed.
                hdtxtOldTitle.Value = txtTitle.Text;
                hdtxtOldKeyWords.Value = txtKeyWords.Text;
            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }

            // Focuses the title box on first display only.
            BaseHelper.WebTryFocusControl("txtTitle", false);
        }

        // Registered on every request, postbacks included.
        BaseHelper.WebRegJSMustInDialog();
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            txtTitle.Text = txtTitle.Text.Trim();
            txtKeyWords.Text = txtKeyWords.Text.Trim();

            if (txtTitle.Text == "")
            {
                throw new Exception("请输入文件名称。");
            }

            // Nothing changed: the dialog closes with a null result and nothing is written or
            // logged.
            if (txtTitle.Text == hdtxtOldTitle.Value && txtKeyWords.Text == hdtxtOldKeyWords.Value)
            {
                //未变化
                BaseHelper.WebCloseWindow("", (string)null);
                return;
            }

            // OID is the match column; if no row has this OID, the helper is told to insert one.
            // The log entry that follows joins the old and new titles with a comma, e.g.
            // "Plan,Plan v2".
            _dbHelper.UpdateOrInsertDataRow("FRM_PUBLICFILE",
                new string[] { "OID", "FILETITLE", "KEYWORDS" }
                , new object[] { fileOID, txtTitle.Text, txtKeyWords.Text },
                new string[] { "OID" }, DatabaseHelper.WhatToDoWhenNoDataRowFound.Insert,
                true);

            //写操作日志
            PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILE",
                "修改文件", fileOID.ToString(),
                string.Format("{0},{1}", hdtxtOldTitle.Value, txtTitle.Text));

            // The "1" result marks a saved edit, unlike the unchanged case, which closes with
            // null.
            BaseHelper.WebCloseWindow("", "1");
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // Validation errors, such as an empty title, and database errors are reported through
            // WebAlert.
            BaseHelper.WebAlert(ex);
        }
    }

    /// <summary>
    /// One helper per page instance, used by both Page_Load and btnOK_Click.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();
}

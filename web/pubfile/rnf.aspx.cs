/*
 * Lets a signed-in user who holds the required right rename one FILETITLE in FRM_PUBLICFILE,
 * chosen by the "o" query-string value. Page_Load runs its guards on every request, postbacks
 * included, so btnOK_Click only runs after they pass. On the first request it loads the current
 * title into txtOldName and focuses txtNewName. The OK handler trims the new name, closes the
 * dialog without writing if the name is unchanged, and otherwise updates the row by OID, logs the
 * operation and closes the dialog.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;
public class pubfile_rnf : BasePageV3
{
    protected TextBox txtOldName;
    protected TextBox txtNewName;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;

    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Parsed afresh on each access. A missing or non-numeric value leaves TryParse at 0, which
    /// Page_Load rejects.
    /// </summary>
    protected long fileOID
    {
        get
        {
            long result;
            long.TryParse(Request.QueryString["o"], out result);
            return result;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes the dialog fetch the current title each time it
        // opens.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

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

        if (NewAssistant.IsCurrentUserHasRight("知识共享维护权") == false)
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            // Only the rights failure also calls Response.End, which raises the
            // ThreadAbortException that the catch blocks here ignore.
            Response.End();
            return;
        }

        if (!IsPostBack)
        {
            #region
            try
            {
                // fileOID is a positive long at this point, so only digits are formatted into the
                // query. A null result becomes "" and is then treated as not found.
                txtOldName.Text = _dbHelper.ExecuteScalarString(string.Format("select FILETITLE from FRM_PUBLICFILE where oid={0}", fileOID)) ?? "";
                if (txtOldName.Text == "")
                {
                    throw new Exception("未找到指定的文件。");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure, including the not-found case, replaces the response with the
                // error and skips the focus step.
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
            #endregion

            #region

            BaseHelper.WebTryFocusControl(txtNewName.ID, false);
            #endregion
        }

        BaseHelper.WebRegJSMustInDialog();
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // The trimmed value is written back so that the comparison, the update and the log all
            // use it.
            txtNewName.Text = txtNewName.Text.Trim();

            if (txtNewName.Text == "")
            {
                throw new Exception("请输入新的文件名称。");
            }

            // If the name is unchanged, the dialog closes with a null result and nothing is
            // written or logged.
            if (txtOldName.Text == txtNewName.Text)
            {
                BaseHelper.WebCloseWindow("", null);
                return;
            }

            // update
            _dbHelper.UpdateOrInsertDataRow("FRM_PUBLICFILE",
                 new string[] { "OID", "FILETITLE" },
                 new object[] { fileOID, txtNewName.Text },
                 new string[] { "OID" }, DatabaseHelper.WhatToDoWhenNoDataRowFound.Do_Exception, true);


            // log
            PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILE", "重命名文件", fileOID.ToString(), string.Format("{0},{1}", txtOldName.Text, txtNewName.Text));

            // "1" tells the opener that a rename happened, unlike the null result for an unchanged
            // name.
            BaseHelper.WebCloseWindow("", "1");
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Validation and update errors are shown as an alert, and the dialog stays open for
            // another attempt.
            BaseHelper.WebAlert(ex);
        }
    }
}

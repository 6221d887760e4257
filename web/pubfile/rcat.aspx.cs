/*
 * Renames a public file category from a dialog. Page_Load rejects users who are not logged in or
 * lack the maintenance right. On first load it reads the category's current name into txtOldName.
 * btnOK_Click then cleans and checks the new name, writes it to the category row, logs the old
 * path with the new name, and closes the dialog, passing back the category id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class pubfile_rcat : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// One helper per page instance, used by both the load and click handlers.
    /// </summary>
    norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
    protected long catOID
    {
        get
        {
            long _catId;
            // A missing or non-numeric value leaves _catId at 0, and so does a negative one; these
            // all fall back to the root category below.
            long.TryParse(Request.QueryString["cat"], out _catId);
            if (_catId > 0) return _catId;
            return NewAssistant.PublicFileRootOID;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // 清除缓存
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        // 如果没有maintenance权，拒绝访问
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            Response.End();
            return;
        }
        if (!IsPostBack)
        {
            // ThreadAbortException comes from ending the response and is swallowed, so it is not
            // shown as an error.
            try
            {
                // A null result becomes "", which raises the not-found error below; btnOK_Click
                // later compares against this text.
                txtOldName.Text = _dbHelper.ExecuteScalarString(string.Format("select name from FRM_PUBLICFILECAT where oid={0}", catOID)) ?? "";
                if (txtOldName.Text == "")
                    throw new Exception("未找到指定的目录。");
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
            BaseHelper.WebTryFocusControl("txtNewName", false);
        }
        BaseHelper.WebRegJSMustInDialog();
    }
    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // Removes every space, not just the ends, so " a b " becomes "ab".
            txtNewName.Text = txtNewName.Text.Replace(" ", "").Trim();
            if (txtNewName.Text == "")
                throw new Exception("请输入新的目录名称。");

            string strIN = txtNewName.Text;

            if (strIN.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                throw new Exception("输入的新目录名称含有非法字符。");
            }

            // An unchanged name closes the dialog without writing or logging anything.
            if (txtOldName.Text == txtNewName.Text)
            {
                BaseHelper.WebCloseWindow("", null);
                return;
            }

            string msgbef = "";
            // If the tree path lookup throws, the log falls back to the plain old name.
            try { msgbef = PublicAssistant.ecoGetTreeNamePath("FRM_PUBLICFILECAT", catOID, true); }
            catch { msgbef = txtOldName.Text; }

            // The row is matched on OID; InsertNew chooses what happens when no row matches.
            _dbHelper.UpdateOrInsertDataRow("FRM_PUBLICFILECAT", new string[] { "OID", "NAME" }, new object[] { catOID, txtNewName.Text }, new string[] {"OID"},
                                                    DatabaseHelper.WhatToDoWhenNoDataRowFound.InsertNew, true);

            PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILECAT", "重命名目录", catOID.ToString(), msgbef + "," + txtNewName.Text);

            // The opener receives "0" for the root and the OID for any other category.
            if (catOID == NewAssistant.PublicFileRootOID)
                BaseHelper.WebCloseWindow("", "0");
            else
                BaseHelper.WebCloseWindow("", catOID.ToString());
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }
}

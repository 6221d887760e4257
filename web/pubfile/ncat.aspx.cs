/*
 * Adds a directory row to FRM_PUBLICFILECAT under the parent given by the cat query value, or
 * under the public file root when that value is 0. Page_Load only checks the login and the 知识共享维护权
 * right. btnOK_Click normalizes and validates the name, takes a new OID, places the directory
 * after its existing siblings, and writes the row and an operation log entry. It then closes the
 * dialog with the new OID.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public class pubfile_ncat : BasePageV3
{
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// 如此值为0则表示添加根目录
    /// </summary>
    protected long catOID
    {
        get
        {
            long result;
            // A missing or non-numeric cat parses to 0, which selects the root.
            Int64.TryParse(Request.QueryString["cat"], out result);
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

        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            Response.End();
            return;
        }
        #endregion

        BaseHelper.WebRegJSMustInDialog();
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // All ASCII spaces are removed, not just trimmed, e.g. " New Folder " becomes
            // "NewFolder"; Trim then drops any remaining outer whitespace, such as tabs.
            txtName.Text = txtName.Text.Replace(" ", "").Trim();

            if (txtName.Text == "")
            {
                throw new Exception("请输入目录名称。");
            }

            string checkVal = txtName.Text;
            // Slashes in either direction are rejected, e.g. "a/b" fails.
            if (checkVal.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                throw new Exception("目录名称含有非法字符。");
            }

            //添加操作
            //(1)获取父OID
            long parentOID = catOID;
            // Only exactly 0 is mapped to the root OID.
            if (parentOID == 0)
            {
                parentOID = NewAssistant.PublicFileRootOID;
            }

            //(2)获取OID
            long newOID = PublicAssistant.NewObjectID("FRM_PUBLICFILECAT");

            //(3)orderid
            int orderid = _dbHelper.ExecuteScalarInt32(string.Format("select count(*) from FRM_PUBLICFILECAT where PARENTOID = {0}", parentOID));

            // ORDERID is the sibling count plus one, e.g. three existing children give 4, which
            // places the new entry last. PARENTOID and NAME are passed as the final key columns.
            _dbHelper.InsertDataRow("FRM_PUBLICFILECAT", new string[] { "OID", "NAME", "PARENTOID", "ORDERID", "CREATOROID", "CREATETIME" }
                , new object[] { newOID, txtName.Text, parentOID, orderid + 1, NewAssistant.CurrentUserOID, DateTime.Now }, new string[] { "PARENTOID", "NAME"});

            //写操作日志
            string whatArr = "";
            try
            {
                whatArr = PublicAssistant.ecoGetTreeNamePath("FRM_PUBLICFILECAT", newOID, true);
            }
            catch
            {
                // If the full tree path cannot be built, the log records just the new name.
                whatArr = txtName.Text;
            }
            PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILECAT", "添加目录", newOID.ToString(), whatArr);            

            // The dialog closes with the new OID as its result.
            BaseHelper.WebCloseWindow("", newOID.ToString());
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }
    }

    private DatabaseHelper _dbHelper = new DatabaseHelper();
}

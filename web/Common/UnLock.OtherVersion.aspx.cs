/*
 * Shows an administrator a locked work item and unlocks it on request. On first load, Page_Load
 * takes the work data either from the last logged data set (From=Log) or from
 * PKG_CONTROL.msFunGetLockWork. It writes each work column to a hidden field and fills the
 * attachment count and the unlock button's client script. On postback, btnUnLock_Click reads
 * workoid and cmname back from those hidden fields, calls msFunUnLockWork, sends reminder mail
 * through msSendMail, writes an operation log and outputs a script that calls parent.closeWindow.
 * The hidden fields are the only data carried from the first request to the postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

/// <summary>
/// 管理员解锁工作页面
/// </summary>
public partial class Common_UnLock : System.Web.UI.Page
{
    #region private deleget 
    /// <summary>
    /// Filled only during the first load; each request gets a new page instance, so these tables
    /// are null in btnUnLock_Click.
    /// </summary>
    private DataTable dtWorkInfo;
    private DataTable dtAttachInfo;
    #endregion
    /// <summary>
    /// 主入口
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        NullResponseCache();
        // Without a session user the page binds nothing and shows no unlock button.
        if (Session["UserOid"] == null)
        {
            return;
        }
        if (!IsPostBack)
        {
            if (Request.Params["From"] == "Log")
            { 
                long view=0;
                // A missing or non-numeric View leaves view at 0.
                long.TryParse(Request.QueryString["View"], out view);
                DataSet dsLogData = GetLastDataLog(view);
                if (dsLogData.Tables[0].Rows.Count == 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/html;charset=utf-8";
                    Response.Write("error>工作状态记录的日志文件未取到解锁数据");
                    Response.End();
                    return;
                }
                else
                {
                    // Row i of the "contcol" table names the data table at index i+1. For example,
                    // if row 0 names gen_work, Tables[1] becomes dtWorkInfo. A later matching row
                    // overwrites an earlier one.
                    for (int i = 0; i < dsLogData.Tables["contcol"].Rows.Count; i++)
                    {
                        if (dsLogData.Tables["contcol"].Rows[i]["tablename"].ToString() == "gen_work")
                        {
                            dtWorkInfo = dsLogData.Tables[i + 1];
                        }
                        if (dsLogData.Tables["contcol"].Rows[i]["tablename"].ToString() == "gen_attach")
                        {
                            dtAttachInfo = dsLogData.Tables[i + 1];
                        }
                    }
                }
            }
            else
            {
                long workoid = 0;
                long.TryParse(Request.QueryString["workoid"], out workoid);
                string cMName = Request.QueryString["cmname"];
                // Single quotes are doubled so cmname stays inside the SQL string literal, and a
                // null cmname becomes an empty string.
                DataSet ds = _dbHelper.ExecuteDataSet(string.Format("call PKG_CONTROL.msFunGetLockWork({0}, '{1}')", workoid, cMName == null ? "" : cMName.Replace("'", "''")));

                if (ds.Tables[0].Rows.Count == 0)
                {
                    Response.Clear();
                    Response.ContentType = "text/html;charset=utf-8";
                    Response.Write("error>工作状态错误：没取到工作数据");
                    Response.End();
                    return;
                }
                dtWorkInfo = ds.Tables[0];
                // The attachment table is optional. Without it dtAttachInfo stays null and the
                // page shows 0 attachments.
                if (ds.Tables.Count > 1)
                {
                    dtAttachInfo = ds.Tables[1];
                }
            }
            // Only the first work row is bound to the page.
            DataRow drInfo = dtWorkInfo.Rows[0];
            foreach (DataColumn dcInfo in dtWorkInfo.Columns)
            {
                // A column named workoid becomes the hidden field fieldworkoid, which
                // btnUnLock_Click reads on postback. Null and DBNull values are written as empty
                // strings.
                this.Page.RegisterHiddenField("field" + dcInfo.ColumnName, drInfo[dcInfo] == null || drInfo[dcInfo] is DBNull ? "" : drInfo[dcInfo].ToString());
            }
            //--------------------工作信息绑定-------------------
            lblLockWork.Text = string.Format(@"1", drInfo["name"].ToString());

            //--------------------工作信息绑定结束-------------------
            //附件信息lblAttach
            if (dtAttachInfo != null)
            {
                lblAttach.Text = string.Format(@"{0}",dtAttachInfo.Rows.Count);
            }
            else
            {
                lblAttach.Text = "0";
            }
            // The name is JavaScript-encoded so quotes in it cannot end the string literal. With 3
            // attachments the handler reads return onbtnunlock('name',3).
            btnUnLock.OnClientClick = string.Format("return onbtnunlock('{0}',{1})",HttpUtility.JavaScriptStringEncode(drInfo["name"].ToString()),(dtAttachInfo==null?"0":dtAttachInfo.Rows.Count.ToString()));
            btnUnLock.Visible = true;
           

        }
    }
    /// <summary>
    /// 解锁事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUnLock_Click(object sender, EventArgs e)
    {
        if (Session["UserOid"] == null)
        {
            return;
        }
        long workoid = 0;
        //待解锁许的工作编号
        long.TryParse(Request.Params["fieldworkoid"], out workoid);
        //工作数据信息
        string cmname = Request.Params["fieldcmname"];
        //当前 用户编号
        long usroid = 0;
        // If the session value does not parse, usroid stays 0.
        long.TryParse(Session["UserOid"].ToString(), out usroid);

        // The unlock runs before mailing and logging, so a failure in either of them comes after
        // the unlock has been issued.
        _dbHelper.ExecuteNonQuery(string.Format(@"call PKG_CONTROL.msFunUnLockWork({0}, '{1}')", workoid, cmname == null ? "" : cmname.Replace("'", "''")));
        int iresult = 0;
        string strMsg = "";

        try
        {
            // Mail errors are caught here, so the log entry is still written and the script is
            // still sent.
            strMsg = msSendMail(workoid, usroid);
            iresult = 1;
        }
        catch (Exception ex)
        {
            strMsg = ex.Message;
            iresult = 1;
        }
        try
        {
            PublicAssistant.NewOperationLog
                 (usroid, "工作管理", "控制台"
                 , "CON_DICITEMS", "解锁", "", ""
                 , "解锁"
                 , "", cmname, workoid);

        }
        catch (Exception ex)
        {
            // A logging error replaces any message left by msSendMail.
            strMsg = ex.Message;
            iresult = 1;
        }
        
        // Reports the status and the encoded message to the parent frame's closeWindow.
        Response.Write("<script>parent.closeWindow(" + iresult + ",'" + HttpUtility.JavaScriptStringEncode(strMsg) + "')</script>");
        return;
    }

    #region private
    /// <summary>
    /// 发送解锁提醒邮件
    /// </summary>
    /// <param name="workoid"></param>
    /// <param name="usroid"></param>
    /// <returns></returns>
    private string msSendMail(long workoid,long usroid)
    {
        string strResult="";
        // Yields one row per joined attachment and assignment, with the newest upload first.
        // semail/sname belong to the executing user and temail/tname to the creating user.
        DataSet dsTemp = _dbHelper.ExecuteDataSet(@"select ww.oid oid,a.email semail,b.email temail, a.name sname,b.name tname,ww.Name wname,c.Oid aoid,ad.usroid exportokuseroid 
from gen_work ww 
left outer join org_user a on ww.ExecUserOid=a.Oid 
left  outer join org_user b on ww.CreateUserOid=b.Oid
left outer join eng_assign ad on ww.oid=ad.workoid
left outer join  gen_attach c on ww.Oid=c.RelativesOid where ww.OID={0}  order by c.UploadDate desc", workoid);
        // If no work row is found, no mail is sent and the result is empty.
        if (dsTemp == null || dsTemp.Tables.Count == 0 || dsTemp.Tables[0].Rows.Count == 0)
        {
            return "";
        }
        string subject = "工作内容解锁提醒";
        string wSendMail = getSysConfigValue("NewConsoleMailFrom");
        string  bContent = "【" + dsTemp.Tables[0].Rows[0]["wname"] + "】工作内容被管理员进行了解锁操作，请确认工作内容后上传。";
        // The break at the end of the body means only the first row, the one with the newest
        // attachment, is examined.
        foreach (DataRow dr in dsTemp.Tables[0].Rows)
        {
            //如果是正式工作 并且执行人上传了附件，通知创建人
            if (dr["exportokuseroid"] != null && dr["exportokuseroid"] != null && dr["aoid"] != null)
            {
                if (!SendMail(subject, bContent, GetNOTNULLValue(dr["semail"]), wSendMail))
                {
                    strResult = GetNOTNULLValue(dr["sname"]) + " 的邮箱地址无效。";
                }
                if (!SendMail(subject, bContent, GetNOTNULLValue(dr["temail"]), wSendMail))
                { 
                    //发送邮件异常打印错误日志
                    if (strResult != "")
                    {
                        strResult += "\n";
                    }
                    strResult += GetNOTNULLValue(dr["tname"]) + " 的邮箱地址无效。"; 
                }
                
              }
            //附件未通过时 如果是正式工作,并且执行人没上传附件,通知执行人
            else
            {
                // The count query goes through the helper's cache with the value 30.
                Object oAttachOID = _dbHelper.ExecuteScalarWithCache(string.Format("select count(*) from gen_attach where RelativesOID = {0}", workoid), 30);

                // The executing user is mailed only when the work has no attachment. The creator
                // is mailed in either branch.
                if ( System.Convert.ToInt32(oAttachOID) < 1)
                {
                    if (!SendMail(subject, bContent, GetNOTNULLValue(dr["semail"]), wSendMail))
                    {
                        //发送邮件异常打印错误日志
                        strResult = GetNOTNULLValue(dr["sname"]) + " 的邮箱地址无效。";
                    }
                }
                //附件未通过时，副本通知创建人
                if (!SendMail(subject, bContent, GetNOTNULLValue(dr["temail"]), wSendMail))
                {
                    if (strResult != "")
                    {
                        strResult += "\n";
                    }
                    //发送邮件异常打印错误日志
                    strResult += GetNOTNULLValue(dr["tname"]) + " 的邮箱地址无效。";
                }
            }
            break;
        }
        // Empty when every send succeeded; otherwise one "invalid address" message per failed
        // send, separated by newlines.
        return strResult;
    }
    #endregion
}

/*
 * Lets a user attach files to the work item given by the AssignOID request value. Page_Load runs
 * on every request: it reads AssignOID and SecrecyLevel and, on the first load only, resets
 * UploadFlag and shows the size limit. UploadButton_Click first checks that the process is still
 * Active, then walks the posted files. Each file is paired with its own row of title, checkbox and
 * label controls and saved through CurWorkBll. UploadFlag tells the page whether at least one file
 * was saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using norviNia.Utility.Configurations;
using norviNia.Core.Meta;
using norviNia.Core.Utility;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Engine.HmiApi;

public partial class CurWork_UpLoadAttach : BasePage
{
    /// <summary>
    /// Parsed again on every request; it is both the work item looked up in the old UI and the
    /// owner of each saved attachment.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// Protected so the markup can read it; later compared as a string against the name of
    /// BusinessSecrecyLevel.Normal.
    /// </summary>
    protected string SecrecyLevel;

    #region 上传页面

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the page at once and disabling caching makes the browser fetch the page again
        // each time instead of showing a stale copy.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);  

        // The AssignOID value must be present and numeric, or the conversion throws before
        // anything else runs.
        AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());

        if (Request["SecrecyLevel"] == null)
        {
            SecrecyLevel = BusinessSecrecyLevel.Normal.ToString();
        }
        else
        {
            SecrecyLevel = Request.QueryString["SecrecyLevel"];
        }

        // Runs only on the first load, so a postback keeps the UploadFlag value set by an earlier
        // upload.
        if (!IsPostBack)
        {
            UploadFlag.Value = "false";
            TipInfo.Text = string.Format("注意：每次上传的所有文件的大小总计不能超过 {0}。", NewAssistant.CurrentMaxRequestLengthStringInMB);
        }
    }

    protected void UploadButton_Click(object sender, EventArgs e)
    {
        try
        {
            HandlerBll bll = new HandlerBll();
            ProcessState state = ProcessState.Active;
            if (Request.QueryString["oldui"] == null)
            {
                long procoid;
                // If the proc value fails to parse, TryParse leaves procoid at 0 and getproc
                // decides the outcome.
                long.TryParse(Request.QueryString["proc"], out procoid);
                var p = bll.getproc(procoid);
                if (p == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, bll.Error);
                    return;

                }
                state = p.State;
            }
            else
            {
                // When oldui is present, the state is taken from the work item instead of from a
                // process id.
                var wi = bll.GetWorkItem(AssignOID, false, false, false);
                if (wi == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, bll.Error);
                    return;
                }
                state = wi.ProcState;
            }

            // Any state other than Active blocks the upload: the script shows an alert, sets
            // window.returnValue to 1 and closes the window.
            if (state != ProcessState.Active)
            {
                UploadFlag.Value = "false";
                ClientScript.RegisterClientScriptBlock(GetType(), "jsnoupload123", String.Format(JSFormatString, "alert('此工作项已不可编辑。');window.returnValue = 1;window.close();"));
                return;
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.End raises ThreadAbortException, so it just ends the handler rather than
            // being reported as an error.
            return;
        }
        catch (Exception ex)
        {
            // The exception message becomes the whole response; the empty catch swallows the abort
            // that Response.End raises.
            try
            {
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            }
            catch { }
            return;
        }

        // Row labels are cleared so that results from a previous postback do not linger.
        Label1.Text = "";
        Label2.Text = "";
        Label3.Text = "";
        Label4.Text = "";
        Label5.Text = "";
        // The tip is cleared only when it holds a red error, so the size note from the first load
        // survives.
        if (TipInfo.ForeColor == System.Drawing.Color.Red)
        {
            TipInfo.Text = "";
        }

        {
            CurWorkBll handler = new CurWorkBll();
            System.Web.HttpFileCollection uploadedFileCollection = System.Web.HttpContext.Current.Request.Files;
            // If no file was chosen in any input, emptyCount equals Count and the "please select"
            // message is shown. This also happens when Count is 0.
            int emptyCount = 0;
            for (int i = 0; i < uploadedFileCollection.Count; i++)
            {
                System.Web.HttpPostedFile uploadedFileEspec = uploadedFileCollection[i];
                string fileName = System.IO.Path.GetFileName(uploadedFileEspec.FileName).Trim();
                // Rows are numbered from 1, so file index 0 uses txtTitle1, chkrd1 and Label1.
                int k = i + 1;
                string webTitle = ((System.Web.UI.HtmlControls.HtmlInputText)FindControl("txtTitle" + k.ToString())).Value.Trim();
                if (fileName != "")
                {
                    if (webTitle != "")
                    {
                        // The buffer is sized to ContentLength and filled by a single Read call.
                        byte[] byteArray = new byte[uploadedFileEspec.ContentLength];
                        System.IO.Stream especFile = uploadedFileEspec.InputStream;

                        #region 上传文件
                        try
                        {
                            especFile.Read(byteArray, 0, uploadedFileEspec.ContentLength);
                            // An exception from this check lands in the catch below and marks the
                            // row as failed.
                            new ADClass2().checkMhtmlContent(fileName, byteArray);

                            // The extension keeps its dot, so "a.docx" gives ".docx"; a name
                            // without a dot makes Substring throw, which is caught as a failure.
                            string extensionName = fileName.Substring(fileName.LastIndexOf('.'));
                            AttachedFileType afType = AttachTypes.Instance[extensionName].FileType;

                            bool isPublic = ((CheckBox)FindControl("chkrd" + k.ToString())).Checked;
                            // Normal-level work accepts any mapped type; any other level accepts
                            // only Word or Excel files.
                            if (SecrecyLevel == BusinessSecrecyLevel.Normal.ToString())
                            {
                                // 普通业务附件
                                if (!handler.SaveAttachedFiles(byteArray, extensionName, afType, webTitle, AssignOID, isPublic))
                                {
                                    ((Label)FindControl("Label" + k.ToString())).Text = "上传失败：" + handler.ErrMsg;
                                    // The tip holds the most recent failure message; a
                                    // duplicate-name failure adds a note that the existing
                                    // attachment may simply not be visible to this user.
                                    TipInfo.Text = handler.ErrMsg;
                                    if (handler.ErrMsg.IndexOf("已经存在附件") >= 0)
                                    {
                                        TipInfo.Text += " 每项业务中的附件不能重复，若此时您并没有看到该附件，说明其他人已上传了同名附件，只是没有对您公开。";
                                    }
                                    TipInfo.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    ((Label)FindControl("Label" + k.ToString())).Text = "上传成功。";
                                    // Once any file is saved the flag stays "true", even if later
                                    // rows fail.
                                    UploadFlag.Value = "true";
                                }
                            }
                            else if (afType == AttachedFileType.WordFile || afType == AttachedFileType.ExcelFile)
                            {
                                // 密级业务附件目前只支持Word，Excel
                                if (!handler.SaveAttachedFiles(byteArray, extensionName, afType, webTitle, AssignOID, isPublic))
                                {
                                    ((Label)FindControl("Label" + k.ToString())).Text = "上传失败：" + handler.ErrMsg;
                                    TipInfo.Text = handler.ErrMsg;
                                    if (handler.ErrMsg.IndexOf("已经存在附件") >= 0)
                                    {
                                        TipInfo.Text += " 每项业务中的附件不能重复，若此时您并没有看到该附件，说明其他人已上传了同名附件，只是没有对您公开。";
                                    }
                                    TipInfo.ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    ((Label)FindControl("Label" + k.ToString())).Text = "上传成功。";
                                    UploadFlag.Value = "true";
                                }
                            }
                            else
                            {
                                ((Label)FindControl("Label" + k.ToString())).Text = "密级业务只支持Word和Excel类型附件。";
                            }
                        }
                        catch (System.Threading.ThreadAbortException)
                        {
                            // On an abort the remaining rows are not processed, but the finally
                            // block still closes the stream.
                            return;
                        }
                        catch (Exception ex)
                        {
                            ((Label)FindControl("Label" + k.ToString())).Text = "上传失败：" + ex.Message;
                            TipInfo.Text = ex.Message;
                            TipInfo.ForeColor = System.Drawing.Color.Red;
                        }
                        #endregion
                        finally
                        {
                            // The input stream is closed whether the save succeeded or failed.
                            especFile.Close();
                        }
                    }
                    else
                    {
                        ((Label)FindControl("Label" + k.ToString())).Text = "标题不能为空。";
                    }
                }
                else
                {
                    emptyCount++;
                }
            }
            //清空
            chkrd1.Checked = false;
            // The public checkboxes are reset after every attempt, but the titles are kept.
            chkrd2.Checked = false;
            chkrd3.Checked = false;
            chkrd4.Checked = false;
            chkrd5.Checked = false;
            if (emptyCount == uploadedFileCollection.Count)
            {
                TipInfo.Text = "请选择文件。";
                TipInfo.ForeColor = System.Drawing.Color.Red;
            }
        }
    }

    #endregion
}

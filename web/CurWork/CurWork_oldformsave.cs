/*
 * Saves the edited content of one workflow form, which arrives as the raw POST body, and answers
 * with text whose first character is 1 for success or 0 for failure, followed by a message.
 * Page_Load rejects requests that are not POST, users who are not logged in, and sessions flagged
 * as force-quit or UI-locked. It then reads the assign and form IDs and calls saveForm. saveForm
 * loads the work item through HandlerBll, checks that it is still editable, decodes the body,
 * strips an embedded field-type map, finds the matching form and saves it.
 */
using System;
using System.Xml.Schema;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Core.Model;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Engine;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.CurWork;

public partial class CurWork_oldformsave : System.Web.UI.Page
{
    /// <summary>
    /// 工作项ID
    /// </summary>
    protected long assignOID;
    /// <summary>
    /// 表单ID
    /// </summary>
    protected long formOID;

    /// <summary>
    /// 工作项对象
    /// </summary>
    private WorkItem wkItem;

    /// <summary>
    /// 承载配置项的对象
    /// </summary>
    private SysBizString cfg = SysBizString.Instance;

    /// <summary>
    /// One HandlerBll serves the whole request; after any of its calls fails, its Error text is
    /// what gets returned to the client.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Any other HTTP verb gets the generic error response instead of the 1/0 text reply.
        if (Request.HttpMethod.ToUpper() != "POST")
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        try
        {
            if (NewAssistant.CurrentUserOID <= 0)
            {
                this.setecoret(false, "请登录。");
                return;
            }

            if (Session["HasForceQuit"] != null && Session["HasForceQuit"].ToString() == "1")
            {
                this.setecoret(false, "您已被强制退出系统(若要重新登录，需要关闭浏览器后再试)。");
                return;
            }

            /* 操作锁定，不能进行相关操作 */
            if (Session["UILocked"] != null)
            {
                setecoret(false, "操作已被锁定。");
                return;
            }

            /* 取相关参数 */
            long.TryParse(Request.QueryString["assign"], out assignOID);
            // TryParse leaves 0 when a value is missing or not numeric, and saveForm then refuses
            // the call as invalid.
            long.TryParse(Request.QueryString["form"], out formOID);

            saveForm();
        }
        catch (System.Threading.ThreadAbortException)
        {
            /* 吃掉线程异常 */
        }
        catch (Exception ex)
        {
            this.setecoret(false, ex.Message);
        }
    }

    /// <summary>
    /// 保存表单内容
    /// </summary>
    private void saveForm()
    {
        try
        {
            if (this.assignOID <= 0 || this.formOID <= 0)
            {
                this.setecoret(false, "无法保存：无效调用。");
                return;
            }

            wkItem = hdbll.GetWorkItem(assignOID, false, false, false);
            if (wkItem == null)
            {
                this.setecoret(false, hdbll.Error);
                return;
            }

            // Saving is allowed only while both the process and the activity are running and the
            // assignment is current or authorized; any other combination refuses the save.
            if (wkItem.ProcState != ProcessState.Running
                || wkItem.ActState != ActivityState.Running
                || (wkItem.State != AssignmentState.Current
                    && wkItem.State != AssignmentState.Authorized))
            {
                this.setecoret(false, "此工作项已不可编辑。");
                return;
            }

            /* 取得表单内容 */
            byte[] bs = Request.BinaryRead(Request.ContentLength);
            // The body is read as UTF-8, and the encoding applied by the client-side script is
            // undone before the markers are searched.
            string formXml = System.Text.Encoding.UTF8.GetString(bs);
            formXml = NewAssistant.DecodeStringEncodedByJS(formXml);

            /* 去掉表单中前端嵌入的字段类型映射表 */
            int x1 = formXml.ToUpper().IndexOf(NewAssistant.formSchemaJSStart.ToUpper());
            int x2 = formXml.ToUpper().IndexOf(NewAssistant.formSchemaJSEnd.ToUpper());
            string mark = "\r\n";
            if (x1 >= 0 && x2 >= 0 && x2 > x1)
            {
                formXml = 
                    formXml.Substring(0, x1).TrimEnd(mark.ToCharArray()) + 
                    formXml.Substring(x2 + NewAssistant.formSchemaJSEnd.Length).TrimStart(mark.ToCharArray());
            }

            // This check runs after stripping, so a body that held only the map counts as empty.
            if (formXml == "")
            {
                this.setecoret(false, "未取到表单内容。");
                return;
            }

            /* 表单对象 */
            WorkFormList wkFormList = hdbll.GetWorkForms(assignOID, false);
            if (wkFormList == null)
            {
                this.setecoret(false, hdbll.Error);
                return;
            }

            WorkForm wkForm = null;
            // The first form whose OID equals the requested form ID is used; a form ID that does
            // not belong to this work item is refused.
            foreach (WorkForm item in wkFormList)
            {
                if (item.OID == formOID)
                {
                    wkForm = item;
                    break;
                }
            }

            if (wkForm == null)
            {
                this.setecoret(false, "找不到要保存的表单。");
                return;
            }

            // Only Content is replaced; every other property keeps the value loaded from the work
            // item's form list.
            wkForm.Content = formXml;

            if (hdbll.SaveWorkForm(assignOID, wkForm))
            {
                this.setecoret(true, "保存成功。");
            }
            else
            {
                this.setecoret(false, hdbll.Error);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            /* 吃掉线程异常 */
        }
        catch (Exception ex)
        {
            this.setecoret(false, ex.Message);
        }
    }

    private void setecoret(bool ok, string s)
    {
        // For example, a user who is not logged in gets "0请登录。" and a successful save gets
        // "1保存成功。".
        NewAssistant.SetResponseText(Response, (ok ? "1" : "0") + s);
    }
}

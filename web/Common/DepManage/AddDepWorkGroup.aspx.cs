/*
 * Code behind the add-work-group page. On first load it reads the parent's OID from the DEPOID or
 * OID request value, looks up that department or work group, shows its short name, and keeps the
 * OID in a hidden field and in view state. On Add, the trimmed form values go to WorkgroupBll.Add
 * with the hidden OID as the parent; on success the page logs the action and registers a script
 * that reloads the left and main frames on the new record. Return goes to a local retUrl when one
 * is given, otherwise it transfers to Main.aspx for the stored parent.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class DepAdmin_DepManage_AddDepWorkGroup : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Parent OID parsed in Page_Load. Plain fields are not kept between requests, so on postback
    /// the handlers use the hidden field or view state instead.
    /// </summary>
    private long parentoid;

    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected System.Web.UI.WebControls.Label lblNavigate;

    protected System.Web.UI.WebControls.Button btnReturn;

    protected System.Web.UI.WebControls.TextBox txtCode;

    protected System.Web.UI.WebControls.TextBox txtShortname;

    protected System.Web.UI.WebControls.TextBox txtLongname;

    protected System.Web.UI.WebControls.TextBox selTxtParentoid;

    protected System.Web.UI.WebControls.HiddenField selTxtParentoidValue;

    protected System.Web.UI.WebControls.TextBox txtAddress;

    protected System.Web.UI.WebControls.TextBox txtZip;

    protected System.Web.UI.WebControls.TextBox txtContact;

    protected System.Web.UI.WebControls.TextBox txtMemo;

    protected System.Web.UI.WebControls.Button btnAdd;

    protected System.Web.UI.WebControls.Label TipInfo;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; on postback the boxes and the hidden field keep their
        // values through view state and posted form data.
        if (!IsPostBack)
        {
            // DEPOID wins when both DEPOID and OID are present.
            if (Request["DEPOID"] != null)  //添加主部门
            {
                // Stored in view state so that btnReturn_Click can still find the parent on
                // postback.
                SetViewState("DEPOID", Request["DEPOID"].ToString());
                parentoid = long.Parse(Request["DEPOID"].ToString());
                DepartmentData depData = new DepartmentBll().GetModel(parentoid);

                // If no department matches, the label, the parent box and the hidden value all
                // stay empty.
                if (depData != null)
                {
                    // The label text is HTML-encoded because Label renders its Text as raw markup;
                    // the TextBox encodes its own value, so the parent box takes the plain name.
                    lblNavigate.Text = HttpUtility.HtmlEncode(depData.Shortname);
                    selTxtParentoid.Text = depData.Shortname;
                    selTxtParentoidValue.Value = depData.Oid.ToString();
                }
            }
            else if (Request["OID"] != null)        //工作组
            {
                SetViewState("WORKGROUPOID", Request["OID"].ToString());
                parentoid = long.Parse(Request["OID"].ToString());
                WorkgroupData workgroupData = new WorkgroupBll().GetModel(parentoid);
                if (workgroupData != null)
                {
                    lblNavigate.Text = HttpUtility.HtmlEncode(workgroupData.Shortname);
                    selTxtParentoid.Text = workgroupData.Shortname;
                    selTxtParentoidValue.Value = workgroupData.Oid.ToString();
                }
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        WorkgroupData workgroupData = new WorkgroupData();

        workgroupData.Code  = txtCode.Text.Trim();
        workgroupData.Shortname = txtShortname.Text.Trim();
        // A blank long name falls back to the short name: short " QA " with an empty long name
        // gives both Shortname and Longname "QA" after trimming.
        workgroupData.Longname  = (txtLongname.Text.Trim() == "" ? workgroupData.Shortname : txtLongname.Text.Trim());
        // Requires the hidden field, which Page_Load filled, to hold a number.
        workgroupData.Parentoid = long.Parse( selTxtParentoidValue.Value);
        workgroupData.Address = txtAddress.Text.Trim();
        workgroupData.Zip = txtZip.Text.Trim();
        workgroupData.Contact = txtContact.Text.Trim();
        workgroupData.Memo = txtMemo.Text.Trim();


        WorkgroupBll wb = new WorkgroupBll();

        long result = wb.Add(workgroupData);

        // Add signals failure with -1 and keeps the reason for GetError; any other value is the
        // new record's OID.
        if (result == -1)
        {
            TipInfo.Text = wb.GetError();
        }
        else
        {
            TipInfo.Text = "添加成功";
            workgroupData.Oid = result;
            // The log entry gives the module, the ENG_DEPARTMENT name, the action, the new OID as
            // the key and the short name.
            WriteOperateLog("工作组管理", "ENG_DEPARTMENT", "添加", string.Format("OID={0}",workgroupData.Oid),
                string.Format("添加工作组：{0}", workgroupData.Shortname));

            // Called only after a successful add, so the frames reload only when a new record
            // exists.
            RefreshLeft(workgroupData.Oid);
        }

    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // retUrl is used only when IsLocalUrl accepts it; otherwise the method falls back to the
        // stored parent.
        if (!string.IsNullOrEmpty(Request["retUrl"]) && IsLocalUrl(Request["retUrl"].ToString()))
        {
            Response.Redirect(Request["retUrl"].ToString());
            return;
        }
        // An empty DEPOID entry means the page was opened with OID, so the stored work-group OID
        // is used instead.
        string strKey = GetViewState("DEPOID");
        if (strKey == "")
            strKey = GetViewState("WORKGROUPOID");
        // Server.Transfer runs Main.aspx within this same request, so the browser's address bar
        // still shows this page.
        Server.Transfer(string.Format("Main.aspx?OID={0}", long.Parse(strKey)));
    }


    /// <summary>
    /// Accepts only relative references. It rejects a leading whitespace or control character, any
    /// control character, the prefixes //, /\ and \, and any colon that comes before the first / ?
    /// # or \. Examples: "a/b:c" has colon index 3 and path index 1, so it is accepted; "x:y" has
    /// colon index 1 and no path character, so it is rejected.
    /// </summary>
    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url) || char.IsWhiteSpace(url[0]) || char.IsControl(url[0]))
            return false;
        foreach (char c in url)
            if (char.IsControl(c))
                return false;
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            return false;
        int schemeEnd = url.IndexOf(':');
        int pathStart = url.IndexOfAny(new char[] { '/', '?', '#', '\\' });
        return schemeEnd < 0 || (pathStart >= 0 && pathStart < schemeEnd);
    }

    /// <summary>
    /// Emits a startup script that points the parent window's LeftFrame and MainFrame at left.aspx
    /// and WorkGroupMain.aspx for the given OID, so the page must be hosted in a frameset with
    /// those frame names. The "RefreshLeft" key under typeof(Page) means a second registration in
    /// the same request is ignored.
    /// </summary>
    private void RefreshLeft(long strKeyValue)
    {
        string script = @"<script Language=""Javascript""> ";

        script += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", strKeyValue);
        script += string.Format("parent.frames.MainFrame.location.href='WorkGroupMain.aspx?OID={0}';", strKeyValue);

        script += @"</script>";

        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", script);
    }

    /// <summary>
    /// Typed accessors over the context's profile and application instance.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

/*
 * Web Forms page that adds one basic post record. Page_Load keeps the return address and fills the
 * level list on first load. The save handler copies the form fields into an UnderlyingpostData,
 * passes it to UnderlyingpostBll.Add, then shows either the business layer's error or a success
 * message plus an operation log entry. The return button goes back to retUrl only when IsLocalUrl
 * accepts it, otherwise to BasicPostMain.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class BasicPost_BasicPostAdd : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// 返回URL
    /// </summary>
    protected string retUrl;
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.DropDownList drpLevelNo;
    protected System.Web.UI.WebControls.CheckBox chkIsParty;
    protected System.Web.UI.WebControls.TextBox txtMemo;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnReturn;
    protected System.Web.UI.WebControls.Label TipInfo;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, postbacks included, so btnReturn_Click can still use it.
        retUrl = GetParaValue("retUrl");
        // Bind only on first load; rebinding on postback would reset the selection before the
        // click handler reads it.
        if (!IsPostBack)
        {
            InitDropDownList();
        }
    }

    //添加新基础岗位
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        UnderlyingpostBll ebll = new UnderlyingpostBll();
        UnderlyingpostData edit = new UnderlyingpostData();

        // The key comes from the business object before Add is called.
        edit.Oid = ebll.GetNewID();
        edit.Name = txtName.Text.Trim();

        edit.Isparty = chkIsParty.Checked ? 1 : 0;
        // Throws if the selected value is not a number that fits a short.
        edit.Levelno = Convert.ToInt16(drpLevelNo.SelectedValue);
        edit.Isdeleted = 0;
        edit.Creatoroid = Convert.ToInt64(GetParaValue("UserOid"));
        edit.Memo = txtMemo.Text.Trim();

        long result = ebll.Add(edit);
        // Add returns -1 on failure, and GetError then holds the message.
        if (result == -1)
        {
            TipInfo.Text = ebll.GetError();
            return;
        }
        else
        {
            TipInfo.Text = "添加成功！";
            // The log is written only after a successful add.
            WriteOperateLog("基础岗位管理", "ENG_UNDERLYINGPOST", "添加", string.Format("OID={0}",edit.Oid),
                string.Format("添加基础岗位：{0}",edit.Name));
        }

    }

    private void InitDropDownList()
    {
        //所属级别
        BindDropDownListByDictionary(drpLevelNo, "ENG_UNDERLYINGPOST", "LEVELNO");
    }

    //返回
    protected void btnReturn_Click(object sender, EventArgs e)
    {
      if (IsLocalUrl(retUrl))
      {
          Response.Redirect(retUrl);
      }
      else
      {
          Response.Redirect("BasicPostMain.aspx");
      }
    }

    /// <summary>
    /// Absolute URLs pass only as http or https on the current request's host. Relative ones fail
    /// when they start with "//", "/\" or "\", which browsers can resolve to another host.
    /// </summary>
    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return false;
        Uri absolute;
        if (Uri.TryCreate(url, UriKind.Absolute, out absolute))
        {
            return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                && string.Equals(absolute.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
        return !url.StartsWith("//") && !url.StartsWith("/\\") && !url.StartsWith("\\");
    }
    
   /// <summary>
   /// Typed view of Context.Profile.
   /// </summary>
   protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }
}

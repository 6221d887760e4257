/*
 * Creates a fixed workflow record for a department and a category, then returns to a
 * caller-supplied page. Page_Load works out the department, the return URL and the category on
 * every request. On first load it reads the category from the query string and checks a config
 * table to decide whether to fill the importance-level list. On postback it reads the category
 * from posted form fields named catoid and catname. btnUpdate_Click builds a BusinessData from the
 * inputs, saves it through BusinessBll, logs the action and redirects to returnUrl. IsLocalUrl
 * accepts only relative targets or http/https targets on the current host; any other value becomes
 * Index.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.Core;
using norviNia.Core.Database;

using norviNia.EConsole.Common;

public partial class DepAdmin_FixWFManage_Add : BasePage
{
    /// <summary>
    /// Both buttons redirect here, so it is computed on every request, including postbacks.
    /// </summary>
    protected string returnUrl;
    protected string titlestr;
    /// <summary>
    /// Fields are reset on each request, so Page_Load must set this again before btnUpdate_Click
    /// parses it.
    /// </summary>
    protected string catoid;
    protected string catname;
    /// <summary>
    /// Stays 0 when the dept parameter is missing or not a number; later code then falls back to
    /// the PostDep parameter.
    /// </summary>
    private long deptoid;
    private string deptname;

    protected HtmlHead Head1;
    protected TextBox txtCode;
    protected TextBox txtName;
    protected Label lbImpLevel;
    protected DropDownList ddlImpLevel;
    protected TextBox txtMemo;
    protected Button btnUpdate;
    protected Button btnReturn;
    protected Label TipInfo;
    protected HtmlForm form1;

    /// <summary>
    /// Kept in ViewState so the flag set on first load is still known on postback; it reads as 0
    /// when it was never set.
    /// </summary>
    protected int con_implevel
    {
        get
        {
            if (this.ViewState["con_implevel"] == null)
                return 0;
            else
                return (int)this.ViewState["con_implevel"];
        }
        set
        {
            this.ViewState["con_implevel"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        long.TryParse(Request.QueryString["dept"], out deptoid);
        // Appending "" turns a missing parameter into an empty string, so the deptname == "" check
        // below also covers that case.
        deptname = Request.QueryString["deptname"] + "";
        returnUrl = GetParaValue("returnUrl");
        // An empty returnUrl is left unchanged; only a non-empty value that IsLocalUrl rejects is
        // replaced.
        if (!string.IsNullOrEmpty(returnUrl) && !IsLocalUrl(returnUrl))
        {
            returnUrl = "Index.aspx";
        }

        #region
        if (Page.IsPostBack)
        {
            catoid = Request.Form["catoid"];
            catname = Request.Form["catname"];
        }
        else
        {
            if (Request.QueryString["catoid"] != null)
            {
                catoid = Request.QueryString["catoid"];
            }

            if (Request.QueryString["catname"] != null)
            {
                catname = Request.QueryString["catname"];
            }

            // Any database error is swallowed, which leaves con_implevel at 0 and the importance
            // list empty.
            try
            {
                DatabaseHelper dbhelper = new DatabaseHelper();
                object value1 = dbhelper.ExecuteScalar("select ISALLOWEDIT from CON_TABLES where upper(TABLENAME) = 'CON_IMPLEVEL'");
                // Only a stored value whose text is exactly "1" turns the feature on.
                if (value1 != null && value1.ToString() == "1")
                    con_implevel = 1;
            }
            catch { }
            if (con_implevel == 1)
            {
                List<String> implist = PublicAssistant.GetImpLevels();
                foreach (string var in implist)
                {
                    ddlImpLevel.Items.Add(var);
                }
                lbImpLevel.Text = string.Format("{0}:",Utility.GetNorviNiaWebCfgVal("impLevelText"));
            }
        }
        #endregion

        // Looks up the department's short name, using PostDep when deptoid is 0.
        if (deptname == "")
        {
            deptname = new DepartmentBll().GetModel(deptoid > 0 ? deptoid : long.Parse(GetParaValue("PostDep"))).Shortname;
        }

        // Tests the query string, not the catoid field, so "Cat" with "Dept" gives "Cat(Dept)"
        // only when catoid came in the URL.
        if (Request.QueryString["catoid"] == null)
        {
            titlestr = string.Format("{0}", deptname);
        }
        else
        {
            titlestr = string.Format("{0}({1})", catname, deptname);
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Validation
        long lngcatoid;
        // A missing or non-numeric category stops the save and shows the message in TipInfo.
        if (!long.TryParse(catoid, out lngcatoid))
        {
            TipInfo.Text = "必须选择所属分类。";
            return;
        }

        BusinessBll bll = new BusinessBll();
        BusinessData model = new BusinessData();
        model.Name = txtName.Text.Trim();
        model.Code = txtCode.Text.Trim();
        model.Deparentmentoid = deptoid > 0 ? deptoid : long.Parse(GetParaValue("PostDep"));
        // The id is fetched before Add so that the log entry below can quote the same Oid.
        model.Oid = bll.GetNewID();
        model.State = 1;
        model.Creatoroid = Convert.ToInt64(GetParaValue("UserOid"));
        model.Createtime = System.DateTime.Now;
        // If the list was never filled, SelectedValue is an empty string.
        model.ImpLevel = ddlImpLevel.SelectedValue;
        model.Memo = txtMemo.Text.Trim();
        model.Catalogoid = lngcatoid;

        long rtn = bll.Add(model);

        // Add signals failure with -1, and GetError supplies the text to show.
        if (rtn == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }

        WriteOperateLog("部门固定流程管理", "ENG_BUSINESS", "添加", string.Format("OID={0}", model.Oid),
            string.Format("添加固定流程：{0}", model.Name));

        Response.Redirect(returnUrl);
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect(returnUrl);
    }

    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url) || url[0] <= ' ' || Array.Exists(url.ToCharArray(), char.IsControl) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            return false;
        Uri uri;
        if (Uri.TryCreate(url, UriKind.Relative, out uri))
            return true;
        if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
        return false;
    }
}

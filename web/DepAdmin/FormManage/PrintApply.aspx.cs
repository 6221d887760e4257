/*
 * Records a print request for the entity named in the request parameters. The page parses the
 * department from session on every load, fills the post list for the chosen requesting user, and
 * saves the request through PrintrequestBll. It then leaves the page, going to ReturnUrl if that
 * passes IsLocalUrl, or else to Main.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class FormManage_PrintApply : BasePage
{
    protected long DepOID = -1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on postbacks too, so a missing or non-numeric session value throws before any
        // button handler runs.
        DepOID = long.Parse(Session["PostDep"].ToString());
        if (!IsPostBack)
        {
            txtPrintentityoid.Text = Request["PROCESSSUBJECT"].ToString();
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        PrintrequestData aPrintrequestdata = new PrintrequestData();

        aPrintrequestdata.Printentityoid = long.Parse(Request["PROCESSSOID"]);
        // The selected post must belong to this user, which holds only if btnRefreshPost_Click
        // filled drpPost for the same selection.
        aPrintrequestdata.Requestuseroid = long.Parse(GetSelTextCtrl(selTxtRequestuseroid));
        aPrintrequestdata.Requestuserpostoid = long.Parse(drpPost.SelectedValue);
        aPrintrequestdata.Requesttime = System.DateTime.Now;
        aPrintrequestdata.Requestreason = txtRequestreason.Text.Trim();
        aPrintrequestdata.Operatoroid = UserOIdInBase;
        aPrintrequestdata.Memo = txtMemo.Text.Trim();

        PrintrequestBll aPrintrequestbll = new PrintrequestBll();
        long RetVal = aPrintrequestbll.Add(aPrintrequestdata);
        // Add returns -1 on failure, and GetError then supplies the message shown.
        if (RetVal == -1)
        {
            TipInfo.Text = aPrintrequestbll.GetError();
        }
        else
        {
            TipInfo.Text = "添加请求成功";
            // Both branches of btnReturn_Click end the current response, so the success text set
            // above is not rendered.
            btnReturn_Click(null, null);
        }
    }
    protected void btnRefreshPost_Click(object sender, EventArgs e)
    {
        // Clearing first keeps repeated refreshes from stacking duplicate posts.
        drpPost.Items.Clear();
        long useroid = long.Parse(GetSelTextCtrl(selTxtRequestuseroid));
        UserpostBll aUserpostBll = new UserpostBll();
        DataSet dsTemp = aUserpostBll.GetPostByuserOId(useroid);
        for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
		{
            string rdoValue = dsTemp.Tables[0].Rows[i]["POSTOID"].ToString();
            string rdoDisplayText = dsTemp.Tables[0].Rows[i]["POSTNAME"].ToString();
            long depOid = long.Parse(dsTemp.Tables[0].Rows[i]["departmentOid"].ToString());
            string deppath = GetFullDepOrWorkGroup(depOid);
            // For example, the text is "deppath@postname" and the value is the POSTOID that
            // btnAdd_Click parses.
            drpPost.Items.Add(new ListItem(deppath + "@" + rdoDisplayText, rdoValue));
		}
        if (drpPost.Items.Count == 0)
        {
            TipInfo.Text = "所选用户没有岗位,但岗位是必须的！";
            btnAdd.Enabled = false;
            return;
        }
        btnAdd.Enabled = true;
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        if (Request["ReturnUrl"] != null && Request["ReturnUrl"].ToString() != "" && IsLocalUrl(Request["ReturnUrl"].ToString()))
        {
            Response.Redirect(Request["ReturnUrl"].ToString());
        }
        else
        {
            Server.Transfer(string.Format("Main.aspx"));
        }
    }
    private bool IsLocalUrl(string url)
    {
        foreach (char c in url)
        {
            if (char.IsControl(c))
                return false;
        }
        string path = url.Trim().Replace('\\', '/');
        // Backslashes were normalized first, so both "//host" and "\\host" are rejected here.
        if (path.StartsWith("//"))
            return false;
        Uri target;
        if (Uri.TryCreate(path, UriKind.Relative, out target))
            return true;
        if (Uri.TryCreate(path, UriKind.Absolute, out target))
            return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
                && string.Equals(target.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
        return false;
    }
}

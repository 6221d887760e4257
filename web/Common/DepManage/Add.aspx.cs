/*
 * Code-behind for the department add page. On first load it fills the type list, sets the parent
 * department from ?OID= and preselects the type named by ?t=. btnAdd_Click copies the trimmed
 * inputs into a DepartmentData, saves it through DepartmentBll and reloads the parent frames.
 * btnReturn_Click goes to a local retUrl, or otherwise to Main.aspx with the parent OID kept in
 * view state as POID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;

public class DepManage_Add : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected Button btnReturn;
    protected Label lblNavigate;
    protected TextBox txtCode;
    protected TextBox txtShortname;
    protected TextBox txtLongname;
    protected TextBox selTxtParentoid;
    protected HiddenField selTxtParentoidValue;
    protected DropDownList drpType;
    protected TextBox txtAddress;
    protected TextBox txtZip;
    protected TextBox txtContact;
    protected TextBox txtMemo;
    protected Button btnAdd;
    protected Label TipInfo;
    protected HtmlForm form1;

    /// <summary>
    /// Profile 属性。
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// ApplicationInstance 属性。
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Runs the setup only on the first request, so postbacks keep what the user entered and
    /// selected.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            InitDropDowList();

            //修改资料需要判断OID
            if (Request["OID"] != null)
            {
                // POID is kept so btnReturn_Click can go back to the parent. Int64.Parse throws if
                // OID is not a whole number, for example ?OID=abc.
                base.SetViewState("POID", Request["OID"].ToString());
                FillSelTextCtrlTextValue(Int64.Parse(Request["OID"].ToString()));
                lblNavigate.Text = HttpUtility.HtmlEncode(selTxtParentoid.Text);
            }
            // Concatenating with an empty string turns a missing t into "", which skips the
            // lookup; an unknown t leaves the default selection.
            string type = string.Concat(Request.QueryString["t"], "");
            if (type != "")
            {
                ListItem li = drpType.Items.FindByValue(type);
                if (li != null)
                {
                    drpType.SelectedIndex = drpType.Items.IndexOf(li);
                }
            }
        }
    }

    /// <summary>
    /// 添加单击事件
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        //1、向对象赋值
        DepartmentData myDep = new DepartmentData();
        myDep.Code = txtCode.Text.Trim();
        myDep.Shortname = txtShortname.Text.Trim();
        myDep.Isgroup = 0;
        // Example: a blank long name with short name X stores X in both fields.
        myDep.Longname = txtLongname.Text.Trim() == "" ? myDep.Shortname : txtLongname.Text.Trim();
        myDep.Parentoid = Int64.Parse(GetSelTextCtrl(selTxtParentoid));
        myDep.Type = drpType.SelectedItem.Text;
        myDep.Address = txtAddress.Text.Trim();
        myDep.Zip = txtZip.Text.Trim();
        myDep.Contact = txtContact.Text.Trim();
        myDep.Memo = txtMemo.Text.Trim();

        DepartmentBll myDepBll = new DepartmentBll();
        long reVal = myDepBll.Add(myDep);
        // Add returns -1 on failure and the new OID otherwise; that new OID drives RefreshLeft.
        if (reVal == -1)
        {
            TipInfo.Text = myDepBll.GetError();
        }
        else
        {
            TipInfo.Text = "添加成功";
            RefreshLeft(reVal);
            //写入日志
            base.WriteOperateLog("机构管理", "ENG_DEPARTMENT", "添加", string.Format("OID={0}", myDep.Oid), string.Format("添加机构：{0}", myDep.Shortname));
        }
    }
    
    /// <summary>
    /// 返回单击事件
    /// </summary>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string retUrl = Request["retUrl"];
        // Only local relative targets are followed; anything else falls back to Main.aspx.
        if (!string.IsNullOrEmpty(retUrl) && IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
        else
        {
            Int64 oid;
            // Concatenation turns a null view-state value into "". That fails TryParse and sends
            // the user to Main.aspx without an OID.
            if (Int64.TryParse(string.Concat(GetViewState("POID"), ""), out oid))
            {
                Server.Transfer(string.Format("Main.aspx?OID={0}", oid));
            }
            else
            {
                Server.Transfer("Main.aspx");
            }
        }
    }

    /// <summary>
    /// 判断地址是否为本站内的相对地址
    /// </summary>
    private static bool IsLocalUrl(string url)
    {
        string u = url.Trim();
        foreach (char c in u)
        {
            if (char.IsControl(c))
            {
                return false;
            }
        }
        if (u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\"))
        {
            return false;
        }
        int end = u.IndexOfAny(new char[] { '/', '?', '#' });
        string head = end < 0 ? u : u.Substring(0, end);
        if (head.IndexOf(':') >= 0)
        {
            return false;
        }
        Uri absolute;
        return !Uri.TryCreate(u, UriKind.Absolute, out absolute);
    }

    /// <summary>
    /// 根据部门OID为上级部门赋初值
    /// </summary>
    protected void FillSelTextCtrlTextValue(Int64 aOID)
    {
        DepartmentData myDep = new DepartmentBll().GetModel(aOID);
        if (myDep != null)
        {
            SetSelTextCtrlTextValue(selTxtParentoid, myDep.Shortname, myDep.Oid.ToString());
        }
    }

    /// <summary>
    /// 初始化部门类型的下拉框
    /// </summary>
    private void InitDropDowList()
    {
        BindDropDownListByDictionary(drpType, "ENG_DEPARTMENT", "TYPE");
    }

    /// <summary>
    /// 刷新页面
    /// </summary>
    private void RefreshLeft(long strKeyValue)
    {
        // Points the parent window's LeftFrame and MainFrame at the new OID. The RefreshLeft key
        // registers the script only once per response.
        string strScript = "<script Language=\"Javascript\"> ";
        strScript += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", strKeyValue);
        strScript += string.Format("parent.frames.MainFrame.location.href='Main.aspx?OID={0}';", strKeyValue);
        strScript += "</script>";
        Page.ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", strScript);
    }
}

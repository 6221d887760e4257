/*
 * Edits one user, found by the OID query string value. Every request, postbacks included, reloads
 * that user into _user with FindSelf. The first load fills the controls through ControlInit and
 * Copy(true), registers a warning tip on the update button and builds bizdatashtml from the XML of
 * a workflow function. Update copies the controls back with Copy(false), takes the department from
 * a hidden field, saves, then copies secondary properties and clears two session entries. Clear
 * password reloads the user and saves a null password.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using norviNia.EConsole.Entity;
using norviNia.Core.Utility;
using norviNia.EConsole.Business;
using System.Xml;

/*
 *  功能:修改用户信息
*/
public partial class UserManage_UserInfo_Edit : System.Web.UI.Page
{
    SysUser _user;

    /// <summary>
    /// Read from appSettings per page instance; null when the key is absent.
    /// </summary>
    protected string strForbidPassword = ConfigurationSettings.AppSettings["ForbidPassword"];

    /// <summary>
    /// Filled only on the first load, so it is empty on every postback.
    /// </summary>
    protected string bizdatashtml = "";

    /// <summary>
    /// 加载页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //从URL中获得主OID和堂OID
        string OID = Request.QueryString["OID"];
        //生成User对象
        _user = new SysUser(new UserOid(OID));
        //查找对象生成实例
        _user.FindSelf();
        // On postback the controls keep their posted values, which btnUpdate_Click then copies
        // into _user.
        if (!IsPostBack)
        {
            // 显示导航
            lblNavigate.Text = HttpUtility.HtmlEncode(Request.QueryString["NavByName"]);
            //信息控件初始化
            ControlInit();
            //设置提示
            Page.ClientScript.RegisterStartupScript(this.GetType(), "Tips", "<script language=javascript>showImportantHtmlTips('" + this.btnUpdate.ClientID + "', '更新操作不可逆，比较危险；请认真核对所有信息确保准确无误！');</script>");
            WfParameter wfP = new WfParameter();
            XmlNode xml = wfP.ExecFuncRun("get_empbiz_info", "empid", OID);
            this.bizdatashtml = xml.OuterXml;
            // Each XML comment becomes a script element, so "<!--x-->" turns into "<script
            // Language="JavaScript">function singleinitbizdata(){x </script>".
            this.bizdatashtml = this.bizdatashtml.Replace("-->", @" </script>");
            this.bizdatashtml = this.bizdatashtml.Replace("<!--", @"<script Language=""JavaScript"">function singleinitbizdata(){");
        }
    }

    /// <summary>
    /// 更新操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        //信息控件转换
        Copy(_user, false);

        // Copy(false) leaves the department alone, so it comes only from this hidden field set by
        // the department picker.
        _user.OUOID.DepID = selTxtParentoidValue.Value;
        try
        {
            //人员信息更新
            _user.ModifyWithOutPictureAndSignWithLog();
            TipInfo.Text = "数据更新成功";

            //主码类型复制到副属
            SysUserManager.getInstance().CopySecondProperty(_user);

            // Reached only after a successful save; the catch below skips both removals and
            // CopySecondProperty.
            HttpContext.Current.Session.Remove(PageConfig.ORGOU);
            HttpContext.Current.Session.Remove(PageConfig.DEPOU);
        }
        catch (ExistentException eE)
        {
            // Other exception types are not caught and propagate, leaving the message unset.
            TipInfo.Text = "用户的登陆名已经存在";
        }
    }

    /// <summary>
    /// 返回父页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Navigation happens in the browser once this script is rendered in the response.
        Response.Write("<script language='javascript'> window.location='" +
            NavStack.Last() + "';</script>");
    }

    /// <summary>
    /// 初始化信息控件
    /// </summary>
    private void ControlInit()
    {
        //Control Init
        this.selTxtParentoidValue.Value = _user.OUOID.DepID;
        this.selTxtParentoid.Text = _user.OUOID.DepName;

        //Copy
        Copy(_user, true);
    }

    /// <summary>
    /// 信息类与控件类之间数据的互转功能
    /// </summary>
    /// <param name="_user"></param>
    /// <param name="flag"></param>
    private void Copy(SysUser _user, Boolean flag)
    {
        if (flag)   //类转控件
        {
            this.txtId.Text = _user.ID;
            //所属组织
            this.selTxtParentoid.Text = _user.OUOID.DepName;
            this.selTxtParentoidValue.Value = _user.OUOID.DepID;

            //基本信息
            this.txtCode.Text = _user.Code;
            this.txtName.Text = _user.Name;
            // Index 0 means Sex equals STR_FLAG_TRUE; any other value selects index 1. The reverse
            // mapping in the else branch uses the same rule.
            this.drpSex.SelectedIndex = _user.Sex == PageConfig.STR_FLAG_TRUE ? 0 : 1;
            this.lblMobile.Text = _user.Mobile;
            this.txtMobile.Text = _user.Mobile;
            this.txtEmail.Text = _user.EmailAddress;
            this.txtMemo.Text = _user.Memo;

            //扩展信息
            this.txtOfficetel.Text = _user.OfficeTel;
            // IsLocked is used directly as the item index, while the save reads SelectedValue.
            // Each item's value must therefore equal its index, for example value "0" at index 0.
            this.drpIslocked.SelectedIndex = Convert.ToInt32(_user.IsLocked);
            this.selTxtParentoid.ToolTip = _user.OUOID.DepName;

            //分机号码
            this.txtEXTNUMBER.Text = _user.EXTNUMBER;
            //紧急联系电话
            this.txtEMPHNUMBER.Text = _user.EMPHNUMBER;
            //手机短号
            this.txtMBSHORTNUMBER.Text = _user.MBSHORTNUMBER;
            //在岗状态
            this.lbOffJobState.Text = _user.OffJobState.Equals("1") ? "药房" : Request.QueryString["ougrouptypeid"] == "PK" ? "药剂科" : "药库";
        }
        else        //控件转类
        {
            //基本信息
            _user.Code = this.txtCode.Text.Trim();
            _user.Name = this.txtName.Text.Trim();
            _user.Sex = this.drpSex.SelectedIndex == 0 ? PageConfig.STR_FLAG_TRUE
                : PageConfig.STR_FLAG_FALSE;
            _user.Mobile = this.txtMobile.Text.Trim();
            _user.EmailAddress = this.txtEmail.Text.Trim();
            _user.Memo = this.txtMemo.Text.Trim();

            //扩展信息
            _user.OfficeTel = this.txtOfficetel.Text.Trim();
            _user.IsLocked = Convert.ToInt16(this.drpIslocked.SelectedValue);

            //分机号码
            _user.EXTNUMBER = this.txtEXTNUMBER.Text.Trim();
            //紧急联系电话
            _user.EMPHNUMBER = this.txtEMPHNUMBER.Text.Trim();
            //手机短号
            _user.MBSHORTNUMBER = this.txtMBSHORTNUMBER.Text.Trim();
        }
    }

    /// <summary>
    /// 清除密码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClearPwd_Click(object sender, EventArgs e)
    {
        // Reloads the record so that only Password differs from the stored values when Modify
        // writes it.
        _user.FindSelf();
        // 取出并置成NULL
        _user.Password = null;
        // UPDATE入数据库
        _user.Modify();

        // No catch here, so a failing Modify propagates before this message is set.
        TipInfo.Text = "密码清空成功！";
    }
}
